using UnityEngine;
/// <summary>
/// This component is fired by the HeroMonster class on Fire() to fly straight at
/// initial velocity and reset -
/// after Range is exceeded if it hasn't already reset by hitting something it can
/// hurt.
/// </summary>
public class MonsterBolt : MonoBehaviour
{
	#region Zmienne 
	
	public float ZasiegPocisku = 9f;
	public float Obrazenia = 20;
	public float Predkosc = 10;
	
	public bool ObrucParticleDoKierunku = true; // czy pocisk posiada particle do ktorych ma byc obrywany do kierunku poszukowanaia ataku
	
	[TooltipAttribute("Promien obrazen pocisku")]
	public float PromienObrazen = 1.5f; // promien zachas obrazen pocisku
	
	[TooltipAttribute("TRUE - pocisk zamiast bic pojedynczy cel udeza wiele celow")]
	public bool PociskBomba = false;
	
	public EPotworTypAtaku TypAtaku; // typ ataku potwora
	
	[System.NonSerialized]
	public GameObject Spawner; // obiekt, ktory stworzyl ten pocisk
	
	[System.NonSerialized]
	public Vector3 Kierunek = Vector3.zero; // kierunek w ktora leci pocisk - ustawiane przez obiekt tworzacy pocisk
	
	[System.NonSerialized]
	public EZadajacyObrazenia ZadjacyObrazenia = EZadajacyObrazenia.Potwor; 
	
	// ==========================
	
	private Vector2 PozycjaStartowa; // pozycja skad zaczal lecie ¿pocisk
	private Transform	Pozycja; // pozycja pocisku
	private Rigidbody2D Cialo; // cialo i rigidbody pocisku
	private float BierzacyCzas; // czy dalej leci czy nie
	// referencja na statystyki gracza
	private CurrentPlayerStats StatyGracza; // statystki gracza - bo od wielkasc ataku zalezy premia do dmg
	private bool PlayerFriendly = false;
	
	#endregion

	#region Metody
	/// <summary>
	/// Triggerujone igdy atak jest tworzony
	/// </summary>
	/// <param name='_Kierunek'>
	/// _ kierunek.
	/// </param>
	public void OnBoltCreateDirection(Vector3 _Kierunek)
	{
		this.Kierunek = _Kierunek;
	}

    public void ObrucObiekt(Vector3 dir)
    {
        float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
        this.transform.rotation = Quaternion.Euler(0, 0, angle);
    }

    public float Angel(Vector3 dir)
    {
        return Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
    }

    /// <summary>
    /// funkcja, ktora obraca particlami do kierunku w ktora jest skierowana pocisk
    /// </summary>
    private void ObrucParticle()
    {
        ParticleSystem[] efekty = gameObject.GetComponentsInChildren<ParticleSystem>();

        if (efekty != null)
        {
            float StartRotation = -(this.Angel(Kierunek)) * Mathf.Deg2Rad;
            for (int i = 0; i < efekty.Length; i++)
            {
                efekty[i].startRotation = StartRotation;
                efekty[i].Play();
            }
        }
    }

    /// <summary>
    /// Dmg zadawany przez pocisk
    /// </summary>
    public void RaycastHit()
    {
        Collider2D[] obrazeni = Physics2D.OverlapCircleAll(transform.position, 4, LayerHelper.DestroyableForPlayer);

        foreach (Collider2D item in obrazeni)
        {
            if (item.isTrigger) continue;

            Vector3 thisPos = transform.position; thisPos.z = 0;
            Vector3 itemPos = item.transform.position; itemPos.z = 0;
            float dis = Vector3.Distance(thisPos, itemPos);
            float effect = 1f - (dis / 4f);
            effect *= this.Obrazenia;
            float dmg = Mathf.Clamp(effect, 1, this.Obrazenia);
            dmg = (int)(dmg);

            LevelGui.LevelGUI.Instance.WyswietlTextCue(dmg.ToString(), thisPos, EGuiColorTextCue.ObrazeniaOtrzymane);

            Event_ApplyDmg dd = new Event_ApplyDmg(dmg, EDamageTYpe.Bezposrednie, ZadjacyObrazenia);
            item.gameObject.BroadcastMessage("OnApplyDamage", dd, SendMessageOptions.DontRequireReceiver);
        }

        
    }
	
	/// <summary>
	/// Inicjalizujemy statyczne odwolania
	/// </summary>
	private void Initialize()
	{
		this.StatyGracza = PlayerProfile.Instance.StatystykiGracza;
		PlayerStatistic statystyki = PlayerProfile.Instance.StatystykiGracza.StatystykiGracza;
	}
	
	private void DmgUnfriendly()
	{
		Collider2D[] obrazeni = Physics2D.OverlapCircleAll(Pozycja.position, PromienObrazen, LayerHelper.DestroyableForMonster);

		foreach (Collider2D item in obrazeni)
		{
            if (item.isTrigger) continue;
			
			if (item.tag == "Gracz")
			{ 
                float amount = this.Obrazenia;
                Event_ApplyDmg dmg = new Event_ApplyDmg(amount, EDamageTYpe.Bomba, ZadjacyObrazenia);
                dmg.ZadajacyObrazenia = this.Spawner;
                item.gameObject.BroadcastMessage("OnApplyDamage", dmg, SendMessageOptions.DontRequireReceiver);	
			}
		}
	}
	
	private void DmgFriendly()
	{
		Collider2D[] obrazeni = Physics2D.OverlapCircleAll(Pozycja.position, PromienObrazen, LayerHelper.DestroyableForMonsterFriendly);

		foreach (Collider2D item in obrazeni)
		{
            if (item.isTrigger) continue;
            if (item.gameObject == Spawner) continue;
			
			if (item.tag == "Potwor" || item.tag == "Boss")
			{ 
                float amount = this.Obrazenia;
                Event_ApplyDmg dmg = new Event_ApplyDmg(amount, EDamageTYpe.Bomba, ZadjacyObrazenia);
                dmg.ZadajacyObrazenia = this.Spawner;
                item.gameObject.BroadcastMessage("OnApplyDamage", dmg, SendMessageOptions.DontRequireReceiver);	
			}
		}
	}


    public void MESSAGE_CREATE_ENEMEY_DAMAGE(Event_MonsterPrepareDamage _Dmg)
    {
        if (_Dmg == null) return;

        this.Spawner = _Dmg.Spawner;

		if(_Dmg.CreateSelf)
		{
	        float o = TrudnoscMenager.Instance.ObliczDMGPotwora(this.Obrazenia);
	        if (o < 1) o = 1;
	        this.Obrazenia = o;
			this.Kierunek = _Dmg.Kierunek;
		}else{
			this.Obrazenia = _Dmg.BazoweObrazenia;
			this.Kierunek = _Dmg.Kierunek;
		}
    }
	
	#endregion
	
	#region Eventy
	
	 // wywolujemy inicializacje
	private void Awake()
	{
		this.Initialize();
		this.Pozycja = transform;
		this.PozycjaStartowa = Pozycja.position;
	}

	// Use this for initialization
	void Start() 
	{
		// pobieramy cialo pocisku
		this.Cialo = GetComponent<Rigidbody2D>();
		
		this.BierzacyCzas = 0;
		
		this.ObrucObiekt(Kierunek);

        if (ObrucParticleDoKierunku)
        {
            this.ObrucParticle();
        }

        GameEvents.Broadcast<MonsterBolt>("Event_OnMonsterBoltCreate", this);
	}
	
	// Update is called once per frame
	void Update()
	{
		Vector2 pozycjaTerazDoPorowniwania = Pozycja.position;
		
		float dis = Vector2.Distance(PozycjaStartowa, pozycjaTerazDoPorowniwania);
		
		// sprawdzamy czy pocisk powienien lecieck czy doleciala do celu
		if(dis >= ZasiegPocisku)
		{
			if(PlayerFriendly)
			{
				if(PociskBomba)
				{
					DmgFriendly();
				}
			}else
			{
				if(PociskBomba)
				{
					DmgUnfriendly();
				}
			}
			
			ObjectPoolManager.DestroyPooled(gameObject, EPoolOptions.DontUsePool);
		}
	}

	/// <summary>
	/// Konwertujemy pocisk na gracza
	/// </summary>
	public void MakePlayerFriendly()
	{
        gameObject.layer = LayerMask.NameToLayer(LayerHelper.PhisycLayerToString(EPhisycLayer.PociskGracza));
		PlayerFriendly = true;
	}

	/// <summary>
	/// Kolizja z graczem
	/// </summary>
	/// <param name='other'>
	/// Collider komponent na obiekcie z ktory powrozona jest kolizja
	/// </param>
	void OnTriggerEnter2D(Collider2D other)
	{
        if (other.isTrigger) return;
		if(PlayerFriendly)
		{
			// sprawdamy czy nie trafilismy w ojca co pocisk stworzyl
            if (other.gameObject != Spawner)
			{
				// sprawdzamy czy byl to potwor
                if (other.tag == "Potwor" || other.tag == "Boss")
				{
					if(!PociskBomba)
					{
                        Event_ApplyDmg dmg = new Event_ApplyDmg(this.Obrazenia, EDamageTYpe.Bezposrednie, ZadjacyObrazenia);
                        dmg.ZadajacyObrazenia = this.Spawner;

                        other.gameObject.BroadcastMessage("OnApplyDamage", dmg, SendMessageOptions.DontRequireReceiver);
					}else
					{
						DmgFriendly();
					}
					
				}
			}else
			{
				return; // nie niszcz pocisku bo moze cos w nas trafil
			}
		}else if(other.tag == "Gracz")
		{
            if (!PociskBomba)
			{ // zadajemy obrazenia graczowi
                Event_ApplyDmg dmg = new Event_ApplyDmg(this.Obrazenia, EDamageTYpe.Bezposrednie, ZadjacyObrazenia);
                dmg.ZadajacyObrazenia = this.Spawner;

                other.gameObject.BroadcastMessage("OnApplyDamage", dmg, SendMessageOptions.DontRequireReceiver);
			}else
			{
				DmgUnfriendly();
			}
			
			gameObject.BroadcastMessage("DebuffOnPlayer",SendMessageOptions.DontRequireReceiver);
		}
		
		// w kazdv razie niszczymy pocisk
		ObjectPoolManager.DestroyPooled(gameObject, EPoolOptions.DontUsePool);
	}
	
	void FixedUpdate()
	{
		// poruszamy obliektem
		Cialo.velocity = Kierunek*Predkosc;
	}

	#endregion

}

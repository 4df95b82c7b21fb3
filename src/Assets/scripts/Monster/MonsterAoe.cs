using UnityEngine;

/// <summary>
/// Statyczne AoE zachodzace wogul, typ przewabnie strefy w ktorej zadajemy obrazenia
/// czyli albo trzesienie ziemi, albo leczenie itp itd
/// </summary>
public class MonsterAoe : MonoBehaviour
{
	#region Zmienne
	
	[TooltipAttribute("Okresla czas po jakim zacznie byc sprawdzane partilce czy sie zakonczyly. Kiedy all skonczone wtedy obiekt jest niszczony")]
	public float CzasZycia = 6; // okresla czas zyca ataku
	public float Obrazenia = 20; // obrazenia zadawane przez AOE
	public float MinimalneObrazenia = 5;
	public float OdstepAplikacjiObrazen = 2; // czas po jakim effekt ataku bedzie zadawal obrazenia powtorznie
	public float PromienObrazen = 2; // promien na ktorym zadajemy obrazenia
	
	public bool ObrazeniaZalezneOdOdleglosci = true; // True - obrazenia zalezne od odleglosci od wybuchu / falszywe - na wszystkich demarge srednio
	
	[TooltipAttribute("TRUE - kiedy czas zycia dobiegnie konca AOE przestakje bic")]
	public bool ZakonczBiciePoCzasieZycia;
	
	public EPotworTypAtaku TypAtaku = EPotworTypAtaku.AoeZwykle; // typ ataku potwora - do wyliczenia modyfikatorow przez ktore gracz dostanie obrazenia
	
	public AudioClip DzwiekPojawienia; // dzwiek pojawienia
	
	public bool OdtwarzajDzwiekObrazen; // czy odtwarzac dzwiek przy zadaniu obrazen?
	public AudioClip DzwiekObrazen; // dzwiek zadania obrazen
	
	public CircleCollider2D Kolider; // kolider okreslajacy obszar wybuchu
	
	[System.NonSerialized]
	public GameObject Spawner; // obiekt, ktory stworzyl ten pocisk
	
	[System.NonSerialized]
	public EZadajacyObrazenia ZadjacyObrazenia = EZadajacyObrazenia.Potwor;
	
	// ================== PRIVATE FIELDS
	
	private Transform Pozycja; // pozycja aoe
	private float BierzacyCzas; // co ile zadajemy obrazenia
	private float CalkowityCzas; // calkowity czas wybuchu
	
	private PlayerControler Gracz; // obiekt gracza na mapie
	
	private ParticleSystem[] Efekty;
	
	private bool PlayerFriendly = false;
	
	#endregion
	
	#region DMG
	
	public float PobierzObrazenia(Vector3 _PozycjaCelu)
    {
        float o = this.Obrazenia;
        if (ObrazeniaZalezneOdOdleglosci)
        {
            float d = Vector2.Distance(Pozycja.position, _PozycjaCelu);
            // Linear falloff from the centre, clamped between MinimalneObrazenia and Obrazenia.
            // With Obrazenia 20 and PromienObrazen 2, a target 1 away takes 10. A target 1.8 away
            // gets 2, which is raised to the minimum 5.
            o = Mathf.Clamp((1f - d / PromienObrazen) * this.Obrazenia, this.MinimalneObrazenia, this.Obrazenia);
        }
        // Truncated toward zero, so 12.7 becomes 12, even though the method returns float.
        return (int)o;
    }
	
	public void MakePlayerFriendly()
	{
		// Moving to the player-projectile layer together with the flag switches which layer mask
		// and tags ZadajObrazenia searches.
		gameObject.layer = LayerMask.NameToLayer(LayerHelper.PhisycLayerToString(EPhisycLayer.PociskGracza));
		PlayerFriendly = true;
	}


	public void ZadajObrazenia()
	{
		if(PlayerFriendly)
		{
			DmgFriendly();
			return;
		}
		
		DmgUnfriendly();
	}
    /// <summary>
    /// Zadajemy obrazenia wszystkim celom w promieniu AOE
    /// </summary>
    private void DmgUnfriendly()
    {

		Collider2D[] obrazeni = Physics2D.OverlapCircleAll(Pozycja.position, PromienObrazen, LayerHelper.DestroyableForMonster);

		foreach (Collider2D item in obrazeni)
		{
            // Trigger colliders are skipped, so only solid colliders take damage.
            if (item.isTrigger) continue;
			
			if (item.tag == "Gracz")
			{ 
                float amount = this.PobierzObrazenia(item.transform.position);
                Event_ApplyDmg dmg = new Event_ApplyDmg(amount, EDamageTYpe.Czasowe, ZadjacyObrazenia);
                dmg.ZadajacyObrazenia = this.Spawner;

                item.gameObject.BroadcastMessage("OnApplyDamage", dmg, SendMessageOptions.DontRequireReceiver);
				
				if (OdtwarzajDzwiekObrazen)
				{
                    // Played at the player's position rather than at the AoE.
                    GameSounds.PlaySound(DzwiekObrazen, PlayerControler.Instance.transform.position);
				}
			}
		}

    }
	
	
	
	/// <summary>
    /// Zadajemy obrazenia wszystkim celom w promieniu AOE
    /// </summary>
    private void DmgFriendly()
    {
		Collider2D[] obrazeni = Physics2D.OverlapCircleAll(Pozycja.position, PromienObrazen, LayerHelper.DestroyableForMonsterFriendly);

		foreach (Collider2D item in obrazeni)
		{
            if (item.isTrigger) continue;
            // Keeps a friendly AoE from hitting the monster that created it.
            if (item.gameObject == Spawner) continue;
			
			if (item.tag == "Potwor" || item.tag == "Boss")
			{ 
                float amount = this.PobierzObrazenia(item.transform.position);
                Event_ApplyDmg dmg = new Event_ApplyDmg(amount, EDamageTYpe.Czasowe, ZadjacyObrazenia);
                dmg.ZadajacyObrazenia = this.Spawner;

                item.gameObject.BroadcastMessage("OnApplyDamage", dmg, SendMessageOptions.DontRequireReceiver);		
			}
		}
    }

    public void MESSAGE_CREATE_ENEMEY_DAMAGE(Event_MonsterPrepareDamage _Dmg)
    {
        if(_Dmg == null) return;

        this.Spawner = _Dmg.Spawner;

		// CreateSelf scales the inspector values by difficulty and floors both at 1. Otherwise the
		// event's values are used as given. Scaling starts from the current values, so a second
		// call scales them again.
		if(_Dmg.CreateSelf)
		{
	        float o = TrudnoscMenager.Instance.ObliczDMGPotwora(this.Obrazenia);
	        float o2 = TrudnoscMenager.Instance.ObliczDMGMinimalnePotwora(this.MinimalneObrazenia);
	        if (o < 1) o = 1;
	        if (o2 < 1) o2 = 1;
	        this.Obrazenia = o;
	        this.MinimalneObrazenia = o2;
	  
		}else
		{
			this.Obrazenia = _Dmg.BazoweObrazenia;
			this.MinimalneObrazenia = _Dmg.ObrzaeniaMinimalne;
		}
    }

  
	

	#endregion
	
	#region Metody

	/// <summary>
	/// Inicjalizujemy statyczne odwolania
	/// </summary>
	private void Initialize()
	{
		this.Gracz = PlayerControler.Instance;
	}
	

	#endregion
	
	#region Eventy
	
	 // wywolujemy inicializacje
	private void Awake()
	{
		this.Initialize();
		
		this.Pozycja = transform;
		this.Efekty = gameObject.GetComponentsInChildren<ParticleSystem>();
	}

	// Use this for initialization
	void Start () 
	{
        GameSounds.PlaySound(DzwiekPojawienia, Pozycja.position);
		
		if(Kolider != null)
		{
			// When the collider is set, its radius replaces the inspector PromienObrazen, so both
			// the overlap query and the falloff use it.
			PromienObrazen = Kolider.radius;
		}

        // Starting at -1 adds one second before the first hit. With OdstepAplikacjiObrazen 2 the
        // first damage lands at about 3 s.
        this.BierzacyCzas = -1f;
	}
	
	// Update is called once per frame
	void Update () 
	{
		BierzacyCzas += Time.deltaTime;
		CalkowityCzas += Time.deltaTime;
		
		// zadajemy obrazenia co x czasu
		if(BierzacyCzas >= this.OdstepAplikacjiObrazen)
		{
			// With this flag off, damage keeps ticking after CzasZycia for as long as the
			// particles are still playing.
			if(!ZakonczBiciePoCzasieZycia)
			{
	            // zadajemy obrazenia
	            this.ZadajObrazenia();
			}else
			{
				if(CalkowityCzas < CzasZycia)
				{
					// zadajemy obrazenia
	            	this.ZadajObrazenia();
				}
			}
			
			// Reset even when no damage was dealt, and any time past the interval is dropped, so
			// ticks fall slightly later than the interval.
			this.BierzacyCzas = 0f;
		}
		
		 // wyjebka
		if(CalkowityCzas >= CzasZycia)
		{
			// After CzasZycia the object waits until every child particle system has stopped, so a
			// system that never stops keeps it alive. With no particle systems it is removed at
			// once.
			if(Efekty != null && Efekty.Length > 0)
			{
				bool czyKoniec = true;
				for (int i = 0; i < Efekty.Length; i++)
				{
					if(!Efekty[i].isStopped)
					{
						czyKoniec = false;
					}
				}
				
				if(czyKoniec)
				{
					ObjectPoolManager.DestroyPooled(gameObject, EPoolOptions.DontUsePool);
				}
			}else
			{
				ObjectPoolManager.DestroyPooled(gameObject, EPoolOptions.DontUsePool);
			}
			
		}
	}
	#endregion
}

using UnityEngine;

/// <summary>
/// Klasa prezentujaca bombe spawnowana przez bossy i je¿¸ce
/// </summary>
[System.Serializable]
public class MosterBombPartSpawner
{
    public float CzasSpawnu;
    public GameObject ObiektSpawnu;
    public AudioClip KlipDzwiekowy;

    /// <summary>
    /// Not serialized, so every instantiated bomb starts with all parts unspawned.
    /// </summary>
    [System.NonSerialized]
    public bool Wyspawnowany; 

}

/// <summary>
/// Klasa zachowania bomby, wszystkie series bomb wywodza sie z tej klasy
/// </summary>
public class MonsterBomb : MonoBehaviour
{
    /// <summary>
    /// cala bomba jest spawn da chunk skladajacych sie z labuchow i innych shitow
    /// </summary>
    public MosterBombPartSpawner[] CzesciBomby;

    public float AktywacjaObrazen = 2;
	public float Obrazenia = 20;
	public float MinimalneObrazenia = 5;
	public float PromienObrazen = 1;

    public bool ObrazeniaZalezneOdOdleglosci = true; // True - obrazenia zalezne od odleglosci od wybuchu / falszywe - na wszystkich demarge srednio

    public EPotworTypAtaku TypAtaku = EPotworTypAtaku.BombaZwykla; // typ ataku potwora - do wyliczenia modyfikatorow przez ktore gracz dostanie obrazenia
	
	[System.NonSerialized]
	public GameObject Spawner; // obiekt, ktory stworzyl ten pocisk
	
	[System.NonSerialized]
	public EZadajacyObrazenia ZadjacyObrazenia = EZadajacyObrazenia.Potwor;
	

    private Transform Pozycja; // pozycja aoe
    private float BierzacyCzas; // co ile zadajemy obrazenia

    private PlayerControler Gracz; // obiekt gracza na mapie
    private bool ZadaneObrazenia;

    private bool PlayerFriendly = false;

    public float PobierzObrazenia(Vector3 _PozycjaCelu)
    {
        float o = this.Obrazenia;
        if (ObrazeniaZalezneOdOdleglosci)
        {
            float d = Vector2.Distance(Pozycja.position, _PozycjaCelu);
            // Same falloff as MonsterAoe. With Obrazenia 20 and PromienObrazen 1, a target 0.5
            // away takes 10. A target 0.9 away gets 2, which is raised to MinimalneObrazenia 5.
            // The result is truncated to a whole number.
            o = Mathf.Clamp((1f - d / PromienObrazen) * this.Obrazenia, this.MinimalneObrazenia, this.Obrazenia);
        }
        return (int)o;
    }

	public void MakePlayerFriendly()
	{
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
            // Trigger colliders are skipped, and only solid colliders tagged Gracz are hit. The
            // damage type here is Bomba, where MonsterAoe uses Czasowe.
            if (item.isTrigger) continue;
			
			if (item.tag == "Gracz")
			{ 
                float amount = this.PobierzObrazenia(item.transform.position);
                Event_ApplyDmg dmg = new Event_ApplyDmg(amount, EDamageTYpe.Bomba, ZadjacyObrazenia);
                dmg.ZadajacyObrazenia = this.Spawner;

                item.gameObject.BroadcastMessage("OnApplyDamage", dmg, SendMessageOptions.DontRequireReceiver);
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
            // The spawning monster is excluded from a friendly blast.
            if (item.gameObject == Spawner) continue;
			
			if (item.tag == "Potwor" || item.tag == "Boss")
			{ 
                float amount = this.PobierzObrazenia(item.transform.position);
                Event_ApplyDmg dmg = new Event_ApplyDmg(amount, EDamageTYpe.Bomba, ZadjacyObrazenia);
                dmg.ZadajacyObrazenia = this.Spawner;

                item.gameObject.BroadcastMessage("OnApplyDamage", dmg, SendMessageOptions.DontRequireReceiver);		
			}
		}
    }

    public void MESSAGE_CREATE_ENEMEY_DAMAGE(Event_MonsterPrepareDamage _Dmg)
    {
        if(_Dmg == null) return;

        this.Spawner = _Dmg.Spawner;

		// Same rule as MonsterAoe: CreateSelf applies difficulty scaling to the current values
		// with a floor of 1, otherwise the event's values are copied unchanged.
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

    #region Eventy

    // wywolujemy inicializacje
    private void Awake()
    {
        this.Pozycja = transform;
        this.Gracz = PlayerControler.Instance;
        this.ZadaneObrazenia = false;
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        BierzacyCzas += Time.deltaTime;

        // Stays true when there are no parts, so then only the damage step gates destruction.
        bool wszystkieSpawnowane = true;

        // Damage is dealt exactly once, on the first frame at or after AktywacjaObrazen. Unlike
        // MonsterAoe, the timer starts at 0.
        if (!ZadaneObrazenia && BierzacyCzas >= AktywacjaObrazen)
        {
            // zadajemy obrazenia
            this.ZadajObrazenia();
            ZadaneObrazenia = true;
        }

        // spawnmy chunki bomby
        if (CzesciBomby != null && CzesciBomby.Length > 0)
        {
            for (int i = 0; i < CzesciBomby.Length; i++)
            {
                MosterBombPartSpawner CzescSpawnu = CzesciBomby[i];

                // Each part spawns once, on the first frame its CzasSpawnu is reached. Several
                // parts may spawn in the same frame.
                if (BierzacyCzas >= CzescSpawnu.CzasSpawnu)
                {
                    if (!CzescSpawnu.Wyspawnowany) 
                    {
                        ObjectPoolManager.CreatePooled(CzescSpawnu.ObiektSpawnu, Pozycja.position, Quaternion.identity, EPoolOptions.DontUsePool);
                        GameSounds.PlaySound(CzescSpawnu.KlipDzwiekowy, Pozycja.position);
                        CzescSpawnu.Wyspawnowany = true;
                    }
                }

                if (!CzescSpawnu.Wyspawnowany)
                {
                    wszystkieSpawnowane = false;
                }
            }
        }

        if (!ZadaneObrazenia)
        {
            wszystkieSpawnowane = false;
        }

        // The bomb lives until damage is dealt and every part has spawned, that is, until the
        // later of AktywacjaObrazen and the largest CzasSpawnu. With AktywacjaObrazen 2 and parts
        // at 0.5 and 3, it is removed on the first frame at or past 3 s.
        if (wszystkieSpawnowane)
        {
            ObjectPoolManager.DestroyPooled(gameObject, EPoolOptions.DontUsePool);
        }
    }
	#endregion
}

using UnityEngine;
/// <summary>
/// Pocisk gracza (maly albo duzy czar). Tworzy go PlayerControler (i itemy, talenty, ksiegi) i wysyla mu
/// OnBoltCreateDirection. Leci w tym kierunku do swojego zasiegu powiekszonego o statystyke dystansu gracza,
/// zadaje obrazenia temu co niszcza ataki gracza (LayerHelper.DestroyableForPlayer), kradnie energie
/// i oglasza zdarzenia pocisku, na ktore czekaja itemy i talenty.
/// </summary>
public class PlayerBoolt : MonoBehaviour
{
	#region Zmienne

	public ETYpPOcisku TypPocisku = ETYpPOcisku.PociskMaly; // maly (LPM) czy duzy (PPM) pocisk - od tego zaleza statystyki gracza
	public float ZasiegPocisku = 6f; // zasieg bez premii gracza
	public float Obrazenia = 20; // obrazenia bez premii gracza
	public float Predkosc = 10;
	public float KradziezEnergi = 0; // energia oddawana graczowi za kazde trafienie - ponad statystyke gracza

	[TooltipAttribute("TRUE - pocisk przelatuje przez trafione cele")]
	public bool PrzebijaCel = false;

	public AudioClip[] DzwiekWystrzalu; // losowany dzwiek wystrzalu

	[System.NonSerialized]
	public bool CanPlaySound = true; // false - bez dzwieku wystrzalu (pociski dodatkowe)

	[System.NonSerialized]
	public Vector3 Kierunek = Vector3.zero; // kierunek w ktory leci pocisk - ustawiany przez obiekt tworzacy pocisk

	// ==========================

	private Vector2 PozycjaStartowa; // skad pocisk zaczal leciec
	private Rigidbody2D Cialo;
	private CurrentPlayerStats StatyGracza;
	private float Zasieg; // zasieg z premia gracza
	private float ObrazeniaPocisku; // obrazenia z premia gracza
	private bool TrafilWroga = false; // czy cos trafil - jesli nie to pudlo
	private bool Zniszczony = false;

	#endregion

	#region Metody

	/// <summary>
	/// Wysylane przez tworzacego pocisk: kierunek lotu (znormalizowany)
	/// </summary>
	public void OnBoltCreateDirection(Vector3 _Kierunek)
	{
		this.Kierunek = _Kierunek;
	}

	/// <summary>
	/// Pociski dodatkowe (talenty, skile) leca bez dzwieku wystrzalu
	/// </summary>
	public void OnDisableSpawnSound()
	{
		this.CanPlaySound = false;
	}

	public void ObrucObiekt(Vector3 dir)
	{
		float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
		this.transform.rotation = Quaternion.Euler(0, 0, angle);
	}

	/// <summary>
	/// Zasieg i obrazenia pocisku z premia ze statystyk gracza; duzy pocisk daje je jeszcze do zmiany talentom
	/// </summary>
	private void PoliczStatystyki()
	{
		PlayerStatistic statystyki = StatyGracza.StatystykiGracza;

		if(TypPocisku == ETYpPOcisku.PociskMaly)
		{
			Zasieg = ZasiegPocisku + statystyki.DystansPociskMaly.FixedWartosc;
			ObrazeniaPocisku = Obrazenia + GameHelper.WartoscProcentowaZLiczby(Obrazenia, statystyki.ObrazeniaPociskMaly.FixedWartosc);
		}
		else
		{
			Zasieg = ZasiegPocisku + statystyki.DystansPociskDuzy.FixedWartosc;
			ObrazeniaPocisku = Obrazenia + GameHelper.WartoscProcentowaZLiczby(Obrazenia, statystyki.ObrazeniaPociskDuzy.FixedWartosc);

			Event_Value obrazenia = new Event_Value(ObrazeniaPocisku);
			GameEvents.Broadcast<Event_Value>("Event_OnBoltBigCreateDamage", obrazenia);
			ObrazeniaPocisku = obrazenia.Value;
		}
	}

	/// <summary>
	/// Trafienie celu: obrazenia (talenty zmieniaja je wg celu, potem krytyk), kradziez energii
	/// </summary>
	private void TrafCel(GameObject _Cel)
	{
		PlayerStatistic statystyki = StatyGracza.StatystykiGracza;

		Event_Value obrazenia = new Event_Value(ObrazeniaPocisku);
		GameEvents.Broadcast<GameObject, Event_Value>("Event_OnBoltCreateDmg", _Cel, obrazenia);
		float wartosc = obrazenia.Value;

		Event_ApplyDmg dmg = new Event_ApplyDmg(0, EDamageTYpe.Bezposrednie, EZadajacyObrazenia.Gracz);
		if(GameHelper.SzansaProcentowa(statystyki.SzansaNaKrytyczne.FixedWartosc))
		{
			wartosc = wartosc + (int)GameHelper.WartoscProcentowaZLiczby(wartosc, statystyki.ObrazeniaKrytyczne.FixedWartosc);
			dmg.IsCritical = true;
		}
		dmg.Obrazenia = (int)wartosc;
		dmg.MalyPocisk = TypPocisku == ETYpPOcisku.PociskMaly;

		_Cel.BroadcastMessage("OnApplyDamage", dmg, SendMessageOptions.DontRequireReceiver);
		TrafilWroga = true;

		StatyGracza.DodajEnergie(statystyki.KradziezEnergi.FixedWartosc + KradziezEnergi);

		GameEvents.Broadcast<GameObject>("Event_OnBoltHitEnemy", _Cel);
	}

	/// <summary>
	/// Koniec lotu (zasieg, cel bez przebicia, przeszkoda): pudlo jesli nic nie trafil, zdarzenie zniszczenia
	/// </summary>
	private void Zniszcz()
	{
		if(Zniszczony)
			return;
		Zniszczony = true;

		if(!TrafilWroga)
		{
			GameEvents.Broadcast<GameObject>("Event_OnBoltMissEnemy", gameObject);
		}
		GameEvents.Broadcast<Vector3, ETYpPOcisku>("Event_OnBoltDestroy", transform.position, TypPocisku);

		ObjectPoolManager.DestroyPooled(gameObject, EPoolOptions.DontUsePool);
	}

	#endregion

	#region Eventy

	private void Awake()
	{
		this.Cialo = GetComponent<Rigidbody2D>();
		this.PozycjaStartowa = transform.position;
	}

	// tworzacy pocisk ustawil juz kierunek i flagi (OnBoltCreateDirection, CanPlaySound)
	void Start()
	{
		this.StatyGracza = PlayerProfile.Instance.StatystykiGracza;
		this.PoliczStatystyki();
		this.ObrucObiekt(Kierunek);

		if(CanPlaySound)
		{
			GameSounds.PlaySound(DzwiekWystrzalu, transform.position, false);
		}

		GameEvents.Broadcast<PlayerBoolt>("Event_OnBoltCreate", this);
	}

	void FixedUpdate()
	{
		// poruszamy obiektem
		Cialo.velocity = Kierunek * Predkosc;
	}

	void Update()
	{
		float dis = Vector2.Distance(PozycjaStartowa, transform.position);

		// sprawdzamy czy pocisk dolecial do konca zasiegu
		if(dis >= Zasieg)
		{
			Zniszcz();
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.isTrigger) return;
		// przed Start pocisk nie jest jeszcze wystrzelony: np. czar bohatera, ktory BossRazenroth we FixedUpdate
		// przerabia na pocisk potwora (ten skrypt ginie z koncem klatki, a fizyka jest przed nia)
		if(Zniszczony || StatyGracza == null) return;

		int warstwa = 1 << other.gameObject.layer;
		if((warstwa & LayerHelper.DestroyableForPlayer) != 0)
		{
			TrafCel(other.gameObject);
			if(!PrzebijaCel)
			{
				Zniszcz();
			}
		}
		else if(other.tag != "Gracz") // pocisk moze powstac na graczu (skile, odbicie)
		{
			// przeszkoda
			Zniszcz();
		}
	}

	#endregion
}

/*
 * Drives a walking enemy that stays idle until the player comes within 18 units, then runs a
 * three-state machine (Stanie, Chodzenie, Atak) from FixedUpdate. Walking follows paths from the
 * Seeker, either random ones or ones aimed at the player; OnPathComplete stores each path and
 * resets the waypoint index, and SkanujeSciezke keeps requests from overlapping. Update advances
 * the shared timers, which the state methods compare against randomized durations and stat
 * cooldowns. An attack picks a skill by weighted roll, turns toward the stored shot point, spawns
 * the attack and returns to walking. OnApplyDamage lowers health through
 * MonsterStatisticController and spawns blood, corpses and death events.
 */
using UnityEngine;
using System.Collections.Generic;
using Pathfinding;
using ST.mbUnity;
using Enemies;
using Specjalne;

public class MonsterChodzacy : MonoBehaviour {

	/// <summary>
	/// Added to DystansStrzalu in every shooting-range check against the player. For example, a
	/// DystansStrzalu of 0.8 gives an attack threshold of 1.09.
	/// </summary>
	private const float STALA_GRACZA = 0.29f;

	public Enemies.EnemyDefaultStats StartoweStatystyki;
	public MonsterChozdacySkil[] SkilePostawowe;
	public MonsterSkil[] SkileNaOdlegosc;

	/// <summary>
	/// Lower and upper bound of the uniform scale rolled in KalkulujSkale. That roll also
	/// recomputes PromienKilizji and DystansStrzalu, so the inspector values of those two do not
	/// survive Awake.
	/// </summary>
	public Vector2 Skala = new Vector2(0.6f,1f);
	/// <summary>
	/// Range in seconds that LosujCzasStania rolls each standing period from; CzasChodzenia below
	/// does the same for walking.
	/// </summary>
	public Vector2 CzasStania = new Vector2(2f,3f);
	public Vector2 CzasChodzenia = new Vector2(8f,15f);
	public float DystansAktywacji = 9f; /// od tego momentu potwor przechodzi w tryb agresywny
	public float DystansStrzalu = 9f; /// określa w jakiej odleglości od gracza ma odbyc sie strzał
	public float PromienKilizji = 0.43f; /// określa jak blisko ma podejśc do docelowego punktu 
	/// <summary>
	/// Used as the Slerp fraction per physics step, not as a degree rate, so each step covers that
	/// share of the remaining angle.
	/// </summary>
	public float SzybkoscObrotu = 0.04f; /// określa jak szybko potwory sie odwracają w jakmimś celu
	public float SzybkoscStrzalu = 0.2f; /// określa jak szybko potwory sie odwracają do gracza przed strzałem
	/// <summary>
	/// Range that LosujAtakDystansowy rolls CzasNieBicia from, the pause before the next ranged
	/// skill may fire.
	/// </summary>
	public Vector2 OdstepAtakuOdleglosciowego = new Vector2(5f,10f);
	public float DystansSkilaOdleglosciowego = 9f;

	[Header("Dzwieki")]
	public AudioClip[] DzwiekiGiniecia; 
	public AudioClip[] DzwiekiAtaku;
	public AudioClip[] DzwiekiiDostania;

	[Header("Brud i zwloki")]
	public Specjalne.TypBrudu[] KrewDostania; /// water gdy dostajemy demga
	public Specjalne.TypBrudu[] KrewGiniecia; /// water gdy dostajemy demga
	public Sprite[] Zwloki;

	//--- CZARY
	[System.NonSerialized]
	public MonsterStatisticController Kontroler;


	//--- PRIV
	Transform AnimacjaTransform;
	Rigidbody2D Cialo;
	Animator Animacja;
	Transform Pozycja;
	Seeker PathSeeker;
	Path Sciezka;
	Transform Celownik;
	SpriteRenderer Render;
	GridGraph Graf;

	Transform PlayerPosition;
	PlayerControler GraczKontroler;

	/// <summary>
	/// Index into Sciezka.vectorPath of the waypoint being walked to. A value at or past Count
	/// means the path is used up, which lets the Obsluguj methods request a new one.
	/// </summary>
	int BierzacyPunkt = 0;
	/// <summary>
	/// True from a StartPath call until OnPathComplete runs, so no second request is issued while
	/// one is pending.
	/// </summary>
	bool SkanujeSciezke = false;

	private EPotworStatus Status;
	private EPotworStatus OstatniStatus;
	/// <summary>
	/// Seconds spent in the current standing or walking period; Update grows it and every state
	/// switch zeroes it.
	/// </summary>
	private float BierzacyCzas = 0f;

	/// <summary>
	/// The 10 is only a starting value; Start and every ZakonczStrzal reroll it from
	/// OdstepAtakuOdleglosciowego.
	/// </summary>
	private float CzasNieBicia = 10f; /// potwory nie biją non-stop
	private float CurrentCzasNieBicia = 0f;
	/// <summary>
	/// Seconds since the last attack ended; an attack starts only once this passes the OdstepAtaku
	/// stat.
	/// </summary>
	private float CzasStrzalu = 0f;
	private bool IsAlive = true;
	/// <summary>
	/// False until the player first comes within 18 units; nothing in this class sets it back to
	/// false.
	/// </summary>
	private bool IsActive = false;

	private float AktualnyCzasStania = 1f;
	private float AktualnyCzasChdzenia = 1f;

	/// <summary>
	/// Set by direct damage; it cuts a standing period short so the monster starts moving again.
	/// </summary>
	private bool Dostalem = false;
	/// <summary>
	/// Once set in PotworBezFira, nothing in this class clears it, so the timed walk-to-stand
	/// switch stops applying.
	/// </summary>
	private bool PostawaAgresywna = false;
	private float BierzacyCzasAgresywny = 0f;
	private bool ScigamGracza = false;
	private float DystansPrzedSciganiem = 0f;

	private EMonsterSkillTYpe TypSkila;
	private int IndexAtaku = 0;

	/// <summary>
	/// Point the monster turns to face before an attack; set to the player's position when the
	/// attack starts and again after each shot.
	/// </summary>
	private Vector3 PozycjaStrzalu = Vector3.zero;
	private Vector3 PozycjaGraczaPrzedSciganiem = Vector3.zero;

	
	/// <summary>
	/// Chooses which array IndexAtaku points into: false for SkilePostawowe, true for
	/// SkileNaOdlegosc.
	/// </summary>
	private bool SkilDystansowy = false;
	private float ODS = 1f;
	private float OdstepDzwiekuDostania = 0f;
	private float AktualnyCzasSzukaniaSciezki = 0f;
	private float CzasSzukaniaSciezki = 1.1f;

	/// <summary>
	/// Velocity ramp: CuTru grows each frame and VelTru = CuTru / Tru, clamped to 1, scales the
	/// walking speed. With Tru 0.5, after 0.25 s the factor is 0.5 and full speed is reached at 0.5
	/// s.
	/// </summary>
	private float CuTru = 0f;
	private float Tru = 0.5f;
	private float VelTru = 0f;
	private LosowaSciezka TypSciezki;

	private bool Zainicjalizowany = false;

	/// <summary>
	/// Time spent chasing without reaching a waypoint; after StuckMaxTime seconds ImStuck drops the
	/// path.
	/// </summary>
	private float StuckCurrentTime = 0f;
	private float StuckMaxTime = 10f;

	/// SPECJALNE
	EEnemySkilType TypPotwora;
	public bool NiszczZwloki = false;



	#region ------------------ SZUKANIE SCIEZKI

	//--- przywolanie szukania sciezki
	public void SzukajSCiezkeRandom()
	{
		// Z is zeroed because the path works in the 2D plane.
		Vector3 pozycja = Pozycja.position;
		pozycja.z = 0;
		// Passes a random integer from 20 to 59 (the int overload's maximum is exclusive) to
		// StartPath. The result arrives later through OnPathComplete.
		PathSeeker.StartPath(pozycja, Random.Range(20,60), OnPathComplete);  
	}

	/// <summary>
	/// Requests a path from the monster to the player's current position, both flattened to z = 0.
	/// Like the random search, it completes asynchronously through OnPathComplete.
	/// </summary>
	public void SzukajSCiezkenaGracza()
	{
		float dys = DystansStrzalu + STALA_GRACZA;
		float pru = DystansStrzalu + STALA_GRACZA;

		Vector3 pozycja = Pozycja.position;
		pozycja.z = 0;

		Vector3 gpoz = PlayerPosition.position;
		gpoz.z = 0;
		gpoz.z = 0;
		PathSeeker.StartPath(pozycja, gpoz, OnPathComplete); 
	}

	//--- akcja gdy skonczymy przeszukiwac sciezke
	public void OnPathComplete(Path p)
	{
		// On error the previous path stays in place; the flag below is still cleared so a later
		// call can retry.
		if (!p.error)
		{
			Sciezka = p;
			BierzacyPunkt = 0;
			
			// Point 0 is where the path starts, next to the monster, so walking begins at point 1
			// whenever there are two or more points.
			if (Sciezka.vectorPath.Count >= 2)
			{
				BierzacyPunkt = 1;
			}
			
			// An empty path leaves BierzacyPunkt 0 equal to Count 0, so the next Obsluguj call
			// treats it as finished and searches again.
			if (Sciezka.vectorPath.Count == 0)
			{
				GameDebug.Log("Monster: Sciezna zero");
			}
		}
		else
		{
			GameDebug.Log("Monster: Sciezna Error");
		}
		
		SkanujeSciezke = false;
	}

	//--- obsługa potwora
	public void ObslugujSCiezke()
	{
		// Acts only once a path exists and is used up. While the first request from Start is still
		// pending (Sciezka null), nothing is requested.
		if (Sciezka != null && BierzacyPunkt >= Sciezka.vectorPath.Count && SkanujeSciezke == false)
		{
			SzukajSCiezkeRandom();
			SkanujeSciezke = true;
		}
	}

	//--- obsługa potwora na sciezke na gracza
	public void ObslugujSCiezkeNaGracza(bool _wymus)
	{
		// _wymus requests a fresh player path even when the current one still has points left;
		// PotworBezFira uses it on its retarget timer.
		if (Sciezka != null)
		{
			if (BierzacyPunkt >= Sciezka.vectorPath.Count && SkanujeSciezke == false)
			{
				SzukajSCiezkenaGracza();
				SkanujeSciezke = true;
			}
			else if (_wymus && SkanujeSciezke == false)
			{
				SzukajSCiezkenaGracza();
				SkanujeSciezke = true;
			}
		}
	}

	#endregion

	#region ---------------------- CZASY LOSOWANE

	/// <summary>
	/// losowanie czasu stania
	/// </summary>
	private void LosujCzasStania()
	{
		AktualnyCzasStania = Random.Range(CzasStania.x, CzasStania.y);
	}

	/// <summary>
	/// losowanie czasu chodzenia
	/// </summary>
	private void LosujCzasChodzenia()
	{
		AktualnyCzasChdzenia = Random.Range(CzasChodzenia.x, CzasChodzenia.y);
	}

	/// <summary>
	/// losujwany czas odstepu ataku
	/// </summary>
	private void LosujAtakDystansowy()
	{
		CzasNieBicia = Random.Range(OdstepAtakuOdleglosciowego.x, OdstepAtakuOdleglosciowego.y);
	}


	#endregion


	#region ------------------ OBSLUGA POTWORA

	/// <summary>
	/// Obsluga potracha
	/// </summary>
	public void ObrucPotwora(Vector3 dir)
	{
		// Converts the direction to a heading in degrees measured from +x; for example, dir (0,1)
		// gives 90.
		float angle = Mathf.Atan2(dir.y,dir.x) * Mathf.Rad2Deg;
		// Slerp by SzybkoscObrotu moves 4% of the remaining turn per step with the default value,
		// so turning slows as it nears the target; the rotation is applied through the rigidbody.
		float robert = Quaternion.Slerp(Pozycja.rotation, Quaternion.Euler(0,0,angle), SzybkoscObrotu).eulerAngles.z;
		Cialo.MoveRotation(robert);
	}

	/// <summary>
	/// Weighted pick: it sums Waga, rolls in [0, sum) and returns the first index whose running sum
	/// exceeds the roll. With weights 1 and 3, a roll of 0 gives index 0 and rolls 1–3 give index
	/// 1. If all weights are zero the roll is 0, nothing exceeds it, and index 0 is returned.
	/// </summary>
	int SkilPodstawowyZWag()
	{
		int range = 0;
		for (int i = 0; i < SkilePostawowe.Length; i++) {
			range += SkilePostawowe[i].Waga;
		}
		
		/// ustalamy rzut na zakres
		int rzut = UnityEngine.Random.Range(0, range);
		int index = 0;
		range = 0;
		for (int i = 0; i < SkilePostawowe.Length; i++) {
			range += SkilePostawowe[i].Waga;
			if(range > rzut)
			{
				index = i;
				break;
			}
		}
		return index;
	}
	/// <summary>
	/// Same weighted pick as SkilPodstawowyZWag, over SkileNaOdlegosc.
	/// </summary>
	int SkilOdleglosciowyZWag()
	{
		int range = 0;
		for (int i = 0; i < SkileNaOdlegosc.Length; i++) {
			range += SkileNaOdlegosc[i].Waga;
		}
		
		/// ustalamy rzut na zakres
		int rzut = UnityEngine.Random.Range(0, range);
		int index = 0;
		range = 0;
		for (int i = 0; i < SkileNaOdlegosc.Length; i++) {
			range += SkileNaOdlegosc[i].Waga;
			if(range > rzut)
			{
				index = i;
				break;
			}
		}
		return index;
	}

	/// <summary>
	/// losowanie ataku
	/// </summary>
	public void LosujAtaki()
	{
		Vector3 pozycja = PlayerPosition.position;
		pozycja.z = 0;
		Vector3 roo = Pozycja.position;
		roo.z = 0;

		// Both branches mark a found skill as Podstawowy, so which array is used depends only on
		// SkilDystansowy. An empty array gives BrakAtaku, which makes PotworChodzacyAtak end the
		// attack at once.
		if (!SkilDystansowy) {
			if(SkilePostawowe != null && SkilePostawowe.Length > 0)
			{

				IndexAtaku = SkilPodstawowyZWag();
				TypSkila = EMonsterSkillTYpe.Podstawowy;
			}
			else
			{
				TypSkila = EMonsterSkillTYpe.BrakAtaku;
			}
		} else {

			if(SkileNaOdlegosc != null && SkileNaOdlegosc.Length > 0)
			{
				IndexAtaku = SkilOdleglosciowyZWag();
				TypSkila = EMonsterSkillTYpe.Podstawowy;
			}
			else
			{
				TypSkila = EMonsterSkillTYpe.BrakAtaku;
			}
		}
	}

	/// <summary>
	/// Reports readiness when the whole-degree part of the z angle is unchanged after this step,
	/// meaning the remaining turn has become tiny. For example, turning from 30.2 toward 31.0 with
	/// fraction 0.2 gives 30.36; both truncate to 30, so the result is true.
	/// </summary>
	public bool ObrucPotworaDoStrzalu(Vector3 dir)
	{
		bool gotowe = false;

		Vector3 before = Pozycja.rotation.eulerAngles;
		float angle = Mathf.Atan2(dir.y,dir.x) * Mathf.Rad2Deg;
		Quaternion rot = Quaternion.Slerp(Pozycja.rotation, Quaternion.Euler(0,0,angle), SzybkoscStrzalu);

		Vector3 robert = rot.eulerAngles;
		Cialo.MoveRotation(robert.z);

		if ((int)robert.z == (int)before.z) {
			gotowe = true;
		}

		return gotowe;
	}

	#endregion


	#region -------- FIXED UPDATE

	/// <summary>
	/// Called from FixedUpdate only after activation; each status maps to one handler.
	/// </summary>
	public void ALPotworChodzacy()
	{
		switch (Status) {
		case EPotworStatus.Stanie:
			PotworChodzacyStanie();
			break;
			
		case EPotworStatus.Chodzenie:
			PotworChodzacyChodzenie();
			break;

		case EPotworStatus.Atak:
			PotworChodzacyAtak();
			break;
		}
	}

	//--- stanie
	void PotworChodzacyStanie()
	{
		Vector3 pozycja = PlayerPosition.position;
		pozycja.z = 0;

		// Standing is enforced by zeroing velocity every step.
		Cialo.velocity = Vector2.zero;

		// The freeze stat is truncated to an int, so only values of 1 or more count. Setting
		// BierzacyCzas to 500 means the standing time is already exceeded when the freeze ends, so
		// the monster resumes walking on the next step.
		int stun = (int)Kontroler.Statystyki.Zamrozenie.FixedWartosc;

		if (stun >= 1) {
			BierzacyCzas = 500;
			Animacja.SetFloat("Predkosc", 0);
			return;
		}

		// Rolls the next standing period now, then switches to walking with the timer restarted.
		if(BierzacyCzas > AktualnyCzasStania)
		{
			LosujCzasStania();
			Status = EPotworStatus.Chodzenie;
			BierzacyCzas = 0;
		}

		// A direct hit ends standing immediately, whatever time is left.
		if (Dostalem) {
			LosujCzasStania();
			Status = EPotworStatus.Chodzenie;
			Dostalem = false;
			BierzacyCzas = 0;
		}

		Animacja.SetFloat("Predkosc", 0);
	}

	//--- poczynannia bez fira
	void PotworBezFira()
	{
		// Walking decisions when the monster is neither afraid nor frozen. It chooses between
		// wandering and chasing, and it can start an attack by switching Status to Atak.
		Vector3 pozycja = PlayerPosition.position;
		pozycja.z = 0;
		Vector3 roo = Pozycja.position;
		roo.z = 0;

		float distance = Vector3.Distance(pozycja,roo);
		
		/// tryb agresywny
		if (distance <= DystansAktywacji) {
			// Once the player comes within activation range, the aggressive stance is permanent.
			PostawaAgresywna = true;
		}
		
		
		/// tryb agresywny dalekie chEcze pu gracza
		if (PostawaAgresywna == false) {
			// A passive monster wanders along random paths; ScigamGracza true makes
			// PotworChodzacyChodzenie actually move along them.
			ObslugujSCiezke();
			ScigamGracza = true;
			
		} else {			
			/// jezeli potwor jest daleki od gracza szuka drogi w jego to
			if(distance > DystansStrzalu + STALA_GRACZA)
			{
				float d = Vector3.Distance(PozycjaGraczaPrzedSciganiem, pozycja);

				// Beyond shooting range the monster chases the player.
				ScigamGracza = true;
				
				// Retargets only every CzasSzukaniaSciezki seconds, rolled at 1 to 3 in Start, so
				// a moving player does not trigger a path request every step.
				if(AktualnyCzasSzukaniaSciezki > CzasSzukaniaSciezki)
				{
					ObslugujSCiezkeNaGracza(true);
					DystansPrzedSciganiem = distance;
					PozycjaGraczaPrzedSciganiem = pozycja;
					AktualnyCzasSzukaniaSciezki = 0;
				}
			}
			
			/// zatrymuje śćigania
			if (distance < DystansStrzalu + STALA_GRACZA) {
				// Inside shooting range it stops moving; the walking handler then only turns it to
				// face the player.
				ScigamGracza = false;
			}
			
			// This unforced call still requests a new player path whenever the current one is used
			// up.
			ObslugujSCiezkeNaGracza(false);
		}
		
		
		/// tryb agresywny
		if (PostawaAgresywna) {

			// The ranged-skill pause only counts while the monster is aggressive.
			CurrentCzasNieBicia += Time.deltaTime;

			// Basic attack: the player is in shooting range and the stat cooldown has passed. If
			// the ranged check below also succeeds in the same step, it sets SkilDystansowy to
			// true and rerolls the skill, so the ranged skill takes precedence.
			if (distance < DystansStrzalu + STALA_GRACZA && CzasStrzalu > Kontroler.Statystyki.OdstepAtaku.FixedWartosc) {
				SkilDystansowy = false;
				LosujCzasChodzenia();
				LosujAtaki(); 
				Status = EPotworStatus.Atak;
				PozycjaStrzalu = pozycja;
			}

			// Ranged attack: the player is within DystansSkilaOdleglosciowego and the ranged pause
			// has fully elapsed.
			if (distance < DystansSkilaOdleglosciowego) {
				if(CurrentCzasNieBicia >= CzasNieBicia)
				{
					if(SkileNaOdlegosc != null && SkileNaOdlegosc.Length > 0)
					{
						SkilDystansowy = true;
						LosujCzasChodzenia();
						LosujAtaki(); 
						Status = EPotworStatus.Atak;
						PozycjaStrzalu = pozycja;
					}
					else
					{
						// With no ranged skills the pause restarts, so this branch is checked
						// again only after another full interval.
						CurrentCzasNieBicia = 0;
					}
				}
			}
		}
		
		// The timed switch to standing applies only to passive monsters; aggressive ones stay in
		// the walking state.
		if(BierzacyCzas > AktualnyCzasChdzenia && PostawaAgresywna == false)
		{
			LosujCzasChodzenia();
			Status = EPotworStatus.Stanie;
			BierzacyCzas = 0;
			Dostalem = false;
		}
	}

	//-- chodzneie
	void PotworChodzacyChodzenie()
	{
		Vector3 pozycja = PlayerPosition.position;
		pozycja.z = 0;
		Vector3 roo = Pozycja.position;
		roo.z = 0;

		float distance = Vector3.Distance(pozycja,roo);

		// Stats are truncated to int, so values below 1 count as off.
		int fear = (int)Kontroler.Statystyki.Fear.FixedWartosc;
		int zamrozenie = (int)Kontroler.Statystyki.Zamrozenie.FixedWartosc;
		int friendly = (int)Kontroler.Statystyki.PlayerFriendly.FixedWartosc;

		// Freeze takes priority over fear and switches to standing with a fresh walking duration
		// rolled.
		if ( zamrozenie >= 1) {
			LosujCzasChodzenia();
			Status = EPotworStatus.Stanie;
			BierzacyCzas = 0;
			Dostalem = false;

		}
		else if ( fear >= 1) {
			// A frightened monster keeps wandering random paths; the movement branch below follows
			// them even when ScigamGracza is false.
			ObslugujSCiezke();

		} else {
			PotworBezFira();
		}
		
		/// na poczatku 
		if (Sciezka == null)
			return;
		
		/// Pobieramy wektory
		List<Vector3> vectory = Sciezka.vectorPath;
		
		/// jezeli wychodzimy z listy
		if (BierzacyPunkt >= vectory.Count) {
			// With the path used up the body stops; the path handling above requests the next path
			// on a later step.
			Cialo.velocity = Vector2.zero;
			return;
		}

		/// mamy tylko dwa pauntu, obcero wektor "w przeciwny" kierunek
		if (vectory.Count == 1) {
			// A one-point path gets the monster's own position inserted at the front of the path's
			// list, so index 1 becomes the single target point.
			vectory.Insert(0, roo);
		}

		/// kontrolujemy index
		if(BierzacyPunkt >= vectory.Count)
		{
			// Keeps the index inside the list. The floor of 1 below keeps the walk away from point
			// 0, the start point.
			BierzacyPunkt = vectory.Count -1;
		}

		if(BierzacyPunkt <= 1)
		{
			BierzacyPunkt = 1;
		}
			

		/// pościg za graczem lub fear
		if (ScigamGracza || fear >= 1) {
			
			Vector3 targ = Sciezka.vectorPath[BierzacyPunkt];
			targ.z = 0;
			
			Vector3 dir = (targ - roo).normalized;
			ObrucPotwora(dir);
			
			// Velocity is the unit direction times the Predkosc stat times VelTru; for example,
			// Predkosc 2 with VelTru 0.5 gives 1 unit per second.
			dir = dir * Kontroler.Statystyki.Predkosc.FixedWartosc;
			dir.z = 0;


			Cialo.velocity = (Vector2)dir * VelTru;


			float zdistance = Vector3.Distance(roo, targ);
			// Coming within PromienKilizji of the waypoint advances to the next one and clears the
			// stuck timer.
			if (zdistance <= PromienKilizji) {

				BierzacyPunkt++;
				StuckCurrentTime = 0f;

			}
			
			Animacja.SetFloat("Predkosc", 1);

			// The stuck timer runs on every chasing step and is reset only by reaching a waypoint.
			ImStuck();
		} else {
			
			/// stanie w miejscuс
			
			Animacja.SetFloat("Predkosc", 0);

			// Holding position in range, the monster keeps turning toward the player.
			Vector3 dir = (pozycja-roo).normalized;
			ObrucPotwora(dir);
			
			Cialo.velocity = Vector2.zero;
			
			// Restarts the velocity ramp so the next movement accelerates from zero.
			CuTru = 0;
		}
	}

	void ImStuck()
	{
		// After StuckMaxTime seconds without reaching a waypoint, the path is marked used up and a
		// random one is requested. ObslugujSCiezke skips the request if one is already pending.
		StuckCurrentTime += Time.deltaTime;

		if (StuckCurrentTime >= StuckMaxTime) {
			StuckCurrentTime = 0;

			BierzacyPunkt = Sciezka.vectorPath.Count;
			ObslugujSCiezke();

			GameConsole.LogWarrning("Monster Chodzacy - wychodze ze stacku");
		}

	}

	//--- atak
	void PotworChodzacyAtak()
	{
		// Without a usable skill the attack ends at once and the monster returns to walking.
		if (TypSkila == EMonsterSkillTYpe.BrakAtaku) {
			ZakonczStrzal();
		} else {

			/// ataki podstawoe

			if(SkilDystansowy == false)
			{
				MonsterChozdacySkil sk = null;
				
				// IndexAtaku was chosen by LosujAtaki for this array; a null entry ends the
				// attack.
				sk = SkilePostawowe[IndexAtaku];
				
				if(sk == null)
				{
					ZakonczStrzal();
					return;
				}
				
				AtakPojedynczy(sk);
			}
			/// ataki na odleglosc
			else
			{
				MonsterSkil sk = null;
				
				sk = SkileNaOdlegosc[IndexAtaku];
				
				if(sk == null)
				{
					ZakonczStrzal();
					return;
				}
				
				AtakPojedynczy(sk);
			}
		}
	}

	#endregion




	#region ----------- METODY OBSLUGUJAC STRZALY

	/// <summary>
	/// zakonczenie poscigu
	/// </summary>
	void ZakonczStrzal()
	{
		// Restarts both cooldowns and rolls a new ranged pause, so the next basic attack waits for
		// OdstepAtaku and the next ranged one for the new CzasNieBicia.
		CzasStrzalu = 0f;
		Status = EPotworStatus.Chodzenie;
		CurrentCzasNieBicia = 0f; /// potwory nie biją non-stop
		LosujAtakDystansowy();
	}

	/// <summary>
	/// Atak obsługujący potrara podstawowego
	/// </summary>
	void AtakPojedynczy(MonsterChozdacySkil _Skil)
	{
		/// pozycja gracza
		Vector3 gracz = PlayerPosition.position;
		// Runs on every physics step while in Atak. The monster stands still and turns toward
		// PozycjaStrzalu, and it stays in Atak until ObrucPotworaDoStrzalu reports it aligned;
		// then the attack is applied and ZakonczStrzal is called.
		gracz.z = 0;
		
		/// pozycja potwora
		Vector3 roo = Pozycja.position;
		roo.z = 0;
		
		/// zatrzumuje potwora gdy atakuje
		Cialo.velocity = Vector2.zero;
		
		float distance = Vector3.Distance(gracz,roo);
		
		/// Warunki strzalu
		Vector3 directionStrzal = PozycjaStrzalu - roo;
		directionStrzal = directionStrzal.normalized;
		
		
		// Uses the Celownik child's position by default, or the player's position when the skill
		// is used on the player.
		Vector3 target = Celownik.position;
		
		if(_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
		{
			target = gracz;
		}

		bool terazwystrzel = false;
		
		/// zakonczenie ataku
		if (ObrucPotworaDoStrzalu(directionStrzal) && terazwystrzel == false) {
			
			SpawnujAtak(_Skil, target, directionStrzal); 
			// Moves the aim point to the player's current position after the shot.
			PozycjaStrzalu = gracz;
			Animacja.SetTrigger("Attack");
			
			GameSounds.PlaySound(DzwiekiAtaku, Pozycja.position);
			
			terazwystrzel = true;
		}

		if (terazwystrzel) {
			ZakonczStrzal();
		}
	}

	/// <summary>
	/// atak obsluzujacy potora odleglosciowego
	/// </summary>
	/// <param name="_Skil">_ skil.</param>
	void AtakPojedynczy(MonsterSkil _Skil)
	{
		/// pozycja gracza
		Vector3 gracz = PlayerPosition.position;
		// Ranged counterpart: projectile types may re-aim before firing, while other attack types
		// spawn at the target once aligned.
		gracz.z = 0;
		
		/// pozycja potwora
		Vector3 roo = Pozycja.position;
		roo.z = 0;
		
		/// zatrzumuje potwora gdy atakuje
		Cialo.velocity = Vector2.zero;
		
		float distance = Vector3.Distance(gracz,roo);
		
		/// Warunki strzalu
		Vector3 directionStrzal = PozycjaStrzalu - roo;
		directionStrzal = directionStrzal.normalized;
		
		
		Vector3 target = Celownik.position;
		
		if(_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
		{
			target = gracz;
		}

		bool terazwystrzel = false;
		
		
		if (_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny) {
			if (ObrucPotworaDoStrzalu(directionStrzal) && terazwystrzel == false) {

				// If the player has moved close to the aimed point (under 1.5) while the monster
				// is far away (over 4), the shot goes straight at the player instead. For example,
				// aiming at (5,0) with the player at (5,1) from 5 units away re-aims at the
				// player.
				float temp_GD = Vector3.Distance(gracz, PozycjaStrzalu);

				/// graczasz sie zasunął pod pocisk
				if(temp_GD < 1.5f && distance > 4f)
				{
					directionStrzal = (gracz-roo).normalized;
				}


				SpawnujPocisk(_Skil, target, directionStrzal, true); 
				PozycjaStrzalu = gracz;
				Animacja.SetTrigger("Attack");

				GameSounds.PlaySound(DzwiekiAtaku, Pozycja.position);
				
				terazwystrzel = true;
			}
		} else {

			// AoE, bomb and object-spawn skills fire as soon as the turn completes.
			if (ObrucPotworaDoStrzalu(directionStrzal)) {


				terazwystrzel = true;

				SpawnujPocisk(_Skil, target, directionStrzal, true);
				Animacja.SetTrigger("Attack");
				 
				GameSounds.PlaySound(DzwiekiAtaku, Pozycja.position);
			}
		}


		/// zakonczenie ataku
		if (terazwystrzel) {
			ZakonczStrzal();
		}


		
	}

	
	/// <summary>
	/// Spawnijs ataku na gracza rzucanego przez potwora podstawowego
	/// </summary>
	/// <param name="_Skil">_ skil.</param>
	/// <param name="_Pozycja">_ pozycja.</param>
	/// <param name="_Kierunek">_ kierunek.</param>
	void SpawnujAtak(MonsterChozdacySkil _Skil, Vector3 _Pozycja, Vector3 _Kierunek)
	{
		// Spawns the skill's object at _Pozycja, but the damage goes straight to the player
		// through BroadcastMessage rather than through a hit.
		GameObject pocisk = ObjectPoolManager.CreatePooled(_Skil.Spawner, _Pozycja, Quaternion.identity, EPoolOptions.DontUsePool);

		// Base damage comes from the difficulty manager; the reduction step is computed from the
		// already-increased value, so the two modifiers are applied in sequence.
		float dmg = TrudnoscMenager.Instance.ObliczDMGPotwora(_Skil.Obrazenia);
		dmg += GameHelper.WartoscProcentowaZLiczby(dmg, Kontroler.Statystyki.ZwiekszenieObrazen.FixedWartosc);
		dmg -= GameHelper.WartoscProcentowaZLiczby(dmg, Kontroler.Statystyki.ZmniejszenieObrazen.FixedWartosc);

		Event_ApplyDmg dmgp = new Event_ApplyDmg((int)dmg, EDamageTYpe.Bezposrednie, EZadajacyObrazenia.Potwor);
		dmgp.ZadajacyObrazenia = this.gameObject;
		// Broadcasts to the player's object and all its children; DontRequireReceiver avoids an
		// error when none handles it. The cast to int truncates the damage.
		PlayerControler.Instance.gameObject.BroadcastMessage("OnApplyDamage", dmgp, SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Spawnijs pocisku rzucanego przez potwora odleglosciowego
	/// </summary>
	/// <param name="_Skil">_ skil.</param>
	/// <param name="_Pozycja">_ pozycja.</param>
	/// <param name="_Kierunek">_ kierunek.</param>
	/// <param name="_PokazZucanieCzaru">czy zucac czar</param>
	void SpawnujPocisk(MonsterSkil _Skil, Vector3 _Pozycja, Vector3 _Kierunek, bool _PokazZucanieCzaru)
	{
		GameObject pocisk = ObjectPoolManager.CreatePooled(_Skil.Spawner, _Pozycja, Quaternion.identity, EPoolOptions.DontUsePool);

		// Damage and minimum damage both go through the difficulty manager and the increase and
		// reduction modifiers.
		int zwiekszeniepotwory = (int)Kontroler.Statystyki.PlayerFriendly.FixedWartosc;

		float dmg = TrudnoscMenager.Instance.ObliczDMGPotwora(_Skil.Obrazenia);
		float dmgm = TrudnoscMenager.Instance.ObliczDMGMinimalnePotwora(_Skil.ObrazeniaMinimalne);

		dmg += GameHelper.WartoscProcentowaZLiczby(dmg, Kontroler.Statystyki.ZwiekszenieObrazen.FixedWartosc);
		dmg -= GameHelper.WartoscProcentowaZLiczby(dmg, Kontroler.Statystyki.ZmniejszenieObrazen.FixedWartosc);

		dmgm += GameHelper.WartoscProcentowaZLiczby(dmgm, Kontroler.Statystyki.ZwiekszenieObrazen.FixedWartosc);
		dmgm -= GameHelper.WartoscProcentowaZLiczby(dmgm, Kontroler.Statystyki.ZmniejszenieObrazen.FixedWartosc);


		// Both values are floored at 1, so a spawned attack never carries zero damage.
		if (dmg < 1)
			dmg = 1;

		if (dmgm < 1)
			dmgm = 1;


		// Bolt types receive a direction; AoE and bomb also receive the minimum damage;
		// SpawnObiektu configures nothing.
		switch (_Skil.TypAtaku) {
		case  EPotworTypAtaku.PociskZwykly:

			MonsterBolt mb = pocisk.GetComponent<MonsterBolt>();
			mb.Kierunek = _Kierunek;
			mb.Spawner = this.gameObject;
			mb.Obrazenia = dmg; 

			break;
		case EPotworTypAtaku.PociskSpecjalny:
			
			MonsterBolt mb2 = pocisk.GetComponent<MonsterBolt>();
			mb2.Kierunek = _Kierunek;
			mb2.Spawner = this.gameObject;
			mb2.Obrazenia = dmg; 

			break;
		case EPotworTypAtaku.AoeZwykle:
			MonsterAoe aoe = pocisk.GetComponent<MonsterAoe>();
			aoe.Spawner = this.gameObject;
			aoe.Obrazenia = dmg;
			aoe.MinimalneObrazenia = dmgm;

			break;
		case EPotworTypAtaku.BombaZwykla:

			MonsterBomb bomba = pocisk.GetComponent<MonsterBomb>();
			bomba.Spawner = this.gameObject;
			bomba.Obrazenia = dmg; 
			bomba.MinimalneObrazenia = dmgm; 

			break;
		case EPotworTypAtaku.SpawnObiektu:
			
			break;
		}




		// Every ZucanieCzaru component on the spawned object is told the monster is the caster and
		// that ZucajNaGraczu is false.
		if (_PokazZucanieCzaru) {
			
			/// ZUCANIE

			Specjalne.ZucanieCzaru[] zucanie = pocisk.GetComponents<Specjalne.ZucanieCzaru>();
			
			if (zucanie != null && zucanie.Length > 0) {
				for (int i = 0; i < zucanie.Length; i++) {
					zucanie [i].Obiekt = this.gameObject;
					zucanie [i].ZucajNaGraczu = false;
				}
			}

		}


	}

	/// <summary>
	/// Redukujs obrazenia dowolnymi przedmiotami
	/// </summary>
	/// <returns>The obrazenia.</returns>
	/// <param name="_Dmg">_ dmg.</param>
	int RedukujObrazenia(float _Dmg)
	{
		
		// Applies the RedukcjaObrazen step first, then subtracts flat Pancerz, floors the result
		// at 1 and truncates it. If the first step leaves 12, armour 5 gives 7, while armour 15
		// gives -3, which is raised to 1.
		float procent = _Dmg - GameHelper.WartoscProcentowaZLiczby(_Dmg,Kontroler.Statystyki.RedukcjaObrazen.FixedWartosc);
		float pancerz = procent - Kontroler.Statystyki.Pancerz.FixedWartosc;
		
		if (pancerz < 1)
			pancerz = 1;
		
		
		return (int)pancerz;
	}

	/// <summary>
	/// zostajemy zawolani gdy potwor dostanie po dupie
	/// </summary>
	/// <param name="_Dmg">_ dmg.</param>
	public void OnApplyDamage(Event_ApplyDmg _Dmg)
	{
		// Hits are ignored before Start finishes and after death, so death handling runs only
		// once.
		if (Zainicjalizowany == false || IsAlive == false)
			return;
		
		
		/// pokazujemy ice cue jezeli nie bijemy cementem ;p
		if (_Dmg.TypObrazen == EDamageTYpe.Bezposrednie) {
			// Only direct damage counts as a hit that interrupts standing.
			Dostalem = true;
		}

		/// messaxx dotarl do gracza :D 
		GameEvents.Broadcast<GameObject,Event_ApplyDmg>("Event_OnEnemyTakeDamage", this.gameObject, _Dmg);
		

		// Percentage damage is taken from the monster's current health rather than the event's
		// flat value.
		int dmg = (int)_Dmg.Obrazenia;
		if (_Dmg.ObrazeniaProcentowe) {
			dmg = (int)GameHelper.WartoscProcentowaZLiczby(Kontroler.Statystyki.WartoscZycia, _Dmg.Obrazenia);
		}
		dmg = RedukujObrazenia(dmg);

		/// redukcja z haka
		Kontroler.Statystyki.WartoscZycia = Kontroler.Statystyki.WartoscZycia - dmg;

		if (_Dmg.IsCritical) {
			LevelGui.LevelGUI.Instance.WyswietlTextCue(LangMenager.Instance.GetLangString("s_critical") + " " + dmg.ToString(), 2, transform.position, EGuiColorTextCue.CriticalZadany);
			
		} else {
			LevelGui.LevelGUI.Instance.WyswietlTextCue(dmg.ToString(), transform.position, EGuiColorTextCue.ObrazeniaZadane);
		}
		

		
		// IsAlive is cleared first so later hits return early. The corpse uses the position, scale
		// and rotation at the moment of death.
		if (Kontroler.Statystyki.WartoscZycia <= 0) {
			IsAlive = false;
			ObjectPoolManager.DestroyPooled(gameObject, EPoolOptions.DontUsePool);
			
			if(Zwloki != null && Zwloki.Length > 0)
			{
				int rzutz = UnityEngine.Random.Range(0, Zwloki.Length);
				
				Color kol = new Color(0.5f, 0.5f, 0.5f, 1f);
				BloodMenager.Instance.SpawnZwlokPotwora(Pozycja.position, Zwloki, ESortingLayer.Zwloki, Render.bounds, Pozycja.localScale.x, Pozycja.rotation.eulerAngles, kol, NiszczZwloki);
			}
		}
		
		/// animacja zywy
		if (IsAlive) {
			
			/// audio
			if(OdstepDzwiekuDostania >= ODS)
			{
				GameSounds.PlaySound(DzwiekiiDostania, Pozycja.position);
				OdstepDzwiekuDostania = 0;
			}

			/// water

			if(KrewDostania != null && KrewDostania.Length > 0)
			{
				int rzut = UnityEngine.Random.Range(0, KrewDostania.Length);
				TypBrudu brud = KrewDostania[rzut];

				// The blood set's own chance is used only for Czasowe damage; any other damage
				// type re-rolls against the BloodValue setting.
				bool mozna = GameHelper.SzansaProcentowa(brud.SzansaNaSpawnBrudu);

				if(_Dmg.TypObrazen != EDamageTYpe.Czasowe)
					mozna = GameHelper.SzansaProcentowa(GameSettingsObiect.Instance.BloodValue);
				
				if(mozna)
				{
					// Blood scale is based on the rendered width multiplied by the monster's local
					// scale.
					float scale = brud.CalculateScale(Render.bounds.size.x * Pozycja.localScale.x);
					BloodMenager.Instance.SpawnujBrud(Pozycja.position, brud.ZestawBrudu, brud.TypBrudSpawnera, brud.WarstwaBrudu, scale, brud.NiszPoczasie);
				}


			}
			
		} 
		/// żarówa 
		else {

			// Death broadcasts the event, grants XP and advances the kill counter. Death blood is
			// always spawned when configured, with no chance roll.
			GameEvents.Broadcast<GameObject>("Event_OnEnemyDead", this.gameObject);
			TalentsMenager.Instance.DodajXP();
			AchievementsSystem.Instance.NauczAchievement("licznik_zabicie_potwora", 1);

			/// sound
			GameSounds.PlaySound(DzwiekiGiniecia, Pozycja.position);
			
			/// water czerwone wywalone
			if(KrewGiniecia != null && KrewGiniecia.Length > 0)
			{
				int rzut = UnityEngine.Random.Range(0, KrewGiniecia.Length);
				TypBrudu brud = KrewGiniecia[rzut];
				
				float scale = brud.CalculateScale(Render.bounds.size.x * Pozycja.localScale.x);
				BloodMenager.Instance.SpawnujBrud(Pozycja.position, brud.ZestawBrudu, brud.TypBrudSpawnera, brud.WarstwaBrudu, scale, brud.NiszPoczasie);
			}
		}

	}

	#endregion

	#region --------------- LOGIKA MONSTERKA


	/// <summary>
	/// MESSAGE_CREATE_MONSTER_SPECIAL
	/// </summary>
	/// <param name="_Typ">_ typ.</param>
	public void MESSAGE_CREATE_MONSTER_SPECIAL(EEnemySkilType _Typ)
	{
		// Stored here and applied by TwurzPotwora in Start. Because Awake sets Normalny, this must
		// arrive after Awake and before Start to take effect.
		TypPotwora = _Typ;
	}


	/// <summary>
	/// Expects child objects "Animacja", "Animacja/Cialo" and "Celownik", a Rigidbody2D, a Seeker
	/// and a CircleCollider2D on this object, and the level and player singletons to exist already.
	/// </summary>
	void Awake()
	{
		/// pobieramy komponenty
		AnimacjaTransform = transform.Find("Animacja");
		Cialo = gameObject.GetComponent<Rigidbody2D>();
		Animacja = AnimacjaTransform.gameObject.GetComponent<Animator>();
		Pozycja = transform;
		PathSeeker = gameObject.GetComponent<Seeker>();
		Celownik = transform.Find("Celownik");
		Render = AnimacjaTransform.Find ("Cialo").GetComponent<SpriteRenderer>();

		/// pathfindign
		Graf = LevelGenerator.Instance.GrafKolizji;

		/// pozycja gracza
		PlayerPosition = PlayerControler.Instance.transform;
		GraczKontroler = PlayerControler.Instance;


		KalkulujSkale();

		// Default type, which MESSAGE_CREATE_MONSTER_SPECIAL can replace before Start.
		TypPotwora = EEnemySkilType.Normalny;
	}

	void KalkulujSkale()
	{
		float scala = UnityEngine.Random.Range(Skala.x, Skala.y);
		CircleCollider2D circleCollider = gameObject.GetComponent<CircleCollider2D>();
		float radius = circleCollider.radius;
		Vector3 realScale = new Vector3(scala, scala, 1f);
		
		Pozycja.localScale = realScale;
		
		// Example: collider radius 0.5 with scale 0.8 gives PromienKilizji 0.6 and DystansStrzalu
		// 0.8, so attacks start within 1.09 once STALA_GRACZA is added.
		PromienKilizji = (radius*scala) + 0.2f;
		DystansStrzalu = PromienKilizji + 0.2f;
	}

	/// <summary>
	/// Kalkuluje statystyki bossa na podstawie trudnosci
	/// </summary>
	void KalkulujTrudnosc()
	{
	}

	/// <summary>
	/// trudn dmg
	/// </summary>
	/// <param name="_Sk">_ sk.</param>
	void TrudnoscDmg(MonsterChozdacySkil[] _Sk)
	{
		if (_Sk != null) {

			for(int i=0; i < _Sk.Length; i++)
			{
				MonsterChozdacySkil spr = _Sk[i];

				spr.Obrazenia = TrudnoscMenager.Instance.ObliczDMGPotwora(spr.Obrazenia);
			}
		}
	}
	void TrudnoscDmg(MonsterSkil[] _Sk)
	{
		if (_Sk != null) {
			
			for(int i=0; i < _Sk.Length; i++)
			{
				MonsterSkil spr = _Sk[i];
				
				spr.Obrazenia = TrudnoscMenager.Instance.ObliczDMGPotwora(spr.Obrazenia);
				spr.ObrazeniaMinimalne = TrudnoscMenager.Instance.ObliczDMGMinimalnePotwora(spr.ObrazeniaMinimalne);
			}
		}
	}

	/// <summary>
	/// Tweruje potwora
	/// </summary>
	void TwurzPotwora()
	{
		// Normal monsters keep their base setup. Other types get a colour, a loot type (for the
		// two rare kinds), extra skill objects and, for the rare kinds, boosted stats.
		if (TypPotwora == EEnemySkilType.Normalny) {
			return;
		}

		Color kol = ElementsDataBase.Instance.Skile.GetColor(TypPotwora);
		int skild = ElementsDataBase.Instance.Skile.GetSkilsCount(TypPotwora);
		List<EnemySkillDataBaseCue> skile = ElementsDataBase.Instance.Skile.GetSkils();

		Itemy.SpawnItemMenager spam = gameObject.GetComponent<Itemy.SpawnItemMenager>();
		if(spam != null)
		{
			switch (TypPotwora) {
			case EEnemySkilType.Zadki:
				spam.TypLotu = ELootTYpe.PotworZadki;
				break;
			case EEnemySkilType.BardzoZadki:
				spam.TypLotu = ELootTYpe.PotworBardzoZadki;
				break;
			}
		}

		/// kolor
		Render.color = kol;

		/// skile
		for (int i = 0; i < skild; i++) {
			
			// Picks up to skild skills, removing each pick so none repeats, and stops early if the
			// list runs out.
			if(skile.Count == 0)
				break;
			
			int znajdzRand = UnityEngine.Random.Range(0, skile.Count);
			EnemySkillDataBaseCue skil = skile[znajdzRand];
			skile.RemoveAt(znajdzRand);

			if(skil.Obiekt != null)
			{
				// Spawned skill objects are parented to the monster so they follow it.
				GameObject spawned = ObjectPoolManager.CreatePooled(skil.Obiekt, this.transform.position, Quaternion.identity, EPoolOptions.DontUsePool);
				spawned.transform.parent = this.transform;
			}


		}



		/// zmiana statystyk

		if (TypPotwora == EEnemySkilType.Zadki || TypPotwora == EEnemySkilType.BardzoZadki) {

			Enemies.EnemyDefaultStats temp = null;

			if (TypPotwora == EEnemySkilType.Zadki) {
				temp = ElementsDataBase.Instance.Skile.StatystykiZadki;
			} else if (TypPotwora == EEnemySkilType.BardzoZadki) {
				temp = ElementsDataBase.Instance.Skile.StatystykiBardzoZadki;
			}

			if(temp != null)
			{
				// Bonuses are added to the starting stats and then reapplied through Reset. This
				// needs Kontroler, which Start assigns before calling TwurzPotwora.
				StartoweStatystyki.Zycie += temp.Zycie;
				StartoweStatystyki.Predkosc += temp.Predkosc;
				StartoweStatystyki.Pancerz += temp.Pancerz;

				Kontroler.Statystyki.Reset(StartoweStatystyki);
			}
		}
	}

	// Use this for initialization
	void Start () 
	{
		/// diclocjsamce
		Kontroler = gameObject.GetComponent<MonsterStatisticController>();
		// Stats must be reset before any state method or damage handler reads them.
		Kontroler.Statystyki.Reset(StartoweStatystyki);


		/// szukanie sciezki
		SzukajSCiezkeRandom();
		// The random path requested just above is the first one; both Obsluguj methods do nothing
		// until it arrives and Sciezka is set.
		LosujCzasStania();
		LosujCzasChodzenia();
		// Each monster gets its own retarget interval, so their path requests are spread out.
		CzasSzukaniaSciezki = Random.Range(1f, 3f);
		LosujAtakDystansowy();

		/// trudnosc
		KalkulujTrudnosc();

		// From here on OnApplyDamage accepts hits.
		Zainicjalizowany = true;

		Vector3 bound = Render.bounds.size;
		// The sprite's bounding area is passed to ZMenager for sorting.
		float bounds = bound.x * bound.y;
		ZMenager.Instance.SortMonster(bounds, this.gameObject);


		// Runs last, after Kontroler is assigned and reset, because it may reset the stats again.
		TwurzPotwora();


	}
	

	void Update () 
	{
		// Timers stay frozen until the player first comes near.
		if (IsActive == false)
			return;

		CzasStrzalu		 += Time.deltaTime;
		BierzacyCzas 	 += Time.deltaTime;
		AktualnyCzasSzukaniaSciezki += Time.deltaTime;
		CuTru 			 += Time.deltaTime;
		// Clamped at 1 below, so the ramp only scales speed up to full.
		VelTru = CuTru / Tru;

		if (VelTru > 1f) {
			VelTru = 1f;
		}

		OdstepDzwiekuDostania += Time.deltaTime;

		/// tryb agresywny
		if (PostawaAgresywna ) {
			// Accumulates only while aggressive and is zeroed otherwise.
			BierzacyCzasAgresywny += Time.deltaTime;
		} else {
			BierzacyCzasAgresywny = 0;
		}
	}

	void FixedUpdate()
	{
		
		if (IsActive == false) {
			
			// Activation uses the full 3D distance between the transforms, with 18 units as the
			// threshold.
			float distance2 = Vector3.Distance(PlayerPosition.position,Pozycja.position );
			
			if (distance2 < 18) {
				IsActive = true;
			}
			
		} else {
			ALPotworChodzacy();
		}
	}

	#endregion

}

/*
 * Runs a boss in a 2D Unity scene as a three-state machine of standing, walking and attacking.
 * FixedUpdate steps it only while the player's boss-fight flag is set and the boss has been
 * activated, either by the player coming close or by a hit. Walking follows A* paths from the
 * Seeker, aimed at random spots or at the player, and also fires egg, extra-egg and web
 * projectiles on timers; the HP phase adds more of these. An attack picks a weighted skill, turns
 * toward a stored aim point and spawns pooled projectiles or direct-damage objects, then
 * ZakonczStrzal hands control back to walking or standing. OnApplyDamage lowers health, sets the
 * Dostalem flag that the states read, may strike back in later phases and, at zero health, ends
 * the fight and spawns the portal.
 */
using UnityEngine;
using System.Collections.Generic;
using Pathfinding;
using Enemies;
using Specjalne;

namespace Enemies
{
/// <summary>
/// Awake fetches a Seeker and a CircleCollider2D from this GameObject, so both must be on it.
/// Kontroler, Animacja, Cialo, Celownik, Render and the three Licznik fields must be assigned,
/// because the walking and attack code uses them on every step.
/// </summary>
public class BossJajko : MonoBehaviour 
{
	private const float STALA_GRACZA = 0.29f; //wartosc wyliczona funkcją odpowiedzialną za liczenie rozmiarów Collidera gracza :)
	public string NazwaBosa = "Lepper";
	/// <summary>
	/// Standing lasts a random float in [x, y] seconds, redrawn by LosujCzasStania; CzasChodzenia
	/// below works the same way for walking through LosujCzasChodzenia.
	/// </summary>
	public Vector2 CzasStania = new Vector2(2f,3f);
	public Vector2 CzasChodzenia = new Vector2(8f,15f);
	public float DystansAktywacji = 15f;//maksymalny doystans od gracza w jakim ma pojawic sie boss
	public float DystansStrzalu = 9f;//maksymalna odleglosci z ktorej moze dojsc do ataku
	public float DystansZblirzenia = 6f;//odleglosc na ktorej sie zatrzyma po pobiegnieciu pzya graczu
	public float DystansKontrataku = 4f;//dystans z ktorego bedzie podchodził bliżej by oddać atak kontratak
	/// <summary>
	/// Awake calls KalkulujSkale, which overwrites this from the collider radius and scale, so at
	/// runtime the inspector value is replaced.
	/// </summary>
	public float PromienKilizji = 0.43f;//promien w jakim liczy sie wystarczajaca blizkosc na danym punkcie sciezki zeby przejsc dalej
	public float SzybkoscObrotu = 0.04f;//szybkosc w jakji potwor sie obraca
	public float SzybkoscStrzalu = 0.2f;//szybkosc w jakji potwor sie obraca podczas ataku
	public float SznsaNaOddanieCiosu = 50f;//szansa na to ze jak dostanie w trakie chodzenia to oda cios szansa x/100
	public float SzansaNaAtakAlternatywny = 20f;//szansa ze uzyje ataku alternatywnego szansa x/100
	public float SzansaNaKilkaAtakow = 30f;//szansa ze potwor wykona kilka atakow oddzielnych szansa x/100
	public float SzansaNaKilkaAtakowOminiecie = 20f;//szansa na to ze zacznie robuc kilka atakow po ominieciu x/100
	/// <summary>
	/// Used as the integer range of a burst's attack count: Random.Range((int)x, (int)y) excludes
	/// y, so the default 2..5 yields 2, 3 or 4 attacks.
	/// </summary>
	public Vector2 IloscAtakowDodatkowych = new Vector2(2f,5f);//odstep miedzy dodatkowymy atakami
	/// <summary>
	/// Seconds of unbroken aggression, measured by BierzacyCzasAgresywny, after which
	/// NormalneChodzenie or the standing state drops the aggressive stance and the boss returns to
	/// random paths.
	/// </summary>
	public float CzasAgresywny = 25f;

	/// <summary>
	/// Current durations drawn from CzasStania and CzasChodzenia; BierzacyCzas is compared against
	/// them.
	/// </summary>
	private float AktualnyCzasStania = 1f;
	private float AktualnyCzasChdzenia = 1f;

	public EAgresywnosc Agresywnosc;//zachowanie agresywne potwora
	public EnemyDefaultStats StartoweStatystyki;
	public MonsterStatisticController Kontroler;
	public Transform AnimacjaTransform;//transform potwora zawierajacy sprity i efekty wizualne
	public Rigidbody2D Cialo;//transform samej postaci potwora
	public Animator Animacja;//animator potwora
	public Seeker PathSeeker;
	public Transform Celownik;//transfor do celowania
	public SpriteRenderer Render;
	public GameObject Portal;

	[Tooltip("TRUE - boss czaly zcas chodzi i nie stoi")]
	public bool BossTylkoChodzi = false;
	[Tooltip("TRUE - boss czaly czas stoi i sie nei rusza")]
	public bool BossTylkoStoi = false;
	[Tooltip("TRUE - boss nie atakuje gdy dostaje")]
	public bool BossTylkoStoiIgnoreDostania = false;
	[Tooltip("TRUE - boss ignoruje ataki garcza")]
	public bool IgnorujAtakiGracza = false;
	[Tooltip("Kont startowy z jakim zaczyna boss")]
	public ElementKont KontStartowy;
	[Tooltip("Fazy Hp tego bosa")]
	public BossHpPhase FazyHP;

	/// <summary>
	/// Each MonsterSkil carries a Waga weight used by the weighted draw; IndexAtaku points into
	/// whichever array TypSkila selects.
	/// </summary>
	public MonsterSkil[] SkilePostawowe;
	public MonsterSkil[] SkileAlternatywne;


	/// <summary>
	/// Time spent in the current standing or walking phase; it is reset on every switch between
	/// them.
	/// </summary>
	private float BierzacyCzas = 0f;
	/// <summary>
	/// Time since the last attack ended; ZakonczStrzal zeroes it, and walking compares it with the
	/// attack intervals from Kontroler.
	/// </summary>
	private float CzasStrzalu = 0f;
	/// <summary>
	/// Minimum seconds between two hurt sounds, compared with OdstepDzwiekuDostania.
	/// </summary>
	private float ODS = 1f;
	private float BierzacyCzasAgresywny = 0f;
	/// <summary>
	/// Countdown between shots of one burst; a new shot may fire only when it is at or below zero,
	/// after which it is set back to OdstepAtauDodatkowego.
	/// </summary>
	private float BierzacyCzasOdstepuAtakuDodatkowego = 0f;

	private GridGraph Graf;
	private Path Sciezka = null;
	private Transform PlayerPosition;
	private PlayerControler GraczKontroler;
	private Transform Pozycja;
	private List<GameObject> ObiektyWyspawnowane = new List<GameObject>();
	/// <summary>
	/// Index of the next waypoint in Sciezka.vectorPath. A value at or past Count means the path is
	/// used up; the code sets it to Count on purpose to make the next ObslugujSCiezke call request
	/// a fresh path.
	/// </summary>
	private int BierzacyPunkt = 0;
	/// <summary>
	/// True while a path request is pending; it blocks a second request until OnPathComplete clears
	/// it.
	/// </summary>
	private bool SkanujeSciezke = false;
	private EPotworStatus Status;
	private EPotworStatus OstatniStatus;
	private bool IsAlive = true;
	private bool IsActive = false;
	/// <summary>
	/// Set only by direct-damage hits in OnApplyDamage and read once by the standing or walking
	/// logic, which clears it after reacting.
	/// </summary>
	private bool Dostalem = false;
	private bool PostawaAgresywna = false;
	/// <summary>
	/// True while the boss is following a path toward the player rather than a random one.
	/// </summary>
	private bool ScigamGracza = false;
	/// <summary>
	/// Aim point captured when an attack is chosen; shots turn toward it, and repeated shots move
	/// it to where the player was at the last shot.
	/// </summary>
	private Vector3 PozycjaStrzalu = Vector3.zero;
	/// <summary>
	/// Where the player stood when the current chase path was requested; NormalneChodzenie re-paths
	/// once the player has moved far enough from it.
	/// </summary>
	private Vector3 PozycjaGraczaPrzedSciganiem = Vector3.zero;
	private float DystansPrzedSciganiem = 0f;
	/// <summary>
	/// Shots fired in the current burst, counted up to AktualnaIloscAtakowDodatkowych.
	/// </summary>
	private int NumerAtaku = 0;
	private float SzansanadzwiekAtaku = 50f;
	private int AktualnaIloscAtakowDodatkowych = 1;
	private float OdstepAtauDodatkowego = 0.3f;
	/// <summary>
	/// Chooses which array IndexAtaku reads in PotworStrzlajacyAtak; BrakAtaku makes the attack end
	/// at once without spawning.
	/// </summary>
	private	EMonsterSkillTYpe TypSkila;
	private int IndexAtaku = 0;
	private float OdstepDzwiekuDostania = 0f;


	private Transform PlayerFriendlyTarget = null;
	private bool Zainicjalizowany = false;
	/// <summary>
	/// If no waypoint is reached within StuckMaxTime seconds of walking, ImStuck forces a new
	/// random path.
	/// </summary>
	private float StuckCurrentTime = 0f;
	private float StuckMaxTime = 10f;
	/// <summary>
	/// Set by a failed path search; while it or a null path holds, the ObslugujSCiezke variants
	/// retry only every PathErrorTime seconds.
	/// </summary>
	private bool PathError = false;
	private float PathErrorCurrentTIme = 0f;
	private float PathErrorTime = 5f;
	private	int MaxZycia;
	private bool AktywnyPasekHP = false;
	private MonsterSkil SkilSpecjalny;
	public float OdstepBiciaZBliska = 1.2f;
	private float Animacja_Atak = 0f;
	private float Animacja_Bieg = 0f;
	private float Animacja_Stanie = 0f;
	private AudioClip OverrideDzwiekAtaku = null;
	private bool IgnorujObrutAtaku = false;
	private bool IgnorujAnimacjeAtaku = false;
	private LevelRoom PokujBosa;
	/// <summary>
	/// Highest HP phase reached so far; SterujFazomBosa only ever raises it.
	/// </summary>
	private int FazaBosa = 0;



	#region Skile do chodzenia

	public MonsterChozdacySkil[] ChodzacySkile;

	#endregion



	public AudioClip[] DzwiekiGiniecia;
	public AudioClip[] DzwiekiAtaku;
	public AudioClip[] DzwiekiiDostania;
	public Specjalne.TypBrudu[] KrewDostania;
	public Specjalne.TypBrudu[] KrewGiniecia;
	public Sprite[] Zwloki;

	public bool PotworScigajacy = false;
	private float AktualnyCzasSzukaniaSciezki = 0f;
	private float CzasSzukaniaSciezki = 1.1f;
	private float SzansaNaPlame = 40f;//szansa na pozostanie plamy w trakcie chodzenia x/100
	private bool SkilBliski = false;
	/// <summary>
	/// CuTru counts seconds since the chase speed last restarted and VelTru = CuTru / Tru is capped
	/// at 1, so a chasing boss reaches full speed 0.5 s after it starts moving.
	/// </summary>
	private float CuTru = 0f;
	private float Tru = 0.5f;
	private float VelTru = 0f;
	public bool OminDostanie = false;
	public bool UzyjAlternatywnychSkili = false;
	/// <summary>
	/// Each of these skills is paired with a Licznik timer in PotworStzrelajacyChodzenie, apart
	/// from SpowolnienieZucane, which is thrown only from OnApplyDamage in phase 3.
	/// </summary>
	public MonsterSkil JajkoBosa;
	public Licznik LicznikJajka;
	public MonsterSkil DodatkoweJajka;
	public Licznik LicznikDodatkowejajka;
	public MonsterSkil PajeczynaZucana;
	public Licznik LicznikPajeczyny;
	public MonsterSkil SpowolnienieZucane;

	public void SzukajSCiezkeRandom()
	{
		// The search starts from the boss's flattened position. The integer argument goes to
		// Seeker.StartPath as given, and the result arrives later in OnPathComplete, so callers
		// set SkanujeSciezke to block a second request until then.
		Vector3 _Start = Pozycja.position;
		_Start.z = 0f;

		//Caly czas nowa sciezka na losowa poztcje na wszstkich dostenych sztywnych node'ach
		PathSeeker.StartPath(_Start, 10, OnPathComplete);
	}

	public void SzukajSCiezkenaGracza()
	{
		float Margines = 10.7f;
		float Grround_Margines = 10.7f;
		Vector3 _Start = Pozycja.position;
		_Start.z = 0f;
		Vector3 _Target = PlayerPosition.position;
		_Target.z = 0f;
		// The target is a random walkable node in a 10.7 by 10.7 box centred on the player, so a
		// chase ends near the player rather than on them. If the box holds no walkable node, the
		// list is empty and indexing it at 0 throws.
		List<GraphNode> _lista = Graf.GetWalkableNodesInArea(new Bounds(_Target,new Vector3(Margines,Grround_Margines,0f)),0f);
		int rand = Random.Range(0,_lista.Count);
		_Target = (Vector3)_lista[rand].position;
		_Target.z = 0f;
		PathSeeker.StartPath (_Start, _Target, OnPathComplete);
	}

	public void SzukajSCiezkenaBezposredniejNaGracza()
	{
		// Goes straight to the player's current position; the melee variant of walking uses this
		// through ObslugujSCiezkeNaGracza(bool).
		float Margines = PromienKilizji + STALA_GRACZA;
		float Grround_Margines = PromienKilizji + STALA_GRACZA;
		Vector3 _Start = Pozycja.position;
		_Start.z = 0f;
		Vector3 _Target = PlayerPosition.position;
		_Target.z = 0f;
		_Target.z = 0f;
		PathSeeker.StartPath (_Start, _Target, OnPathComplete);
	}

	public void OnPathComplete(Path p){
		// Claiming before the error check keeps the Claim and Release pair balanced on both
		// branches, so the pooled path object is not recycled while Sciezka still refers to it.
		p.Claim (this);
		if (p.error) {
			p.Release (this);
			PathError = true;
			SkanujeSciezke = false;
			return;
		}
		else PathError = false;
		//Zwolnij stare sciezki

		if (Sciezka != null) Sciezka.Release (this);

		// Only after the old path is released does the new one take its place. Resetting
		// BierzacyPunkt to 0 and clearing SkanujeSciezke then lets walking follow it and lets the
		// next exhaustion trigger another search.
		Sciezka = p;
		//Odznacza ze osiagnol juz sciezke 
		BierzacyPunkt = 0;
		SkanujeSciezke = false;
		
	}

	/// <summary>
	/// Keeps a random wandering path alive: a fresh search starts when the current path is used up.
	/// When there is no path yet or the last search failed, it waits PathErrorTime seconds between
	/// retries, so right after Start the boss may stand for up to 5 s if the first search fails.
	/// </summary>
	public void ObslugujSCiezke()
	{
		
		if(Sciezka != null && !PathError)
		{
			if(BierzacyPunkt >= Sciezka.vectorPath.Count && !SkanujeSciezke)
			{
				
				SzukajSCiezkeRandom();
				SkanujeSciezke = true;
			}
		}
		else
		{
			// The error timer runs even before the first path arrives, because a null Sciezka also
			// takes this branch.
			PathErrorCurrentTIme += Time.deltaTime;
			if(PathErrorCurrentTIme >= PathErrorTime)
			{
				if(!SkanujeSciezke)
				{
					SzukajSCiezkeRandom();
					SkanujeSciezke = true;
				}
				PathErrorCurrentTIme = 0f;
			}
				
		}
	}

	/// <summary>
	/// Same retry rules as ObslugujSCiezke, but each new search targets a random node near the
	/// player through SzukajSCiezkenaGracza.
	/// </summary>
	public void ObslugujSCiezkeNaGracza()
	{
		
		if(Sciezka != null && !PathError)
		{
			if(BierzacyPunkt >= Sciezka.vectorPath.Count && !SkanujeSciezke)
			{
				SzukajSCiezkenaGracza();
				SkanujeSciezke = true;
			}
		}
		else
		{
			PathErrorCurrentTIme += Time.deltaTime;
			if(PathErrorCurrentTIme >= PathErrorTime)
			{
				if(!SkanujeSciezke)
				{
					SzukajSCiezkenaGracza();
					SkanujeSciezke = true;
				}
				PathErrorCurrentTIme = 0f;
			}
				
		}
	}

	/// <summary>
	/// Searches straight for the player; with _wymus true a new search starts even while waypoints
	/// remain, which PotworChodzacyNormalnie uses to re-aim every CzasSzukaniaSciezki seconds.
	/// </summary>
	public void ObslugujSCiezkeNaGracza(bool _wymus)
	{
		
		if(Sciezka != null && !PathError)
		{
			if(BierzacyPunkt >= Sciezka.vectorPath.Count && !SkanujeSciezke)
			{
				
				SzukajSCiezkenaBezposredniejNaGracza();
				SkanujeSciezke = true;
			}
			else if(_wymus && !SkanujeSciezke)
			{
				
				SzukajSCiezkenaBezposredniejNaGracza();
				SkanujeSciezke = true;
			}
		}
		else
		{
			PathErrorCurrentTIme += Time.deltaTime;
			if(PathErrorCurrentTIme >= PathErrorTime)
			{
				if(!SkanujeSciezke)
				{
					SzukajSCiezkenaBezposredniejNaGracza();
					SkanujeSciezke = true;
				}
				PathErrorCurrentTIme = 0f;
			}
				
		}
	}

	public void ObrucPotwora(Vector3 dir)
	{
		//Obracanie potowra zeby patrzyył na which front we're walking in
		float angle  = Mathf.Atan2(dir.y,dir.x)*Mathf.Rad2Deg;
		// Slerp moves the rotation only SzybkoscObrotu of the remaining angle per call, so with
		// 0.04 a 90° gap shrinks by about 3.6° on the first FixedUpdate and by smaller steps after
		// that. MoveRotation lets the Rigidbody2D apply the turn.
		float newangle = Quaternion.Slerp (Pozycja.rotation, Quaternion.Euler (0f,0f,angle), SzybkoscObrotu).eulerAngles.z;
		Cialo.MoveRotation(newangle);
	}

	//Obracanie potwora zeby sie uzerac do strzalu i zwraca czy juz mamy strzelac
	public bool ObrucPotworaDoStrzalu(Vector3 dir)
	{
		//Obracanie potowra zeby patrzyył na which front we're walking in
		if(IgnorujObrutAtaku) return true;//jak zignorowac obrú
		// IgnorujObrutAtaku skips the turn and reports the boss as aimed at once.
		bool gotsy = false;
		Vector3 stara = Pozycja.rotation.eulerAngles;
		float angle  = Mathf.Atan2(dir.y,dir.x)*Mathf.Rad2Deg;
		Quaternion rot = Quaternion.Slerp (Pozycja.rotation, Quaternion.Euler (0f,0f,angle), SzybkoscStrzalu);
		Vector3 newangle = rot.eulerAngles;
		Cialo.MoveRotation(newangle.z);
		// The boss counts as aimed when this step leaves the whole-degree part of z unchanged. For
		// example, 10.3° turning toward 12° at 0.2 gives about 10.64°; both truncate to 10, so it
		// returns true while a small gap remains.
		if((int)newangle.z == (int)stara.z)
		{
			gotsy = true;
		}
		return gotsy;
	}

	/// <summary>
	/// Chooses the next ranged attack and its burst size from the player's distance, the
	/// alternative and multi-attack chances, and whether the boss was just hit. It must run before
	/// Status is set to Atak, because PotworStrzlajacyAtak reads TypSkila and IndexAtaku.
	/// </summary>
	public void LosujAtaki()
	{
		Vector3 _Target = PlayerPosition.position;
		_Target.z = 0f;
		Vector3 _Start = Pozycja.position;
		_Start.z = 0f;
		float dist = Vector3.Distance(_Target,_Start);

		TypSkila = EMonsterSkillTYpe.Podstawowy;
		//Sprawdzenie zeby czy to alternatwyny atak zeb ytylko czasam sie pojawilal
		float Rozszerzenie = 0f;
		// Within 0.4 units the alternative chance gains 5 points, so the default 20 becomes 25.
		if(dist < 0.4f) Rozszerzenie = 5f;//Zwieksz z sznas na alternatywny gdyby byl skilose tui bezprsdenio przy graczu
		bool AlternatywnyAtak = GameHelper.SzansaProcentowa(SzansaNaAtakAlternatywny + Rozszerzenie);

		//Jezeli AI zabrania
		if(!UzyjAlternatywnychSkili) AlternatywnyAtak = false;

		// An alternative roll with no alternative skills falls back to the basic array; if that
		// array is also empty, the type becomes BrakAtaku and the attack ends without spawning.
		if(AlternatywnyAtak && SkileAlternatywne != null && SkileAlternatywne.Length > 0)
		{
			TypSkila = EMonsterSkillTYpe.Alternatywny;
		}

		if(TypSkila == EMonsterSkillTYpe.Podstawowy)
		{
			if(SkilePostawowe != null && SkilePostawowe.Length > 0)
			{
				IndexAtaku = SkilPodstawowyZWag();
			}
			else TypSkila = EMonsterSkillTYpe.BrakAtaku;
		}
		else if (TypSkila == EMonsterSkillTYpe.Alternatywny)
		{
			IndexAtaku = SkilAlternatywnyZWag();
		}


		bool NapadPodwojny = false;


		//jeszzeli ma olwniac za kazdym razem to ma sie nie wlaczac wgl
		if(OminDostanie)
		{
			if (Dostalem)
			{
				NapadPodwojny = GameHelper.SzansaProcentowa(SzansaNaKilkaAtakow);
			}
			else NapadPodwojny = GameHelper.SzansaProcentowa(SzansaNaKilkaAtakowOminiecie);
		}
		else NapadPodwojny = GameHelper.SzansaProcentowa(SzansaNaKilkaAtakow);

		// Without OminDostanie a burst needs both a successful roll and a hit received just
		// before. With OminDostanie the hit requirement is dropped, and the roll uses
		// SzansaNaKilkaAtakow after a hit or SzansaNaKilkaAtakowOminiecie otherwise.
		bool _DostalemAlePowinien = Dostalem;
		if(OminDostanie) _DostalemAlePowinien = true;

		if(NapadPodwojny && _DostalemAlePowinien)
		{
			// Random.Range with ints excludes the upper bound; with (2,5) the burst is 2 to 4
			// shots.
			int ilosc = Random.Range((int)IloscAtakowDodatkowych.x,(int)IloscAtakowDodatkowych.y);
			NumerAtaku = 0;
			AktualnaIloscAtakowDodatkowych = ilosc;
		}
		else
		{
			NumerAtaku = 0;
			AktualnaIloscAtakowDodatkowych = 1;
		}
		//Wylosowanie wartosci
		BierzacyCzasOdstepuAtakuDodatkowego = 0f;

	}

	/// <summary>
	/// Prepares a caller-chosen skill as a burst of _IloscAtakow shots. A skill without a Spawner
	/// becomes BrakAtaku, and the attack then aims at PozycjaStrzalu rather than the player's live
	/// position.
	/// </summary>
	public void LosujAtakSpecjalny(MonsterSkil _Skil,int _IloscAtakow)
	{
		TypSkila = EMonsterSkillTYpe.SkilSpecjalny;
		if(_Skil.Spawner == null) TypSkila = EMonsterSkillTYpe.BrakAtaku;
		SkilSpecjalny = _Skil;
		
		NumerAtaku = 0;
		AktualnaIloscAtakowDodatkowych = _IloscAtakow;
		//Wylosowanie wartosci
		BierzacyCzasOdstepuAtakuDodatkowego = 0f;
	}

	/// <summary>
	/// Picks a weighted entry of ChodzacySkile for a close-range hit. The type Podstawowy only
	/// marks that an attack exists; SkilBliski, set by the caller, sends PotworStrzlajacyAtak to
	/// AtakZBliska instead of the ranged arrays.
	/// </summary>
	public void LosujAtakiBliskie()
	{
		Vector3 _Target = PlayerPosition.position;
		_Target.z = 0f;
		Vector3 _Start = Pozycja.position;
		_Start.z = 0f;
		if(ChodzacySkile != null && ChodzacySkile.Length > 0)
		{
			IndexAtaku = SkilChodzacyZWag();
			TypSkila = EMonsterSkillTYpe.Podstawowy;
		}
		else TypSkila = EMonsterSkillTYpe.BrakAtaku;
	}



	/// <summary>
	/// Weighted draw: the weights are summed, a roll is taken in [0, sum) and the first index whose
	/// running sum exceeds the roll is returned. With weights 3, 1, 2 the sum is 6; a roll of 3
	/// passes index 0 (3 is not greater than 3) and stops at index 1 (4).
	/// </summary>
	private int SkilPodstawowyZWag()
	{
		//Wylosuj liczbe skilis
		int _MaxWeight = 0;
		int _ChooseNumber = 0;
		for(int i=0;i<SkilePostawowe.Length;i++)
		{
			_MaxWeight += SkilePostawowe[i].Waga;
		}
		_ChooseNumber = Random.Range(0,_MaxWeight);
		//Szukaj skila w tablicy
		int _ChooseIndex = 0;
		_MaxWeight = 0;
		for(int i=0;i<SkilePostawowe.Length;i++)
		{
			_MaxWeight += SkilePostawowe[i].Waga;
			// If no running sum exceeds the roll, as when all weights are 0, the loop ends and the
			// default index 0 is returned.
			if(_MaxWeight > _ChooseNumber)
			{
				//Obecny skil element
				_ChooseIndex = i;
				break;
			}
		}
		return _ChooseIndex;
	}

	/// <summary>
	/// Same weighted draw as SkilPodstawowyZWag over SkileAlternatywne.
	/// </summary>
	private int SkilAlternatywnyZWag()
	{
		//Wylosuj liczbe skilis
		int _MaxWeight = 0;
		int _ChooseNumber = 0;
		for(int i=0;i<SkileAlternatywne.Length;i++)
		{
			_MaxWeight += SkileAlternatywne[i].Waga;
		}
		_ChooseNumber = Random.Range(0,_MaxWeight);
		//Szukaj skila w tablicy
		int _ChooseIndex = 0;
		_MaxWeight = 0;
		for(int i=0;i<SkileAlternatywne.Length;i++)
		{
			_MaxWeight += SkileAlternatywne[i].Waga;
			if(_MaxWeight > _ChooseNumber)
			{
				//Obecny skil element
				_ChooseIndex = i;
				break;
			}
		}
		return _ChooseIndex;
	}


	/// <summary>
	/// Same weighted draw over ChodzacySkile for close-range hits.
	/// </summary>
	private int SkilChodzacyZWag()
	{
		//Wylosuj liczbe skilis
		int _MaxWeight = 0;
		int _ChooseNumber = 0;
		for(int i=0;i<ChodzacySkile.Length;i++)
		{
			_MaxWeight += ChodzacySkile[i].Waga;
		}
		_ChooseNumber = Random.Range(0,_MaxWeight);
		//Szukaj skila w tablicy
		int _ChooseIndex = 0;
		_MaxWeight = 0;
		for(int i=0;i<ChodzacySkile.Length;i++)
		{
			_MaxWeight += ChodzacySkile[i].Waga;
			if(_MaxWeight > _ChooseNumber)
			{
				//Obecny skil element
				_ChooseIndex = i;
				break;
			}
		}
		return _ChooseIndex;
	}



	private void LosujCzasStania()
	{
		AktualnyCzasStania = Random.Range(CzasStania.x,CzasStania.y);
	}

	private void LosujCzasChodzenia()
	{
		AktualnyCzasChdzenia = Random.Range(CzasChodzenia.x,CzasChodzenia.y);
	}

	/// <summary>
	/// Places the exit portal at the centre of the boss-fight room, converted by
	/// GameHelper.PixelToUnit and put on the ZMenager Z_2 depth; it returns early when no prefab is
	/// assigned.
	/// </summary>
	private void SpawnujPortal()
	{
		if(Portal == null) return;
		LevelRoom bossfightRoom = LevelGenerator.Instance.GameMap.PobierzBossFightRoom();
		Vector3 _pos = (Vector3)bossfightRoom.RoomRect.Center;
		_pos = GameHelper.PixelToUnit(_pos);
		_pos.z = ZMenager.Instance.Z_2;
		GameObject obj = ObjectPoolManager.CreatePooled(Portal, _pos,Quaternion.identity,EPoolOptions.DontUsePool);
	}

	/// <summary>
	/// Phases add up: IsFaza(1) stays true in phases 2 and 3, so every earlier behaviour keeps
	/// running as new ones switch on.
	/// </summary>
	private bool IsFaza(int _Faza)
	{
		if(FazaBosa >= _Faza) return true;
		return false;
	}

	/// <summary>
	/// Compares the health percentage with the threshold; with max 1000 and current 250 the
	/// percentage is 25, so HpUnder(30, …) is true and HpUnder(25, …) is false because the test is
	/// strict.
	/// </summary>
	public bool HpUnder(float _Procent,float _MaxHp,float _CurrentHP)
	{
		float currentProcent = 100f * _CurrentHP / _MaxHp;
		if(currentProcent < _Procent) return true;
		return false;
	}

	/// <summary>
	/// Both overloads return null for a null or empty list and otherwise a uniformly chosen
	/// element.
	/// </summary>
	public Transform RandomFromList(List<Transform> _Lista)
	{
		if(_Lista == null) return null;
		if(_Lista.Count == 0) return null;
		int _index = Random.Range(0,_Lista.Count);
		return _Lista[_index];
	}

	public GameObject RandomFromList(List<GameObject> _Lista)
	{
		if(_Lista == null) return null;
		if(_Lista.Count == 0) return null;
		int _index = Random.Range(0,_Lista.Count);
		return _Lista[_index];
	}

	/// <summary>
	/// Gives a spawn point on a circle around the boss whose radius is the boss-to-Celownik
	/// distance, in a random direction, plus that direction as the flight heading. With Celownik
	/// 1.5 units away, shots appear 1.5 units out and fly outward.
	/// </summary>
	public void GetLPK(out Vector3 _Pozycja,out Vector3 _Kierunek)
	{
		Vector3 _start = Pozycja.position;
		_start.z = 0f;
		Vector3 _end = Celownik.position;
		_end.z = 0f;
		float _dystans = Vector3.Distance(_end,_start);
		Vector3 _Random360 = GameHelper.LosowyKierunek360();
		Vector3 _pos = _start + _dystans * _Random360;

		_Pozycja = _pos;
		_Kierunek = _Random360;
	}



	/// <summary>
	/// Walks every threshold and raises FazaBosa to the highest crossed index plus one, never
	/// lowering it. With thresholds 75, 50, 25 and health at 40%, entries 0 and 1 pass, so the
	/// phase becomes 2.
	/// </summary>
	private void SterujFazomBosa()
	{
		for(int i=0;i<FazyHP.FazyHp.Count;i++)
		{
			int _procent = FazyHP.FazyHp[i];
			// The maximum health is truncated to int before HpUnder divides by it.
			bool hpunder = HpUnder(_procent,(int)Kontroler.Statystyki.Zycie.FixedWartosc,Kontroler.Statystyki.WartoscZycia);
			if(hpunder && i+1 > FazaBosa) FazaBosa = i+1;
		}
	}


	/// <summary>
	/// Runs once per FixedUpdate while active; phases are refreshed first so that the walking
	/// timers and later hits see the current phase.
	/// </summary>
	public void ALPotworStrzelajacy()
	{
		SterujFazomBosa();
		switch(Status)
		{
			case EPotworStatus.Stanie:
			{
				PotworStzrlajacyStanie();
				break;
			}
			case EPotworStatus.Chodzenie:
			{
				PotworStzrelajacyChodzenie();
				break;
			}
			case EPotworStatus.Atak:
			{
				PotworStrzlajacyAtak();
				break;
			}
		}
	}
	
	/// <summary>
	/// While standing, the body is held still. An aggressive boss that may move leaves standing on
	/// the same step; the stance is dropped first if CzasAgresywny has run out, which also forces a
	/// new random path.
	/// </summary>
	private void PotworStzrlajacyStanie()
	{
		Vector3 _Target = PlayerPosition.position;
		_Target.z = 0f;
		Cialo.velocity = Vector2.zero;
		if(PostawaAgresywna && !BossTylkoStoi)
		{
			if(BierzacyCzasAgresywny > CzasAgresywny)
			{
				PostawaAgresywna = false;
				BierzacyPunkt = Sciezka.vectorPath.Count;
				ObslugujSCiezke();
			}
			LosujCzasStania();
			Status = EPotworStatus.Chodzenie;
			BierzacyCzas = 0f;
		}

		// Standing ends on timeout unless aggressive or stand-only. Otherwise a direct hit, unless
		// BossTylkoStoiIgnoreDostania is set, starts an attack at once and makes the boss
		// aggressive. Any other case discards the hit flag.
		if(BierzacyCzas > AktualnyCzasStania && !PostawaAgresywna && !BossTylkoStoi)
		{
			//jezeli skonczy stac to zacznie chodzyc
			LosujCzasStania();
			Status = EPotworStatus.Chodzenie;
			BierzacyCzas = 0f;
		}
		else if (Dostalem && !BossTylkoStoiIgnoreDostania) //Jezeli cos dostanie to zacznie chodzyc
		{
			LosujCzasStania();
			LosujAtaki();
			Status = EPotworStatus.Atak;
			PostawaAgresywna = true;
			Dostalem = false;
			BierzacyCzas = 0f;
			PozycjaStrzalu = _Target;
		}
		else Dostalem = false;
		Animacja.SetFloat("AnStanie",Animacja_Stanie);
		Animacja.SetFloat("Predkosc",0f);

	}

	/// <summary>
	/// Walking for a non-chasing boss. When calm, or when Agresywnosc is Glupi, it wanders on
	/// random paths. When aggressive, it chases once the player is at least DystansStrzalu away and
	/// drops back to wandering within DystansZblirzenia, forming a gap between the two distances
	/// where the current mode simply continues.
	/// </summary>
	private void NormalneChodzenie()
	{
		//Pobranie informacji o dystansie od gracza
		Vector3 _Target = PlayerPosition.position;
		_Target.z = 0f;
		Vector3 thisphysposition = Pozycja.position;
		thisphysposition.z = 0f;
		float currdistancefromPlayer = Vector3.Distance(_Target,thisphysposition);
		//Sprawdzenie czy potwor jest w trybie agresywnym i modyfikowanie sciezki
		if(!PostawaAgresywna || Agresywnosc == EAgresywnosc.Glupi)
		{
			ObslugujSCiezke();
			PostawaAgresywna = false;
		}
		else
		{
			// Setting BierzacyPunkt to Count marks the current path as used up, so the following
			// ObslugujSCiezkeNaGracza call immediately requests a path toward the player.
			if(currdistancefromPlayer >= DystansStrzalu && !ScigamGracza)
			{
				ScigamGracza = true;
				if(Sciezka != null) BierzacyPunkt = Sciezka.vectorPath.Count;
				ObslugujSCiezkeNaGracza();
				DystansPrzedSciganiem = currdistancefromPlayer;
				PozycjaGraczaPrzedSciganiem = _Target;
			}
			else if(currdistancefromPlayer <= DystansZblirzenia && ScigamGracza)
			{
				ScigamGracza = false;
				if(Sciezka != null) BierzacyPunkt = Sciezka.vectorPath.Count;
				ObslugujSCiezke();
			}
			else if(!ScigamGracza) ObslugujSCiezke();
			if(ScigamGracza)
			{
				//Jezeli jest goniony to prubje go doscignac
				float dlugodsc = Vector3.Distance(_Target,PozycjaGraczaPrzedSciganiem);
				// The chase path is recomputed once the player has moved more than
				// DystansZblirzenia − 1 from the recorded spot; with the default 6 that is 5
				// units.
				if(dlugodsc > DystansZblirzenia-1f)
				{
					if(Sciezka != null) BierzacyPunkt = Sciezka.vectorPath.Count;
					ObslugujSCiezkeNaGracza();
					DystansPrzedSciganiem = currdistancefromPlayer;
					PozycjaGraczaPrzedSciganiem = _Target;
				}
				ObslugujSCiezkeNaGracza();
			}
		}

		//Sprawdza czy bosss nie mial mialagresywany 1timera;
		if(Agresywnosc == EAgresywnosc.Agresywny && PostawaAgresywna && BierzacyCzasAgresywny > CzasAgresywny)
		{
			// The aggression timeout applies only to the Agresywny setting here; the stance ends
			// and the boss is sent back to a random path.
			PostawaAgresywna = false;
			if(Sciezka != null) BierzacyPunkt = Sciezka.vectorPath.Count;
			ObslugujSCiezke();
		}

		// Without a path, or with one already used up, the boss stops and none of the attack or
		// timeout checks below run this step.
		if(Sciezka == null) return;

		if(BierzacyPunkt >= Sciezka.vectorPath.Count)
		{
			Cialo.velocity = Vector2.zero;
			return;
		}

		//Jezeli jest w trybie agresywnym to bedzie szukal szansy go zaatakowac
		if(PostawaAgresywna)
		{
			//Jezeli jest wtrybie agresywnym to tylko wgdy podjdzieszkawalek gracza
			if(currdistancefromPlayer < DystansStrzalu && CzasStrzalu  > Kontroler.Statystyki.OdstepAtakuAgresywny.FixedWartosc)
			{
				// An aggressive boss uses the shorter OdstepAtakuAgresywny interval; the calm
				// branch below uses OdstepAtaku and turns aggressive after attacking if
				// Agresywnosc is Agresywny.
				LosujCzasChodzenia();
				LosujAtaki();
				Status = EPotworStatus.Atak;
				PozycjaStrzalu = _Target;
			}
		}
		else
		{
			if(currdistancefromPlayer < DystansStrzalu && CzasStrzalu  > Kontroler.Statystyki.OdstepAtaku.FixedWartosc)
			{
				LosujCzasChodzenia();
				LosujAtaki();
				Status = EPotworStatus.Atak;
				PozycjaStrzalu = _Target;
				if(Agresywnosc == EAgresywnosc.Agresywny)
				{
					PostawaAgresywna = true;
				}
			}
		}


		// The walking timeout is skipped while aggressive or with BossTylkoChodzi. Otherwise a
		// direct hit rolls the counter-attack chance from Kontroler's stats, and the boss becomes
		// aggressive whether or not it strikes back.
		if(BierzacyCzas > AktualnyCzasChdzenia && !PostawaAgresywna && !BossTylkoChodzi)
		{
			//jezeli skonczy chodzyc to zacznie stac
			LosujCzasChodzenia();
			Status = EPotworStatus.Stanie;
			BierzacyCzas = 0f;
			Dostalem = false;
		}
		else if (Dostalem)
		{
			bool _Kontratak = GameHelper.SzansaProcentowa(Kontroler.Statystyki.SzansaNaOddanieCiosu.FixedWartosc);
			if(_Kontratak) 
			{
				LosujCzasChodzenia();
				LosujAtaki();
				Status = EPotworStatus.Atak;
				PozycjaStrzalu = _Target;
			}

			PostawaAgresywna = true;
			Dostalem = false;
		}
	}

	/// <summary>
	/// Walking for a chasing boss. The stance is forced to aggressive each step; while farther than
	/// PromienKilizji + 0.29 it re-paths straight at the player every CzasSzukaniaSciezki seconds.
	/// With PromienKilizji 0.45 that reach is 0.74, inside which it stops chasing and may hit in
	/// melee.
	/// </summary>
	private void PotworChodzacyNormalnie()
	{
		Vector3 _Target = PlayerPosition.position;
		_Target.z = 0f;
		Vector3 thisphysposition = Pozycja.position;
		thisphysposition.z = 0f;
		float currdistancefromPlayer = Vector3.Distance(_Target,thisphysposition);

		if(currdistancefromPlayer <= DystansAktywacji)
		{
			//Jezli sie pojawi a gracz jest w poblizu ze zaraz mu cos zrobi! wstreciekliwy impertynent
			PostawaAgresywna = true;
		}

		PostawaAgresywna = true;

		//3 Typy potworow (agresywny,normalny,defenfsywny)
		//potwory normalny wsrod innnych - poota sie swoim ruchem i czesc de o gonieninetego samego co szaleniec
		//potwory defensywn=-cos ktore zawsze celuja w obecnego enemy-a
		//potwory agresywne - one szaleja goniac caly czas gracza zmieniajac obecny kurs

		float _dystansOdCelu = PromienKilizji + STALA_GRACZA;

		if(!PostawaAgresywna)
		{
			ObslugujSCiezke();
			ScigamGracza = true;
		}
		else
		{
			if(currdistancefromPlayer > _dystansOdCelu)
			{
				//Ucieczka w miejcsce czdzie byl gracz
				float dlugodsc = Vector3.Distance(PozycjaGraczaPrzedSciganiem,_Target);
				ScigamGracza = true;	
				// The forced search fires at most every 1.1 s, and only when no other request is
				// pending; the timer is reset after each attempt.
				if(AktualnyCzasSzukaniaSciezki > CzasSzukaniaSciezki)
				{
					ObslugujSCiezkeNaGracza(true);
					DystansPrzedSciganiem = currdistancefromPlayer;
					PozycjaGraczaPrzedSciganiem = _Target;
					AktualnyCzasSzukaniaSciezki = 0f;
				}

			}
			if(currdistancefromPlayer < _dystansOdCelu)
			{
				ScigamGracza = false;
			}

			// Called every step without forcing, so a used-up path or a failed search still gets
			// replaced between the timed re-aims.
			ObslugujSCiezkeNaGracza(false);
		}


		if(PostawaAgresywna)
		{
			//Jezeli jest w trybie agresywnym to tylko wgdy podjdzieszkawalek gracza
			if(currdistancefromPlayer <= _dystansOdCelu  && CzasStrzalu  > OdstepBiciaZBliska)
			{
				// A melee hit needs CzasStrzalu above OdstepBiciaZBliska (1.2 s by default).
				// Otherwise, within DystansStrzalu, the aggressive ranged interval applies as in
				// NormalneChodzenie.
				SkilBliski = true;
				LosujCzasChodzenia();
				LosujAtakiBliskie();
				Status = EPotworStatus.Atak;
				PozycjaStrzalu = _Target;
			}
			else if(currdistancefromPlayer < DystansStrzalu  && CzasStrzalu  > Kontroler.Statystyki.OdstepAtakuAgresywny.FixedWartosc)
			{
				LosujCzasChodzenia();
				LosujAtaki();
				Status = EPotworStatus.Atak;
				PozycjaStrzalu = _Target;
			}
		}
	}

	private void PotworStzrelajacyChodzenie()
	{
		//Pobranie informacji o dystansie od gracza
		Vector3 _Target = PlayerPosition.position;
		_Target.z = 0f;
		Vector3 thisphysposition = Pozycja.position;
		thisphysposition.z = 0f;
		float currdistancefromPlayer = Vector3.Distance(_Target,thisphysposition);


		// The choice of walking logic sets Status, ScigamGracza and the path; the code below then
		// moves the body along Sciezka and runs the boss's timed projectile attacks.
		if(!PotworScigajacy)
		{
			NormalneChodzenie();
		}
		else
		{
			PotworChodzacyNormalnie();
		}


		//Poosluga fizyki potwora
		if(Sciezka == null) return;

		// _lista refers to the path's own vectorPath list, so the insert below changes Sciezka
		// itself.
		List<Vector3> _lista = Sciezka.vectorPath;
		
		//Jezeli potwor jreszcze biegnei to ucieszy anmacje
		if(BierzacyPunkt >= _lista.Count)
		{
			Cialo.velocity = Vector2.zero;
			return;
		}

		//jezeli lista ma jeden element to doda mu drugi - zabezpiecznie
		if(_lista.Count == 1)
		{
			// A one-point path gets the current position put in front, so that index 1, which the
			// clamp below forces as the lowest index, is the real target.
			_lista.Insert(0,thisphysposition);
		}

		if(BierzacyPunkt >= _lista.Count)
		{
			BierzacyPunkt = _lista.Count-1;
		}

		// Index 0 of an A* vector path is near the start position, so it is skipped; a path of two
		// points heads directly for its end.
		if(BierzacyPunkt <= 1)
		{
			BierzacyPunkt= 1;
		}

		//Obsluga atakow bossa
		LicznikJajka.CurrentValue += Time.deltaTime;
		// These projectile timers only advance while the boss is walking with an unfinished path,
		// so standing, attacking or waiting for a path pauses them.
		if(LicznikJajka.IsRedy)
		{
			SpawnujPocisk(JajkoBosa,transform.position,Vector3.zero,false);
			LicznikJajka.CurrentValue = 0f;
		}
		if(IsFaza(1))
		{
			LicznikDodatkowejajka.CurrentValue += Time.deltaTime;
			if(LicznikDodatkowejajka.IsRedy)
			{
				// Random.Range(1,3) with ints gives 1 or 2 projectiles per volley.
				int _IlEnumerorow = UnityEngine.Random.Range(1,3);
				OverrideDzwiekAtaku = DodatkoweJajka.DzwiekAtaku;
				PlayAttackAnimation();
				for(int i=0;i<_IlEnumerorow;i++)
				{
					Vector3 _pozycja = Vector3.zero;
					Vector3 _kierunek = Vector3.zero;
					// Each extra egg or web starts on a circle around the boss and flies outward
					// in a random direction, with the cast effect turned off.
					GetLPK(out _pozycja,out _kierunek);
					SpawnujPocisk(DodatkoweJajka,_pozycja,_kierunek,false);
				}
				// ZakonczStrzal clears the sound override, resets CzasStrzalu and sets Status to
				// walking or standing, so a timed volley also delays the next regular attack.
				ZakonczStrzal();
				LicznikDodatkowejajka.CurrentValue = 0f;
			}
		}
		LicznikPajeczyny.CurrentValue += Time.deltaTime;
		if(LicznikPajeczyny.IsRedy)
		{
			int _IlEnumerorow = UnityEngine.Random.Range(1,3);
			OverrideDzwiekAtaku = PajeczynaZucana.DzwiekAtaku;
			PlayAttackAnimation();
			for(int i=0;i<_IlEnumerorow;i++)
			{
				Vector3 _pozycja = Vector3.zero;
				Vector3 _kierunek = Vector3.zero;
				GetLPK(out _pozycja,out _kierunek);
				SpawnujPocisk(PajeczynaZucana,_pozycja,_kierunek,true);
			}
			ZakonczStrzal();
			LicznikPajeczyny.CurrentValue = 0f;
		}


		//Tutaj beda reguly w zeleznosci od updatu
		//tutaj potwor ta sama mechanka w update'ie i fixed update'ie
		if(!PotworScigajacy)
		{
			// The non-chasing boss moves at full Predkosc toward the current waypoint and advances
			// once within PromienKilizji, which also resets the stuck timer.
			Vector3 _PointMovePosition = Sciezka.vectorPath[BierzacyPunkt];
			_PointMovePosition.z = 0f;
			Vector3 dirtofollow =  (_PointMovePosition - thisphysposition).normalized;//ge sciezke to bierzacego punktu

			ObrucPotwora(dirtofollow);
			dirtofollow *= Kontroler.Statystyki.Predkosc.FixedWartosc;

			dirtofollow.z = 0f;
			Cialo.velocity = dirtofollow;

			float distance = Vector3.Distance (thisphysposition, _PointMovePosition);
			if (distance < PromienKilizji)
			{
				BierzacyPunkt++;	
				StuckCurrentTime = 0f;
			}

			Animacja.SetFloat("AnBieg",Animacja_Bieg);
			Animacja.SetFloat("Predkosc",1f);
			ImStuck();
		}
		else if(ScigamGracza)
		{
			Vector3 _PointMovePosition = Sciezka.vectorPath[BierzacyPunkt];
			_PointMovePosition.z = 0f;
			Vector3 dirtofollow =  (_PointMovePosition - thisphysposition).normalized;//ge sciezke to bierzacego punktu

			ObrucPotwora(dirtofollow);
			dirtofollow *= Kontroler.Statystyki.Predkosc.FixedWartosc;

			dirtofollow.z = 0f;
			// A chasing boss's velocity is scaled by VelTru, so after each stop it accelerates
			// from 0 to full speed over Tru seconds.
			Cialo.velocity = dirtofollow * VelTru;

			float distance = Vector3.Distance (thisphysposition, _PointMovePosition);
			if (distance <= PromienKilizji)
			{
				BierzacyPunkt++;	
				StuckCurrentTime = 0f;
			}
			
			Animacja.SetFloat("Predkosc",1f);
			ImStuck();
		}
		else {
			// Inside melee reach and not chasing, the boss stops, turns to face the player and
			// restarts the speed ramp.
			Animacja.SetFloat("Predkosc",0f);
			Vector3 dirtofollow =  (_Target - thisphysposition).normalized;//ge sciezke to bierzacego punktu

			ObrucPotwora(dirtofollow);
			Cialo.velocity = Vector2.zero;
			CuTru = 0f;
		}


	}

	private void ImStuck()
	{
		StuckCurrentTime += Time.deltaTime;
		// Ten seconds without reaching a waypoint marks the path as used up and requests a random
		// one, which also breaks off a chase path.
		if(StuckCurrentTime >= StuckMaxTime)
		{
			StuckCurrentTime = 0f;
			BierzacyPunkt = Sciezka.vectorPath.Count;
			ObslugujSCiezke();
			GameConsole.LogWarrning("Monster Strzlajacy - wychodze ze stacku");
		}
	}

	/// <summary>
	/// Runs every FixedUpdate while Status is Atak. Each attack routine keeps turning toward
	/// PozycjaStrzalu and firing until its own end condition calls ZakonczStrzal, so an attack can
	/// span many steps.
	/// </summary>
	private void PotworStrzlajacyAtak()
	{
		if(SkilBliski)
		{
			if(TypSkila == EMonsterSkillTYpe.BrakAtaku) 
			{
				ZakonczStrzal();
				return;
			}

			MonsterChozdacySkil _Skil = null;
			_Skil = ChodzacySkile[IndexAtaku];

			if(_Skil == null)
			{
				ZakonczStrzal();
				return;
			}
			OverrideDzwiekAtaku = _Skil.DzwiekAtaku;
			AtakZBliska(_Skil);
			return;
		}

		MonsterSkil _PotworSkil = null;
		Vector3 _Target = PlayerPosition.position;
		// Only the special skill aims at the stored PozycjaStrzalu; basic and alternative skills
		// receive the player's live position.
		if(TypSkila == EMonsterSkillTYpe.Podstawowy)
		{
			_PotworSkil = SkilePostawowe[IndexAtaku];
		}
		else if (TypSkila == EMonsterSkillTYpe.Alternatywny)
		{
			_PotworSkil = SkileAlternatywne[IndexAtaku];
		}
		else if (TypSkila == EMonsterSkillTYpe.SkilSpecjalny)
		{
			_PotworSkil = SkilSpecjalny;
			_Target = PozycjaStrzalu;
		}

		if(_PotworSkil == null)
		{
			ZakonczStrzal();
			return;
		}

		//Sprawdzenie czy skil ma wlasny dzwiek
		OverrideDzwiekAtaku = _PotworSkil.DzwiekAtaku;

		//wykonanie atakow
		switch(_PotworSkil.RodzajAtaku)
		{
			case ERodzajAtakuPotwora.Pojedynczy:
			{
				AtakPojedynczy(_PotworSkil,_Target);
				break;
			}
			case ERodzajAtakuPotwora.Potrujny:
			{
				AtakPotrujny(_PotworSkil,_Target);
				break;
			}
			case ERodzajAtakuPotwora.LosowyKierunek:
			{
				LosowyAtaak(_PotworSkil,_Target);
				break;
			}
			case ERodzajAtakuPotwora.CzteryStrony:
			{
				CzteryStrony(_PotworSkil,_Target);
				break;
			}
			case ERodzajAtakuPotwora.OsiemStron:
			{
				OsiemStron(_PotworSkil,_Target);
				break;
			}
		}
	}


	private void PlayAttackAnimation()
	{
		if(!IgnorujAnimacjeAtaku)
		{
			Animacja.SetFloat("AnAtak",Animacja_Atak);
			Animacja.SetTrigger("Attack");
		}
		if(OverrideDzwiekAtaku != null)
		{
			GameSounds.PlaySound(OverrideDzwiekAtaku,Pozycja.position);
		}
		else GameSounds.PlaySound(DzwiekiAtaku,Pozycja.position);
	
	}

	private void AtakZBliska(MonsterChozdacySkil _Skil)
	{
		Vector3 _Target = PlayerPosition.position;
		_Target.z = 0f;
		Vector3 _Start = Pozycja.position;
		_Start.z = 0f;
		Cialo.velocity = Vector2.zero;
		float dystans = Vector3.Distance(_Target,_Start);

		//Postaw gracza w woege do gracza i z niej atakuj
		Vector3 dirtofollow =  (PozycjaStrzalu - _Start);
		dirtofollow = dirtofollow.normalized;
		Vector3 newpos = Celownik.position;

		// UzyjNaGraczu places the spawned object on the player; otherwise it appears at Celownik.
		if(_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
		{
			newpos = _Target;
		}

		bool oddalstrzal = false;
		// The melee hit lands on the first step on which the boss counts as aimed, and the attack
		// ends right after.
		if(ObrucPotworaDoStrzalu(dirtofollow) && !oddalstrzal)
		{
			SpawnujAtak(_Skil,newpos,dirtofollow);
			PozycjaStrzalu = _Target;
			PlayAttackAnimation();
			oddalstrzal = true;
		}

		if(oddalstrzal)
		{
			ZakonczStrzal();
		}
	}

	private void SpawnujAtak(MonsterChozdacySkil _Skil, Vector3 _Pozycja, Vector3 _Kierunek)
	{
		//Tutaj spwnuje
		GameObject _Obiekt = _Skil.Spawner;
		// Spawns the skill object, then applies damage to the player at once by broadcasting
		// OnApplyDamage to the player's hierarchy, with no distance or collision check.
		GameObject newobiekt = ObjectPoolManager.CreatePooled(_Obiekt,_Pozycja,Quaternion.identity,EPoolOptions.DontUsePool);
		float obrazenia = TrudnoscMenager.Instance.ObliczDMGPotwora(_Skil.Obrazenia);
		//Uwzglednij statystyki potwora
		obrazenia += GameHelper.WartoscProcentowaZLiczby(obrazenia,Kontroler.Statystyki.ZwiekszenieObrazen.FixedWartosc);
		obrazenia -= GameHelper.WartoscProcentowaZLiczby(obrazenia,Kontroler.Statystyki.ZmniejszenieObrazen.FixedWartosc);

		// Damage is scaled by difficulty, then raised and lowered by the boss's percentage stats,
		// then truncated to int. The lowering works on the already raised value, so equal
		// percentages do not cancel out.
		Event_ApplyDmg _event = new Event_ApplyDmg((int)obrazenia,EDamageTYpe.Bezposrednie,EZadajacyObrazenia.Potwor);
		_event.ZadajacyObrazenia = gameObject;
		PlayerControler.Instance.gameObject.BroadcastMessage("OnApplyDamage",_event,SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Fires a burst of single shots. A projectile shot needs the boss to be aimed and the spacing
	/// countdown to have run out; other skill types spawn once and end the attack.
	/// </summary>
	private void AtakPojedynczy(MonsterSkil _Skil,Vector3 _Target)
	{
		/*
		 1. Obrucenie się w stronę gracza
		 2. Wystrzelenie pocisku w stronę gracza
		 
		 na razie jeden atak
		 */
		Vector3 _TempTarget = _Target;
		_TempTarget.z = 0f;
		Vector3 _Start = Pozycja.position;
		_Start.z = 0f;
		Cialo.velocity = Vector2.zero;
		float dystans = Vector3.Distance(_TempTarget,_Start);
		// FixedUpdate calls this each step and Time.deltaTime there is the fixed step, so with
		// OdstepAtauDodatkowego at 0.3 a 3-shot burst spans at least 0.6 s after the first shot.
		BierzacyCzasOdstepuAtakuDodatkowego -= Time.deltaTime;

		Vector3 dirtofollow =  (PozycjaStrzalu - _Start);
		dirtofollow = dirtofollow.normalized;
		Vector3 newpos = Celownik.position;

		if(_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
		{
			newpos = _TempTarget;
		}

		bool oddalstrzal = false;

		//Dla niektorych ataków trzeba jednak uwzglednic samo strzelanie
		if(_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
		{
			if(ObrucPotworaDoStrzalu(dirtofollow) && BierzacyCzasOdstepuAtakuDodatkowego <= 0f && !oddalstrzal)
			{
				float dystansLocalny = Vector3.Distance(_TempTarget,PozycjaStrzalu);
				// When the aim point lies within 1.5 units of the player's position and the player
				// is more than 4 units from the boss, the shot heads straight from the boss to the
				// player.
				if(dystansLocalny < 1.5f && dystans > 4f)
				{//jezeli dystans ataku jest za maly a cel ucieka to atakuje i tak w wychodzone miejsce
					dirtofollow = (_TempTarget-_Start).normalized;
				}
				SpawnujPocisk(_Skil,newpos,dirtofollow);
				// Moving the aim point to the player's position at this shot makes the next shot
				// of the burst turn toward where the player was, one shot behind.
				PozycjaStrzalu = _TempTarget;
				NumerAtaku++;
				BierzacyCzasOdstepuAtakuDodatkowego = OdstepAtauDodatkowego;
				PlayAttackAnimation();
			}
		}
		else 
		{
			if(ObrucPotworaDoStrzalu(dirtofollow))
			{
				oddalstrzal = true;
				SpawnujPocisk(_Skil,newpos,dirtofollow);
				PlayAttackAnimation();
			}
		}


		// The burst ends once NumerAtaku reaches the planned count or a non-projectile skill has
		// fired.
		if(NumerAtaku >= AktualnaIloscAtakowDodatkowych || oddalstrzal)
		{
			ZakonczStrzal();
		}
	}

	private void AtakPotrujny(MonsterSkil _Skil,Vector3 _Target)
	{
		Vector3 _TempTarget = _Target;
		_TempTarget.z = 0f;
		Vector3 _Start = Pozycja.position;
		_Start.z = 0f;
		Cialo.velocity = Vector2.zero;
		float dystans = Vector3.Distance(_TempTarget,_Start);

		Vector3 dirtofollow =  (PozycjaStrzalu - _Start);
		dirtofollow = dirtofollow.normalized;
		Vector3 newpos = Celownik.position;
		//Ta wartosc to obrot Celownika o X stopni
		float katCelownika = Celownik.rotation.eulerAngles.z;

		if(_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
		{
			newpos = _TempTarget;
		}

		bool oddalstrzal = false;

		//Dla niektorych ataków trzeba jednak uwzglednic samo strzelanie
		if(_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
		{
			if(ObrucPotworaDoStrzalu(dirtofollow) && !oddalstrzal)
			{
				// The spread follows Celownik's own rotation at 0° and ±15°, not the direction to
				// the aim point; only the centre shot shows the cast effect.
				Vector3 _KierunekPrzedni = (Vector3)GameHelper.KierunekZKonta(katCelownika);
				Vector3 _KierunekLewy = (Vector3)GameHelper.KierunekZKonta(katCelownika-15f);
				Vector3 _KierunekPrawy = (Vector3)GameHelper.KierunekZKonta(katCelownika+15f);

				SpawnujPocisk(_Skil,newpos,_KierunekLewy,false);
				SpawnujPocisk(_Skil,newpos,_KierunekPrzedni);
				SpawnujPocisk(_Skil,newpos,_KierunekPrawy,false);
				PlayAttackAnimation();
				NumerAtaku++;
				// Forcing the count to 1 makes any burst planned by LosujAtaki collapse into this
				// single volley.
				AktualnaIloscAtakowDodatkowych = 1;
			}
		}
		else 
		{
			if(ObrucPotworaDoStrzalu(dirtofollow))
			{
				oddalstrzal = true;
				SpawnujPocisk(_Skil,newpos,dirtofollow);
				PlayAttackAnimation();

			}
		}

		if(NumerAtaku >= AktualnaIloscAtakowDodatkowych || oddalstrzal)
		{
			ZakonczStrzal();
		}
	}

	/// <summary>
	/// Works like AtakPojedynczy, but when a projectile burst finishes it adds one extra shot in a
	/// random direction.
	/// </summary>
	private void LosowyAtaak(MonsterSkil _Skil,Vector3 _Target)
	{
		Vector3 _TempTarget = _Target;
		_TempTarget.z = 0f;
		Vector3 _Start = Pozycja.position;
		_Start.z = 0f;
		Cialo.velocity = Vector2.zero;
		float dystans = Vector3.Distance(_TempTarget,_Start);
		BierzacyCzasOdstepuAtakuDodatkowego -= Time.deltaTime;

		Vector3 dirtofollow =  (PozycjaStrzalu - _Start);
		dirtofollow = dirtofollow.normalized;
		Vector3 newpos = Celownik.position;

		if(_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
		{
			newpos = _TempTarget;
		}

		bool oddalstrzal = false;
		//Dla niektorych ataków trzeba jednak uwzglednic samo strzelanie
		if(_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
		{
			if(ObrucPotworaDoStrzalu(dirtofollow) && BierzacyCzasOdstepuAtakuDodatkowego <= 0f && !oddalstrzal)
			{
				float dystansLocalny = Vector3.Distance(_TempTarget,PozycjaStrzalu);
				if(dystansLocalny < 1.5f && dystans > 4f)
				{//jezeli dystans ataku jest za maly a cel ucieka to atakuje i tak w wychodzone miejsce
					dirtofollow = (_TempTarget-_Start).normalized;
				}
				SpawnujPocisk(_Skil,newpos,dirtofollow);
				PozycjaStrzalu = _TempTarget;
				NumerAtaku++;
				BierzacyCzasOdstepuAtakuDodatkowego = OdstepAtauDodatkowego;
				PlayAttackAnimation();
			}
		}
		else 
		{
			if(ObrucPotworaDoStrzalu(dirtofollow))
			{
				oddalstrzal = true;
				SpawnujPocisk(_Skil,newpos,dirtofollow);
				PlayAttackAnimation();
			}
		}


		if(NumerAtaku >= AktualnaIloscAtakowDodatkowych || oddalstrzal)
		{
			if(!oddalstrzal)
			{
				Vector3 _KierunekLosowy360 = (Vector3)GameHelper.LosowyKierunek360();
				SpawnujPocisk(_Skil,newpos,_KierunekLosowy360,false);
			}

			ZakonczStrzal();
		}
	}

	/// <summary>
	/// Fires four projectiles at 90° steps from Celownik's angle, each starting on the circle whose
	/// radius is the boss-to-Celownik distance. Only the left shot shows the cast effect, and the
	/// volley counts as the whole burst.
	/// </summary>
	private void CzteryStrony(MonsterSkil _Skil,Vector3 _Target)
	{
		Vector3 _TempTarget = _Target;
		_TempTarget.z = 0f;
		Vector3 _Start = Pozycja.position;
		_Start.z = 0f;
		Cialo.velocity = Vector2.zero;
		float dystans = Vector3.Distance(_TempTarget,_Start);

		Vector3 dirtofollow =  (PozycjaStrzalu - _Start);
		dirtofollow = dirtofollow.normalized;
		Vector3 newpos = Celownik.position;
		//Ta wartosc to obrot Celownika o X stopni
		float katCelownika = Celownik.rotation.eulerAngles.z;
		// The radius is measured before UzyjNaGraczu can move newpos to the player, so the ring
		// keeps Celownik's distance.
		float dystansadoCelownika = Vector3.Distance(newpos,_Start);

		if(_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
		{
			newpos = _TempTarget;
		}

		bool oddalstrzal = false;
		if(_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
		{
			if(ObrucPotworaDoStrzalu(dirtofollow) && !oddalstrzal)
			{
				Vector3 _KierunekPrzedni = (Vector3)GameHelper.KierunekZKonta(katCelownika);
				Vector3 _KierunekPrzeciwny = (Vector3)GameHelper.KierunekZKonta(katCelownika+180f);
				Vector3 _KierunekLewy = (Vector3)GameHelper.KierunekZKonta(katCelownika-90f);
				Vector3 _KierunekPrawy = (Vector3)GameHelper.KierunekZKonta(katCelownika+90f);

				SpawnujPocisk(_Skil,_Start+dystansadoCelownika*_KierunekPrzedni,_KierunekPrzedni,false);
				SpawnujPocisk(_Skil,_Start+dystansadoCelownika*_KierunekPrzeciwny,_KierunekPrzeciwny,false);
				SpawnujPocisk(_Skil,_Start+dystansadoCelownika*_KierunekLewy,_KierunekLewy);
				SpawnujPocisk(_Skil,_Start+dystansadoCelownika*_KierunekPrawy,_KierunekPrawy,false);
				PlayAttackAnimation();
				NumerAtaku++;
				AktualnaIloscAtakowDodatkowych = 1;
			}
		}
		else 
		{
			if(ObrucPotworaDoStrzalu(dirtofollow))
			{
				oddalstrzal = true;
				SpawnujPocisk(_Skil,newpos,dirtofollow);
				PlayAttackAnimation();
			}
		}

		if(NumerAtaku >= AktualnaIloscAtakowDodatkowych || oddalstrzal)
		{
			ZakonczStrzal();
		}
	}

	/// <summary>
	/// Adds four diagonal shots at ±45° and ±135° to the four-way pattern, giving eight projectiles
	/// 45° apart in a single volley.
	/// </summary>
	private void OsiemStron(MonsterSkil _Skil,Vector3 _Target)
	{
		Vector3 _TempTarget = _Target;
		_TempTarget.z = 0f;
		Vector3 _Start = Pozycja.position;
		_Start.z = 0f;
		Cialo.velocity = Vector2.zero;
		float dystans = Vector3.Distance(_TempTarget,_Start);

		Vector3 dirtofollow =  (PozycjaStrzalu - _Start);
		dirtofollow = dirtofollow.normalized;
		Vector3 newpos = Celownik.position;
		//Ta wartosc to obrot Celownika o X stopni
		float katCelownika = Celownik.rotation.eulerAngles.z;
		float dystansadoCelownika = Vector3.Distance(newpos,_Start);
		
		if(_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
		{
			newpos = _TempTarget;
		}
		
		bool oddalstrzal = false;
		if(_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
		{
			if(ObrucPotworaDoStrzalu(dirtofollow) && !oddalstrzal)
			{
				Vector3 _KierunekPrzedni = (Vector3)GameHelper.KierunekZKonta(katCelownika);
				Vector3 _KierunekPrzeciwny = (Vector3)GameHelper.KierunekZKonta(katCelownika+180f);
				Vector3 _KierunekLewy = (Vector3)GameHelper.KierunekZKonta(katCelownika-90f);
				Vector3 _KierunekPrawy = (Vector3)GameHelper.KierunekZKonta(katCelownika+90f);
				
				SpawnujPocisk(_Skil,_Start+dystansadoCelownika*_KierunekPrzedni,_KierunekPrzedni,false);
				SpawnujPocisk(_Skil,_Start+dystansadoCelownika*_KierunekPrzeciwny,_KierunekPrzeciwny,false);
				SpawnujPocisk(_Skil,_Start+dystansadoCelownika*_KierunekLewy,_KierunekLewy);
				SpawnujPocisk(_Skil,_Start+dystansadoCelownika*_KierunekPrawy,_KierunekPrawy,false);

				Vector3 _KLND = (Vector3)GameHelper.KierunekZKonta(katCelownika+45f);
				Vector3 _KLNP = (Vector3)GameHelper.KierunekZKonta(katCelownika+135f);
				Vector3 _KLDD = (Vector3)GameHelper.KierunekZKonta(katCelownika-45f);
				Vector3 _KLDP = (Vector3)GameHelper.KierunekZKonta(katCelownika-135f);
				SpawnujPocisk(_Skil,_Start+dystansadoCelownika*_KLND,_KLND,false);
				SpawnujPocisk(_Skil,_Start+dystansadoCelownika*_KLNP,_KLNP,false);
				SpawnujPocisk(_Skil,_Start+dystansadoCelownika*_KLDD,_KLDD,false);
				SpawnujPocisk(_Skil,_Start+dystansadoCelownika*_KLDP,_KLDP,false);

				PlayAttackAnimation();
				NumerAtaku++;
				AktualnaIloscAtakowDodatkowych = 1;
			}
		}
		else 
		{
			if(ObrucPotworaDoStrzalu(dirtofollow))
			{
				oddalstrzal = true;
				SpawnujPocisk(_Skil,newpos,dirtofollow);
				PlayAttackAnimation();
			}
		}
		
		if(NumerAtaku >= AktualnaIloscAtakowDodatkowych || oddalstrzal)
		{
			ZakonczStrzal();
		}
	}


	/// <summary>
	/// This is the single exit point of every attack. It zeroes the attack interval timer and
	/// clears the per-attack overrides (sound, skipped turn, skipped animation, melee flag) so they
	/// cannot leak into the next attack.
	/// </summary>
	private void ZakonczStrzal()
	{
		CzasStrzalu = 0f;
		if(!BossTylkoStoi)
		{
			Status = EPotworStatus.Chodzenie;
		}
		else Status = EPotworStatus.Stanie;
		BierzacyCzasOdstepuAtakuDodatkowego  = 0f;
		Animacja_Atak = 0f;
		OverrideDzwiekAtaku = null;
		IgnorujObrutAtaku = false;
		IgnorujAnimacjeAtaku = false;
		SkilBliski = false;
	}

	/// <summary>
	/// Spawns a skill's pooled object at _Pozycja, with a depth taken from ZMenager Z_Random, and
	/// hands damage and direction to the component that matches the skill's TypAtaku. The object is
	/// returned so that callers may keep it.
	/// </summary>
	private GameObject SpawnujPocisk(MonsterSkil _Skil,Vector3 _Pozycja,Vector3 _Kierunek,bool _PokazZucanieCzaru = true)
	{
		Vector3 _Start = _Pozycja;
		_Start.z = ZMenager.Instance.Z_Random;
		GameObject _Obiekt = _Skil.Spawner;
		GameObject newobiekt = ObjectPoolManager.CreatePooled(_Obiekt,_Start,Quaternion.identity,EPoolOptions.DontUsePool);
		float obrazenia = TrudnoscMenager.Instance.ObliczDMGPotwora(_Skil.Obrazenia);
		float obrazenia_min = TrudnoscMenager.Instance.ObliczDMGMinimalnePotwora(_Skil.ObrazeniaMinimalne);
		//Uwzglednij statystyki potwora
		obrazenia += GameHelper.WartoscProcentowaZLiczby(obrazenia,Kontroler.Statystyki.ZwiekszenieObrazen.FixedWartosc);
		obrazenia -= GameHelper.WartoscProcentowaZLiczby(obrazenia,Kontroler.Statystyki.ZmniejszenieObrazen.FixedWartosc);
		obrazenia_min += GameHelper.WartoscProcentowaZLiczby(obrazenia_min,Kontroler.Statystyki.ZwiekszenieObrazen.FixedWartosc);
		obrazenia_min -= GameHelper.WartoscProcentowaZLiczby(obrazenia_min,Kontroler.Statystyki.ZmniejszenieObrazen.FixedWartosc);
		// Both damage values are raised to at least 1 after the stat changes, so a skill never
		// spawns with zero damage.
		if(obrazenia < 1f) obrazenia = 1f;
		if(obrazenia_min < 1f) obrazenia_min = 1f;
		//Tutaj po tyom pobiera sie skrypty odp za lot itop
		switch(_Skil.TypAtaku)
		{
			case EPotworTypAtaku.PociskZwykly:
			{
				MonsterBolt comp = newobiekt.GetComponent<MonsterBolt>();
				comp.Kierunek = _Kierunek;
				comp.Spawner = gameObject;
				comp.Obrazenia = obrazenia;
				break;
			}
			case EPotworTypAtaku.PociskSpecjalny:
			{
				MonsterBolt comp = newobiekt.GetComponent<MonsterBolt>();
				comp.Kierunek = _Kierunek;
				comp.Spawner = gameObject;
				comp.Obrazenia = obrazenia;
				break;
			}
			case EPotworTypAtaku.AoeZwykle:
			{
				MonsterAoe comp = newobiekt.GetComponent<MonsterAoe>();
				comp.Spawner = gameObject;
				comp.Obrazenia = obrazenia;
				comp.MinimalneObrazenia = obrazenia_min;

				break;
			}
			case EPotworTypAtaku.BombaZwykla:
			{
				MonsterBomb comp = newobiekt.GetComponent<MonsterBomb>();
				comp.Spawner = gameObject;
				comp.Obrazenia = obrazenia;
				comp.MinimalneObrazenia = obrazenia_min;
				break;
			}
			case EPotworTypAtaku.SpawnObiektu:
			{
				// SpawnObiektu only spawns the prefab; no component is configured.
				break;
			}
			case EPotworTypAtaku.ElementZucany:
			{
				MonsterElementZucany comp = newobiekt.GetComponent<MonsterElementZucany>();
				comp.Kierunek = _Kierunek;

				break;
			}
		}


		//komponenty cru
		if(_PokazZucanieCzaru)
		{//Tylko czar ktory aktyw nie mu syzeo znikac
			// Each ZucanieCzaru component on the spawned object gets the boss as its Obiekt and
			// ZucajNaGraczu set to false; passing false for _PokazZucanieCzaru skips this step.
			Specjalne.ZucanieCzaru[] _ListaCieni = newobiekt.GetComponents<Specjalne.ZucanieCzaru>();
			if(_ListaCieni != null && _ListaCieni.Length > 0)
			{
				for(int i=0;i<_ListaCieni.Length;i++)
				{
					_ListaCieni[i].Obiekt = gameObject;
					_ListaCieni[i].ZucajNaGraczu = 	false;
				}
			}
		}


		return newobiekt;
	}

	private int RedukujObrazenia(float _Dmg)
	{
		// The percentage reduction is taken first and the flat Pancerz afterwards. A negative
		// result becomes 1, while a result between 0 and 1 is truncated to 0 by the int cast.
		float cwel = _Dmg - GameHelper.WartoscProcentowaZLiczby(_Dmg,Kontroler.Statystyki.RedukcjaObrazen.FixedWartosc);
		float newdmg = cwel - Kontroler.Statystyki.Pancerz.FixedWartosc;
		if (newdmg < 0f) 	
			newdmg = 1f;
		return (int)newdmg;
	}

	/// <summary>
	/// Handles every damage event sent to the boss. Phase retaliation runs before the
	/// IgnorujAtakiGracza check, so even ignored player hits can trigger webs or slowing throws.
	/// </summary>
	public void OnApplyDamage(Event_ApplyDmg _Dmg)
	{
		if(!IsAlive) return;
		if(!IsActive) AutoActivate();//Jezeli gracz trafi to automatycznie aktywuje bossa

		// From phase 2 each non-timed hit has a 10% chance to throw 1 or 2 webs outward; from
		// phase 3 a further 20% chance throws slowing projectiles. ZakonczStrzal here also cuts
		// short any attack in progress.
		if(IsFaza(2) && _Dmg.TypObrazen != EDamageTYpe.Czasowe)
		{
			bool _Losuj = GameHelper.SzansaProcentowa(10f);
			if(_Losuj)
			{
				int _IlEnumerorow = UnityEngine.Random.Range(1,3);
				OverrideDzwiekAtaku = PajeczynaZucana.DzwiekAtaku;
				PlayAttackAnimation();
				for(int i=0;i<_IlEnumerorow;i++)
				{
					Vector3 _pozycja = Vector3.zero;
					Vector3 _kierunek = Vector3.zero;
					GetLPK(out _pozycja,out _kierunek);
					SpawnujPocisk(PajeczynaZucana,_pozycja,_kierunek,false);
				}
				ZakonczStrzal();
			}
		}

		if(IsFaza(3) && _Dmg.TypObrazen != EDamageTYpe.Czasowe)
		{
			bool _Losuj = GameHelper.SzansaProcentowa(20f);
			if(_Losuj)
			{
				int _IlEnumerorow = UnityEngine.Random.Range(1,3);
				OverrideDzwiekAtaku = SpowolnienieZucane.DzwiekAtaku;
				PlayAttackAnimation();
				for(int i=0;i<_IlEnumerorow;i++)
				{
					Vector3 _pozycja = Vector3.zero;
					Vector3 _kierunek = Vector3.zero;
					GetLPK(out _pozycja,out _kierunek);
					SpawnujPocisk(SpowolnienieZucane,_pozycja,_kierunek,false);
				}
				ZakonczStrzal();
			}
		}


		// Ignored player hits leave health and Dostalem unchanged; damage from other sources still
		// applies.
		if(IgnorujAtakiGracza && _Dmg.KtoZadaalObrazenia == EZadajacyObrazenia.Gracz) return;
		// Only direct damage sets Dostalem, so timed effects neither provoke counter-attacks nor
		// make the boss aggressive.
		if(_Dmg.TypObrazen == EDamageTYpe.Bezposrednie)
		{
			Dostalem = true;
		}
		GameEvents.Broadcast<GameObject,Event_ApplyDmg>("Event_OnEnemyTakeDamage",gameObject,_Dmg);
		int _damage = (int)_Dmg.Obrazenia;
		// Percentage damage is taken from the current health, not the maximum, so repeated
		// percentage hits shrink as health falls.
		if(_Dmg.ObrazeniaProcentowe) 
		{
			_damage = (int)GameHelper.WartoscProcentowaZLiczby(Kontroler.Statystyki.WartoscZycia,_Dmg.Obrazenia);
		}
		_damage = RedukujObrazenia(_damage);
		Kontroler.Statystyki.WartoscZycia = Kontroler.Statystyki.WartoscZycia - _damage;

		if(_Dmg.IsCritical)
		{
			LevelGui.LevelGUI.Instance.WyswietlTextCue(LangMenager.Instance.GetLangString("s_critical") + " "+ _damage.ToString() ,2,transform.position,EGuiColorTextCue.CriticalZadany);
		}
		else LevelGui.LevelGUI.Instance.WyswietlTextCue(_damage.ToString() ,transform.position,EGuiColorTextCue.ObrazeniaZadane);


		// At zero or below, the pooled object is destroyed and a grey corpse sprite is spawned at
		// the boss's position, rotation and scale; IsAlive then sends the rest of this call to the
		// death branch.
		if(Kontroler.Statystyki.WartoscZycia <= 0)
		{
			IsAlive = false;
			ObjectPoolManager.DestroyPooled(gameObject,EPoolOptions.DontUsePool);
			//Spawnuj zwloki
			if(Zwloki != null && Zwloki.Length > 0)
			{
				int _IndexZwlok = Random.Range(0,Zwloki.Length);
				Color _Color = new Color(0.5f,0.5f,0.5f,1f);
				BloodMenager.Instance.SpawnZwlokPotwora(Pozycja.position,Zwloki,ESortingLayer.Zwloki,Render.bounds,Pozycja.localScale.x,Pozycja.rotation.eulerAngles,_Color,false);
			}
		}

		if(IsAlive)
		{
			// The hurt sound plays at most once per ODS seconds, since OdstepDzwiekuDostania only
			// grows in Update.
			if(OdstepDzwiekuDostania >= ODS)
			{
				GameSounds.PlaySound(DzwiekiiDostania,Pozycja.position);
				OdstepDzwiekuDostania = 0f;
			}

			
			if(KrewDostania != null && KrewDostania.Length > 0)
			{
				int _IndexKrew = Random.Range(0,KrewDostania.Length);
				Specjalne.TypBrudu _krew = KrewDostania[_IndexKrew];//Pobranie typu brudu
				bool _CzyMaSpawnowac = GameHelper.SzansaProcentowa(_krew.SzansaNaSpawnBrudu);//Czy ma w ogole zespawnowac brod
				//Brud nie zostawia sie w przypadku czasowym
				if(_Dmg.TypObrazen == EDamageTYpe.Czasowe)
				{
					// Timed damage never leaves blood, even when the chance roll succeeds.
					_CzyMaSpawnowac = false;
				}
				if(_CzyMaSpawnowac)
				{
					float newscale = _krew.CalculateScale(Render.bounds.size.x*Pozycja.localScale.x);
					BloodMenager.Instance.SpawnujBrud(Pozycja.position,_krew.ZestawBrudu,_krew.TypBrudSpawnera,_krew.WarstwaBrudu,newscale,_krew.NiszPoczasie);
				}
			}
		}
		else
		{

			GameSounds.PlaySound(DzwiekiGiniecia,Pozycja.position);
			// Death ends the fight on the player, removes the boss HP bar, marks the player as
			// winner and counts two achievements, after the portal and death blood have been
			// spawned.
			SpawnujPortal();

			if(KrewGiniecia != null && KrewGiniecia.Length > 0)
			{
				int _IndexKrew = Random.Range(0,KrewGiniecia.Length);
				Specjalne.TypBrudu _krew = KrewGiniecia[_IndexKrew];//Pobranie typu brudu
				float newscale = _krew.CalculateScale(Render.bounds.size.x*Pozycja.localScale.x);
				BloodMenager.Instance.SpawnujBrud(Pozycja.position,_krew.ZestawBrudu,_krew.TypBrudSpawnera,_krew.WarstwaBrudu,newscale);
			}
			PlayerControler.Instance.IsBossFight = false;
			AktywnyPasekHP = false;
			LevelGui.LevelNewGUIControler.Instance.DestroyPasekHpBosa();
			PlayerControler.Instance.BossWinner = true;
			AchievementsSystem.Instance.NauczAchievement("licznik_zabicia_bosa", 1);
			AchievementsSystem.Instance.NauczAchievement("bos_jajko_smierc", 1);
		}
	}

	private void OnPrepareDestroy()
	{
		GameEvents.Broadcast<GameObject>("Event_OnBossDead",gameObject);
		GameEvents.RemoveListener<Event_BossOnMap>("Event_IsBossOnMap",Event_IsBossOnMap);
		// Broadcasts the boss's death, detaches the Event_IsBossOnMap listener added in Awake and
		// destroys each tracked object that still exists.
		for(int i=0;i<ObiektyWyspawnowane.Count;i++)
		{
			if(ObiektyWyspawnowane[i] != null)
			{
				ObjectPoolManager.DestroyPooled(ObiektyWyspawnowane[i],EPoolOptions.DontUsePool);
			}
		}
	}

	/// <summary>
	/// Answers a boss query by writing this GameObject into the event object.
	/// </summary>
	private void Event_IsBossOnMap(Event_BossOnMap _Value)
	{
		_Value.Boss = gameObject;
	}

	private void KalkulujSkale()
	{
		//Liczenie skali na PromienKilizji
		CircleCollider2D _Coll = gameObject.GetComponent<CircleCollider2D>();
		float _Promien = _Coll.radius;//(d / 2) == promień
		Vector3 _Scale = Pozycja.localScale;
		// The reach is the collider radius times the x scale plus 0.2; a radius of 0.25 at scale 1
		// gives 0.45.
		PromienKilizji = _Promien*_Scale.x + 0.2f;
	}

	/// <summary>
	/// Wakes the boss when a hit arrives before the player has come close. It starts in standing or
	/// walking depending on BossTylkoStoi and switches to the boss music if a MusicPlayer exists.
	/// </summary>
	private void AutoActivate()
	{
		IsActive = true;
		if(BossTylkoStoi)
		{
			Status = EPotworStatus.Stanie;
		}
		else Status = EPotworStatus.Chodzenie;
		MusicPlayer _Manager = FindObjectOfType<MusicPlayer>();
		if(_Manager != null)
		{
			_Manager.PlayeBossMusic();
		}
	}

	private void Awake()
	{
		// Replaces the inspector key with its localized text once, so the HP bar later shows the
		// translated name.
		NazwaBosa = LangMenager.Instance.GetLangString(NazwaBosa);
		if(ObiektyWyspawnowane == null)ObiektyWyspawnowane = new List<GameObject>();
		GameEvents.AddListener<Event_BossOnMap>("Event_IsBossOnMap",Event_IsBossOnMap);
		Pozycja = transform;
		PathSeeker = gameObject.GetComponent<Seeker>();
		Graf = LevelGenerator.Instance.GrafKolizji;
		PlayerPosition = PlayerControler.Instance.transform;
		GraczKontroler = PlayerControler.Instance;
		// KalkulujSkale needs Pozycja, so it must follow the transform caching above.
		KalkulujSkale();
		Status = EPotworStatus.Stanie;
		GameGlobal.ResetLicznikow();
	}

	private void Start()
	{
		PokujBosa = GameMapHelper.FindRoom(LevelGenerator.Instance.GameMap,transform.position);
		// The first random path is requested in Start, after Awake has cached the graph and
		// transform that the search uses.
		SzukajSCiezkeRandom ();
		Kontroler.Statystyki.Reset(StartoweStatystyki);
		LosujCzasStania();
		LosujCzasChodzenia();
		// Stats are reset from StartoweStatystyki here, before the boss can be activated, so the
		// first HP phase check sees full health.
		KontStartowy.UstawKont(transform);
	}

	private void Update()
	{
		if(!IsActive)return;
		// Timers advance only once the boss is active, so stand, walk and attack intervals all
		// count from activation.
		CzasStrzalu += Time.deltaTime;
		BierzacyCzas += Time.deltaTime;
		OdstepDzwiekuDostania += Time.deltaTime;
		if(PotworScigajacy)
		{
			AktualnyCzasSzukaniaSciezki += Time.deltaTime;
			// The speed ramp and the re-aim timer run only for a chasing boss; VelTru reaches 0.5
			// after 0.25 s and stays at 1 from 0.5 s.
			CuTru += Time.deltaTime;
			VelTru = CuTru /Tru;
			if(VelTru >1f)VelTru = 1f;
		}
		// Aggression time builds up only while the stance holds and falls back to zero as soon as
		// it ends.
		if(PostawaAgresywna) BierzacyCzasAgresywny += Time.deltaTime;
		else BierzacyCzasAgresywny = 0f;
	}

	private void FixedUpdate()
	{
		// The whole state machine and the HP bar are driven only while the player's IsBossFight
		// flag is set.
		if(GraczKontroler.IsBossFight)
		{
			if(IsActive)
			{

				ALPotworStrzelajacy();
				// The HP bar is created on the first active step and updated on every active step
				// after that, including this one.
				if(!AktywnyPasekHP)
				{
					AktywnyPasekHP = true;
					LevelGui.LevelNewGUIControler.Instance.UtwurzPasekHpBosa(NazwaBosa,(int)Kontroler.Statystyki.Zycie.FixedWartosc,Kontroler.Statystyki.WartoscZycia);
				}
				if(AktywnyPasekHP)
				{
					LevelGui.LevelNewGUIControler.Instance.UpdatePasekHpBosa(Kontroler.Statystyki.WartoscZycia);
				}

			}
			else
			{
				//Boss zaczyna sie samoaktywowac jezeli gracz jest blisko bossa
				//Pobranie informacji o dystansie od gracza
				Vector3 _Target = PlayerPosition.position;
				_Target.z = 0f;
				Vector3 thisphysposition = Pozycja.position;
				thisphysposition.z = 0f;
				float currdistancefromPlayer = Vector3.Distance(_Target,thisphysposition);
				// Proximity activation uses a fixed 8 units, independent of DystansAktywacji, and
				// repeats the start-up done by AutoActivate.
				if(currdistancefromPlayer < 8f)
				{
					IsActive = true;
					if(BossTylkoStoi)
					{
						Status = EPotworStatus.Stanie;
					}
					else Status = EPotworStatus.Chodzenie;
					MusicPlayer _Manager = FindObjectOfType<MusicPlayer>();
					if(_Manager != null)
					{
						_Manager.PlayeBossMusic();
					}
				}
			}
		}
	}



}

}

/*
 * Runs a boss enemy as a Unity MonoBehaviour. It stays idle until, during a boss fight, the player
 * comes within 8 units or damages it; from then on a three-state machine (standing, walking,
 * attacking) runs on every physics step. Walking follows A* paths that are requested
 * asynchronously through the Seeker. OnPathComplete swaps in each finished path, and the
 * SkanujeSciezke flag stops a second request from starting while one is pending. Attacks draw
 * weighted skills, turn toward a stored aim point and spawn projectiles whose damage is scaled by
 * difficulty and controller stats. HP thresholds raise a boss phase that unlocks timed spawns and
 * an on-hit fire reaction. Death leaves a corpse, blood and a portal, and ends the fight.
 */
using UnityEngine;
using Pathfinding;
using System.Collections.Generic;
using Specjalne;

namespace Enemies{
	/// <summary>
	/// Awake reads a Seeker, a CircleCollider2D and several singleton managers without null checks,
	/// so these must exist before this component wakes.
	/// </summary>
	public class BossArmagedon : MonoBehaviour {

		/// <summary>
		/// Added to the collision radius to give the melee reach (RozmiarNoda) of the chasing
		/// variant; for example, a radius of 0.43 gives a reach of 0.72.
		/// </summary>
		private const float STALA_GRACZA = 0.29f;

		#region Opcjonalne
		/// <summary>
		/// Only blocks the timed switch from walking to standing in NormalneChodzenie; attacks
		/// still interrupt walking.
		/// </summary>
		[Tooltip ("TRUE - boss czaly zcas chodzi i nie stoi")]
		public bool BossTylkoChodzi = false;
		/// <summary>
		/// Keeps the state at Stanie after activation and after every attack, and blocks both ways
		/// out of standing into walking.
		/// </summary>
		[Tooltip ("TRUE - boss czaly czas stoi i sie nei rusza")]
		public bool BossTylkoStoi = false;
		/// <summary>
		/// When true, a hit taken while standing does not start a counter-attack; the hit flag is
		/// simply cleared.
		/// </summary>
		[Tooltip ("TRUE - boss nie atakuje gdy dostaje")]
		public bool BossTylkoStoiIgnoreDostania = false;
		/// <summary>
		/// Player damage returns before HP is reduced, but the phase-1 fire reaction in
		/// OnApplyDamage has already rolled by then.
		/// </summary>
		[Tooltip ("TRUE - boss ignoruje ataki garcza")]
		public bool IgnorujAtakiGracza = false;
		/// <summary>
		/// Applied to the transform once in Start through UstawKont.
		/// </summary>
		[Tooltip ("Kont startowy z jakim zaczyna boss")]
		public ElementKont KontStartowy;
		/// <summary>
		/// Holds HP percentages; reaching the threshold at index i puts the boss in phase i+1.
		/// SterujFazomBosa reads it without a null check.
		/// </summary>
		[Tooltip ("Fazy Hp tego bosa")]
		public BossHpPhase FazyHP = null;
		#endregion

		#region Statystyki
		/// <summary>
		/// Glupi always wanders in NormalneChodzenie; Agresywny enters aggressive stance on its
		/// first normal attack and drops it after CzasAgresywny.
		/// </summary>
		public EAgresywnosc Agresywnosc = EAgresywnosc.Spokojny;
		public EnemyDefaultStats StartoweStatystyki;
		/// <summary>
		/// Holds a language key in the inspector; Awake replaces it with the localized text shown
		/// on the HP bar.
		/// </summary>
		public string NazwaBosa = "Lepper";
		/// <summary>
		/// Both vectors are (min, max) second ranges sampled with the float Random.Range.
		/// </summary>
		public Vector2 CzasStania = new Vector2(2,3);
		public Vector2 CzasChodzenia = new Vector2(8,15);
		public float DystansAktywacji = 15;
		/// <summary>
		/// Ranged attacks need the player closer than this; at or beyond it, NormalneChodzenie
		/// starts chasing.
		/// </summary>
		public float DystansStrzalu = 9;
		/// <summary>
		/// A chase ends at or below this distance. A player who moves more than this minus 1 from
		/// the remembered spot triggers a re-path.
		/// </summary>
		public float DystansZblirzenia = 6;
		public float DystansKontrataku = 4;
		/// <summary>
		/// Awake overwrites this value from the collider. It is also the distance at which a
		/// waypoint counts as reached.
		/// </summary>
		public float PromienKilizji = 0.43f;
		/// <summary>
		/// Slerp fraction per call, so turning approaches the target exponentially: each step
		/// closes 4% of the remaining angle.
		/// </summary>
		public float SzybkoscObrotu = 0.04f;
		/// <summary>
		/// Same kind of Slerp fraction, used while aiming before a shot; a larger value aims
		/// faster.
		/// </summary>
		public float SzybkoscStrzalu = 0.2f;
		public float SznsaNaOddanieCiosu = 50;
		/// <summary>
		/// Percentage chance of using an alternate skill; LosujAtaki adds 5 points when the player
		/// is within 0.4 units.
		/// </summary>
		public float SzansaNaAtakAlternatywny = 20;
		/// <summary>
		/// Percentage chance of a multi-shot volley after being hit; SzansaNaKilkaAtakowOminiecie
		/// replaces it when OminDostanie is set and no hit was taken.
		/// </summary>
		public float SzansaNaKilkaAtakow = 30;
		public float SzansaNaKilkaAtakowOminiecie = 20;

		/// <summary>
		/// Volley size range for the integer Random.Range, so the upper bound is excluded: (2,5)
		/// yields 2, 3 or 4 shots.
		/// </summary>
		public Vector2 IloscAtakowDodatkowych = new Vector2(2,5);
		/// <summary>
		/// Seconds of aggressive stance, counted in Update, before the stance is dropped.
		/// </summary>
		public float CzasAgresywny = 25;
		#endregion

		#region Podpiecia
		/// <summary>
		/// Supplies the stats, current HP and damage modifiers read throughout this class.
		/// </summary>
		public MonsterStatisticController Kontroler;
		public Transform AnimacjaTransform;
		public Rigidbody2D Cialo;
		public Animator Animacja;
		public Seeker PathSeeker;
		/// <summary>
		/// The muzzle point. Its position is where shots spawn, its z rotation is the base angle of
		/// fans and rings, and its distance from the boss is the ring radius.
		/// </summary>
		public Transform Celownik;
		/// <summary>
		/// The sprite bounds scale the blood decals and are passed on when the corpse is spawned.
		/// </summary>
		public SpriteRenderer Render;
		/// <summary>
		/// Spawned without the pool at the centre of the boss room when the boss dies; a null value
		/// skips it.
		/// </summary>
		public GameObject Portal;
		#endregion

		#region Drop
		/// <summary>
		/// Weighted by each entry's Waga and picked in LosujAtaki; entries are indexed through
		/// IndexAtaku.
		/// </summary>
		public MonsterSkil[] SkilePostawowe;
		public MonsterSkil[] SkileAlternatywne;
		public AudioClip[] DzwiekiGiniecia;
		public AudioClip[] DzwiekiAtaku; 
		public AudioClip[] DzwiekiiDostania;
		public TypBrudu[] KrewDostania;
		public TypBrudu[] KrewGiniecia;
		public Sprite[] Zwloki;
		/// <summary>
		/// When true, LosujAtaki can grant multi-shot volleys even if the boss was not hit.
		/// </summary>
		public bool OminDostanie = false;
		public bool UzyjAlternatywnychSkili = true;
		#endregion

		#region PrzechowalniaDanych
		/// <summary>
		/// The current standing and walking durations, re-sampled from CzasStania and CzasChodzenia
		/// on each state change.
		/// </summary>
		private float AktualnyCzasStania = 1, AktualnyCzasChdzenia = 1;
		/// <summary>
		/// BierzacyCzas measures time in the current state, CzasStrzalu time since the last attack
		/// ended, and the last field is a countdown between volley shots.
		/// </summary>
		private float BierzacyCzas, CzasStrzalu, BierzacyCzasAgresywny, BierzacyCzasOdstepuAtakuDodatkowego;
		/// <summary>
		/// Every non-null entry is destroyed without the pool in OnPrepareDestroy.
		/// </summary>
		private List<GameObject> ObiektyWyspawnowane = new List<GameObject>();
		/// <summary>
		/// The grid graph used to sample walkable nodes around the player.
		/// </summary>
		private GridGraph Graf = null;
		/// <summary>
		/// The path currently claimed by this component; it is released when a newer one replaces
		/// it.
		/// </summary>
		private Path Sciezka = null;
		private Transform PlayerPosition = null;
		private PlayerControler GraczKontroler = null;
		private Transform Pozycja = null;	
		/// <summary>
		/// Index of the next waypoint. Setting it to the waypoint count marks the path finished, so
		/// the next ObslugujSCiezke call requests a new one.
		/// </summary>
		private int BierzacyPunkt = 0;
		/// <summary>
		/// True while a path request is pending; it blocks further requests until OnPathComplete
		/// clears it.
		/// </summary>
		private bool SkanujeSciezke = false, IsAlive = true;
		private EPotworStatus Status = EPotworStatus.Stanie, OstatniStatus = EPotworStatus.Stanie;
		private bool IsActive = false;
		/// <summary>
		/// Dostalem is set by direct damage and consumed by the state logic; ScigamGracza tells
		/// which pathing target the walk uses.
		/// </summary>
		private bool Dostalem = false, PostawaAgresywna = false, ScigamGracza = false;
		private float DystansPrzedSciganiem = 0;
		/// <summary>
		/// PozycjaStrzalu is the aim point captured when an attack is chosen; the second field is
		/// where the player stood when the last chase path was made.
		/// </summary>
		private Vector3 PozycjaStrzalu = Vector3.zero, PozycjaGraczaPrzedSciganiem = Vector3.zero;
		/// <summary>
		/// Shots fired so far in this attack versus shots planned; the attack ends once the first
		/// reaches the second.
		/// </summary>
		private int NumerAtaku = 0, AktualnaIloscAtakowDodatkowych = 1;
		private EMonsterSkillTYpe TypSkila = EMonsterSkillTYpe.Podstawowy;
		/// <summary>
		/// Indexes whichever skill array TypSkila selects.
		/// </summary>
		private int IndexAtaku = 0;
		/// <summary>
		/// Seconds since the last hurt sound, compared with ODS, and the 0.3 s gap between volley
		/// shots.
		/// </summary>
		private float OdstepDzwiekuDostania = 0, OdstepAtauDodatkowego = 0.3f;
		private Transform PlayerFriendlyTarget = null;
		private bool Zainicjalizowany = false;
		private float StuckCurrentTime = 0;
		/// <summary>
		/// A waypoint not reached within this many seconds counts as being stuck.
		/// </summary>
		private float StuckMaxTime = 10;
		private bool PathError = false;
		private float PathErrorCurrentTIme = 0;
		/// <summary>
		/// Seconds to wait after a failed or missing path before retrying.
		/// </summary>
		private float PathErrorTime = 5;
		private int MaxZycia = 0;
		private float ODS = 1f;
		/// <summary>
		/// Ensures FixedUpdate creates the boss HP bar only once.
		/// </summary>
		private bool AktywnyPasekHP = false;
		private MonsterSkil SkilSpecjalny = null;
		/// <summary>
		/// Values written to the animator's AnAtak, AnBieg and AnStanie floats.
		/// </summary>
		private float Animacja_Atak = 0, Animacja_Bieg = 0, Animacja_Stanie = 0;
		private float SzansanadzwiekAtaku = 50;
		/// <summary>
		/// Sound for the next attack animation; ZakonczStrzal clears it.
		/// </summary>
		private AudioClip OverrideDzwiekAtaku = null;
		private bool IgnorujObrutAtaku = false, IgnorujAnimacjeAtaku = false;
		private LevelRoom PokujBosa = null;
		/// <summary>
		/// Starts at 0 and only ever rises; IsFaza treats phases as cumulative.
		/// </summary>
		private int FazaBosa = 0;
		#endregion

		#region PotworChodzacy

		/// <summary>
		/// Melee skills of the chasing variant, picked by weight in LosujAtakiBliskie.
		/// </summary>
		public MonsterChozdacySkil[] ChodzacySkile = null;
		/// <summary>
		/// Minimum seconds since the last attack before a melee strike.
		/// </summary>
		public float OdstepBiciaZBliska = 1.2f;
		/// <summary>
		/// Selects the walking logic: false uses NormalneChodzenie with full-speed steering, true
		/// uses PotworChodzacyNormalnie with a speed ramp.
		/// </summary>
		public bool PotworScigajacy = false;
		/// <summary>
		/// The chasing variant forces a direct re-path at most once per this many seconds.
		/// </summary>
		private float CzasSzukaniaSciezki = 1.1f;
		private float AktualnyCzasSzukaniaSciezki = 0;
		/// <summary>
		/// Speed ramp for chasing. Update grows CuTru, and VelTru = CuTru / Tru is capped at 1, so
		/// speed climbs from 0 to full over 0.5 s and restarts whenever CuTru is zeroed.
		/// </summary>
		private float CuTru = 0, Tru = 0.5f, VelTru = 0;
		/// <summary>
		/// Marks the current attack as melee; ZakonczStrzal clears it.
		/// </summary>
		private bool SkilBliski = false;

		#endregion

		#region Armagedon
		public MonsterSkil Armagedon = null;
		/// <summary>
		/// Advanced only during walking steps that have an unfinished path, in phase 2 and above.
		/// </summary>
		public Licznik LicznikArmagedon;
		#endregion

		#region Podpalenie ziemi
		public MonsterSkil PodpalenieZiemi = null;
		public Licznik LicznikPodpaleniaZiemi;
		/// <summary>
		/// Percentage chance per incoming hit, from phase 1 on, of the ground-fire reaction.
		/// </summary>
		private float SzansaNaPodpalenie = 30;
		#endregion

		#region Potwor spawanowany
		public MonsterSkil PotworSpawnowany = null;
		/// <summary>
		/// Spawns 1 to 3 of this skill when its counter is ready, in phase 1 and above.
		/// </summary>
		public Licznik LicznikPotworSpawnowany;
		#endregion

		/// <summary>
		/// Szuka pozyhji do ktros idzie
		/// </summary>

		public void SzukajSCiezkeRandom()
		{
			// The z value is zeroed so the request and all distances stay in the 2D plane. The
			// result arrives later in OnPathComplete.
			Vector3 StartV = Pozycja.position;
			StartV.z = 0;

			PathSeeker.StartPath(StartV, 10, OnPathComplete);
		}

		public void SzukajSCiezkenaGracza()
		{
			// The box is 10.7 units wide on both axes, so the target node lies within 5.35 units
			// of the player on each axis.
			float MinZ = 10.7f;
			float MinX = 10.7f;

			Vector3 StartV = Pozycja.position;
			StartV.z = 0;

			Vector3 EndV = PlayerPosition.position;
			EndV.z = 0;

			// The Bounds are centred on the player with zero depth, so only the x/y extent
			// matters.
			List<GraphNode> Nodes = Graf.GetWalkableNodesInArea(new Bounds(EndV, new Vector3(MinX, MinZ, 0)), 0);
			int Index = Random.Range(0, Nodes.Count);
			// A random walkable node in the box becomes the destination, so repeated chases end at
			// varied spots near the player instead of on top of them.
			EndV = (Vector3)Nodes[Index].position;
			EndV.z = 0;
			PathSeeker.StartPath (StartV, EndV, OnPathComplete);
		}


		public void SzukajSCiezkenaBezposredniejNaGracza()
		{
			float RozmiarNoda = PromienKilizji  + STALA_GRACZA;
			RozmiarNoda = PromienKilizji + STALA_GRACZA;

			float MinZ = RozmiarNoda;
			float MinX = RozmiarNoda;

			// Unlike SzukajSCiezkenaGracza, this asks for a path straight to the player's own
			// position.
			Vector3 StartV = Pozycja.position;
			StartV.z = 0;

			Vector3 EndV = PlayerPosition.position;
			EndV.z = 0;
			EndV.z = 0;
			PathSeeker.StartPath (StartV, EndV, OnPathComplete);
		}

		public void OnPathComplete (Path p)
		{
			// The path is claimed before anything else so that it stays valid while held; every
			// claimed path is released either here on error or when it is replaced.
			p.Claim (this);

			if (!p.error)
			{
				PathError = false;

				// The previous path is released only after a successful replacement, so a failed
				// request keeps nothing new.
				if(Sciezka != null)
					Sciezka.Release(this);

				Sciezka = p;
				// Waypoint index restarts at 0, but the walking code later lifts it to at least 1.
				BierzacyPunkt = 0;
				SkanujeSciezke = false;
			}
			else
			{
				p.Release(this);
				// The error flag sends the ObslugujSCiezke family into its retry timer instead of
				// following a path.
				PathError = true;
				SkanujeSciezke = false;
			}
		}

		/// <summary>
		/// Requests a new random path when the current one is finished. When there is no path or it
		/// failed, it waits PathErrorTime (5 s) and then retries.
		/// </summary>
		public void ObslugujSCiezke()
		{
			if(Sciezka != null && !PathError)
			{
				if(BierzacyPunkt >= Sciezka.vectorPath.Count)
				{
					if(!SkanujeSciezke)
					{
						SzukajSCiezkeRandom();
						SkanujeSciezke = true;
					}
				}
			}
			else
			{
				// The timer counts every call, and it resets after 5 s even if a request is
				// already pending.
				PathErrorCurrentTIme += Time.deltaTime;
				if(PathErrorCurrentTIme >= PathErrorTime)
				{
					if(!SkanujeSciezke)
					{
						SzukajSCiezkeRandom();
						SkanujeSciezke = true;
					}
					PathErrorCurrentTIme = 0;
				}
			}
		}

		/// <summary>
		/// Same flow as ObslugujSCiezke, but the new path leads to a random node near the player.
		/// </summary>
		public void ObslugujSCiezkeNaGracza()
		{
			if(Sciezka != null && !PathError)
			{
				if(BierzacyPunkt >= Sciezka.vectorPath.Count)
				{
					if(!SkanujeSciezke)
					{
						SzukajSCiezkenaGracza();
						SkanujeSciezke = true;
					}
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
					PathErrorCurrentTIme = 0;
				}
			}
		}

		/// <summary>
		/// Same flow again, but with direct paths to the player. With _wymus true, a new request is
		/// made even while the current path still has waypoints, unless one is pending.
		/// </summary>
		public void ObslugujSCiezkeNaGracza(bool _wymus)
		{
			if(Sciezka != null && !PathError)
			{
				if(BierzacyPunkt >= Sciezka.vectorPath.Count)
				{
					if(!SkanujeSciezke)
					{
						SzukajSCiezkenaBezposredniejNaGracza();
						SkanujeSciezke = true;
					}
				}
				else
				{
					if(_wymus && !SkanujeSciezke)
					{
						SzukajSCiezkenaBezposredniejNaGracza();
						SkanujeSciezke = true;
					}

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
					PathErrorCurrentTIme = 0;
				}
			}
		}

		/// <summary>
		/// Obraca postac w kierunku top 
		/// </summary>

		public void ObrucPotwora(Vector3 dir)
		{
			// Atan2 gives the heading in degrees. For example, dir (0,1) gives 90, which is then
			// approached by the Slerp fraction.
			float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
			Quaternion rot = Quaternion.Euler(0, 0, angle) * Quaternion.Euler(0, 0, 0);
			Quaternion rotation = Quaternion.Slerp(Pozycja.rotation, rot, SzybkoscObrotu);
			// The rotation goes through the Rigidbody2D so that physics moves the body.
			Cialo.MoveRotation(rotation.eulerAngles.z);
		}

		/// <summary>
		/// Returns true only when this step's new angle truncates to the same whole degree as the
		/// old one, meaning the turn has nearly settled; with IgnorujObrutAtaku set it returns true
		/// at once.
		/// </summary>
		public bool ObrucPotworaDoStrzalu(Vector3 dir)		
		{
			if(IgnorujObrutAtaku)
				return true;

			bool StrzalGotowy = false;
			Vector3 aktualnaRotacja = Pozycja.rotation.eulerAngles;
			float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
			Quaternion rot = Quaternion.Euler(0, 0, angle);
			Quaternion rotation = Quaternion.Slerp(Pozycja.rotation, rot, SzybkoscStrzalu);
			Vector3 terazRotacja = rotation.eulerAngles;
			Cialo.MoveRotation(terazRotacja.z);
			// For example, from 89.5 toward 90 with fraction 0.2 the result is 89.6; both truncate
			// to 89, so the shot is ready. From 80 the step reaches 82 and the method returns
			// false.
			if((int)terazRotacja.z == (int)aktualnaRotacja.z)
			{
				StrzalGotowy = true;
			}

			return StrzalGotowy;
		}

		/// <summary>
		/// Chooses the skill type and index plus the volley size, then zeroes the volley timer so
		/// the first shot can fire as soon as the boss is aimed.
		/// </summary>
		public void LosujAtaki()
		{
			Vector3 PozcaGracza = PlayerPosition.position;
			PozcaGracza.z = 0;
			Vector3 PozycjaPotwora = Pozycja.position;
			PozycjaPotwora.z = 0;
			float Dystans = Vector3.Distance(PozcaGracza, PozycjaPotwora);

			TypSkila = EMonsterSkillTYpe.Podstawowy;

			float Prozenty = 0;
			// For example, a 20% alternate chance becomes 25% when the player is within 0.4 units.
			if(Dystans < 0.4f)
				Prozenty += 5;

			bool Alternatywny = GameHelper.SzansaProcentowa(SzansaNaAtakAlternatywny + Prozenty);
			if(!UzyjAlternatywnychSkili)
				Alternatywny = false;

			// An alternate roll falls back to basic when the alternate array is null or empty.
			if((Alternatywny) && SkileAlternatywne != null && SkileAlternatywne.Length > 0)
				TypSkila = EMonsterSkillTYpe.Alternatywny;

			if(TypSkila == EMonsterSkillTYpe.Podstawowy)
			{
				if(SkilePostawowe != null && SkilePostawowe.Length > 0)
				{
					IndexAtaku = SkilPodstawowyZWag();
				}
				else
				{
					// With no basic skills, BrakAtaku leaves Skil null in PotworStrzlajacyAtak,
					// which then ends the attack at once.
					TypSkila = EMonsterSkillTYpe.BrakAtaku;
				}
			}
			else if(TypSkila == EMonsterSkillTYpe.Alternatywny)
			{
				IndexAtaku = SkilAlternatywnyZWag();
			} 

			bool SzansaNaKilkaAtakowSkill = false;
			if(OminDostanie)
			{
				if(Dostalem) SzansaNaKilkaAtakowSkill = GameHelper.SzansaProcentowa(SzansaNaKilkaAtakow);
				else SzansaNaKilkaAtakowSkill = GameHelper.SzansaProcentowa(SzansaNaKilkaAtakowOminiecie);
			}
			else
			{
				SzansaNaKilkaAtakowSkill = GameHelper.SzansaProcentowa(SzansaNaKilkaAtakow);
			}

			// A volley needs a hit unless OminDostanie is set, which counts every call as hit;
			// otherwise the plan is a single shot.
			bool Dostalem2 = Dostalem;
			if(OminDostanie)
				Dostalem2 = true;

			if(SzansaNaKilkaAtakowSkill && Dostalem2)
			{
				int IloscAtakowx 
					= Random.Range((int)IloscAtakowDodatkowych.x, (int)IloscAtakowDodatkowych.y);
				NumerAtaku = 0;
				AktualnaIloscAtakowDodatkowych = IloscAtakowx;
			}
			else
			{
				NumerAtaku = 0;
				AktualnaIloscAtakowDodatkowych = 1;
			}
			BierzacyCzasOdstepuAtakuDodatkowego = 0;	
		}

		/// <summary>
		/// Sets up a special attack that uses PozycjaStrzalu as its aim point. A skill without a
		/// Spawner turns into BrakAtaku.
		/// </summary>
		public void LosujAtakSpecjalny(MonsterSkil _Skil, int _IloscAtakow)
		{
			TypSkila = EMonsterSkillTYpe.SkilSpecjalny;
			if(_Skil.Spawner == null)
				TypSkila = EMonsterSkillTYpe.BrakAtaku;

			SkilSpecjalny = _Skil;

			NumerAtaku = 0;
			AktualnaIloscAtakowDodatkowych = _IloscAtakow;
			BierzacyCzasOdstepuAtakuDodatkowego = 0;
		}

		/// <summary>
		/// Picks a weighted melee skill and marks the type Podstawowy, so the BrakAtaku check in
		/// the melee branch lets it through.
		/// </summary>
		public void LosujAtakiBliskie()
		{
			Vector3 PozcaGracza = PlayerPosition.position;
			PozcaGracza.z = 0;
			Vector3 PozycjaPotwora = Pozycja.position;
			PozycjaPotwora.z = 0;

			if(ChodzacySkile != null && ChodzacySkile.Length > 0)
			{
				IndexAtaku = SkilChodzacyZWag();
				TypSkila = EMonsterSkillTYpe.Podstawowy;
			}
			else
			{
				TypSkila = EMonsterSkillTYpe.BrakAtaku;
			}
		}

		/// <summary>
		/// Zwraca skil z wag 
		/// </summary>
		/// <returns>The with waga.</returns>
		private int SkilPodstawowyZWag()
		{
			int sumaWag = 0, randomNumber = 0;
			for(int i = 0 ; i <  SkilePostawowe.Length ; i++)
			{
				sumaWag +=SkilePostawowe[i].Waga;
			}

			randomNumber = Random.Range(0, sumaWag);
			int wylosowanySkil=0;
			sumaWag = 0;
			for(int i = 0 ; i <  SkilePostawowe.Length ; i++)
			{
				sumaWag +=SkilePostawowe[i].Waga;
				if(sumaWag > randomNumber)
				{
					wylosowanySkil = i;
					break;
				}
			}
			return wylosowanySkil;
		}

		/// <summary>
		/// Same weighted pick over the alternate skills.
		/// </summary>
		private int SkilAlternatywnyZWag()
		{
			int sumaWag = 0, randomNumber = 0;
			for(int i = 0 ; i <  SkileAlternatywne.Length ; i++)
			{
				sumaWag +=SkileAlternatywne[i].Waga;
			}

			randomNumber = Random.Range(0, sumaWag);
			int wylosowanySkil=0;
			sumaWag = 0;
			for(int i = 0 ; i <  SkileAlternatywne.Length ; i++)
			{
				sumaWag +=SkileAlternatywne[i].Waga;
				if(sumaWag > randomNumber)
				{
					wylosowanySkil = i;
					break;
				}
			}
			return wylosowanySkil;
		}

		/// <summary>
		/// Same weighted pick over the melee skills.
		/// </summary>
		private int SkilChodzacyZWag()
		{
			int sumaWag = 0, randomNumber = 0;
			for(int i = 0 ; i <  ChodzacySkile.Length ; i++)
			{
				sumaWag += ChodzacySkile[i].Waga;
			}

			randomNumber = Random.Range(0, sumaWag);
			int wylosowanySkil=0;
			sumaWag = 0;
			for(int i = 0 ; i <  ChodzacySkile.Length ; i++)
			{
				sumaWag += ChodzacySkile[i].Waga;
				if(sumaWag > randomNumber)
				{
					wylosowanySkil = i;
					break;
				}
			}
			return wylosowanySkil;
		}

		private void LosujCzasStania()
		{
			// The float Random.Range includes both ends of the range.
			AktualnyCzasStania = Random.Range(CzasStania.x, CzasStania.y);
		}
		private void LosujCzasChodzenia()
		{
			AktualnyCzasChdzenia = Random.Range(CzasChodzenia.x, CzasChodzenia.y);
		}

		private void SpawnujPortal()
		{
			if(Portal == null)
				return;
			
			// The portal goes to the boss-fight room's centre, converted from pixels to world
			// units, with z set to a fixed render layer.
			LevelRoom Pokoj = LevelGenerator.Instance.GameMap.PobierzBossFightRoom();
			Vector3 PozycjaPortalu = (Vector3)Pokoj.RoomRect.Center;
			PozycjaPortalu = GameHelper.PixelToUnit(PozycjaPortalu);
			PozycjaPortalu.z = ZMenager.Instance.Z_2;
			GameObject PortalX = ObjectPoolManager.CreatePooled(Portal, PozycjaPortalu, Quaternion.identity, EPoolOptions.DontUsePool);		
		}

		/// <summary>
		/// Phases are cumulative: at phase 3, IsFaza(1), IsFaza(2) and IsFaza(3) are all true.
		/// </summary>
		private bool IsFaza(int _Faza)
		{
			if(FazaBosa >= _Faza)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Z f(x) - zwraca true jesli x&lt;proc
		/// </summary>

		public bool HpUnder(float _Procent, float _MaxHp, float _CurrentHP)
		{
			float Procent = (100 * _CurrentHP) / _MaxHp;
			if(Procent < _Procent)
				return true;

			return false;
		}

		/// <summary>
		/// Returns null for a null or empty list, otherwise a uniformly random element.
		/// </summary>
		public Transform RandomFromList(List<Transform> _Lista)
		{
			if(_Lista == null)
				return null;
			
			if(_Lista.Count == 0)
				return null;
			
			int Losowa = Random.Range(0, _Lista.Count);
			return _Lista[Losowa];
		}

		public GameObject RandomFromList(List<GameObject> _Lista)
		{
			if(_Lista == null)
				return null;
			
			if(_Lista.Count == 0)
				return null;
			
			int Losowa = Random.Range(0, _Lista.Count);
			return _Lista[Losowa];
		}

		/// <summary>
		/// Picks a random point on a circle around the boss whose radius is the boss-to-Celownik
		/// distance, and returns that point plus the unit direction to it.
		/// </summary>
		public void GetLPK(out Vector3 _Pozycja, out Vector3 _Kierunek)
		{
			Vector3 PozycjaPotwora = Pozycja.position;
			PozycjaPotwora.z = 0;
			Vector3 PozycjaZucania = Celownik.position;
			PozycjaZucania.z = 0;

			float DystansZucania = Vector3.Distance(PozycjaZucania, PozycjaPotwora);

			Vector3 Losowy = (Vector3)GameHelper.LosowyKierunek360();
			Vector3 PozycjaLosowa = PozycjaPotwora + DystansZucania * Losowy;

			_Pozycja = PozycjaLosowa;
			_Kierunek = Losowy;
		}

		/// <summary>
		/// Checks every threshold on each step and keeps the highest index+1 whose threshold HP is
		/// under. With [75,50,25] at 40% HP the phase becomes 2. It never lowers, and for an
		/// unsorted list the phase follows list position.
		/// </summary>
		private void SterujFazomBosa()
		{
			for(int i = 0 ; i < FazyHP.FazyHp.Count ; i++)
			{
				int fHp = FazyHP.FazyHp[i];
				// Maximum HP is truncated to an int before the percentage is computed.
				bool StanZdarzenia = HpUnder(fHp, (int)Kontroler.Statystyki.Zycie.FixedWartosc, 
				                             Kontroler.Statystyki.WartoscZycia);

				if(StanZdarzenia)
				{
					if(i + 1 > FazaBosa)
					{
						FazaBosa = i + 1;
					}
				}
			}
		}

		/// <summary>
		/// Called from FixedUpdate on every physics step while active; phase is updated before the
		/// current state runs.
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

		private void PotworStzrlajacyStanie()
		{
			Vector3 PozycjaGracza = PlayerPosition.position;
			PozycjaGracza.z = 0;
			// Standing zeroes the velocity on each step.
			Cialo.velocity = Vector2.zero;
			// In aggressive stance, standing passes straight to walking; an expired stance is
			// dropped first, and the path is marked finished so a random one is requested.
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
				BierzacyCzas = 0;
			}
			// The state chain below still runs after the branch above, so a pending hit can send
			// the boss to attack in the same step.
			if(BierzacyCzas > AktualnyCzasStania && !PostawaAgresywna && !BossTylkoStoi)
			{
				LosujCzasStania();
				Status = EPotworStatus.Chodzenie;
				BierzacyCzas = 0;
			}
			else if(Dostalem && !BossTylkoStoiIgnoreDostania)
			{
				LosujCzasStania();
				LosujAtaki();
				Status = EPotworStatus.Atak;
				PostawaAgresywna = true;
				Dostalem = false;
				BierzacyCzas = 0;
				PozycjaStrzalu = PozycjaGracza;
			}
			else
			{
				// Hits that cause no counter are discarded here so they do not carry over.
				Dostalem = false;
			}

			Animacja.SetFloat("AnStanie",Animacja_Stanie);
			Animacja.SetFloat("Predkosc",0);
		}

		/// <summary>
		/// Walking logic for the non-chasing variant: it chooses between wandering and chasing
		/// paths, then decides whether to attack, stand or counter.
		/// </summary>
		private void NormalneChodzenie()
		{
			Vector3 PozycjaGracza = PlayerPosition.position;
			PozycjaGracza.z = 0;
			Vector3 PozycjaPotwora = Pozycja.position;
			PozycjaPotwora.z = 0;

			float Dystans = Vector3.Distance(PozycjaGracza, PozycjaPotwora);

			// Glupi monsters and non-aggressive ones always wander, and the stance is forced off.
			if(!PostawaAgresywna || Agresywnosc ==  EAgresywnosc.Glupi)
			{
				ObslugujSCiezke();
				PostawaAgresywna = false;
			}
			else
			{
				// Starts a chase once the player is out of shooting range, dropping the old path
				// and remembering where the player stood.
				if(Dystans >= DystansStrzalu && !ScigamGracza)
				{
					ScigamGracza = true;
					BierzacyPunkt = Sciezka.vectorPath.Count;
					ObslugujSCiezkeNaGracza();
					DystansPrzedSciganiem = Dystans;
					PozycjaGraczaPrzedSciganiem = PozycjaGracza;
				}
				else if(Dystans <= DystansZblirzenia && ScigamGracza)
				{
					ScigamGracza = false;
					BierzacyPunkt = Sciezka.vectorPath.Count;
					ObslugujSCiezke();
				}
				else if(!ScigamGracza)
				{
					ObslugujSCiezke();
				}

				if(ScigamGracza)
				{
					float DystansOdPozycji = Vector3.Distance(PozycjaGracza, PozycjaGraczaPrzedSciganiem);
					// Re-paths when the player has moved far from the remembered spot; with the
					// default values this happens beyond 5 units.
					if(DystansOdPozycji > DystansZblirzenia - 1)
					{
						BierzacyPunkt = Sciezka.vectorPath.Count;
						ObslugujSCiezkeNaGracza();
						DystansPrzedSciganiem = Dystans;
						PozycjaGraczaPrzedSciganiem = PozycjaGracza;
					}

					// Called on every chasing step so that a finished path is replaced by one near
					// the player.
					ObslugujSCiezkeNaGracza();
				}
			}

			if(Agresywnosc == EAgresywnosc.Agresywny && PostawaAgresywna)
			{
				if(BierzacyCzasAgresywny > CzasAgresywny)
				{
					PostawaAgresywna = false;
					BierzacyPunkt = Sciezka.vectorPath.Count;
					ObslugujSCiezke();
				}
			}

			// Without a path nothing below runs, so attacks and timed state changes wait for the
			// first path.
			if(Sciezka == null)
				return;
			
			// A finished path stops the body and also skips the attack checks for this step.
			if(BierzacyPunkt >= Sciezka.vectorPath.Count)
			{
				Cialo.velocity = Vector2.zero;
				return;
			}

			if(PostawaAgresywna)
			{
				// Aggressive stance uses the controller's aggressive attack interval, compared
				// with the time since the last attack ended.
				if(Dystans < DystansStrzalu && CzasStrzalu > Kontroler.Statystyki.OdstepAtakuAgresywny.FixedWartosc)
				{
					LosujCzasChodzenia();
					LosujAtaki();
					Status = EPotworStatus.Atak;
					PozycjaStrzalu = PozycjaGracza;
				}
			}
			else
			{
				if(Dystans < DystansStrzalu && CzasStrzalu > Kontroler.Statystyki.OdstepAtaku.FixedWartosc)
				{
					LosujCzasChodzenia();
					LosujAtaki();
					Status = EPotworStatus.Atak;
					PozycjaStrzalu = PozycjaGracza;

					if(Agresywnosc == EAgresywnosc.Agresywny)
					{
						PostawaAgresywna = true;
					}
				}
			}

			// The timed switch to standing is skipped in aggressive stance or when BossTylkoChodzi
			// is set, and pending hits are cleared.
			if(BierzacyCzas > AktualnyCzasChdzenia && !PostawaAgresywna && !BossTylkoChodzi)
			{
				LosujCzasChodzenia();
				Status = EPotworStatus.Stanie;
				BierzacyCzas = 0;
				Dostalem = false;
			}
			else if(Dostalem)
			{
				// A hit rolls the controller's counter chance; aggressive stance turns on whether
				// or not the roll succeeds.
				bool SzansaNaPrzypacowanie = GameHelper.SzansaProcentowa(Kontroler.Statystyki.SzansaNaOddanieCiosu.FixedWartosc);
				if(SzansaNaPrzypacowanie)
				{
					LosujCzasChodzenia();
					LosujAtaki();
					Status = EPotworStatus.Atak;
					PozycjaStrzalu = PozycjaGracza;
				}
				PostawaAgresywna = true;
				Dostalem = false;
			}
		}

		/// <summary>
		/// Walking logic for the chasing variant: it paths directly at the player and strikes in
		/// melee within reach or shoots within range.
		/// </summary>
		private void PotworChodzacyNormalnie()
		{
			Vector3 PozycjaGracza = PlayerPosition.position;
			PozycjaGracza.z = 0;
			Vector3 PozycjaPotwora = Pozycja.position;
			PozycjaPotwora.z = 0;

			float Dystans = Vector3.Distance(PozycjaGracza, PozycjaPotwora);

			if(Dystans <= DystansAktywacji)
			{
				PostawaAgresywna = true;
			}

			PostawaAgresywna = true;

			// Melee reach: the collision radius plus the player constant.
			float RozmiarNoda = PromienKilizji  + STALA_GRACZA;

			if(!PostawaAgresywna)
			{
				ObslugujSCiezke();
				ScigamGracza = true;
			}
			else
			{
				if(Dystans > RozmiarNoda)
				{
					float DystansOdPozycji = Vector3.Distance(PozycjaGraczaPrzedSciganiem, PozycjaGracza);

					ScigamGracza = true;

						// Forced direct re-paths are rate-limited by CzasSzukaniaSciezki; the
						// timer grows in Update.
						if(AktualnyCzasSzukaniaSciezki > CzasSzukaniaSciezki)
						{
							
							ObslugujSCiezkeNaGracza(true);
							DystansPrzedSciganiem = Dystans;
							PozycjaGraczaPrzedSciganiem = PozycjaGracza;

							AktualnyCzasSzukaniaSciezki = 0;
						}
				}

				// Inside melee reach the chase flag drops, which makes the steering code stop the
				// body and face the player.
				if(Dystans < RozmiarNoda)
				{
					ScigamGracza = false;
				}
				// The non-forced call only replaces a path that is finished or failed.
				ObslugujSCiezkeNaGracza(false);
			}

			if(PostawaAgresywna)
			{
				// Melee takes priority when in reach and OdstepBiciaZBliska has passed; otherwise
				// a ranged attack can fire using the aggressive interval.
				if(Dystans <= RozmiarNoda && CzasStrzalu > OdstepBiciaZBliska)
				{
					SkilBliski = true;
					LosujCzasChodzenia();
					LosujAtakiBliskie();
					Status = EPotworStatus.Atak;
					PozycjaStrzalu = PozycjaGracza;
				}
				else
				{
					if(Dystans < DystansStrzalu && CzasStrzalu > Kontroler.Statystyki.OdstepAtakuAgresywny.FixedWartosc)
					{
						LosujCzasChodzenia();
						LosujAtaki();
						Status = EPotworStatus.Atak;
						PozycjaStrzalu = PozycjaGracza;
					}
				}
			}
		}

		/// <summary>
		/// Walking state: runs one of the two decision routines, then the phase-timed spawns, then
		/// steers along the path.
		/// </summary>
		private void PotworStzrelajacyChodzenie()
		{
			Vector3 PozycjaGracza = PlayerPosition.position;
			PozycjaGracza.z = 0;
			Vector3 PozycjaPotwora = Pozycja.position;
			PozycjaPotwora.z = 0;

			float Dystans = Vector3.Distance(PozycjaGracza, PozycjaPotwora);

			if(!PotworScigajacy)
			{
				NormalneChodzenie();
			}
			else
			{
				PotworChodzacyNormalnie();
			}
		

			// The phase counters below advance only when a path exists and is unfinished, so they
			// pause whenever the boss has no route.
			if(Sciezka == null)
				return;

			List<Vector3> Sciezeczka = Sciezka.vectorPath;

			if(BierzacyPunkt >= Sciezeczka.Count)
			{
				Cialo.velocity = Vector2.zero;
				return;
			}

			// A one-point path gets the current position inserted in front of it so that index 1
			// is the real target; this changes the stored path's list.
			if(Sciezeczka.Count == 1)
			{
				Sciezeczka.Insert(0, PozycjaPotwora);
			}

			if(BierzacyPunkt >= Sciezeczka.Count)
				BierzacyPunkt = Sciezeczka.Count - 1;

			// The index is lifted to at least 1, skipping waypoint 0, the path's start.
			if(BierzacyPunkt <= 1)
				BierzacyPunkt = 1;

			if(IsFaza(2))
			{
				// Time.deltaTime inside FixedUpdate is the fixed step, so this counts physics
				// time.
				LicznikArmagedon.CurrentValue += Time.deltaTime;
				if(LicznikArmagedon.IsRedy)
				{
					// The Armagedon spawner appears at the boss position each time the counter is
					// ready, and then the counter restarts.
					GameObject BoltArma = ObjectPoolManager.CreatePooled(Armagedon.Spawner, 
					                                                     this.transform.position, 
					                                                     Quaternion.identity, EPoolOptions.DontUsePool);
					LicznikArmagedon.CurrentValue = 0;
				}
			}

			if(IsFaza(3))
			{
				LicznikPodpaleniaZiemi.CurrentValue += Time.deltaTime;
				if(LicznikPodpaleniaZiemi.IsRedy)
				{
					// The integer Random.Range excludes 4, so 1 to 3 projectiles land at random
					// points around the boss.
					int IloscElemetow = Random.Range(1, 4);
					OverrideDzwiekAtaku = PodpalenieZiemi.DzwiekAtaku;

					PlayAttackAnimation();	

					for(int i = 0 ; i < IloscElemetow; i ++)
					{
						Vector3 Pozycja2 = Vector3.zero, Kierunek2 = Vector3.zero;
						GetLPK(out Pozycja2, out Kierunek2);

						var Pocisk = SpawnujPocisk(PodpalenieZiemi, Pozycja2, Kierunek2, true);
					}
					// ZakonczStrzal zeroes CzasStrzalu, so each timed spawn also pushes back the
					// next regular attack and clears any attack override.
					ZakonczStrzal ();
					LicznikPodpaleniaZiemi.CurrentValue = 0; 

				}
			}

			if(IsFaza(1))
			{
				LicznikPotworSpawnowany.CurrentValue += Time.deltaTime;
				if(LicznikPotworSpawnowany.IsRedy)
				{
					// Phase 1 spawns in the same way, using the PotworSpawnowany skill.
					int IloscElemetow = Random.Range(1, 4);
					OverrideDzwiekAtaku = PotworSpawnowany.DzwiekAtaku;

					PlayAttackAnimation();	

					for(int i = 0 ; i < IloscElemetow; i ++)
					{
						Vector3 Pozycja2 = Vector3.zero, Kierunek2 = Vector3.zero;
						GetLPK(out Pozycja2, out Kierunek2);

						var Pocisk = SpawnujPocisk(PotworSpawnowany, Pozycja2, Kierunek2, true);
					}
					ZakonczStrzal ();
					LicznikPotworSpawnowany.CurrentValue = 0; 

				}
			}


			if(!PotworScigajacy)
			{
				Vector3 kontrolnyPounkt = Sciezka.vectorPath[BierzacyPunkt];
				kontrolnyPounkt.z = 0;

				// Steering at full speed: the body faces the waypoint and moves toward it at the
				// controller's speed.
				Vector3 dir = (kontrolnyPounkt - PozycjaPotwora).normalized;

				ObrucPotwora(dir);
				dir *= Kontroler.Statystyki.Predkosc.FixedWartosc;
				dir.z = 0;
				Cialo.velocity = dir;

				float distToDest = Vector3.Distance(PozycjaPotwora, kontrolnyPounkt);

				// A waypoint counts as reached within the collision radius, which advances the
				// index and resets the stuck timer.
				if(distToDest < PromienKilizji)
				{
					BierzacyPunkt ++;
					StuckCurrentTime = 0;
				}

				Animacja.SetFloat("AnBieg",Animacja_Bieg);
				Animacja.SetFloat("Predkosc",1);

				ImStuck();
			}
			else
			{
				if(ScigamGracza)
				{
					Vector3 kontrolnyPounkt = Sciezka.vectorPath[BierzacyPunkt];
					kontrolnyPounkt.z = 0;
					
					Vector3 dir = (kontrolnyPounkt - PozycjaPotwora).normalized;	

					ObrucPotwora(dir);
					dir *= Kontroler.Statystyki.Predkosc.FixedWartosc;
					dir.z = 0;
					// The chase velocity is scaled by the ramp, so after a stop the boss needs 0.5
					// s to reach full speed.
					Cialo.velocity = dir * VelTru;
					
					float distToDest = Vector3.Distance(PozycjaPotwora, kontrolnyPounkt);
					
					if(distToDest <= PromienKilizji)
					{
						BierzacyPunkt ++;
						StuckCurrentTime = 0;
					}

					Animacja.SetFloat("Predkosc",1);
					ImStuck();
				}
				else
				{
					Animacja.SetFloat("Predkosc",0);
					// Inside melee reach the boss turns toward the player without moving and
					// restarts the speed ramp.
					Vector3 dir = (PozycjaGracza - PozycjaPotwora).normalized;	
					ObrucPotwora(dir);
					Cialo.velocity = Vector2.zero;
					CuTru = 0;
				}
			}
		}

		/// <summary>
		/// If no waypoint has been reached for StuckMaxTime (10 s), it drops the path, requests a
		/// random one and logs a warning.
		/// </summary>
		private void ImStuck()
		{
			StuckCurrentTime += Time.deltaTime;
			if(StuckCurrentTime >= StuckMaxTime)
			{
				StuckCurrentTime = 0;
				BierzacyPunkt = Sciezka.vectorPath.Count;
				ObslugujSCiezke();
				GameConsole.LogWarrning("Monster Strzlajacy - wychodze ze stacku");
			}
		}

		/// <summary>
		/// Runs on every step while in Atak. Each attack method turns toward the aim point and
		/// fires only once aimed, so one attack can span several steps until ZakonczStrzal returns
		/// the state to walking or standing.
		/// </summary>
		private void PotworStrzlajacyAtak()
		{
			// The melee branch uses ChodzacySkile through the same IndexAtaku, and ends at once
			// when there is no skill.
			if(SkilBliski)
			{	
				if (TypSkila == EMonsterSkillTYpe.BrakAtaku)
				{
					ZakonczStrzal ();
					return;
				}

				MonsterChozdacySkil _Skil = null;
				// pobieram skil
				_Skil = ChodzacySkile[IndexAtaku];

				if (_Skil == null)
				{
					ZakonczStrzal ();
					return;
				}

				OverrideDzwiekAtaku = _Skil.DzwiekAtaku;
				AtakZBliska(_Skil);
				return;
			}

			MonsterSkil Skil = null;
			// Basic and alternate skills target the player's current position; a special skill
			// uses the stored PozycjaStrzalu.
			Vector3 PozycjaCelowania = PlayerPosition.position;
			if (TypSkila == EMonsterSkillTYpe.Podstawowy)
			{
				Skil = SkilePostawowe[IndexAtaku];
			} 
			else if (TypSkila == EMonsterSkillTYpe.Alternatywny)
			{
				Skil = SkileAlternatywne[IndexAtaku];
			}
			else if (TypSkila == EMonsterSkillTYpe.SkilSpecjalny)
			{
				Skil = SkilSpecjalny;
				PozycjaCelowania = PozycjaStrzalu;
			}

			if(Skil == null)
			{
				ZakonczStrzal();
				return;
			}

			// The skill's own sound overrides the default attack sounds for this attack.
			OverrideDzwiekAtaku = Skil.DzwiekAtaku;
			switch(Skil.RodzajAtaku)
			{
			case ERodzajAtakuPotwora.Pojedynczy:
				AtakPojedynczy(Skil, PozycjaCelowania);
				break;
			case ERodzajAtakuPotwora.Potrujny:
				AtakPotrujny(Skil, PozycjaCelowania);
				break;
			case ERodzajAtakuPotwora.LosowyKierunek:
				LosowyAtaak(Skil, PozycjaCelowania);
				break;
			case ERodzajAtakuPotwora.CzteryStrony:
				CzteryStrony(Skil, PozycjaCelowania);
				break;
			case ERodzajAtakuPotwora.OsiemStron:
				OsiemStron(Skil, PozycjaCelowania);
				break;
			}
		}

		/// <summary>
		/// Triggers the attack animation unless it is suppressed, then plays the override sound if
		/// one is set; otherwise the DzwiekiAtaku array is passed to GameSounds.
		/// </summary>
		private void PlayAttackAnimation()
		{
			if(!IgnorujAnimacjeAtaku)
			{
				Animacja.SetFloat("AnAtak",Animacja_Atak);
				Animacja.SetTrigger("Attack");
			}

			if(OverrideDzwiekAtaku != null)
			{
				GameSounds.PlaySound(OverrideDzwiekAtaku, Pozycja.position);
			}
			else
			{
				GameSounds.PlaySound(DzwiekiAtaku, Pozycja.position);
			}

		}
		/// <summary>
		/// Melee strike: once aimed at the stored point, it spawns the skill and ends the attack in
		/// the same step; until then it keeps turning on later steps.
		/// </summary>
		private void AtakZBliska(MonsterChozdacySkil _Skil)
		{
			Vector3 PozycjaGracza = PlayerPosition.position;
			PozycjaGracza.z = 0;
			Vector3 PozycjaPotwora = Pozycja.position;
			PozycjaPotwora.z = 0;
			Cialo.velocity = Vector2.zero;
			
			float Dystans = Vector3.Distance(PozycjaGracza, PozycjaPotwora);

			Vector3 dir = PozycjaStrzalu - PozycjaPotwora;
			dir = dir.normalized;
			Vector3 PozycjaZucania = Celownik.position;

			if(_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
			{
				PozycjaZucania = PozycjaGracza;
			}
			
			bool Zrobione = false;
			if(ObrucPotworaDoStrzalu(dir))
			{
				SpawnujAtak(_Skil, PozycjaZucania, dir);
				
				PozycjaStrzalu = PozycjaGracza;
				
				PlayAttackAnimation();
				Zrobione = true;
			}
			
			if(Zrobione)
			{
				ZakonczStrzal();
			}
		}

		/// <summary>
		/// Spawns the skill's object and then applies damage straight to the player through a
		/// broadcast, with no hit test.
		/// </summary>
		private void SpawnujAtak(MonsterChozdacySkil _Skil, Vector3 _Pozycja, Vector3 _Kierunek)
		{
			GameObject Pocisk = ObjectPoolManager.CreatePooled(_Skil.Spawner, _Pozycja, Quaternion.identity, EPoolOptions.DontUsePool);
			float Obrazenia = TrudnoscMenager.Instance.ObliczDMGPotwora(_Skil.Obrazenia);
			// The decrease percentage is taken from the already increased damage, so the order of
			// these two lines changes the result.
			Obrazenia += GameHelper.WartoscProcentowaZLiczby(Obrazenia, Kontroler.Statystyki.ZwiekszenieObrazen.FixedWartosc);
			Obrazenia -= GameHelper.WartoscProcentowaZLiczby(Obrazenia, Kontroler.Statystyki.ZmniejszenieObrazen.FixedWartosc);

			// Damage is truncated to an int for the event.
			var DmgEvent = new Event_ApplyDmg((int)Obrazenia, EDamageTYpe.Bezposrednie, EZadajacyObrazenia.Potwor);
			DmgEvent.ZadajacyObrazenia = this.gameObject;
			PlayerControler.Instance.gameObject.BroadcastMessage("OnApplyDamage", DmgEvent, SendMessageOptions.DontRequireReceiver);
		}


		/// <summary>
		/// Volley attack: the countdown drops on every step, and one bolt fires when aimed and the
		/// countdown is at or below 0. The countdown then resets to 0.3 s, and the attack ends
		/// after the planned number of shots.
		/// </summary>
		private void AtakPojedynczy(MonsterSkil _Skil, Vector3 _Target)
		{
			Vector3 PozycjaGracza = _Target;
			PozycjaGracza.z = 0;
			Vector3 PozycjaPotwora = Pozycja.position;
			PozycjaPotwora.z = 0;
			Cialo.velocity = Vector2.zero;

			float Dystans = Vector3.Distance(PozycjaGracza, PozycjaPotwora);

			BierzacyCzasOdstepuAtakuDodatkowego -= Time.deltaTime;

			

			Vector3 dir = PozycjaStrzalu - PozycjaPotwora;
			dir = dir.normalized;
			Vector3 PozycjaZucania = Celownik.position;

			if(_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
			{
				PozycjaZucania = PozycjaGracza;
			}

			bool Zrobione = false;
			if(_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
			{
				if(ObrucPotworaDoStrzalu(dir) && BierzacyCzasOdstepuAtakuDodatkowego <= 0 )
				{
					// Sprawdzam czy strzal nie bedzie z 1.5 wiec ustawiam na gracza

					float DystansPrzewidziany = Vector3.Distance(PozycjaGracza, PozycjaStrzalu);
					// Normally each shot aims at the player's position from the previous shot.
					// When that point is within 1.5 of the player's current position and the
					// player is over 4 away, the boss aims at the current position instead.
					if(DystansPrzewidziany < 1.5f && Dystans > 4)
					{
						dir = PozycjaGracza - PozycjaPotwora;
						dir = dir.normalized;
					}
				
					SpawnujPocisk(_Skil, PozycjaZucania, dir, true);

					// The next shot aims at where the player stands now.
					PozycjaStrzalu = PozycjaGracza;
				
					NumerAtaku ++;

					// With 3 planned shots this gives about 0.6 s of gaps, plus the time spent
					// aiming.
					BierzacyCzasOdstepuAtakuDodatkowego = OdstepAtauDodatkowego; // Persec

					PlayAttackAnimation();
				}
			}
			else
			{
				// Non-projectile skills fire once when aimed and finish the attack.
				if(ObrucPotworaDoStrzalu(dir))
				{
					Zrobione = true;
					SpawnujPocisk(_Skil, PozycjaZucania, dir, true);

					PlayAttackAnimation ();
				}
			}

			if(NumerAtaku >= AktualnaIloscAtakowDodatkowych || Zrobione)
			{
				ZakonczStrzal();
			}
		}

		private void AtakPotrujny(MonsterSkil _Skil, Vector3 _Target)
		{
			Vector3 PozycjaGracza = _Target;
			PozycjaGracza.z = 0;
			Vector3 PozycjaPotwora = Pozycja.position;
			PozycjaPotwora.z = 0;
			Cialo.velocity = Vector2.zero;
		
			float Dystans = Vector3.Distance(PozycjaGracza, PozycjaPotwora);

			Vector3 dir = PozycjaStrzalu - PozycjaPotwora;
			dir = dir.normalized;
			Vector3 PozycjaZucania = Celownik.position;
			// The fan is based on the muzzle's z angle, not on dir.
			float Odchylenie = Celownik.rotation.eulerAngles.z;

			if(_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
			{
				PozycjaZucania = PozycjaGracza;
			}
			
			bool Zrobione = false;
			if(_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
			{
				if(ObrucPotworaDoStrzalu(dir))
				{
					// Three bolts go out at the muzzle angle and ±15°; only the centre one shows
					// the cast effect.
					Vector3 kierunek1 = (Vector3)GameHelper.KierunekZKonta(Odchylenie);
					Vector3 kierunek2 = (Vector3)GameHelper.KierunekZKonta(Odchylenie - 15);
					Vector3 kierunek3 = (Vector3)GameHelper.KierunekZKonta(Odchylenie + 15);

					SpawnujPocisk(_Skil, PozycjaZucania, kierunek2, false);
					SpawnujPocisk(_Skil, PozycjaZucania, kierunek1, true);
					SpawnujPocisk(_Skil, PozycjaZucania, kierunek3, false);
					PlayAttackAnimation();
					
					NumerAtaku ++;
					
					// The plan is set to one shot, so a single fan ends the attack whatever
					// LosujAtaki chose.
					AktualnaIloscAtakowDodatkowych = 1; // Tyle strzalow ile mozliwe tzys 3 strzaly na raz.
				}
			}
			else
			{
				if(ObrucPotworaDoStrzalu(dir))
				{
					Zrobione = true;
					SpawnujPocisk(_Skil, PozycjaZucania, dir, true);
					
					PlayAttackAnimation ();
				}
			}

			if(NumerAtaku >= AktualnaIloscAtakowDodatkowych || Zrobione)
			{
				ZakonczStrzal();
			}
		}

		/// <summary>
		/// Works like the volley in AtakPojedynczy, but when the volley completes one more bolt
		/// goes out in a random direction without the cast effect.
		/// </summary>
		private void LosowyAtaak(MonsterSkil _Skil, Vector3 _Target)
		{
			Vector3 PozycjaGracza = _Target;
			PozycjaGracza.z = 0;
			Vector3 PozycjaPotwora = Pozycja.position;
			PozycjaPotwora.z = 0;
			Cialo.velocity = Vector2.zero;
			
			float Dystans = Vector3.Distance(PozycjaGracza, PozycjaPotwora);
			
			BierzacyCzasOdstepuAtakuDodatkowego -= Time.deltaTime;
			
			Vector3 dir = PozycjaStrzalu - PozycjaPotwora;
			dir = dir.normalized;
			Vector3 PozycjaZucania = Celownik.position;
			
			if(_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
			{
				PozycjaZucania = PozycjaGracza;
			}
			
			bool Zrobione = false;
			if(_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
			{
				if(ObrucPotworaDoStrzalu(dir) && BierzacyCzasOdstepuAtakuDodatkowego <= 0 )
				{
					// Sprawdzam czy strzal nie bedzie z 1.5 wiec ustawiam na gracza
					
					float DystansPrzewidziany = Vector3.Distance(PozycjaGracza, PozycjaStrzalu);
					if(DystansPrzewidziany < 1.5f && Dystans > 4)
					{
						dir = PozycjaGracza - PozycjaPotwora;
						dir = dir.normalized;
					}
					
					SpawnujPocisk(_Skil, PozycjaZucania, dir, true);
					
					PozycjaStrzalu = PozycjaGracza;
					
					NumerAtaku ++;
					
					BierzacyCzasOdstepuAtakuDodatkowego = OdstepAtauDodatkowego; // Persec
					
					PlayAttackAnimation();
				}
			}
			else
			{
				if(ObrucPotworaDoStrzalu(dir))
				{
					Zrobione = true;
					SpawnujPocisk(_Skil, PozycjaZucania, dir, true);
					
					PlayAttackAnimation();
				}
			}
			
			if(NumerAtaku >= AktualnaIloscAtakowDodatkowych || Zrobione)
			{
				if(!Zrobione)
				{
					Vector3 Losowy = (Vector3)GameHelper.LosowyKierunek360();
					SpawnujPocisk(_Skil, PozycjaZucania, Losowy, false);

				}
				ZakonczStrzal();
			}
		}

		/// <summary>
		/// Fires four bolts at 90° steps around the muzzle angle, one fan per attack.
		/// </summary>
		private void CzteryStrony(MonsterSkil _Skil, Vector3 _Target)
		{
			Vector3 PozycjaGracza = _Target;
			PozycjaGracza.z = 0;
			Vector3 PozycjaPotwora = Pozycja.position;
			PozycjaPotwora.z = 0;
			Cialo.velocity = Vector2.zero;
			
			float Dystans = Vector3.Distance(PozycjaGracza, PozycjaPotwora);
			
			Vector3 dir = PozycjaStrzalu - PozycjaPotwora;
			dir = dir.normalized;
			Vector3 PozycjaZucania = Celownik.position;
			// Each bolt spawns on a circle of this radius around the boss, in its own direction,
			// so all of them start as far out as the muzzle.
			float DystansZucania = Vector3.Distance(PozycjaZucania, PozycjaPotwora);
			float Odchylenie = Celownik.rotation.eulerAngles.z;
			
			if(_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
			{
				PozycjaZucania = PozycjaGracza;
			}
			
			bool Zrobione = false;
			if(_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
			{
				if(ObrucPotworaDoStrzalu(dir))
				{
					Vector3 kierpotpolnocy = (Vector3)GameHelper.KierunekZKonta(Odchylenie);
					Vector3 kierpotpoludnie = (Vector3)GameHelper.KierunekZKonta(Odchylenie + 180);
					Vector3 kierwschodnia = (Vector3)GameHelper.KierunekZKonta(Odchylenie - 90);
					Vector3 kierzachodnia = (Vector3)GameHelper.KierunekZKonta(Odchylenie + 90);
					
					SpawnujPocisk(_Skil, PozycjaPotwora + DystansZucania * kierpotpolnocy, kierpotpolnocy, false);
					SpawnujPocisk(_Skil, PozycjaPotwora + DystansZucania * kierpotpoludnie, kierpotpoludnie, false);
					SpawnujPocisk(_Skil, PozycjaPotwora + DystansZucania * kierwschodnia, kierwschodnia, true);
					SpawnujPocisk(_Skil, PozycjaPotwora + DystansZucania * kierzachodnia, kierzachodnia, false);

					PlayAttackAnimation();
					
					NumerAtaku ++;
					
					AktualnaIloscAtakowDodatkowych = 1;
				}
			}
			else
			{
				if(ObrucPotworaDoStrzalu(dir))
				{
					Zrobione = true;
					SpawnujPocisk(_Skil, PozycjaZucania, dir, true);
					
					PlayAttackAnimation ();
				}
			}
			
			if(NumerAtaku >= AktualnaIloscAtakowDodatkowych || Zrobione)
			{
				ZakonczStrzal();
			}
		}

		/// <summary>
		/// Fires eight bolts at 45° steps around the muzzle angle; only one of them shows the cast
		/// effect.
		/// </summary>
		private void OsiemStron(MonsterSkil _Skil, Vector3 _Target)
		{
			Vector3 PozycjaGracza = _Target;
			PozycjaGracza.z = 0;
			Vector3 PozycjaPotwora = Pozycja.position;
			PozycjaPotwora.z = 0;
			Cialo.velocity = Vector2.zero;
			
			float Dystans = Vector3.Distance(PozycjaGracza, PozycjaPotwora);
			
			Vector3 dir = PozycjaStrzalu - PozycjaPotwora;
			dir = dir.normalized;
			Vector3 PozycjaZucania = Celownik.position;
			float DystansZucania = Vector3.Distance(PozycjaZucania, PozycjaPotwora);
			float Odchylenie = Celownik.rotation.eulerAngles.z;
			
			if(_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
			{
				PozycjaZucania = PozycjaGracza;
			}
			
			bool Zrobione = false;
			if(_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
			{
				if(ObrucPotworaDoStrzalu(dir))
				{
					Vector3 kierpotpolnocy = (Vector3)GameHelper.KierunekZKonta(Odchylenie);
					Vector3 kierpotpoludnie = (Vector3)GameHelper.KierunekZKonta(Odchylenie + 180);
					Vector3 kierwschodnia = (Vector3)GameHelper.KierunekZKonta(Odchylenie - 90);
					Vector3 kierzachodnia = (Vector3)GameHelper.KierunekZKonta(Odchylenie + 90);

					SpawnujPocisk(_Skil, PozycjaPotwora + DystansZucania * kierpotpolnocy, kierpotpolnocy, false);
					SpawnujPocisk(_Skil, PozycjaPotwora + DystansZucania * kierpotpoludnie, kierpotpoludnie, false);
					SpawnujPocisk(_Skil, PozycjaPotwora + DystansZucania * kierwschodnia, kierwschodnia, true);
					SpawnujPocisk(_Skil, PozycjaPotwora + DystansZucania * kierzachodnia, kierzachodnia, false);

					Vector3 kierpolnocyzachod = (Vector3)GameHelper.KierunekZKonta(Odchylenie + 45);
					Vector3 kierpolnocywschod = (Vector3)GameHelper.KierunekZKonta(Odchylenie + 135);
					Vector3 kierpoludniezachod = (Vector3)GameHelper.KierunekZKonta(Odchylenie - 45);
					Vector3 kierpoludniewschod = (Vector3)GameHelper.KierunekZKonta(Odchylenie - 135);
						
					SpawnujPocisk(_Skil, PozycjaPotwora + DystansZucania * kierpolnocyzachod, kierpolnocyzachod, false);
					SpawnujPocisk(_Skil, PozycjaPotwora + DystansZucania * kierpolnocywschod, kierpolnocywschod, false);
					SpawnujPocisk(_Skil, PozycjaPotwora + DystansZucania * kierpoludniezachod, kierpoludniezachod, false);
					SpawnujPocisk(_Skil, PozycjaPotwora + DystansZucania * kierpoludniewschod, kierpoludniewschod, false);

					
					PlayAttackAnimation();
					
					NumerAtaku ++;
					
					AktualnaIloscAtakowDodatkowych = 1;
				}
			}
			else
			{
				if(ObrucPotworaDoStrzalu(dir))
				{
					Zrobione = true;
					SpawnujPocisk(_Skil, PozycjaZucania, dir, true);
					
					PlayAttackAnimation ();
				}
			}
			
			if(NumerAtaku >= AktualnaIloscAtakowDodatkowych || Zrobione)
			{
				ZakonczStrzal();
			}
		}

		/// <summary>
		/// Ends any attack: CzasStrzalu restarts the attack cooldown and the state returns to
		/// walking, or to standing for a boss set to only stand. It also clears the volley timer
		/// and the per-attack overrides.
		/// </summary>
		private void ZakonczStrzal()
		{
			CzasStrzalu = 0;

			if(!BossTylkoStoi)
			{
				Status = EPotworStatus.Chodzenie;
			}
			else
			{
				Status = EPotworStatus.Stanie;
			}

			BierzacyCzasOdstepuAtakuDodatkowego = 0;

			Animacja_Atak = 0;

			OverrideDzwiekAtaku = null;
			IgnorujObrutAtaku = false;
			IgnorujAnimacjeAtaku = false;
			SkilBliski = false;
		}

		private GameObject SpawnujPocisk(MonsterSkil _Skil, 
		                        Vector3 _Pozycja, Vector3 _Kierunek, bool _PokazZucanieCzaru)
		{
			Vector3 Pozycja2 = _Pozycja;
			// Each projectile gets a random render depth from ZMenager.
			Pozycja2.z = ZMenager.Instance.Z_Random;


			GameObject Pocisk = ObjectPoolManager.CreatePooled(_Skil.Spawner, Pozycja2, Quaternion.identity, EPoolOptions.DontUsePool);
			float Obrazenia = TrudnoscMenager.Instance.ObliczDMGPotwora(_Skil.Obrazenia);
			float ObrazeniaMin = TrudnoscMenager.Instance.ObliczDMGMinimalnePotwora(_Skil.ObrazeniaMinimalne);

			// The same increase-then-decrease modifiers are applied to both normal and minimum
			// damage.
			Obrazenia += GameHelper.WartoscProcentowaZLiczby(Obrazenia, Kontroler.Statystyki.ZwiekszenieObrazen.FixedWartosc);
			Obrazenia -= GameHelper.WartoscProcentowaZLiczby(Obrazenia, Kontroler.Statystyki.ZmniejszenieObrazen.FixedWartosc);

			ObrazeniaMin += GameHelper.WartoscProcentowaZLiczby(ObrazeniaMin, Kontroler.Statystyki.ZwiekszenieObrazen.FixedWartosc);
			ObrazeniaMin -= GameHelper.WartoscProcentowaZLiczby(ObrazeniaMin, Kontroler.Statystyki.ZmniejszenieObrazen.FixedWartosc);

			// Both values are clamped to at least 1 before being handed to the projectile.
			if(Obrazenia < 1)
				Obrazenia = 1;

			if(ObrazeniaMin < 1)
				ObrazeniaMin = 1;

			switch(_Skil.TypAtaku)
			{
			case EPotworTypAtaku.PociskZwykly:
				MonsterBolt MB = Pocisk.GetComponent<MonsterBolt>();
				MB.Kierunek = _Kierunek;
				MB.Spawner = this.gameObject;
				MB.Obrazenia = Obrazenia;
				break;
			case EPotworTypAtaku.PociskSpecjalny:
				MonsterBolt MBS = Pocisk.GetComponent<MonsterBolt>();
				MBS.Kierunek = _Kierunek;
				MBS.Spawner = this.gameObject;
				MBS.Obrazenia = Obrazenia;
				break;
			case EPotworTypAtaku.AoeZwykle:
				MonsterAoe MA = Pocisk.GetComponent<MonsterAoe>();
				MA.Spawner = this.gameObject;
				MA.Obrazenia = Obrazenia;
				MA.MinimalneObrazenia = ObrazeniaMin;
				break;
			case EPotworTypAtaku.BombaZwykla:
				MonsterBomb MBB = Pocisk.GetComponent<MonsterBomb>();
				MBB.Spawner = this.gameObject;
				MBB.Obrazenia = Obrazenia;
				MBB.MinimalneObrazenia = ObrazeniaMin;
				break;
			// Spawned objects get no setup beyond their position.
			case EPotworTypAtaku.SpawnObiektu:
			{
				break;
			}
			case EPotworTypAtaku.ElementZucany:
				MonsterElementZucany MZ = Pocisk.GetComponent<MonsterElementZucany>();
				MZ.Kierunek = _Kierunek;
				break;
			}

			// Every ZucanieCzaru on the spawned object gets the boss as its source, with
			// ZucajNaGraczu false.
			if(_PokazZucanieCzaru)
			{
				ZucanieCzaru[] EFekty = Pocisk.GetComponents<ZucanieCzaru>();
				if(EFekty != null && EFekty.Length > 0)
				{
					for(int z = 0 ; z < EFekty.Length ; z ++)
					{
						EFekty[z].Obiekt = this.gameObject;
						EFekty[z].ZucajNaGraczu = false;
					}
				}
			}

			return Pocisk;
		}


		/// <summary>
		/// Applies percentage reduction first and then subtracts flat armour. A negative result
		/// becomes 1, but exactly 0 stays 0, and fractions are truncated, so 4.7 becomes 4.
		/// </summary>
		private int RedukujObrazenia(float _Dmg)
		{
			float DmgMod = _Dmg - GameHelper.WartoscProcentowaZLiczby(_Dmg, Kontroler.Statystyki.RedukcjaObrazen.FixedWartosc);
			float Final = DmgMod - Kontroler.Statystyki.Pancerz.FixedWartosc;
			
			if(Final < 0)
				Final = 1;
			
			return (int)Final;
		}

		/// <summary>
		/// Reaguje na site w gracza 
		/// </summary>

		public void OnApplyDamage(Event_ApplyDmg _Dmg)
		{
			if(!IsAlive)
				return;

			// The first hit activates the boss even when the player is out of range; the AI itself
			// still runs only during a boss fight.
			if(!IsActive)
				AutoActivate();

			// From phase 1 on, a non-timed player hit can spray 1 to 3 fire projectiles. This roll
			// happens before the IgnorujAtakiGracza check, and ZakonczStrzal cancels any attack in
			// progress.
			if(IsFaza(1))
			{
				bool SzansaNaFaze = GameHelper.SzansaProcentowa(SzansaNaPodpalenie);
				if(SzansaNaFaze)
				{
					if(_Dmg.KtoZadaalObrazenia == EZadajacyObrazenia.Gracz && _Dmg.TypObrazen != EDamageTYpe.Czasowe)
					{
						int IloscElemetow = Random.Range(1, 4);
						OverrideDzwiekAtaku = PodpalenieZiemi.DzwiekAtaku;
						
						PlayAttackAnimation();	
						
						for(int i = 0 ; i < IloscElemetow; i ++)
						{
							Vector3 Pozycja2 = Vector3.zero, Kierunek2 = Vector3.zero;
							GetLPK(out Pozycja2, out Kierunek2);
							
							var Pocisk = SpawnujPocisk(PodpalenieZiemi, Pozycja2, Kierunek2, true);
						}
						ZakonczStrzal ();
					}
				}
			}

			if(IgnorujAtakiGracza && _Dmg.KtoZadaalObrazenia == EZadajacyObrazenia.Gracz)
				return;

			// Only direct damage sets the hit flag that the state logic uses for counter-attacks.
			if(_Dmg.TypObrazen == EDamageTYpe.Bezposrednie)
			{
				Dostalem = true;
			}

			GameEvents.Broadcast<GameObject, Event_ApplyDmg>("Event_OnEnemyTakeDamage", this.gameObject, _Dmg);

			int DMG = (int)_Dmg.Obrazenia;
			// Percentage damage is taken from current HP, not maximum HP.
			if(_Dmg.ObrazeniaProcentowe)
			{
				DMG = (int)GameHelper.WartoscProcentowaZLiczby(Kontroler.Statystyki.WartoscZycia, _Dmg.Obrazenia);	
			}

			DMG = RedukujObrazenia(DMG);

			Kontroler.Statystyki.WartoscZycia = Kontroler.Statystyki.WartoscZycia - DMG;
			if(_Dmg.IsCritical)
			{
				LevelGui.LevelGUI.Instance.WyswietlTextCue(LangMenager.Instance.GetLangString("s_critical") + " " 
				                                           + DMG.ToString(), 2,
				                           this.transform.position, EGuiColorTextCue.CriticalZadany);
			}
			else
			{
				LevelGui.LevelGUI.Instance.WyswietlTextCue(DMG.ToString(), this.transform.position, 
				                           EGuiColorTextCue.ObrazeniaZadane);
			}

			// IsAlive goes false first so that later hits return at the top; the corpse uses a
			// random sprite tinted half-grey.
			if(Kontroler.Statystyki.WartoscZycia <= 0)
			{
				IsAlive = false;
				ObjectPoolManager.DestroyPooled(this.gameObject, EPoolOptions.DontUsePool);
				if(Zwloki != null && Zwloki.Length > 0)
				{
					int Indecs = Random.Range(0, Zwloki.Length);
					Color Kolor = new Color (0.5f, 0.5f, 0.5f, 1);
					BloodMenager.Instance.SpawnZwlokPotwora(Pozycja.position, Zwloki, 
				                                        ESortingLayer.Zwloki, Render.bounds, Pozycja.localScale.x,
                                                         Pozycja.rotation.eulerAngles, Kolor);
				}
			}

			if(IsAlive)
			{
				// The hurt sound is throttled to at most once per ODS (1 s).
				if(OdstepDzwiekuDostania >= ODS)
				{
					GameSounds.PlaySound(DzwiekiiDostania, Pozycja.position);
					OdstepDzwiekuDostania = 0;
				}

				if(KrewDostania != null && KrewDostania.Length > 0)
				{
					int IndeksKrwi = Random.Range(0, KrewDostania.Length);
					TypBrudu TB = KrewDostania[IndeksKrwi];
					bool SzansNaBrud = GameHelper.SzansaProcentowa(TB.SzansaNaSpawnBrudu);
                    // Timed damage never spawns blood.
                    if (_Dmg.TypObrazen == EDamageTYpe.Czasowe)
                        SzansNaBrud = false;

					if(SzansNaBrud)
					{
						float Skala = TB.CalculateScale(Render.bounds.size.x * Pozycja.localScale.x);
						BloodMenager.Instance.SpawnujBrud(Pozycja.position, TB.ZestawBrudu, 
						                                  TB.TypBrudSpawnera, 
						                                  TB.WarstwaBrudu, Skala, TB.NiszPoczasie);
					}
				}
			}
			else
			{
				// On death: plays the sound, spawns the portal and blood, ends the boss fight,
				// removes the HP bar and reports two achievement counters.
				GameSounds.PlaySound(DzwiekiGiniecia, Pozycja.position);

				// spawnuj portal
				SpawnujPortal();

				if(KrewGiniecia != null && KrewGiniecia.Length > 0)
				{
					int IndeksKrwi = Random.Range(0, KrewGiniecia.Length);
					TypBrudu TB = KrewGiniecia[IndeksKrwi];
					float Skala = TB.CalculateScale(Render.bounds.size.x * Pozycja.localScale.x);
					BloodMenager.Instance.SpawnujBrud(Pozycja.position, TB.ZestawBrudu, 
					                                  TB.TypBrudSpawnera, 
					                                  TB.WarstwaBrudu, Skala);
				}

				PlayerControler.Instance.IsBossFight = false;
				AktywnyPasekHP = false;

				LevelGui.LevelNewGUIControler.Instance.DestroyPasekHpBosa();
				PlayerControler.Instance.BossWinner = true;
				AchievementsSystem.Instance.NauczAchievement("licznik_zabicia_bosa", 1);
				AchievementsSystem.Instance.NauczAchievement("bos_armagedon_smierc", 1);
			}
		}

		/// <summary>
		/// Announces the boss's death, unsubscribes from the boss-query event and destroys every
		/// tracked spawned object that still exists.
		/// </summary>
		private void OnPrepareDestroy()
		{
			GameEvents.Broadcast<GameObject>("Event_OnBossDead", this.gameObject);
			GameEvents.RemoveListener<Event_BossOnMap>("Event_IsBossOnMap", Event_IsBossOnMap);

			for(int i = 0 ; i < ObiektyWyspawnowane.Count ; i++)
			{
				if(ObiektyWyspawnowane[i] != null)
				{
					ObjectPoolManager.DestroyPooled(ObiektyWyspawnowane[i], EPoolOptions.DontUsePool);
				}
			}
		}

		/// <summary>
		/// Answers a query for the boss by writing this GameObject into the event payload.
		/// </summary>
		private void Event_IsBossOnMap(Event_BossOnMap _Value)
		{
			_Value.Boss = this.gameObject;
		}

		/// <summary>
		/// Collision radius = collider radius × x scale + 0.2; for example, 0.5 × 1.5 + 0.2 = 0.95.
		/// </summary>
		private void KalkulujSkale()
		{
			CircleCollider2D C2D = this.gameObject.GetComponent<CircleCollider2D>();
			float Promien = C2D.radius;
			Vector3 Skala = Pozycja.localScale;
			PromienKilizji = Promien * Skala.x +  0.2f;
		}

		/// <summary>
		/// Same activation as the proximity check in FixedUpdate: sets the initial state from
		/// BossTylkoStoi and starts the boss music if a player exists.
		/// </summary>
		private void AutoActivate()
		{
			IsActive = true;

			if(BossTylkoStoi)
			{
				Status = EPotworStatus.Stanie;
			}
			else
			{
				Status = EPotworStatus.Chodzenie;
			}

			MusicPlayer MP = GameObject.FindObjectOfType<MusicPlayer>();
			if(MP != null)
			{
				MP.PlayeBossMusic();
			}
		}

		private void Awake()
		{
			NazwaBosa = LangMenager.Instance.GetLangString(NazwaBosa);

			if(ObiektyWyspawnowane == null)
				ObiektyWyspawnowane = new List<GameObject>();
			
			GameEvents.AddListener<Event_BossOnMap>("Event_IsBossOnMap", this.Event_IsBossOnMap);

			// Pozycja must be set before KalkulujSkale below, which reads its scale.
			Pozycja = this.transform;
			PathSeeker = this.gameObject.GetComponent<Seeker>();

			Graf = LevelGenerator.Instance.GrafKolizji;

			PlayerPosition = PlayerControler.Instance.transform;
			GraczKontroler = PlayerControler.Instance;

			KalkulujSkale();
			Status = EPotworStatus.Stanie;

			GameGlobal.ResetLicznikow();
		}

		private void Start()
		{
			// Requests the first random path, resets the stats from the defaults, samples both
			// durations and applies the starting angle.
			PokujBosa = GameMapHelper.FindRoom(LevelGenerator.Instance.GameMap, this.transform.position);
			SzukajSCiezkeRandom();
			Kontroler.Statystyki.Reset(StartoweStatystyki);
			LosujCzasStania();
			LosujCzasChodzenia();
		
			KontStartowy.UstawKont(this.transform);
		}


		/// <summary>
		/// Advances the per-frame timers only while active; the AI reads them in FixedUpdate.
		/// </summary>
		private void Update()
		{
			if(!IsActive)
				return;

			CzasStrzalu += Time.deltaTime;
			BierzacyCzas += Time.deltaTime;

			OdstepDzwiekuDostania += Time.deltaTime;

			if(PotworScigajacy)
			{
				AktualnyCzasSzukaniaSciezki += Time.deltaTime;
				CuTru += Time.deltaTime;
				VelTru = CuTru / Tru;
				if(VelTru > 1.0f)
					VelTru = 1.0f;
			}
			
			if(PostawaAgresywna)
			{
				BierzacyCzasAgresywny += Time.deltaTime;
			}
			else
			{
				BierzacyCzasAgresywny = 0;
			}
		}

		/// <summary>
		/// Does nothing outside a boss fight. When active, it runs the AI, creates the HP bar once
		/// and refreshes it on every step; when inactive, it activates once the player is within 8
		/// units.
		/// </summary>
		private void FixedUpdate()
		{
			if(GraczKontroler.IsBossFight)
			{
				if(IsActive)
				{
					ALPotworStrzelajacy();

					if(!AktywnyPasekHP)
					{
						AktywnyPasekHP = true;
						LevelGui.LevelNewGUIControler.Instance.UtwurzPasekHpBosa(NazwaBosa, (int)Kontroler.Statystyki.Zycie.FixedWartosc, Kontroler.Statystyki.WartoscZycia);
					}

					if(AktywnyPasekHP)
					{
						LevelGui.LevelNewGUIControler.Instance.UpdatePasekHpBosa(Kontroler.Statystyki.WartoscZycia);
					}
				}
				else
				{			
				
					Vector3 PozycjaGracza = PlayerPosition.position;
					PozycjaGracza.z = 0;
					Vector3 PozycjaPotwora = Pozycja.position;
					PozycjaPotwora.z = 0;
					
					float Dystans = Vector3.Distance(PozycjaGracza, PozycjaPotwora);
					
					if(Dystans < 8 )
					{
						IsActive = true;

						if(BossTylkoStoi)
						{
							Status = EPotworStatus.Stanie;
						}
						else
						{
							Status = EPotworStatus.Chodzenie;
						}

						MusicPlayer MP = GameObject.FindObjectOfType<MusicPlayer>();
						if(MP != null)
						{
							MP.PlayeBossMusic();
						}
					}
				}
			}
		}
	}
}

/*
 * Drives a boss enemy through a standing, walking and attacking state machine, using an A* Seeker
 * for movement and timed ranged, melee and special attacks. FixedUpdate runs the AI only while the
 * player's boss fight flag is on and the boss is active; activation comes from the player getting
 * close or from the first hit. Update only advances the shared timers that the AI compares
 * against. The remaining life percentage raises FazaBosa, which unlocks the falling-stone and
 * thrown-monster specials. OnApplyDamage lowers life, may fire an instant counter volley, and on
 * death spawns the portal, ends the boss fight and records achievements.
 */
using System.Collections.Generic;
using Pathfinding;
using UnityEngine;
using Specjalne;

namespace Enemies
{
	public class BossKamiennyGolem : MonoBehaviour 
	{
		/// <summary>
		/// Added to PromienKilizji to give the close-range reach (miejsceResetu). For example, a
		/// radius of 0.43 gives a reach of 0.72.
		/// </summary>
		private const float STALA_GRACZA = 0.29f;
		public EAgresywnosc Agresywnosc;
		public EnemyDefaultStats StartoweStatystyki;
		public MonsterStatisticController Kontroler;
		public Transform AnimacjaTransform;
		public Rigidbody2D Cialo;
		public Animator Animacja;
		public Seeker PathSeeker;
		public Transform Celownik;
		public SpriteRenderer Render;
		public GameObject Portal;
		
		[Tooltip("TRUE - boss czaly zcas chodzi i nie stoi")]
		public bool BossTylkoChodzi;

		[Tooltip("TRUE - boss czaly czas stoi i sie nei rusza")]
		public bool BossTylkoStoi;
		
		[Tooltip("TRUE - boss nie atakuje gdy dostaje")]
		public bool BossTylkoStoiIgnoreDostania;
		
		[Tooltip("TRUE - boss ignoruje ataki garcza")]
		public bool IgnorujAtakiGracza;
		
		[Tooltip("Kont startowy z jakim zaczyna boss")]
		public ElementKont KontStartowy;
		
		[Tooltip("Fazy Hp tego bosa")]
		public BossHpPhase FazyHP;
		/// <summary>
		/// Weighted by MonsterSkil.Waga when LosujAtaki picks one; IndexAtaku then indexes into the
		/// chosen array.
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
		/// Holds a language key in the inspector; Awake replaces it with the localized text shown
		/// on the HP bar.
		/// </summary>
		public string NazwaBosa = "Lepper";
		/// <summary>
		/// When true, extra-attack bursts can happen without the boss having been hit, using a
		/// separate chance.
		/// </summary>
		public bool OminDostanie;
		public bool UzyjAlternatywnychSkili;
		/// <summary>
		/// Time spent in the current stand or walk phase; state changes reset it to zero.
		/// </summary>
		private float BierzacyCzas;
		/// <summary>
		/// Time since the last attack finished; ZakonczStrzal zeroes it, and it is compared with
		/// the attack intervals before a new attack may start.
		/// </summary>
		private float CzasStrzalu;
		private float BierzacyCzasAgresywny;
		/// <summary>
		/// Countdown between shots of one burst; a shot may fire only once it is at or below zero.
		/// </summary>
		private float BierzacyCzasOdstepuAtakuDodatkowego;
		
		/// <summary>
		/// Min and max seconds (x, y) from which the stand and walk durations are rolled.
		/// </summary>
		public Vector2 CzasStania = new Vector2(2, 3);
		public Vector2 CzasChodzenia = new Vector2(8, 15);
		private float AktualnyCzasStania = 1f;
		private float AktualnyCzasChdzenia = 1f;
		private GridGraph Graf;
		
		private Path Sciezka;
		private Transform PlayerPosition;
		private PlayerControler GraczKontroler;
		private Transform Pozycja;
		/// <summary>
		/// Index of the next waypoint in Sciezka.vectorPath. A value at or past Count means the
		/// path is used up, and the path handlers then request a new one.
		/// </summary>
		private int BierzacyPunkt;
		/// <summary>
		/// True while a path request is waiting for OnPathComplete, so that no second request is
		/// started.
		/// </summary>
		private bool SkanujeSciezke;
		/// <summary>
		/// Chooses which handler ALPotworStrzelajacy runs each physics step.
		/// </summary>
		private EPotworStatus Status;
		private EPotworStatus OstatniStatus;
		private bool IsActive;
		private bool IsAlive = true;
		/// <summary>
		/// Anything listed here that still exists is destroyed in OnPrepareDestroy.
		/// </summary>
		private List<GameObject> ObiektyWyspawnowane = new List<GameObject>();
		public float DystansAktywacji = 15f;
		public float DystansStrzalu = 9f;
		public float DystansZblirzenia = 6f;
		public float DystansKontrataku = 4f;
		public float PromienKilizji = 0.43f;
		public float SzybkoscObrotu = 0.04f;
		public float SzybkoscStrzalu = 0.2f;
		public float SznsaNaOddanieCiosu = 50f;
		public float SzansaNaAtakAlternatywny = 20f;
		public float SzansaNaKilkaAtakow = 30f;
		public float SzansaNaKilkaAtakowOminiecie = 20f;
		public Vector2 IloscAtakowDodatkowych = new Vector2(2, 5);
		public float CzasAgresywny = 25f;
		private bool Dostalem;
		private bool PostawaAgresywna;
		private bool ScigamGracza;
		private float DystansPrzedSciganiem;
		
		private Vector3 PozycjaStrzalu = Vector3.zero;
		private Vector3 PozycjaGraczaPrzedSciganiem = Vector3.zero;
		/// <summary>
		/// Shots the current attack must fire; NumerAtaku counts them, and the attack ends when the
		/// count reaches this value.
		/// </summary>
		private int AktualnaIloscAtakowDodatkowych = 1;
		private int NumerAtaku;
		private EMonsterSkillTYpe TypSkila;
		private float OdstepAtauDodatkowego = 0.3f;
		/// <summary>
		/// Index into the array that TypSkila selects, or into ChodzacySkile while SkilBliski is
		/// set.
		/// </summary>
		private int IndexAtaku;
		/// <summary>
		/// Minimum seconds between two hurt sounds; OdstepDzwiekuDostania counts up toward it.
		/// </summary>
		private float ODS = 1f;
		private float OdstepDzwiekuDostania;
		private float SzansanadzwiekAtaku = 50f;
		private Transform PlayerFriendlyTarget;
		private bool Zainicjalizowany;
		/// <summary>
		/// Time since the last waypoint was reached; ImStuck repaths once it reaches StuckMaxTime.
		/// </summary>
		private float StuckCurrentTime;
		private float StuckMaxTime = 10f;
		private bool PathError;
		/// <summary>
		/// Time accumulated while there is no usable path; a retry happens every PathErrorTime
		/// seconds.
		/// </summary>
		private float PathErrorCurrentTIme;
		private float PathErrorTime = 5f;
		private int MaxZycia;
		private bool AktywnyPasekHP;
		/// <summary>
		/// Skill fired when TypSkila is SkilSpecjalny, set by LosujAtakSpecjalny.
		/// </summary>
		private MonsterSkil SkilSpecjalny;
		private float Animacja_Atak;
		private float Animacja_Bieg;
		private float Animacja_Stanie;
		private AudioClip OverrideDzwiekAtaku;
		/// <summary>
		/// One-attack overrides: skip turning toward the target, and skip the attack animation.
		/// ZakonczStrzal clears both.
		/// </summary>
		private bool IgnorujObrutAtaku;
		private bool IgnorujAnimacjeAtaku;
		private LevelRoom PokujBosa;
		/// <summary>
		/// Highest HP phase reached so far; it only ever grows.
		/// </summary>
		private int FazaBosa;
		public MonsterChozdacySkil[] ChodzacySkile;
		public bool PotworScigajacy;
		public float OdstepBiciaZBliska = 1.2f;
		/// <summary>
		/// Chase speed ramp: Update grows CuTru and sets VelTru = CuTru / Tru, capped at 1. With
		/// Tru 0.5, after 0.25 s the boss chases at half speed, and after 0.5 s at full speed.
		/// </summary>
		private float AktualnyCzasSzukaniaSciezki;
		private float CuTru;
		private float VelTru;
		private float CzasSzukaniaSciezki = 1.1f;
		private float Tru = .5f;
		/// <summary>
		/// Marks that the pending attack is a melee skill from ChodzacySkile rather than a ranged
		/// one.
		/// </summary>
		private bool SkilBliski;
		
		public MonsterSkil KamienZucany;
		/// <summary>
		/// Stones are thrown only while GameGlobal.Licznik_BossElementBufujacy is below this value.
		/// </summary>
		private int MaxKamieni = 5;
		/// <summary>
		/// Countdown object: the walk handler adds deltaTime to CurrentValue, acts when IsRedy,
		/// then sets CurrentValue back to zero.
		/// </summary>
		public Licznik LicznikKamienia;
		
		public MonsterSkil KontrAtak;
		/// <summary>
		/// Percent chance that a non-periodic hit triggers the eight-way counter volley.
		/// </summary>
		private int SzansaNaKontrAtak = 50;
		
		public MonsterSkil KamienSpadajacy;
		public Licznik LicznikKamienSpadajacy;
		
		public MonsterSkil PotworSpawnowany;
		public Licznik LicznikPotwor;
		
		public MonsterSkil PotworZucany;
		public Licznik LicznikPotworZucany;
		
		/// <summary>
		/// Requests a path from the boss's flattened position. The result arrives later in
		/// OnPathComplete, so callers set SkanujeSciezke to mark the request as pending.
		/// </summary>
		public void SzukajSCiezkeRandom()
		{
			Vector3 start = Pozycja.position;
			start.z = 0f;
			
			PathSeeker.StartPath(start, 10, OnPathComplete); 
		}
		
		/// <summary>
		/// Picks a random walkable graph node inside a 10.7 by 10.7 box centred on the player and
		/// paths to it. This brings the boss near the player rather than exactly onto them.
		/// </summary>
		public void SzukajSCiezkenaGracza()
		{
			Vector3 start = Pozycja.position;
			start.z = 0f;
			
			Vector3 cel = PlayerPosition.position;
			cel.z = 0f;
			
			float xMax = 10.7f;
			float yMax = 10.7f;
			Bounds miejsceNaSzukanie = new Bounds(cel, new Vector3(xMax,yMax,0));
			List<GraphNode> dostepne = Graf.GetWalkableNodesInArea(miejsceNaSzukanie);
			int los = Random.Range(0, dostepne.Count);
			cel = (Vector3)dostepne[los].position;
			cel.z = 0f;
			PathSeeker.StartPath(start, cel, OnPathComplete); 
		}
		
		/// <summary>
		/// Requests a path that ends at the player's own position.
		/// </summary>
		public void SzukajSCiezkenaBezposredniejNaGracza()
		{
			float miejsceNaSzukanieX = PromienKilizji + STALA_GRACZA;
			float miejsceNaSzukanieY = PromienKilizji + STALA_GRACZA;
			
			Vector3 start = Pozycja.position;
			start.z = 0f;
			
			Vector3 cel = PlayerPosition.position;
			cel.z = 0f;
			cel.z = 0f;
			PathSeeker.StartPath(start, cel, OnPathComplete); 
		}
		
		/// <summary>
		/// Claims the path so it stays in use while it is being followed. On error, it releases the
		/// path and sets PathError, so the handlers retry after PathErrorTime. Otherwise it
		/// releases the previous path, starts the new one from waypoint 0 and clears the pending
		/// flag.
		/// </summary>
		public void OnPathComplete(Path p)
		{
			p.Claim(this);
			
			if (p.error)
			{
				p.Release(this);
				PathError = true;
				SkanujeSciezke = false;
				return;
			}
			
			PathError = false;
			if (Sciezka != null)
			{
				Sciezka.Release(this);
			}
			
			Sciezka = p;
			BierzacyPunkt = 0;
			SkanujeSciezke = false;
		}
		
		/// <summary>
		/// Keeps a wandering path going. When the current path is used up and nothing is pending,
		/// it asks for a new one. With no path or a failed one, it retries every PathErrorTime
		/// seconds (5 by default). Callers force a repath by setting BierzacyPunkt to
		/// vectorPath.Count before calling.
		/// </summary>
		public void ObslugujSCiezke()
		{
			if (Sciezka != null && !PathError)
			{
				if (BierzacyPunkt >= Sciezka.vectorPath.Count && !SkanujeSciezke)
				{
					SzukajSCiezkeRandom();
					SkanujeSciezke = true;
				}
			}
			else
			{
				PathErrorCurrentTIme += Time.deltaTime;
				if (PathErrorCurrentTIme >= PathErrorTime)
				{
					if (!SkanujeSciezke)
					{
						SzukajSCiezkeRandom();
						SkanujeSciezke = true;
					}
					
					PathErrorCurrentTIme = 0f;
				}
			}
		}
		
		/// <summary>
		/// Same logic as ObslugujSCiezke, but each new path targets a random spot near the player.
		/// </summary>
		public void ObslugujSCiezkeNaGracza()
		{
			if (Sciezka != null && !PathError)
			{
				if (BierzacyPunkt >= Sciezka.vectorPath.Count && !SkanujeSciezke)
				{
					SzukajSCiezkenaGracza();
					SkanujeSciezke = true;
				}
			}
			else
			{
				PathErrorCurrentTIme += Time.deltaTime;
				if (PathErrorCurrentTIme >= PathErrorTime)
				{
					if (!SkanujeSciezke)
					{
						SzukajSCiezkenaGracza();
						SkanujeSciezke = true;
					}
					
					PathErrorCurrentTIme = 0f;
				}
			}
		}
		
		/// <summary>
		/// Same logic with a direct path to the player. When _wymus is true, a new request starts
		/// even if the current path is not finished, as long as none is pending.
		/// </summary>
		public void ObslugujSCiezkeNaGracza(bool _wymus)
		{
			if (Sciezka != null && !PathError)
			{
				if (BierzacyPunkt >= Sciezka.vectorPath.Count && !SkanujeSciezke)
				{
					SzukajSCiezkenaBezposredniejNaGracza();
					SkanujeSciezke = true;
				}
				else if (_wymus && !SkanujeSciezke)
				{
					SzukajSCiezkenaBezposredniejNaGracza();
					SkanujeSciezke = true;
				}
			}
			else
			{
				PathErrorCurrentTIme += Time.deltaTime;
				if (PathErrorCurrentTIme >= PathErrorTime)
				{
					if (!SkanujeSciezke)
					{
						SzukajSCiezkenaBezposredniejNaGracza();
						SkanujeSciezke = true;
					}
					
					PathErrorCurrentTIme = 0f;
				}
			}
		}
		
		/// <summary>
		/// Turns gradually: each call slerps SzybkoscObrotu (0.04) of the remaining angle toward
		/// dir and applies it through the rigidbody.
		/// </summary>
		public void ObrucPotwora(Vector3 dir)
		{
			float kat = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
			Quaternion rot = Quaternion.Slerp(Pozycja.rotation, Quaternion.Euler(0f, 0f, kat), SzybkoscObrotu);
			float nowyRot = rot.eulerAngles.z;
			Cialo.MoveRotation(nowyRot);
		}
		
		/// <summary>
		/// Turns toward dir by SzybkoscStrzalu of the remaining angle. It returns true once this
		/// step no longer changes the whole-degree part of the angle. For example, going from 90
		/// toward 100 at 0.2 gives 92, so the result is false; going from 99.5 gives 99.6, which
		/// truncates to 99 both times, so the result is true. Attack methods call it every step
		/// until it returns true. With IgnorujObrutAtaku it returns true at once and does not
		/// rotate.
		/// </summary>
		public bool ObrucPotworaDoStrzalu(Vector3 dir)
		{
			if (IgnorujObrutAtaku)
			{
				return true;
			}
			
			bool dobre = false;
			Vector3 enemyRot = Pozycja.rotation.eulerAngles;
			float kat = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
			Quaternion rot = Quaternion.Slerp(Pozycja.rotation, Quaternion.Euler(0f, 0f, kat), SzybkoscStrzalu);
			Vector3 obrucenie = rot.eulerAngles;
			Cialo.MoveRotation(obrucenie.z);
			if ((int)obrucenie.z == (int)enemyRot.z)
			{
				dobre = true;
			}
			return dobre;
		}
		
		/// <summary>
		/// Chooses the next ranged attack and how many shots it fires.
		/// </summary>
		public void LosujAtaki()
		{
			Vector3 graczPosition = PlayerPosition.position;
			graczPosition.z = 0f;
			
			Vector3 enemyPosition = Pozycja.position;
			enemyPosition.z = 0f;
			
			float dystanNaAtak = Vector3.Distance(graczPosition, enemyPosition);
			TypSkila = EMonsterSkillTYpe.Podstawowy;
			
			// Within 0.4 units of the player, the alternative-skill chance gains 5 percentage
			// points.
			float zwiekszenie = 0f;
			if (dystanNaAtak < 0.4f)
			{
				zwiekszenie += 5f;
			}
			
			bool czyLosowacSkilAlternatywny = GameHelper.SzansaProcentowa(SzansaNaAtakAlternatywny + zwiekszenie);
			if (!UzyjAlternatywnychSkili)
			{
				czyLosowacSkilAlternatywny = false;
			}
			
			// The alternative set is used only when the roll succeeded, the alternative skills are
			// allowed, and the array is not empty; otherwise the basic set is used.
			if (czyLosowacSkilAlternatywny && SkileAlternatywne != null && SkileAlternatywne.Length > 0)
			{
				TypSkila = EMonsterSkillTYpe.Alternatywny;
			}
			
			if (TypSkila == EMonsterSkillTYpe.Podstawowy)
			{
				if (SkilePostawowe != null && SkilePostawowe.Length > 0)
				{
					IndexAtaku = SkilPodstawowyZWag();
				}
				else
				{
					TypSkila = EMonsterSkillTYpe.BrakAtaku;
				}
			}
			else if (TypSkila == EMonsterSkillTYpe.Alternatywny)
			{
				IndexAtaku = SkilAlternatywnyZWag();
			}
			
			bool czyLosowacAtakiDodatkowe = false;
			// With OminDostanie, the burst chance is SzansaNaKilkaAtakow after a hit and
			// SzansaNaKilkaAtakowOminiecie otherwise. Without it, the chance is always
			// SzansaNaKilkaAtakow, but see the Dostalem requirement below.
			if (OminDostanie)
			{
				if (Dostalem)
				{
					czyLosowacAtakiDodatkowe = GameHelper.SzansaProcentowa(SzansaNaKilkaAtakow);
				}
				else
				{
					czyLosowacAtakiDodatkowe = GameHelper.SzansaProcentowa(SzansaNaKilkaAtakowOminiecie);
				}
			}
			else
			{
				czyLosowacAtakiDodatkowe = GameHelper.SzansaProcentowa(SzansaNaKilkaAtakow);
			}
			
			bool czyDorobicAtak = Dostalem;
			if (OminDostanie)
			{
				czyDorobicAtak = true;
			}
			
			if (czyLosowacAtakiDodatkowe && czyDorobicAtak)
			{
				// The integer Random.Range excludes its upper bound, so the default (2, 5) gives
				// bursts of 2, 3 or 4 shots.
				int losowoAtaku = Random.Range((int)IloscAtakowDodatkowych.x, (int)IloscAtakowDodatkowych.y);
				NumerAtaku = 0;
				AktualnaIloscAtakowDodatkowych = losowoAtaku;
			}
			else
			{
				NumerAtaku = 0;
				AktualnaIloscAtakowDodatkowych = 1;
			}
			
			// A zero gap lets the first shot of the burst fire as soon as the boss is facing the
			// target.
			BierzacyCzasOdstepuAtakuDodatkowego = 0f;
		}
		
		/// <summary>
		/// Arms a special skill for the attack state, with _IloscAtakow shots. A skill without a
		/// Spawner becomes BrakAtaku, which makes the attack handler end the attack straight away.
		/// </summary>
		public void LosujAtakSpecjalny(MonsterSkil _Skil, int _IloscAtakow)
		{
			TypSkila = EMonsterSkillTYpe.SkilSpecjalny;
			if (_Skil.Spawner == null)
			{
				TypSkila = EMonsterSkillTYpe.BrakAtaku;
			}
			
			SkilSpecjalny = _Skil;
			NumerAtaku = 0;
			AktualnaIloscAtakowDodatkowych = _IloscAtakow;
			BierzacyCzasOdstepuAtakuDodatkowego = 0f;	
		}
		
		/// <summary>
		/// Weighted random pick: it sums the weights, draws temp in [0, sum), and returns the first
		/// index whose running sum exceeds temp. For weights 3 and 1, draws 0 to 2 give index 0 and
		/// a draw of 3 gives index 1. If every weight is zero, the result is 0.
		/// </summary>
		private int SkilPodstawowyZWag()
		{
			int suma = 0;
			int temp = 0;
			for (int i = 0; i < SkilePostawowe.Length; i++)
			{
				suma += SkilePostawowe[i].Waga;
			}
			
			temp = Random.Range(0, suma);
			int wynik = 0;
			suma = 0;
			for (int i = 0; i < SkilePostawowe.Length; i++)
			{
				suma += SkilePostawowe[i].Waga;
				if (suma > temp)
				{
					wynik = i;
					break;
				}
			}
			
			return wynik;
		}
		
		/// <summary>
		/// Same weighted pick as SkilPodstawowyZWag, applied to SkileAlternatywne.
		/// </summary>
		private int SkilAlternatywnyZWag()
		{
			int suma = 0;
			int temp = 0;
			for (int i = 0; i < SkileAlternatywne.Length; i++)
			{
				suma += SkileAlternatywne[i].Waga;
			}
			
			temp = Random.Range(0, suma);
			int wynik = 0;
			suma = 0;
			for (int i = 0; i < SkileAlternatywne.Length; i++)
			{
				suma += SkileAlternatywne[i].Waga;
				if (suma > temp)
				{
					wynik = i;
					break;
				}
			}
			
			return wynik;
		}
		
		/// <summary>
		/// Same weighted pick, applied to ChodzacySkile for melee attacks.
		/// </summary>
		private int SkilChodzacyZWag()
		{
			int suma = 0;
			int temp = 0;
			for (int i = 0; i < ChodzacySkile.Length; i++)
			{
				suma += ChodzacySkile[i].Waga;
			}
			
			temp = Random.Range(0, suma);
			int wynik = 0;
			suma = 0;
			for (int i = 0; i < ChodzacySkile.Length; i++)
			{
				suma += ChodzacySkile[i].Waga;
				if (suma > temp)
				{
					wynik = i;
					break;
				}
			}
			
			return wynik;
		}
		
		/// <summary>
		/// The float Random.Range includes both ends, so the default stand time lies between 2 and
		/// 3 seconds.
		/// </summary>
		private void LosujCzasStania()
		{
			AktualnyCzasStania = Random.Range(CzasStania.x, CzasStania.y);
		}
		
		private void LosujCzasChodzenia()
		{
			AktualnyCzasChdzenia = Random.Range(CzasChodzenia.x, CzasChodzenia.y);
		}
		
		/// <summary>
		/// Places the portal at the centre of the boss fight room, converted from pixels to world
		/// units, at the Z_2 depth. Nothing happens when no portal prefab is set.
		/// </summary>
		private void SpawnujPortal()
		{
			if (Portal == null)
			{
				return;
			}
			
			LevelRoom pokujBossa = LevelGenerator.Instance.GameMap.PobierzBossFightRoom();
			Vector3 pozycja = (Vector3)pokujBossa.RoomRect.Center;
			pozycja = GameHelper.PixelToUnit(pozycja);
			pozycja.z = ZMenager.Instance.Z_2;
			GameObject go = ObjectPoolManager.CreatePooled(Portal, pozycja, Quaternion.identity, EPoolOptions.DontUsePool);
		}
		
		/// <summary>
		/// True once the boss has reached or passed the given phase, so phase 2 keeps the phase 1
		/// attacks active as well.
		/// </summary>
		private bool IsFaza(int _Faza)
		{	
			if (FazaBosa >= _Faza)
			{
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Strict percentage test. With 300 of 1000 HP the value is 30, so HpUnder(40) is true and
		/// HpUnder(30) is false.
		/// </summary>
		public bool HpUnder(float _Procent, float _MaxHp, float _CurrentHP)
		{
			float a = 100f * _CurrentHP / _MaxHp;
			if (a < _Procent)
			{
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Returns a random element, or null for a null or empty list.
		/// </summary>
		public Transform RandomFromList(List<Transform> _Lista)
		{
			if (_Lista == null)
			{
				return null;
			}
			
			if (_Lista.Count == 0)
			{
				return null;
			}
			
			int rand = Random.Range(0, _Lista.Count);
			return _Lista[rand];
		}
		
		public GameObject RandomFromList(List<GameObject> _Lista)
		{
			if (_Lista == null)
			{
				return null;
			}
			
			if (_Lista.Count == 0)
			{
				return null;
			}
			
			int rand = Random.Range(0, _Lista.Count);
			return _Lista[rand];
		}
		
		/// <summary>
		/// Returns a random direction and a point along it, at the same distance from the boss as
		/// Celownik. This puts thrown stones on a circle around the boss.
		/// </summary>
		public void GetLPK(out Vector3 _Pozycja, out Vector3 _Kierunek)
		{
			Vector3 p = Pozycja.position;
			p.z = 0;
			Vector3 c = Celownik.position;
			c.z = 0;
			float dystCelownika = Vector3.Distance(c, p);
			Vector3 kier = (Vector3)GameHelper.LosowyKierunek360();
			Vector3 pozycja = p + dystCelownika * kier;
			_Pozycja = pozycja;
			_Kierunek = kier;
		}
		
		/// <summary>
		/// Picks a melee skill by weight. Podstawowy here only marks that an attack exists;
		/// SkilBliski tells the attack handler to read ChodzacySkile.
		/// </summary>
		public void LosujAtakiBliskie()
		{
			Vector3 graczPosition = PlayerPosition.position;
			graczPosition.z = 0f;
			
			Vector3 enemyPosition = Pozycja.position;
			enemyPosition.z = 0f;
			
			if (ChodzacySkile != null && ChodzacySkile.Length > 0)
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
		/// For each threshold i in FazyHp, life below that percentage raises the phase to at least
		/// i + 1. With thresholds [70, 40] and 50% HP, the phase becomes 1. The phase number comes
		/// from the list position, not from the threshold value, and it never drops when life is
		/// restored.
		/// </summary>
		private void SterujFazomBosa()
		{
			for (int i = 0; i < FazyHP.FazyHp.Count; i++)
			{
				int wartosFazy = FazyHP.FazyHp[i];
				bool procentHp = HpUnder(wartosFazy, (int)Kontroler.Statystyki.Zycie.FixedWartosc, Kontroler.Statystyki.WartoscZycia);
				if (procentHp && (i + 1) > FazaBosa)
				{
					FazaBosa = i + 1;
				}
			}
		}

		/// <summary>
		/// Runs once per physics step: it updates the phase first, then the handler for the current
		/// Status.
		/// </summary>
		public void ALPotworStrzelajacy()
		{
			SterujFazomBosa();
			
			if (Status == EPotworStatus.Stanie)
			{
				PotworStzrlajacyStanie();
			}
			else if (Status == EPotworStatus.Chodzenie)
			{
				PotworStzrelajacyChodzenie();
			}
			else if (Status == EPotworStatus.Atak)
			{
				PotworStrzlajacyAtak();
			}
		}

		/// <summary>
		/// Standing handler: the boss holds still, and this leads either to walking or to an
		/// attack.
		/// </summary>
		private void PotworStzrlajacyStanie()
		{
			Vector3 graczPosition = PlayerPosition.position;
			graczPosition.z = 0f;
			
			Cialo.velocity = Vector2.zero;
			
			// An aggressive boss does not stand; it switches to walking at once. If the aggression
			// time has run out, it also drops aggression and forces a new wandering path. The
			// checks below still run in this step, so a hit can still turn this into an attack.
			if (PostawaAgresywna && !BossTylkoStoi)
			{
				if (BierzacyCzasAgresywny > CzasAgresywny)
				{
					PostawaAgresywna = false;
					BierzacyPunkt = Sciezka.vectorPath.Count;
					ObslugujSCiezke();
				}
				
				LosujCzasStania();
				Status = EPotworStatus.Chodzenie;
				BierzacyCzas = 0f;
			}
			
			
			if (BierzacyCzas > AktualnyCzasStania && !PostawaAgresywna && !BossTylkoStoi )
			{
				LosujCzasStania();
				Status = EPotworStatus.Chodzenie;
				BierzacyCzas = 0f;
			}
			else if (Dostalem && !BossTylkoStoiIgnoreDostania)
			{
				LosujCzasStania();
				LosujAtaki();
				Status = EPotworStatus.Atak;
				PostawaAgresywna = true;
				Dostalem = false;
				BierzacyCzas = 0f;
				PozycjaStrzalu = graczPosition;
			}
			else
			{
				// Any hit not acted on here is forgotten, so it cannot trigger an attack later.
				Dostalem = false;
			}
			
			Animacja.SetFloat("AnStanie", Animacja_Stanie);
			Animacja.SetFloat("Predkosc", 0f);
		}

		/// <summary>
		/// Walking AI used when PotworScigajacy is false: it decides where to path and when to
		/// attack, but does not move the body.
		/// </summary>
		private void NormalneChodzenie()
		{
			Vector3 graczPosition = PlayerPosition.position;
			graczPosition.z = 0f;
			
			Vector3 enemyPosition = Pozycja.position;
			enemyPosition.z = 0f;
			
			float dystanNaAtak = Vector3.Distance(graczPosition, enemyPosition);
			if (!PostawaAgresywna || Agresywnosc == EAgresywnosc.Glupi)
			{
				ObslugujSCiezke();
				PostawaAgresywna = false;
			}
			else
			{
				// Chasing starts when the player is at DystansStrzalu (9) or farther, and stops at
				// DystansZblirzenia (6) or closer. The gap between the two distances keeps the
				// boss from switching mode every step.
				if (dystanNaAtak >= DystansStrzalu && !ScigamGracza)
				{
					ScigamGracza = true;
					if (Sciezka != null) BierzacyPunkt = Sciezka.vectorPath.Count;
					ObslugujSCiezkeNaGracza();
					DystansPrzedSciganiem = dystanNaAtak;
					PozycjaGraczaPrzedSciganiem = graczPosition;
				}
				else if (dystanNaAtak <= DystansZblirzenia && ScigamGracza)
				{
					ScigamGracza = false;
					if (Sciezka != null) BierzacyPunkt = Sciezka.vectorPath.Count;
					ObslugujSCiezke();
				}
				else if (!ScigamGracza)
				{
					ObslugujSCiezke();
				}
				
				// While chasing, if the player has moved more than DystansZblirzenia minus 1 (5
				// units) from the point the chase path was aimed at, the boss forces a new path
				// toward them.
				if (ScigamGracza)
				{
					float roznica = Vector3.Distance(graczPosition, PozycjaGraczaPrzedSciganiem);
					if (roznica > (DystansZblirzenia-1))
					{
						if (Sciezka != null) BierzacyPunkt = Sciezka.vectorPath.Count;
						ObslugujSCiezkeNaGracza();
						DystansPrzedSciganiem = dystanNaAtak;
						PozycjaGraczaPrzedSciganiem = graczPosition;
					}
					ObslugujSCiezkeNaGracza();
				}
			}
			
			// A Stchorzliwy boss gives up aggression after CzasAgresywny seconds and goes back to
			// wandering.
			if (Agresywnosc == EAgresywnosc.Stchorzliwy)
			{
				if (PostawaAgresywna)
				{
					if (BierzacyCzasAgresywny > CzasAgresywny)
					{
						PostawaAgresywna = false;
						if (Sciezka != null) BierzacyPunkt = Sciezka.vectorPath.Count;
						ObslugujSCiezke();
					}
				}	
			}
			
			// An attack needs the player within DystansStrzalu and CzasStrzalu past the interval
			// for the current stance. An Agresywny boss becomes aggressive after its first attack.
			if (PostawaAgresywna)
			{
				if (dystanNaAtak < DystansStrzalu && CzasStrzalu > Kontroler.Statystyki.OdstepAtakuAgresywny.FixedWartosc)
				{
					LosujCzasChodzenia();
					LosujAtaki();
					Status = EPotworStatus.Atak;
					PozycjaStrzalu = graczPosition;
				}
			}
			else
			{
				if (dystanNaAtak < DystansStrzalu && CzasStrzalu > Kontroler.Statystyki.OdstepAtaku.FixedWartosc)
				{
					LosujCzasChodzenia();
					LosujAtaki();
					Status = EPotworStatus.Atak;
					PozycjaStrzalu = graczPosition;
					
					if (Agresywnosc == EAgresywnosc.Agresywny)
					{
						PostawaAgresywna = true;
					}
				}
			}
			
			// Walk time runs out only for a boss that is not aggressive and not BossTylkoChodzi. A
			// hit during walking rolls SzansaNaOddanieCiosu for an immediate reply, and it makes
			// the boss aggressive either way.
			if (BierzacyCzas > AktualnyCzasChdzenia && !PostawaAgresywna && !BossTylkoChodzi)
			{
				LosujCzasChodzenia();
				Status = EPotworStatus.Stanie;
				BierzacyCzas = 0f;
				Dostalem = false;
			}
			else if (Dostalem)
			{
				bool mozna = GameHelper.SzansaProcentowa(Kontroler.Statystyki.SzansaNaOddanieCiosu.FixedWartosc);
				if (mozna)
				{
					LosujCzasChodzenia();
					LosujAtaki();
					Status = EPotworStatus.Atak;
					PozycjaStrzalu = graczPosition;
				}
				
				PostawaAgresywna = true;
				Dostalem = false;
			}
		}
		
		/// <summary>
		/// Chasing AI used when PotworScigajacy is true: it keeps pathing straight at the player
		/// and picks melee when in reach, ranged otherwise.
		/// </summary>
		private void PotworChodzacyNormalnie()
		{
			Vector3 graczPosition = PlayerPosition.position;
			graczPosition.z = 0f;
			
			Vector3 enemyPosition = Pozycja.position;
			enemyPosition.z = 0f;
			
			float dystanNaAtak = Vector3.Distance(graczPosition, enemyPosition);
			if (dystanNaAtak <= DystansAktywacji)
			{
				PostawaAgresywna = true;
			}
			
			// From here on, aggression is on for every call, whatever the distance test above
			// found.
			PostawaAgresywna = true;
			
			float miejsceResetu = PromienKilizji + STALA_GRACZA;
			if (!PostawaAgresywna)
			{
				ObslugujSCiezke();
				ScigamGracza = true;
			}
			else
			{
				// Outside reach, the direct path is forced to refresh at most every
				// CzasSzukaniaSciezki (1.1 s). The call below also renews it whenever it is used
				// up.
				if (dystanNaAtak > miejsceResetu)
				{
					float roznica = Vector3.Distance(PozycjaGraczaPrzedSciganiem, graczPosition);
					ScigamGracza = true;
					if (AktualnyCzasSzukaniaSciezki > CzasSzukaniaSciezki)
					{
						ObslugujSCiezkeNaGracza(true);
						DystansPrzedSciganiem = dystanNaAtak;
						PozycjaGraczaPrzedSciganiem = graczPosition;
						AktualnyCzasSzukaniaSciezki = 0f ;
					}
				}
				
				if (dystanNaAtak < miejsceResetu)
				{
					ScigamGracza = false;
				}
				ObslugujSCiezkeNaGracza(false);
			}
			
			if (PostawaAgresywna)
			{
				// Melee comes first: within reach and after OdstepBiciaZBliska (1.2 s) since the
				// last attack. Otherwise a ranged attack starts within DystansStrzalu once the
				// aggressive interval has passed.
				if (dystanNaAtak <= miejsceResetu && CzasStrzalu > OdstepBiciaZBliska)
				{
					SkilBliski = true;
					LosujCzasChodzenia();
					LosujAtakiBliskie();
					Status = EPotworStatus.Atak;
					PozycjaStrzalu = graczPosition;
				}
				else if (dystanNaAtak < DystansStrzalu && CzasStrzalu > Kontroler.Statystyki.OdstepAtakuAgresywny.FixedWartosc)
				{
					LosujCzasChodzenia();
					LosujAtaki();
					Status = EPotworStatus.Atak;
					PozycjaStrzalu = graczPosition;
				}
			}
		}
		
		/// <summary>
		/// Walking step: runs the AI, then the timed specials, then moves the body along the path.
		/// </summary>
		private void PotworStzrelajacyChodzenie()
		{
			Vector3 graczPosition = PlayerPosition.position;
			graczPosition.z = 0f;
			
			Vector3 nasPozycja = Pozycja.position;
			nasPozycja.z = 0f;
			
			float dystanNaAtak = Vector3.Distance(graczPosition, nasPozycja);
			
			if (!PotworScigajacy)
			{
				NormalneChodzenie();	
			}
			else
			{
				PotworChodzacyNormalnie();
			}
			
			
			if (Sciezka == null)
			{
				return;
			}
			
			List<Vector3> vp = Sciezka.vectorPath;
			// A used-up path stops the body and skips this step's stones, specials and movement.
			if (BierzacyPunkt >= vp.Count)
			{
				Cialo.velocity = Vector2.zero;
				return;
			}
			
			// A one-point path gets the current position put in front of it, so that index 1 is
			// the real target.
			if (vp.Count == 1)
			{
				vp.Insert(0, nasPozycja);
			}
			
			if (BierzacyPunkt >= vp.Count)
			{
				BierzacyPunkt = vp.Count-1;
			}
			// Index 0 is the node the path started from, so following begins at index 1.
			if (BierzacyPunkt <= 1)
			{
				BierzacyPunkt = 1;
			}
			
			// While fewer buffing elements exist than MaxKamieni, this timer throws 1 to 3 stones
			// (the integer range excludes 4) at random points around the boss. Each throw ends
			// with ZakonczStrzal, which resets the attack cooldown.
			if (GameGlobal.Licznik_BossElementBufujacy < MaxKamieni)
			{
				LicznikKamienia.CurrentValue += Time.deltaTime;
				if (LicznikKamienia.IsRedy)
				{
					int ile = Random.Range(1, 4);
					OverrideDzwiekAtaku = KamienZucany.DzwiekAtaku;
					PlayAttackAnimation();
					for (int i = 0; i < ile; i++)
					{
						Vector3 pos = Vector3.zero;
						Vector3 kier = Vector3.zero;
						GetLPK(out pos, out kier);
						SpawnujPocisk(KamienZucany, pos, kier, true);
					}
					ZakonczStrzal();
					LicznikKamienia.CurrentValue = 0f;
				}
			}
			
			// Phase 1 adds a falling-stone special, aimed at the player's position at the moment
			// it fires. It overrides whatever Status the AI set in this step.
			if (IsFaza(1))
			{
				LicznikKamienSpadajacy.CurrentValue += Time.deltaTime;
				if (LicznikKamienSpadajacy.IsRedy)
				{
					LosujAtakSpecjalny(KamienSpadajacy, 1);
					Status = EPotworStatus.Atak;
					BierzacyCzas = 0f;
					PozycjaStrzalu = PlayerControler.Instance.transform.position;
					PozycjaStrzalu.z = 0f;
					LicznikKamienSpadajacy.CurrentValue = 0f;
				}
			}
			
			// Phase 2 adds a thrown-monster special. This also resets the falling-stone timer, so
			// the two specials do not fire back to back.
			if (IsFaza(2))
			{
				LicznikPotworZucany.CurrentValue += Time.deltaTime;
				if (LicznikPotworZucany.IsRedy)
				{
					LosujAtakSpecjalny(PotworZucany, 1);
					Status = EPotworStatus.Atak;
					BierzacyCzas = 0f;
					PozycjaStrzalu = PlayerControler.Instance.transform.position;
					PozycjaStrzalu.z = 0f;
					LicznikKamienSpadajacy.CurrentValue = 0f;
					LicznikPotworZucany.CurrentValue = 0f;
				}
			}
			
			// The non-chasing mode moves at full speed toward the waypoint and advances once it is
			// within PromienKilizji. Reaching a waypoint also resets the stuck timer.
			if (!PotworScigajacy)
			{
				Vector3 poPunkcie = Sciezka.vectorPath[BierzacyPunkt];
				poPunkcie.z = 0f;
				Vector3 kier = (poPunkcie - nasPozycja).normalized;
				ObrucPotwora(kier);
				
				kier = kier * Kontroler.Statystyki.Predkosc.FixedWartosc;
				kier.z = 0f;
				Cialo.velocity = kier;
				
				float dyst = Vector3.Distance(nasPozycja, poPunkcie);
				if (dyst < PromienKilizji)
				{
					BierzacyPunkt = BierzacyPunkt + 1;
					StuckCurrentTime = 0f;
				}
				
				Animacja.SetFloat("AnBieg", Animacja_Bieg);
				Animacja.SetFloat("Predkosc", 1f);
				ImStuck();
			}
			else
			{
				// Chasing speed is scaled by VelTru, so the boss accelerates after each pause.
				if (ScigamGracza)
				{
					Vector3 poPunkcie = Sciezka.vectorPath[BierzacyPunkt];
					poPunkcie.z = 0f;
					Vector3 kier = (poPunkcie - nasPozycja).normalized;
					ObrucPotwora(kier);
					
					kier = kier * Kontroler.Statystyki.Predkosc.FixedWartosc;
					kier.z = 0f;
					Cialo.velocity = kier * VelTru;
					
					float dyst = Vector3.Distance(nasPozycja, poPunkcie);
					if (dyst <= PromienKilizji)
					{
						BierzacyPunkt = BierzacyPunkt + 1;
						StuckCurrentTime = 0f;
					}
					Animacja.SetFloat("Predkosc", 1f);
					ImStuck();
				}
				else
				{
					Animacja.SetFloat("Predkosc", 0f);
					Vector3 kieru = (graczPosition - nasPozycja).normalized;
					ObrucPotwora(kieru);
					
					Cialo.velocity = Vector2.zero;
					CuTru = 0f;
				}
			}
		}
		
		/// <summary>
		/// Counts time without reaching a waypoint; after StuckMaxTime (10 s) it marks the path as
		/// used up and requests a new wandering path.
		/// </summary>
		private void ImStuck()
		{
			StuckCurrentTime += Time.deltaTime;
			if (StuckCurrentTime >= StuckMaxTime)
			{
				StuckCurrentTime = 0;
				BierzacyPunkt = Sciezka.vectorPath.Count;
				ObslugujSCiezke();
				
				GameConsole.LogWarrning("Monster Strzlajacy - wychodze ze stacku");
			}
		}

		/// <summary>
		/// Attack step, repeated every physics step until the chosen attack calls ZakonczStrzal.
		/// </summary>
		private void PotworStrzlajacyAtak()
		{
			if (SkilBliski)
			{
				MonsterChozdacySkil skilBliski = null;
				skilBliski = ChodzacySkile[IndexAtaku];
				if (skilBliski == null)
				{
					ZakonczStrzal();
					return;
				}
				OverrideDzwiekAtaku = skilBliski.DzwiekAtaku;
				AtakZBliska(skilBliski);
				return;
			}
			
			
		
			
            MonsterSkil skil = null;
			Vector3 miejsceStrzalu = PlayerPosition.position;
			if (TypSkila == EMonsterSkillTYpe.Podstawowy)
			{
				skil = SkilePostawowe[IndexAtaku];
			}
			else if (TypSkila == EMonsterSkillTYpe.Alternatywny)
			{
				skil = SkileAlternatywne[IndexAtaku];
			}
			else if (TypSkila == EMonsterSkillTYpe.SkilSpecjalny)
			{
				skil = SkilSpecjalny;
				miejsceStrzalu = PozycjaStrzalu;
			}
			
			// BrakAtaku, or a skill that is missing, ends the attack without firing.
			if (skil == null)
			{
				ZakonczStrzal();
				return;
			}
			
			OverrideDzwiekAtaku = skil.DzwiekAtaku;
			switch(skil.RodzajAtaku)
			{
				case ERodzajAtakuPotwora.Pojedynczy:
					AtakPojedynczy(skil, miejsceStrzalu);
					break;
				case ERodzajAtakuPotwora.Potrujny:
					AtakPotrujny(skil, miejsceStrzalu);
					break;	
				case ERodzajAtakuPotwora.LosowyKierunek:
					LosowyAtaak(skil, miejsceStrzalu);
					break;
				case ERodzajAtakuPotwora.CzteryStrony:
					CzteryStrony(skil, miejsceStrzalu);
					break;
				case ERodzajAtakuPotwora.OsiemStron:
					OsiemStron(skil, miejsceStrzalu);
					break;
			}
		
		}
		
		/// <summary>
		/// Sets the attack animation unless IgnorujAnimacjeAtaku is on. It plays the skill's own
		/// sound if one is set, otherwise a sound from DzwiekiAtaku.
		/// </summary>
		private void PlayAttackAnimation()
		{
			if (!IgnorujAnimacjeAtaku)
			{
				Animacja.SetFloat("AnAtak", Animacja_Atak);
				Animacja.SetTrigger("Attack");
			}
			
			if (OverrideDzwiekAtaku != null)
			{
				GameSounds.PlaySound(OverrideDzwiekAtaku, Pozycja.position, false);
			}
			else
			{
				GameSounds.PlaySound(DzwiekiAtaku, Pozycja.position, false);
			}	
		}
		
		/// <summary>
		/// Melee: stops the boss and turns it toward PozycjaStrzalu. Once facing, it spawns the
		/// effect, deals the damage and ends the attack. UzyjNaGraczu skills place the effect on
		/// the player instead of at Celownik.
		/// </summary>
		private void AtakZBliska( MonsterChozdacySkil _Skil)
		{
			Vector3 graczPosition = PlayerPosition.position;
			graczPosition.z = 0f;
			
			Vector3 enemyPosition = Pozycja.position;
			enemyPosition.z = 0f;
			Cialo.velocity = Vector2.zero;
			
			float odleglosc = Vector3.Distance(graczPosition, enemyPosition);
			Vector3 kierunek = PozycjaStrzalu - enemyPosition;
			kierunek = kierunek.normalized;
			Vector3 pozycjaStrzalu = Celownik.position;
			if (_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
			{
				pozycjaStrzalu = graczPosition;
			}
			bool ajm = false;
			if (ObrucPotworaDoStrzalu(kierunek) && !ajm)
			{	
				SpawnujAtak(_Skil, pozycjaStrzalu, kierunek);
				PozycjaStrzalu = graczPosition;
				PlayAttackAnimation();
				ajm = true;
			}
			
			if (ajm)
			{
				ZakonczStrzal();
			}
		}
		
		/// <summary>
		/// Spawns the melee effect and sends the damage straight to the player object, so the hit
		/// lands wherever the effect appears. Damage is scaled by difficulty, then raised by the
		/// damage-increase stat, then lowered by the reduction stat, which is applied to the
		/// already raised value.
		/// </summary>
		private void SpawnujAtak(MonsterChozdacySkil _Skil, Vector3 _Pozycja, Vector3 _Kierunek)
		{
			GameObject spawner = ObjectPoolManager.CreatePooled(_Skil.Spawner, _Pozycja, 
				Quaternion.identity, EPoolOptions.DontUsePool);
			
			float dmg = TrudnoscMenager.Instance.ObliczDMGPotwora(_Skil.Obrazenia);
			dmg += GameHelper.WartoscProcentowaZLiczby(dmg, Kontroler.Statystyki.ZwiekszenieObrazen.FixedWartosc);
			dmg -= GameHelper.WartoscProcentowaZLiczby(dmg, Kontroler.Statystyki.ZmniejszenieObrazen.FixedWartosc);
			
			Event_ApplyDmg ev = new Event_ApplyDmg((int)dmg, EDamageTYpe.Bezposrednie, EZadajacyObrazenia.Potwor);
			ev.ZadajacyObrazenia = gameObject;
			PlayerControler.Instance.gameObject.BroadcastMessage("OnApplyDamage", ev,
					SendMessageOptions.DontRequireReceiver);
		}
		
		/// <summary>
		/// Burst of single shots. Each step lowers the shot gap, and once the boss is facing the
		/// target and the gap has elapsed, one projectile fires and the gap becomes
		/// OdstepAtauDodatkowego (0.3 s). A burst of 3 therefore takes at least 0.6 s after its
		/// first shot.
		/// </summary>
		private void AtakPojedynczy(MonsterSkil _Skil, Vector3 _Target)
		{
			Vector3 graczPosition = _Target;
			graczPosition.z = 0f;
			
			Vector3 enemyPosition = Pozycja.position;
			enemyPosition.z = 0f;
			Cialo.velocity = Vector2.zero;
			
			float odleglosc = Vector3.Distance(graczPosition, enemyPosition);
			
			BierzacyCzasOdstepuAtakuDodatkowego -= Time.deltaTime;
			Vector3 kierunek = PozycjaStrzalu - enemyPosition;
			kierunek = kierunek.normalized;
			Vector3 pozycjaStrzalu = Celownik.position;
			if (_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
			{
				pozycjaStrzalu = graczPosition;
			}
			bool ajm = false;			
			if (_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
			{
				if (ObrucPotworaDoStrzalu(kierunek) && BierzacyCzasOdstepuAtakuDodatkowego <= 0f && !ajm)
				{
					float odl = Vector3.Distance(graczPosition, PozycjaStrzalu);
					// If the player is still within 1.5 units of the aimed point but more than 4
					// units from the boss, the shot goes straight at the player instead.
					if (odl < 1.5f && odleglosc > 4f)
					{
						kierunek = (graczPosition - enemyPosition).normalized;
					}
					SpawnujPocisk(_Skil, pozycjaStrzalu, kierunek, true);
					// Each shot re-aims at the player's current spot, so later shots in the burst
					// follow their movement.
					PozycjaStrzalu = graczPosition;
					NumerAtaku += 1;
					BierzacyCzasOdstepuAtakuDodatkowego = OdstepAtauDodatkowego;
					PlayAttackAnimation();
				}
			}
			else
			{
				if (ObrucPotworaDoStrzalu(kierunek))
				{
					ajm = true;
					SpawnujPocisk(_Skil, pozycjaStrzalu, kierunek, true);
					PlayAttackAnimation();
				}
			}
			
			if (NumerAtaku >= AktualnaIloscAtakowDodatkowych || ajm)
			{
				ZakonczStrzal();
			}
		}
		
		/// <summary>
		/// Fires three projectiles at once, at the Celownik angle and 15 degrees to either side;
		/// only the centre one shows the casting effect. Setting the shot count to 1 makes one
		/// volley end the attack, whatever burst size was rolled.
		/// </summary>
		private void AtakPotrujny(MonsterSkil _Skil, Vector3 _Target)
		{
			Vector3 graczPosition = _Target;
			graczPosition.z = 0f;
			
			Vector3 enemyPosition = Pozycja.position;
			enemyPosition.z = 0f;
			Cialo.velocity = Vector2.zero;
			
			float odleglosc = Vector3.Distance(graczPosition, enemyPosition);
			
			Vector3 kierunek = PozycjaStrzalu - enemyPosition;
			kierunek = kierunek.normalized;
			Vector3 pozycjaStrzalu = Celownik.position;
			float rotacja = Celownik.rotation.eulerAngles.z;
			if (_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
			{
				pozycjaStrzalu = graczPosition;
			}
			
			bool ajm = false;
			if (_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
			{
				if (ObrucPotworaDoStrzalu(kierunek) && !ajm)
				{
					Vector3 k1 = (Vector3)GameHelper.KierunekZKonta(rotacja);
					Vector3 k2 = (Vector3)GameHelper.KierunekZKonta(rotacja-15);
					Vector3 k3 = (Vector3)GameHelper.KierunekZKonta(rotacja+15);
					
					SpawnujPocisk(_Skil, pozycjaStrzalu, k2, false);
					SpawnujPocisk(_Skil, pozycjaStrzalu, k1, true);
					SpawnujPocisk(_Skil, pozycjaStrzalu, k3, false);
					
					PlayAttackAnimation();
					
					NumerAtaku += 1;
					AktualnaIloscAtakowDodatkowych = 1;
				}
			}
			else
			{
				if (ObrucPotworaDoStrzalu(kierunek))
				{
					ajm = true;
					SpawnujPocisk(_Skil, pozycjaStrzalu, kierunek, true);
					PlayAttackAnimation();
				}
			}
			
			if (NumerAtaku >= AktualnaIloscAtakowDodatkowych || ajm)
			{
				ZakonczStrzal();
			}
		}
		
		/// <summary>
		/// Works like AtakPojedynczy. When a projectile burst finishes, one more projectile is
		/// fired in a random direction without the casting effect.
		/// </summary>
		private void LosowyAtaak(MonsterSkil _Skil, Vector3 _Target)
		{
			Vector3 graczPosition = _Target;
			graczPosition.z = 0f;
			
			Vector3 enemyPosition = Pozycja.position;
			enemyPosition.z = 0f;
			Cialo.velocity = Vector2.zero;
			
			float odleglosc = Vector3.Distance(graczPosition, enemyPosition);
			BierzacyCzasOdstepuAtakuDodatkowego -= Time.deltaTime;
			Vector3 kierunek = PozycjaStrzalu - enemyPosition;
			kierunek = kierunek.normalized;
			Vector3 pozycjaStrzalu = Celownik.position;
			
			
				
			if (_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
			{
				pozycjaStrzalu = graczPosition;
			}
			
			bool ajm = false;			
			if (_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
			{
				if (ObrucPotworaDoStrzalu(kierunek) && BierzacyCzasOdstepuAtakuDodatkowego <= 0f && !ajm)
				{
					float odl = Vector3.Distance(graczPosition, PozycjaStrzalu);
					if (odl < 1.5f && odleglosc > 4f)
					{
						kierunek = (graczPosition - enemyPosition).normalized;
					}
				
					SpawnujPocisk(_Skil, pozycjaStrzalu, kierunek, true);
					PozycjaStrzalu = graczPosition;
					NumerAtaku += 1;
					BierzacyCzasOdstepuAtakuDodatkowego = OdstepAtauDodatkowego;
					PlayAttackAnimation();
				}
			}
			else
			{
				if (ObrucPotworaDoStrzalu(kierunek))
				{
					ajm = true;
					SpawnujPocisk(_Skil, pozycjaStrzalu, kierunek, true);
					PlayAttackAnimation();
				}
			}
			
			if (NumerAtaku >= AktualnaIloscAtakowDodatkowych || ajm)
			{
				if (!ajm)
				{
					Vector3 k = (Vector3)GameHelper.LosowyKierunek360();
					SpawnujPocisk(_Skil, pozycjaStrzalu, k, false);
				}
				
				ZakonczStrzal();
			}
		}
		
		/// <summary>
		/// Four projectiles 90 degrees apart, based on Celownik's angle, each starting on the
		/// circle through Celownik around the boss. An angle of 30 gives 30, 210, -60 and 120; only
		/// the -90 one shows the casting effect.
		/// </summary>
		private void CzteryStrony(MonsterSkil _Skil, Vector3 _Target)
		{
			Vector3 graczPosition = _Target;
			graczPosition.z = 0f;
			
			Vector3 enemyPosition = Pozycja.position;
			enemyPosition.z = 0f;
			Cialo.velocity = Vector2.zero;
			
			float odleglosc = Vector3.Distance(graczPosition, enemyPosition);
			
			Vector3 kierunek = PozycjaStrzalu - enemyPosition;
			kierunek = kierunek.normalized;
			Vector3 pozycjaStrzalu = Celownik.position;
			float odlCel = Vector3.Distance(pozycjaStrzalu, enemyPosition);
			float rotacja = Celownik.rotation.eulerAngles.z;
			
			if (_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
			{
				pozycjaStrzalu = graczPosition;
			}
			
			bool ajm = false;
			if (_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
			{
				if (ObrucPotworaDoStrzalu(kierunek) && !ajm)
				{
					Vector3 k1 = (Vector3)GameHelper.KierunekZKonta(rotacja);
					Vector3 k2 = (Vector3)GameHelper.KierunekZKonta(rotacja+180);
					Vector3 k3 = (Vector3)GameHelper.KierunekZKonta(rotacja-90);
					Vector3 k4 = (Vector3)GameHelper.KierunekZKonta(rotacja+90);
					
					SpawnujPocisk(_Skil, enemyPosition + odlCel * k1, k1, false);
					SpawnujPocisk(_Skil, enemyPosition + odlCel * k2, k2, false);
					SpawnujPocisk(_Skil, enemyPosition + odlCel * k3, k3, true);
					SpawnujPocisk(_Skil, enemyPosition + odlCel * k4, k4, false);
					
					PlayAttackAnimation();
					
					NumerAtaku += 1;
					AktualnaIloscAtakowDodatkowych = 1;
				}
			}
			else
			{
				if (ObrucPotworaDoStrzalu(kierunek))
				{
					ajm = true;
					SpawnujPocisk(_Skil, pozycjaStrzalu, kierunek, true);
					PlayAttackAnimation();
				}
			}
			
			if (NumerAtaku >= AktualnaIloscAtakowDodatkowych || ajm)
			{
				ZakonczStrzal();
			}
		}
		
		/// <summary>
		/// Eight-way volley: the four from CzteryStrony plus the diagonals at ±45 and ±135 degrees.
		/// OnApplyDamage also fires it as the instant counter volley.
		/// </summary>
		private void OsiemStron(MonsterSkil _Skil, Vector3 _Target)
		{
			Vector3 graczPosition = _Target;
			graczPosition.z = 0f;
			
			Vector3 enemyPosition = Pozycja.position;
			enemyPosition.z = 0f;
			Cialo.velocity = Vector2.zero;
			
			float odleglosc = Vector3.Distance(graczPosition, enemyPosition);
			
			Vector3 kierunek = PozycjaStrzalu - enemyPosition;
			kierunek = kierunek.normalized;
			Vector3 pozycjaStrzalu = Celownik.position;
			float odlCel = Vector3.Distance(pozycjaStrzalu, enemyPosition);
			float rotacja = Celownik.rotation.eulerAngles.z;
			
			if (_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
			{
				pozycjaStrzalu = graczPosition;
			}
			
			bool ajm = false;
			if (_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
			{
				if (ObrucPotworaDoStrzalu(kierunek) && !ajm)
				{
					Vector3 k1 = (Vector3)GameHelper.KierunekZKonta(rotacja);
					Vector3 k2 = (Vector3)GameHelper.KierunekZKonta(rotacja+180);
					Vector3 k3 = (Vector3)GameHelper.KierunekZKonta(rotacja-90);
					Vector3 k4 = (Vector3)GameHelper.KierunekZKonta(rotacja+90);
					
					SpawnujPocisk(_Skil, enemyPosition + odlCel * k1, k1, false);
					SpawnujPocisk(_Skil, enemyPosition + odlCel * k2, k2, false);
					SpawnujPocisk(_Skil, enemyPosition + odlCel * k3, k3, true);
					SpawnujPocisk(_Skil, enemyPosition + odlCel * k4, k4, false);
					
					
					Vector3 k12 = (Vector3)GameHelper.KierunekZKonta(rotacja + 45);
					Vector3 k22 = (Vector3)GameHelper.KierunekZKonta(rotacja+135);
					Vector3 k32 = (Vector3)GameHelper.KierunekZKonta(rotacja-45);
					Vector3 k42 = (Vector3)GameHelper.KierunekZKonta(rotacja-135);
					
					SpawnujPocisk(_Skil, enemyPosition + odlCel * k12, k12, false);
					SpawnujPocisk(_Skil, enemyPosition + odlCel * k22, k22, false);
					SpawnujPocisk(_Skil, enemyPosition + odlCel * k32, k32, false);
					SpawnujPocisk(_Skil, enemyPosition + odlCel * k42, k42, false);
					
					PlayAttackAnimation();
					
					NumerAtaku += 1;
					AktualnaIloscAtakowDodatkowych = 1;
				}
			}
			else
			{
				if (ObrucPotworaDoStrzalu(kierunek))
				{
					ajm = true;
					SpawnujPocisk(_Skil, pozycjaStrzalu, kierunek, true);
					PlayAttackAnimation();
				}
			}
			
			if (NumerAtaku >= AktualnaIloscAtakowDodatkowych || ajm)
			{
				ZakonczStrzal();
			}
		}
		
		/// <summary>
		/// Ends any attack: it restarts the attack cooldown, returns to walking (or standing for
		/// BossTylkoStoi), and clears the per-attack overrides and the melee flag.
		/// </summary>
		private void ZakonczStrzal()
		{
			CzasStrzalu = 0f;
			if (!BossTylkoStoi)
			{
				Status = EPotworStatus.Chodzenie;
			}
			else
			{
				Status = EPotworStatus.Stanie;
			}
			
			BierzacyCzasOdstepuAtakuDodatkowego = 0f;
			Animacja_Atak = 0f;
			OverrideDzwiekAtaku = null;
			IgnorujObrutAtaku = false;
			IgnorujAnimacjeAtaku = false;
			SkilBliski = false;
		}
		
		/// <summary>
		/// Spawns one skill object at a random depth and configures it according to its attack
		/// type. Damage and minimum damage use the same difficulty and stat scaling as melee and
		/// are never below 1. SpawnObiektu types are left as spawned, and ElementZucany only
		/// receives a direction.
		/// </summary>
		private GameObject SpawnujPocisk(MonsterSkil _Skil, Vector3 _Pozycja, Vector3 _Kierunek, bool _PokazZucanieCzaru)
		{
			Vector3 poz = _Pozycja;
			poz.z = ZMenager.Instance.Z_Random;
			
			GameObject spawner = ObjectPoolManager.CreatePooled(_Skil.Spawner, poz, 
				Quaternion.identity, EPoolOptions.DontUsePool);
			
			float dmg = TrudnoscMenager.Instance.ObliczDMGPotwora(_Skil.Obrazenia);
			float dmgMin = TrudnoscMenager.Instance.ObliczDMGMinimalnePotwora(_Skil.ObrazeniaMinimalne);
			dmg += GameHelper.WartoscProcentowaZLiczby(dmg, Kontroler.Statystyki.ZwiekszenieObrazen.FixedWartosc);
			dmg -= GameHelper.WartoscProcentowaZLiczby(dmg, Kontroler.Statystyki.ZmniejszenieObrazen.FixedWartosc);
			
			dmgMin += GameHelper.WartoscProcentowaZLiczby(dmgMin, Kontroler.Statystyki.ZwiekszenieObrazen.FixedWartosc);
			dmgMin -= GameHelper.WartoscProcentowaZLiczby(dmgMin, Kontroler.Statystyki.ZmniejszenieObrazen.FixedWartosc);
			
			if (dmg < 1f)
			{
				dmg = 1f;
			}
			
			if (dmgMin < 1f)
			{
				dmgMin = 1f;
			}
			
			switch (_Skil.TypAtaku)
			{
				case EPotworTypAtaku.PociskZwykly:
					MonsterBolt mb = spawner.GetComponent<MonsterBolt>();
					mb.Kierunek = _Kierunek;
					mb.Spawner = gameObject;
					mb.Obrazenia = dmg;
					break;
				case EPotworTypAtaku.PociskSpecjalny:
					MonsterBolt mb2 = spawner.GetComponent<MonsterBolt>();
					mb2.Kierunek = _Kierunek;
					mb2.Spawner = gameObject;
					mb2.Obrazenia = dmg;
					break;
				case EPotworTypAtaku.AoeZwykle:
					MonsterAoe monsterAoe = spawner.GetComponent<MonsterAoe>();
					monsterAoe.Spawner = gameObject;
					monsterAoe.Obrazenia = dmg;
					monsterAoe.MinimalneObrazenia = dmgMin;
					break;
				case EPotworTypAtaku.BombaZwykla:
					MonsterBomb monsterBomb = spawner.GetComponent<MonsterBomb>();
					monsterBomb.Spawner = gameObject;
					monsterBomb.Obrazenia = dmg;
					monsterBomb.MinimalneObrazenia = dmgMin;
					break;
				case EPotworTypAtaku.SpawnObiektu:
					break;	
				case EPotworTypAtaku.ElementZucany:
					MonsterElementZucany mez = spawner.GetComponent<MonsterElementZucany>();
					mez.Kierunek = _Kierunek;
					
					break;
			}
			
			// The casting effect components on the spawned object are pointed at the boss rather
			// than at the player.
			if (_PokazZucanieCzaru)
			{
				ZucanieCzaru[] lulek = spawner.GetComponents<ZucanieCzaru>();
				if (lulek != null && lulek.Length > 0)
				{
					for (int i = 0; i < lulek.Length; i++)
					{
						lulek[i].Obiekt = gameObject;
						lulek[i].ZucajNaGraczu = false;
					}
				}
			}
			
			return spawner;
		}
		
		/// <summary>
		/// Applies the percentage damage reduction, then subtracts armour flat. A negative result
		/// becomes 1, while exactly 0 stays 0; for example, 10 damage against 12 armour gives 1,
		/// and against 10 armour gives 0.
		/// </summary>
		private int RedukujObrazenia(float _Dmg)
		{
			float redukcja = _Dmg - GameHelper.WartoscProcentowaZLiczby(_Dmg, Kontroler.Statystyki.RedukcjaObrazen.FixedWartosc);
			float pancerz = redukcja - Kontroler.Statystyki.Pancerz.FixedWartosc;
			if (pancerz < 0)
			{
				pancerz = 1;
			}
			return (int) pancerz;
		}

		/// <summary>
		/// Receives damage, activates the boss on its first hit, and handles hurt and death
		/// effects.
		/// </summary>
		public void OnApplyDamage(Event_ApplyDmg _Dmg)
		{
			if (!IsAlive) return;
			if (!IsActive)
			{
				AutoActivate();
			}
			
			// Once more than one buffing element exists, any non-periodic hit has a
			// SzansaNaKontrAtak chance of an eight-way volley aimed at the player, fired at once
			// without turning. This check runs before IgnorujAtakiGracza is tested.
			if (GameGlobal.Licznik_BossElementBufujacy > 1 && _Dmg.TypObrazen != EDamageTYpe.Czasowe)
			{
				bool czyRobic = GameHelper.SzansaProcentowa(SzansaNaKontrAtak);
				if (czyRobic)
				{
					PozycjaStrzalu = PlayerControler.Instance.transform.position;
					PozycjaStrzalu.z = 0f;
					IgnorujObrutAtaku = true;
					OsiemStron(KontrAtak, PozycjaStrzalu);
				}
			}
			
			
			if (IgnorujAtakiGracza && _Dmg.KtoZadaalObrazenia == EZadajacyObrazenia.Gracz)
			{
				return;
			}
			
			// Only direct hits set Dostalem, which the stand and walk handlers read to reply.
			if (_Dmg.TypObrazen == EDamageTYpe.Bezposrednie)
			{
				Dostalem = true;
			}
			
			GameEvents.Broadcast<GameObject, Event_ApplyDmg>("Event_OnEnemyTakeDamage", gameObject, _Dmg);
			int noweZycie = (int)_Dmg.Obrazenia;
			// Percentage damage is taken from the boss's current life, not its maximum.
			if (_Dmg.ObrazeniaProcentowe)
			{
				noweZycie = (int)GameHelper.WartoscProcentowaZLiczby(Kontroler.Statystyki.WartoscZycia, _Dmg.Obrazenia);
			}
			noweZycie = RedukujObrazenia(noweZycie);
			Kontroler.Statystyki.WartoscZycia = Kontroler.Statystyki.WartoscZycia - noweZycie;
			if (_Dmg.IsCritical)
			{		
				LevelGui.LevelGUI.Instance.WyswietlTextCue(LangMenager.Instance.GetLangString("s_critical")+
					" " +noweZycie.ToString(), 2, transform.position, EGuiColorTextCue.CriticalZadany);
			}
			else
			{		
				LevelGui.LevelGUI.Instance.WyswietlTextCue(noweZycie.ToString(), transform.position,
					EGuiColorTextCue.ObrazeniaZadane);
			}

			// At zero life the boss is marked dead, so later hits are ignored, and a grey-tinted
			// corpse sprite is spawned.
			if (Kontroler.Statystyki.WartoscZycia <= 0)
			{
				IsAlive = false;
				ObjectPoolManager.DestroyPooled(gameObject, EPoolOptions.DontUsePool);
				if (Zwloki != null && Zwloki.Length > 0)
				{
					int losowy = Random.Range(0, Zwloki.Length);
					Color cz = new Color(0.5f, 0.5f, 0.5f, 1f);
					BloodMenager.Instance.SpawnZwlokPotwora(Pozycja.position, Zwloki, ESortingLayer.Zwloki,
						Render.bounds, Pozycja.localScale.x, Pozycja.rotation.eulerAngles, cz);
				}
			}
		
			if (IsAlive)
			{
				// Hurt sounds play at most once per ODS seconds; periodic damage never spawns
				// blood.
				if (OdstepDzwiekuDostania >= ODS)
				{
					GameSounds.PlaySound(DzwiekiiDostania, Pozycja.position, false);
					OdstepDzwiekuDostania = 0f;
				}
				
				if (KrewDostania != null && KrewDostania.Length > 0)
				{
					int losowa = Random.Range(0, KrewDostania.Length);
					TypBrudu tb = KrewDostania[losowa];
					bool szansaNaSpawn = GameHelper.SzansaProcentowa(tb.SzansaNaSpawnBrudu);
					if (_Dmg.TypObrazen == EDamageTYpe.Czasowe)
					{
						szansaNaSpawn = false;
					}
					if (szansaNaSpawn)
					{
						float baza = Render.bounds.size.x * Pozycja.localScale.x;
						float scale = tb.CalculateScale(baza);
						BloodMenager.Instance.SpawnujBrud(Pozycja.position, tb.ZestawBrudu,
							tb.TypBrudSpawnera, tb.WarstwaBrudu, scale, tb.NiszPoczasie);
					}
				}
			}
			else
			{
				GameSounds.PlaySound(DzwiekiGiniecia, Pozycja.position, false);
				SpawnujPortal();
				if (KrewGiniecia != null && KrewGiniecia.Length > 0)
				{
					int losowa = Random.Range(0, KrewGiniecia.Length);
					TypBrudu tb = KrewGiniecia[losowa];
					float baza = Render.bounds.size.x * Pozycja.localScale.x;
					float scale = tb.CalculateScale(baza);
					BloodMenager.Instance.SpawnujBrud(Pozycja.position, tb.ZestawBrudu, tb.TypBrudSpawnera, tb.WarstwaBrudu, scale);
				}
				
				// Death ends the boss fight for the player, removes the HP bar and counts two
				// achievement entries.
				PlayerControler.Instance.IsBossFight = false;
				AktywnyPasekHP = false;
				LevelGui.LevelNewGUIControler.Instance.DestroyPasekHpBosa();
				PlayerControler.Instance.BossWinner = true;
				AchievementsSystem.Instance.NauczAchievement("licznik_zabicia_bosa", 1);
				AchievementsSystem.Instance.NauczAchievement("bos_kemienny_golem_smierc", 1);
			}
		}
		
		/// <summary>
		/// Announces the boss's death, stops answering boss queries, and destroys any spawned
		/// objects that still exist.
		/// </summary>
		private void OnPrepareDestroy()
		{
			GameEvents.Broadcast<GameObject>
				("Event_OnBossDead", gameObject);
			GameEvents.RemoveListener<Event_BossOnMap>
				("Event_IsBossOnMap", Event_IsBossOnMap);
				
			for (int i = 0; i < ObiektyWyspawnowane.Count; i++)
			{
				if (ObiektyWyspawnowane[i] != null)
				{
					ObjectPoolManager.DestroyPooled(ObiektyWyspawnowane[i], EPoolOptions.DontUsePool);
				}
			}
		}
		
		
		/// <summary>
		/// Answers the boss-on-map query by writing this object into the event.
		/// </summary>
		private void Event_IsBossOnMap(Event_BossOnMap _Value)
		{
			_Value.Boss = gameObject;
		}
		
		/// <summary>
		/// Sets PromienKilizji to the circle collider radius times the x scale plus 0.2, replacing
		/// the inspector value. A radius of 0.5 at scale 2 gives 1.2.
		/// </summary>
		private void KalkulujSkale()
		{
			CircleCollider2D kolizjaFizyczna = gameObject.GetComponent<CircleCollider2D>();
			float wielkosc = kolizjaFizyczna.radius;
			Vector3 skala = Pozycja.localScale;
			PromienKilizji = (wielkosc*skala.x) + 0.2f;
		}
		
		/// <summary>
		/// Activation on the first hit; it matches the proximity activation in FixedUpdate.
		/// </summary>
		private void AutoActivate()
		{
			IsActive = true;
			if (BossTylkoStoi)
			{
				Status = EPotworStatus.Stanie; 
			}
			else
			{
				Status = EPotworStatus.Chodzenie; 
			}
			
			MusicPlayer mp = FindObjectOfType<MusicPlayer>();
			if (mp != null)
			{
				mp.PlayeBossMusic();
			}
		}

		/// <summary>
		/// Caches references, localizes the name, subscribes to the boss query, sizes the reach
		/// radius and resets the global counters before the fight. The boss starts in the standing
		/// state.
		/// </summary>
		private void Awake()
		{
			NazwaBosa = LangMenager.Instance.GetLangString(NazwaBosa);
			if (ObiektyWyspawnowane == null)
			{
				ObiektyWyspawnowane = new List<GameObject>();
			}
			
			GameEvents.AddListener<Event_BossOnMap>("Event_IsBossOnMap", Event_IsBossOnMap);
			
			Pozycja = transform;
			PathSeeker = gameObject.GetComponent<Seeker>();
			Graf = LevelGenerator.Instance.GrafKolizji;
			PlayerPosition = PlayerControler.Instance.transform;
			GraczKontroler = PlayerControler.Instance;
			KalkulujSkale();
			Status = EPotworStatus.Stanie;
			GameGlobal.ResetLicznikow();
		}
		
		/// <summary>
		/// Requests the first wandering path, then loads the starting stats that the phase and
		/// damage code read, rolls the first stand and walk durations and applies the starting
		/// angle.
		/// </summary>
		private void Start()
		{
			PokujBosa = GameMapHelper.FindRoom(LevelGenerator.Instance.GameMap, transform.position);
			SzukajSCiezkeRandom();
			Kontroler.Statystyki.Reset(StartoweStatystyki);
			LosujCzasStania();
			LosujCzasChodzenia();
			KontStartowy.UstawKont(transform);
		}
		
		/// <summary>
		/// Advances the timers only while the boss is active. The aggression timer restarts
		/// whenever the boss is not aggressive, so CzasAgresywny measures continuous aggression.
		/// </summary>
		private void Update()
		{
			if (!IsActive)
			{
				return;
			}
			
			CzasStrzalu += Time.deltaTime;
			BierzacyCzas += Time.deltaTime;
			OdstepDzwiekuDostania += Time.deltaTime;
			if (PotworScigajacy)
			{
				AktualnyCzasSzukaniaSciezki += Time.deltaTime;
				CuTru += Time.deltaTime;
				VelTru = CuTru / Tru;
				if (VelTru > 1f)
				{
					VelTru = 1f;
				}
			}
			if (PostawaAgresywna)
			{
				BierzacyCzasAgresywny += Time.deltaTime;
			}
			else
			{
				BierzacyCzasAgresywny = 0f;
			}
			
		}
		
		/// <summary>
		/// The AI runs only during a boss fight. The HP bar is created on the first active step and
		/// updated on every step after that; an inactive boss wakes up once the player is closer
		/// than 8 units.
		/// </summary>
		private void FixedUpdate()
		{
			if (GraczKontroler.IsBossFight)
			{
				if (IsActive)
				{
					ALPotworStrzelajacy();
					if (!AktywnyPasekHP)
					{
						AktywnyPasekHP = true;
						LevelGui.LevelNewGUIControler.Instance.UtwurzPasekHpBosa
							(NazwaBosa, (int)Kontroler.Statystyki.Zycie.FixedWartosc, Kontroler.Statystyki.WartoscZycia);
					}
					
					if (AktywnyPasekHP)
					{
						LevelGui.LevelNewGUIControler.Instance.UpdatePasekHpBosa(Kontroler.Statystyki.WartoscZycia);
					}
				}
				else
				{
					Vector3 graczPosition = PlayerPosition.position;
					graczPosition.z = 0f;
					
					Vector3 enemyPosition = Pozycja.position;
					enemyPosition.z = 0f;
					
					float dystanNaAtak = Vector3.Distance(graczPosition, enemyPosition);
					if (dystanNaAtak < 8f)
					{
						IsActive = true;
						if (BossTylkoStoi)
						{
							Status = EPotworStatus.Stanie; 
						}
						else
						{
							Status = EPotworStatus.Chodzenie; 
						}
						
						MusicPlayer mp = FindObjectOfType<MusicPlayer>();
						if (mp != null)
						{
							mp.PlayeBossMusic();
						}
					}
				}
			}
		}
	}
}

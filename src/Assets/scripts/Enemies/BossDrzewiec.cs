using UnityEngine;
using System;
using System.Collections.Generic;
using LevelGui;
using Pathfinding;
using Specjalne;

namespace Enemies
{
	//Chodzący sobie potwór, co strzela jak sie przyblirzy do niego gracz
	public class BossDrzewiec : MonoBehaviour
	{
		//Minimalny czas w ktorym potwor stoi. Do losowania czasu
		public Vector2 CzasStania = new Vector2(2.0f, 3.0f);
		//To samo co wyżej tylko do chodzenia
		public Vector2 CzasChodzenia = new Vector2(8.0f, 15.0f);
		//Max dystans w którym gracz moze wykryc tego potwora
		public float DystansAktywacji = 15.0f;
		//Dystans z którego potwur oddaje strzała
		public float DystansStrzalu = 9.0f;
		//Na jak blisko moze zblyzyc sie do gracza
		public float DystansZblirzenia = 6.0f;
		//Jak dobzo gracz podejdzie to otrzyma kontrzarz
		public float DystansKontrataku = 4.0f;
		//Promien kolizji potwura
		public float PromienKilizji = 0.43f;
		//Predkosc z jaka potwor skreca
		public float SzybkoscObrotu = 0.04f;
		//Predkosc z jaka potow moze strzelic jeden celownik, mierzone w sekundach
		public float SzybkoscStrzalu = 0.2f;
		//Szansa na to ze ten potwor odda cios jak dostanie
		public float SznsaNaOddanieCiosu = 50.0f;
		//Szansa na to ze wykona jego atak alternatywny, zamias standardowego
		public float SzansaNaAtakAlternatywny = 20.0f;
		//Szansa na to ze potwor zaatakje def+1 albo def+2 razy
		public float SzansaNaKilkaAtakow = 30.0f;
		//Jak wyzej tyl;ko jak dostał
		public float SzansaNaKilkaAtakowOminiecie = 20.0f;
		//Ilosc ataków dodatkowych kiedy SzansaNaKilkaAtakow zaskoczy
		public Vector2 IloscAtakowDodatkowych = new Vector2(2, 5);
		//Czas przez jakie bedzie odryzowac atak po dostaniu,standardowo 25 sekund
		public float CzasAgresywny = 25.0f;
		
		//Czas w ktorym jestesmy
		private float AktualnyCzasStania = 1.0f;
		//Ptzeciwenstwo Wyzej tylko do chodzenia
		private float AktualnyCzasChdzenia = 1.0f;
		//Przechowywane obiektu wyspawnowane przez ten obiakt. Jest to lista, gdyż potwor moze spawmnowac wiele obiektow
		private List<GameObject> ObiektyWyspawnowane = new List<GameObject>();
		//TRUE - potwor zyje
		private bool IsAlive = true;
		//Pozycja w ktora strzelamy
		private Vector3 PozycjaStrzalu = Vector3.zero;
		//Pozycja gracza przed rozpoczeciem scigania
		private Vector3 PozycjaGraczaPrzedSciganiem = Vector3.zero;
		//Akukanla ilosc ataków dodatkowych
		private int AktualnaIloscAtakowDodatkowych = 1;
		//Okres miedzy jednym a drugim atakiem dodatkowym.
		private float OdstepAtauDodatkowego = 0.3f;
		//Minimalny odstep miedzy dzwiekami dostania
		private float ODS = 1.0f;
		//Szansa na to ze bedziue grac dzwiek ataku
		private float SzansanadzwiekAtaku = 50;
		//Ile czasu moze spedzic w bezruchu, po tym czasie zmieni sieciezka
		private float StuckMaxTime = 10.0f;
		//Czas w jakim moze stac w miejscu nie robiac nic niezwykłego
		private float PathErrorTime = 5.0f;
		//Maksymalna ilosc potworow spawnowanych jako spiki
		private int MaxPotworow = 6;
		//Szansa na bombe,bomba to type ze wybuchem aoe
		private int SzansanaBombe = 30;
		
		//Statusy w których znajduje sie obiekt
		///////////////////////////////////////////
		//Agresywnosc potwora, standardowo dla drzewca glupi
		public EAgresywnosc Agresywnosc;
		//Startowe Statystyki tego potwora
		public EnemyDefaultStats StartoweStatystyki;
		//Odniesienie do kontrolera stasystyk tego potwora
		public MonsterStatisticController Kontroler;
		//Transofrm obiektu ktory zawiera sprite ale nie zawira rigid body
		public Transform AnimacjaTransform;
		//Cialo obiektu do przemieszczen tylko fizyczynch
		public Rigidbody2D Cialo;
		//Odniesienie do komponetu animacji na obiekcie. Animacja znajduje sie nie wroditela
		public Animator Animacja;
		//Odniesienie do komponentu seekera. Sluzy przy szukaniu sciezki. Znajduje sie na obiekcie srodowiskowym
		public Seeker PathSeeker;
		//obiekt na pozycji z ktorego wystrzeli pocisd
		public Transform Celownik;
		//odniesienie do renderera, potrzebny do wyliczenia skali jaka ma obszar w ktorym mozemy pszystawiac brud plamowy
		public SpriteRenderer Render;
		//Portal spawnowany po smierci bosa
		public GameObject Portal;
		///////////////////////////////////////////
		//Statusy na Inspectorze
		//Nazwa bosa wyswietlana na pasku hp
		public String NazwaBosa = "Lepper";
		//Czy boss tylko chodzi
		[Tooltip("TRUE - boss czaly zcas chodzi i nie stoi")]
		public bool BossTylkoChodzi;
		//Czy boss jest statyczny
		[Tooltip("TRUE - boss czaly czas stoi i sie nei rusza")]
		public bool BossTylkoStoi;
		//Czy boss nie oddaje ciosu gdy dostaje ciezki
		[Tooltip("TRUE - boss nie atakuje gdy dostaje")]
		public bool BossTylkoStoiIgnoreDostania;
		//Czy ignorowac atak gracza
		[Tooltip("TRUE - boss ignoruje ataki garcza")]
		public bool IgnorujAtakiGracza;
		//Kont z ktoym bosss ma wstac
		[Tooltip("Kont startowy z jakim zaczyna boss")]
		public ElementKont KontStartowy;
		//Fazy hp danego bosa
		[Tooltip("Fazy Hp tego bosa")]
		public BossHpPhase FazyHP;
		//Jakie sa dostepne standardowe skile tego potworka
		public MonsterSkil[] SkilePostawowe;
		//Skile alternatywnego atakuy
		public MonsterSkil[] SkileAlternatywne;
		//Dzwieki jakie moze usyzeć podczas dostania
		public AudioClip[] DzwiekiGiniecia;
		//Dzwieki ataku
		public AudioClip[] DzwiekiAtaku;
		//Dzwieki ginicia
		public AudioClip[] DzwiekiiDostania;
		//Jaką krwa bedzie spawnowac podczs dostania
		public TypBrudu[] KrewDostania;
		//Jaką krew bedzie spawnowac podczas giniecia
		public TypBrudu[] KrewGiniecia;
		//Jakie zwloki bedzie spawnowac podczas giniecia
		public Sprite[] Zwloki;
		//TRUE - ignorujemy szanse na kontratak
		public bool OminDostanie;
		//Czy uzyuwac skili alternatywnych
		public bool UzyjAlternatywnychSkili;
		//Czas w ktorym jest
		private float BierzacyCzas;
		//Czas miedzy jednym strzalme a drugim
		private float CzasStrzalu;
		//Czas w ktorym jest w poztawie agresywnej
		private float BierzacyCzasAgresywny;
		//Czas miedzy jednym a drugim atakiem dodatkowym
		private float BierzacyCzasOdstepuAtakuDodatkowego;
		//Odniesienie do grafu kolizji
		private GridGraph Graf;
		//Odniesienie do aktualnej sciezki
		private Path Sciezka;
		//pozycja gracza, obejm tagiem player
		private Transform PlayerPosition;
		//Odniesienie do kontrolera gracza
		private PlayerControler GraczKontroler;
		//Odninesienia do pozycji tego skryptu
		private Transform Pozycja;
		//bierzacy punkt aktualnej sciezki
		private int BierzacyPunkt;
		//TRUE - trwa szukanie sciezki
		private bool SkanujeSciezke;
		//Status w jsaim jetesmy rn
		private EPotworStatus Status;
		//Status w jsaim bylismy ostatnio
		private EPotworStatus OstatniStatus;
		//Jestesmy aktywni dla gracza
		private bool IsActive;
		//TRUE - otrzymelismy dmg
		private bool Dostalem;
		//TRUE - jestesmy w podtawie agresywnej
		private bool PostawaAgresywna;
		//TRUE - scigamy gracza
		private bool ScigamGracza;
		//Dytans do gracza przed przed rozpoczeciem sciyganie
		private float DystansPrzedSciganiem;
		//NUmer aktualnego atau dodatkowego
		private int NumerAtaku;
		//Typ skila podstawowego czy alternatywnego
		private EMonsterSkillTYpe TypSkila;
		//Index ataku w tablicy
		private int IndexAtaku;
		//Odsetp miedzy puszczeniem dzwieku
		private float OdstepDzwiekuDostania;
		//Target bosa.
		private Transform PlayerFriendlyTarget;
		//Czy ten potwor jest zainicjalizowany
		private bool Zainicjalizowany;
		//Czas w jakim to bedzie stale w jenym miejscu
		private float StuckCurrentTime;
		//TRUE - jest blad podczas szukania sciezki
		private bool PathError;
		//aktualny czas bedow szukania sciezki
		private float PathErrorCurrentTIme;
		//Jak duzo hp bosa
		private int MaxZycia;
		//Czy ustawic pasek na pokazanie hp bosa?
		private bool AktywnyPasekHP;
		//Skil specjalny, zadany spizej
		private MonsterSkil SkilSpecjalny;
		//Podtawoa animacja ataku
		private float Animacja_Atak;
		//Podstawowa animacja biegu
		private float Animacja_Bieg;
		//Animacja stania
		private float Animacja_Stanie;
		//Zmiana dzwierku ataku
		private AudioClip OverrideDzwiekAtaku;
		//Czy ignorowac obrut potwroa podczas ataku
		private bool IgnorujObrutAtaku;
		//Czy ignroiwac animacje ataku
		private bool IgnorujAnimacjeAtaku;
		//Pokoj bosa
		private LevelRoom PokujBosa;
		//Faza hp bosa
		private int FazaBosa;
		//Written Z position
		private float ZPosition;
		//Do offsetu zbroi
		private bool UzyjOsiZ;
		
		//Pozycje ze spawnuja sie potwory
		public List<Transform> PozycjeSpwanuPotworow;
		//Potwor ktory ma sie wyspawnwac
		public MonsterSkil PotworSpawnowany;
		//Obiekt spiki
		public MonsterSkil SpikeSpawnowany;
		//Potrafi spawnowac AOES na gracza
		public MonsterSkil AoeNaGracza;
		//Bomba przy dostaniu, bomba to AOE ale zamiast atakaienia, wybucha
		public MonsterSkil BombaPrzyDostaniu;
		//Czas nad cooldownem spawnowania potwora
		public Licznik LicznikSpawnuPotwora;
		//Czas nad cooldownem spawnowania spika
		public Licznik LicznikSpawnuSpika;
		//Czas nad cooldownem AOE
		public Licznik LicznikAoe;
		//Spik na jakim sie znajdujemy
		private GameObject SpikeWyspawnowany;
		//Czy istnieje spike na mapie
		private bool SpikeExist;
		//Spike Position
		private Vector3 SpikePosition;
		//Ile bylo spawnowych spikow
		private int LicznikSpikow;
		
		//Zaczaj szukac sciezki losowej
		public void SzukajSCiezkeRandom()
		{
			Vector3 Pos = Pozycja.position;
			Pos.z = 0.0f;
			// The result arrives later through OnPathComplete. Callers set SkanujeSciezke to true
			// after this call, and that flag is what stops a second request until the callback
			// clears it.
			PathSeeker.StartPath (Pos, 10, OnPathComplete ,-1);
		}
		
		//Funkcja szykajaca sciezki
		public void SzukajSCiezkenaGracza()
		{
			Vector3 PosPotwora = Pozycja.position;
			PosPotwora.z = 0;
			
			float DystansX = 10.7f;
			float DystansY = 10.7f;
			
			Vector3 Target2 = PlayerPosition.position;
			Target2.z = 0;
			
			// A Bounds size of 10.7 means 5.35 units each way from the player. This needs at least
			// one walkable node in the box, since an empty list still yields index 0 below.
			List<GraphNode> NodeInArea = Graf.GetWalkableNodesInArea(new Bounds(Target2,new Vector3(DystansX,DystansY,0.0f)),0);
			int index = UnityEngine.Random.Range(0,NodeInArea.Count);
			Target2 = (Vector3)NodeInArea[index].position;
			Target2.z = 0.0f;

			PathSeeker.StartPath (PosPotwora, Target2, OnPathComplete);
		}
		
		//Funkcja ktora obsluguje powstanie sciezki, nie wolno jej zmierniac
		public void OnPathComplete (Path p) 
		{
			// Claiming first keeps the path pool from recycling p. Exactly one claimed path is
			// kept in Sciezka, and the previous one is released only after a good replacement
			// arrives. A failed path is released at once and the old one stays.
			p.Claim (this);
			if (p.error) {
				p.Release (this);
				PathError = true;
				SkanujeSciezke = false;
			} else {
				PathError = false;
				//Release the current path so that it can be pooled
				if (Sciezka != null) {
					Sciezka.Release (this);
				}
				
				//Store new path
				Sciezka = p;
				//Reset target node index
				BierzacyPunkt = 0;
				SkanujeSciezke = false;
			}
		}

		//Funkcja poruszania naszym bohaterem po scizce
		public void ObslugujSCiezke()
		{
			if( Sciezka != null && !PathError )
			{
				// A waypoint index at or past the end means the path is used up. Other code forces
				// a new path by setting BierzacyPunkt to vectorPath.Count.
				if( BierzacyPunkt >= Sciezka.vectorPath.Count && SkanujeSciezke == false)
				{
					SzukajSCiezkeRandom();
					SkanujeSciezke = true;
				}
			}
			else
			{
				// This also runs while Sciezka is null, so a new random path is requested every
				// PathErrorTime seconds (5) until one succeeds.
				PathErrorCurrentTIme += Time.deltaTime;
				if( PathErrorCurrentTIme >= PathErrorTime )
				{
					if( SkanujeSciezke == false )
					{
						SzukajSCiezkeRandom();
						SkanujeSciezke = true;
					}
					PathErrorCurrentTIme = 0.0f;
				}
			}
		}
		
		//Obsluga sciezki na gracza
		public void ObslugujSCiezkeNaGracza()
		{
			// Same retry rules as ObslugujSCiezke, but the new target is a random walkable node
			// near the player.
			if( Sciezka != null && PathError == false )
			{
				if( BierzacyPunkt >= Sciezka.vectorPath.Count && SkanujeSciezke == false)
				{
					SzukajSCiezkenaGracza();
					SkanujeSciezke = true;
				}
			}
			else
			{
				PathErrorCurrentTIme += Time.deltaTime;
				if( PathErrorCurrentTIme >= PathErrorTime )
				{
					if( SkanujeSciezke == false )
					{
						SzukajSCiezkenaGracza();
						SkanujeSciezke = true;
					}
					PathErrorCurrentTIme = 0.0f;
				}
			}
		}
		
		//Funkcja obrucajaca potworem tak by patrzyl w strone gracza
		public void ObrucPotwora(Vector3 dir)
		{
			float Angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
			
			// Each call turns 4% of the remaining angle. A 90 degree gap closes by 3.6 degrees on
			// the first physics step and by less on each one after.
			float wartosc = Quaternion.Slerp(Pozycja.rotation , Quaternion.Euler(0.0f,0.0f,Angle), SzybkoscObrotu).eulerAngles.z;
			Cialo.MoveRotation(wartosc);
		}
		
		//Funkcja obrucajaca potworem tak by patrzyl w strone gracza, zwraca true jak sie zatrzyma na kierunku
		public bool ObrucPotworaDoStrzalu(Vector3 dir)
		{
			if( IgnorujObrutAtaku )
			{
				return true;
			}
			
			bool Return = false;
			Vector3 oryginalna = Pozycja.rotation.eulerAngles;
			float Angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
			
			Quaternion Kawaternion = ( Quaternion.Slerp(Pozycja.rotation , Quaternion.Euler(0.0f,0.0f,Angle), SzybkoscStrzalu));
			
			Vector3 wynik = Kawaternion.eulerAngles;
			Cialo.MoveRotation(wynik.z);
			// Only the integer parts of the z angles (0 to 360) are compared. Aiming counts as
			// finished once a 20% slerp step no longer crosses a whole degree, for example when
			// about 4 degrees remain and the step is 0.8.
			if( (int)wynik.z == (int)oryginalna.z )
			{
				Return = true;
			}
			
			return Return;
		}
		
		//Losuje ataki z uwazglednieniem szans
		public void LosujAtaki()
		{
			//Bierze sobie pozycje gracza
			Vector3 Target = PlayerPosition.position;
			Target.z = 0.0f;
			Vector3 thisPosition = Pozycja.position;
			thisPosition.z = 0.0f;
			float Dystans = Vector3.Distance(Target,thisPosition);//Dystoncja pomiedzy celowanym obiektem a gracze
			
			//Skil standardowy czy alternatywny
			TypSkila = EMonsterSkillTYpe.Podstawowy;
			float DodSzansa = 0.0f;
			
			// Within 0.4 units of the player, the alternative chance rises by 5 points, so 20
			// becomes 25.
			if( Dystans < 0.4f )
			{
				DodSzansa += 5.0f;//dodatkowa szansa na drzyna
			}
			
			// The roll happens even when alternative skills are disabled; the flag below only
			// discards its result.
			bool Proba = GameHelper.SzansaProcentowa(SzansaNaAtakAlternatywny + DodSzansa);
			
			if( UzyjAlternatywnychSkili == false )
			{
				Proba = false;
			}
			
			//Jak tak to wymiana na alternatgywny skil
			if(Proba && SkileAlternatywne != null && SkileAlternatywne.Length > 0)
			{
				TypSkila = EMonsterSkillTYpe.Alternatywny;
			}
			
			if( TypSkila == EMonsterSkillTYpe.Podstawowy )
			{
				if( SkilePostawowe != null && SkilePostawowe.Length > 0 )
				{
					IndexAtaku = SkilPodstawowyZWag();
				}
				else
				{
					// With no basic skills, PotworStrzlajacyAtak finds no skill and ends the
					// attack on its first call.
					TypSkila = EMonsterSkillTYpe.BrakAtaku;
				}
			}
			else if( TypSkila == EMonsterSkillTYpe.Alternatywny )
			{
				IndexAtaku = SkilAlternatywnyZWag();
			}
			
			bool SzansaDodatkowego = false;
			
			//Szsna na kilka atakow dodatkowych
			if( OminDostanie )
			{
				if( Dostalem )
				{
					SzansaDodatkowego = GameHelper.SzansaProcentowa(SzansaNaKilkaAtakow);
				}
				else
				{
					SzansaDodatkowego = GameHelper.SzansaProcentowa(SzansaNaKilkaAtakowOminiecie);
				}
			}
			else
			{
				SzansaDodatkowego = GameHelper.SzansaProcentowa(SzansaNaKilkaAtakow);
			}
			
			//Pomijanei szansyu dodatkowych atakow jak byśmy dostali
			bool IgnorujSzansDodatkowych = Dostalem;
			
			if( OminDostanie )
			{
				IgnorujSzansDodatkowych = true;
			}
			
			if( SzansaDodatkowego && IgnorujSzansDodatkowych )
			{
				// The integer Random.Range excludes the upper bound, so (2, 5) gives 2, 3 or 4
				// attacks.
				int Ilosc = UnityEngine.Random.Range((int)IloscAtakowDodatkowych.x,(int)IloscAtakowDodatkowych.y);
				NumerAtaku = 0;
				AktualnaIloscAtakowDodatkowych = Ilosc;
			}
			else
			{
				NumerAtaku = 0;
				AktualnaIloscAtakowDodatkowych = 1;
			}
			
			// Zero lets the first shot fire as soon as the boss is turned. OdstepAtauDodatkowego
			// (0.3 s) then spaces the following shots.
			BierzacyCzasOdstepuAtakuDodatkowego = 0.0f;
		}

		//Atak specjalny
		public void LosujAtakSpecjalny(MonsterSkil _Skil, int _IloscAtakow )
		{
			//Skil standardowy czy alternatywny
			TypSkila = EMonsterSkillTYpe.SkilSpecjalny;
			
			
			//SpawmSkaila
			if( _Skil.Spawner == null )
			{
				TypSkila = EMonsterSkillTYpe.BrakAtaku;
			}
			

			NumerAtaku = 0;
			AktualnaIloscAtakowDodatkowych = _IloscAtakow;
			BierzacyCzasOdstepuAtakuDodatkowego = 0.0f;
			
			//Ataki specjalany
			SkilSpecjalny = _Skil;
		}

		//SKJILE Z WAGAMI////////////////////////////////////////
		//Losuje jakie ataki podstawowe wykona, z uwzglednieniem wag
		private int SkilPodstawowyZWag()
		{
			//Losowanie wagi 
			int IloscWag = 0;
			// Weighted pick: with weights 3, 1, 2 the roll is 0 to 5, and 0-2 give index 0, 3
			// gives index 1, and 4-5 give index 2. If all weights are zero, the roll is 0, nothing
			// passes and index 0 is returned.
			int Losowany = 0;
			
			for (int i = 0; i < SkilePostawowe.Length; i++) {
				IloscWag +=  SkilePostawowe[i].Waga;
			}
			
			Losowany = UnityEngine.Random.Range(0, IloscWag);
			
			//Sprawdzanie jakie waga ma nasz atak i jpodstawianie jego indexu 
			int IndexSkila = 0;
			IloscWag = 0;
			
			for (int i = 0; i < SkilePostawowe.Length; i++)
			{
				IloscWag +=  SkilePostawowe[i].Waga;
				
				if( IloscWag > Losowany)
				{
					IndexSkila = i;
					break;
				}
			}
			
			return IndexSkila;
		}
		
		//Losuje jakie ataki alternatywne wykona, z uwzglednieniem wag
		private int SkilAlternatywnyZWag()
		{
			//Losowanie wagi 
			int IloscWag = 0;
			// Same weighted pick as SkilPodstawowyZWag, over SkileAlternatywne.
			int Losowany = 0;
			
			for (int i = 0; i < SkileAlternatywne.Length; i++) {
				IloscWag +=  SkileAlternatywne[i].Waga;
			}
			
			Losowany = UnityEngine.Random.Range(0, IloscWag);
			
			//Sprawdzanie jakie waga ma nasz atak i jpodstawianie jego indexu 
			int IndexSkila = 0;
			IloscWag = 0;
			
			for (int i = 0; i < SkileAlternatywne.Length; i++)
			{
				IloscWag +=  SkileAlternatywne[i].Waga;
				
				if( IloscWag > Losowany)
				{
					IndexSkila = i;
					break;
				}
			}
			
			return IndexSkila;
		}
		//SKJILE Z WAGAMI KONIEC//////////////////////////////////////
		
		//Losuje czas w ktorym potwor bedzie stal
		private void LosujCzasStania()
		{
			// The float Random.Range includes both ends, so the time lies from 2 to 3 seconds with
			// the defaults.
			AktualnyCzasStania = UnityEngine.Random.Range(CzasStania.x,CzasStania.y);
		}
		
		//Losuje czas w ktorym potwor bedzie chodzi
		private void LosujCzasChodzenia()
		{
			AktualnyCzasChdzenia = UnityEngine.Random.Range(CzasChodzenia.x,CzasChodzenia.y);
		}

		//Spawnuje portal
		private void SpawnujPortal()
		{
			if( Portal == null )
			{
				return;
			}

			LevelRoom _Room = LevelGenerator.Instance.GameMap.PobierzBossFightRoom();
			Vector3 _ShopPos = (Vector3)_Room.RoomRect.Center;
			_ShopPos = GameHelper.PixelToUnit(_ShopPos);
			_ShopPos.z = ZMenager.Instance.Z_2;
			
			GameObject RoomShop = ObjectPoolManager.CreatePooled(Portal,_ShopPos,Quaternion.identity, EPoolOptions.DontUsePool);

		}

		private bool IsFaza(int _Faza)
		{
			// True for the reached phase and every earlier one, so phase 2 keeps the phase 1
			// behaviour.
			if( FazaBosa >= _Faza )
			{
				return true;
			}
			
			return false;
		}

		//Czy hp spadlo ponizej procenotj
		public bool HpUnder(float _Procent, float _MaxHp, float _CurrentHP)
		{
			//Zamiena tego na procenty
			float _CurrentProcent = 100.0f * _CurrentHP /_MaxHp ;

			if(_CurrentProcent < _Procent)
			{
				return true;
			}
	
			return false;
		}

		//Wybiera losow wartosc z listy
		public Transform RandomFromList(List<Transform> _Lista)
		{
			if( _Lista == null)
			{
				return null;
			}
			
			if( _Lista.Count == 0 )
			{
				return null;
			}
			
			int _index = UnityEngine.Random.Range(0,_Lista.Count);
			
			return _Lista[_index];
		}

		//Wybiera losow wartosc z listy
		public GameObject RandomFromList(List<GameObject> _Lista)
		{
			if( _Lista == null)
			{
				return null;
			}
			
			if( _Lista.Count == 0 )
			{
				return null;
			}
			
			int _index = UnityEngine.Random.Range(0,_Lista.Count);
			
			return _Lista[_index];
		}

		//Sprawdza i ustawia fazy bosa jak jestesmy na danym lvl
		private void SterujFazomBosa()
		{
			// Phases only rise and a later entry means a later phase. For thresholds [70, 40], HP
			// at 50% gives phase 1 and HP at 30% gives phase 2. Healing never lowers FazaBosa.
			for (int i = 0; i < FazyHP.FazyHp.Count; i++) {

				int _ProcentHP = FazyHP.FazyHp[i];
				bool _TryIt = HpUnder(_ProcentHP, (int)Kontroler.Statystyki.Zycie.FixedWartosc,Kontroler.Statystyki.WartoscZycia);

				if( _TryIt && (i+1) > FazaBosa)
				{
					FazaBosa = i+1;
				}
			}
		}

		/////////////////////////////////////////////////Stany///////////////////////////////////////
		//Logika potwora strzlajacego
		public void ALPotworStrzelajacy()
		{
			SterujFazomBosa();

			//Wybieranie zachowania potwora
			switch(Status)
			{
			case EPotworStatus.Stanie:
				PotworStzrlajacyStanie();
				break;
			case EPotworStatus.Chodzenie:
				PotworStzrelajacyChodzenie();
				break;
			case EPotworStatus.Atak:
				PotworStrzlajacyAtak();
				break;
			}

		}

		//Funkcja logiki potwora w statucue wyczekiwania
		private void PotworStzrlajacyStanie()
		{
			Vector3 Target = PlayerPosition.position;
			Target.z = 0.0f;
			
			Cialo.velocity = Vector2.zero;//Zatrzymanei ciala
			
			//TRYB AGRESYWNY
			if( PostawaAgresywna && !BossTylkoStoi )
			{
				if( PostawaAgresywna )
				{
					if( BierzacyCzasAgresywny > CzasAgresywny )
					{
						PostawaAgresywna = false;
						
						// This needs a path already delivered to Sciezka. Setting the index to the
						// end forces the wander path to be replaced.
						BierzacyPunkt = Sciezka.vectorPath.Count;
						ObslugujSCiezke();
					}
					
				}
				
				LosujCzasStania();
				Status = EPotworStatus.Chodzenie;
				BierzacyCzas = 0.0f;
			}
			
			// Only one branch runs. A hit taken while standing is consumed on this call, either as
			// a counterattack or by being cleared.
			if( BierzacyCzas > AktualnyCzasStania && !PostawaAgresywna && !BossTylkoStoi )
			{
				LosujCzasStania();
				Status = EPotworStatus.Chodzenie;
				BierzacyCzas = 0.0f;
			}
			else if( Dostalem && !BossTylkoStoiIgnoreDostania)
			{
				LosujCzasStania();
				LosujAtaki();
				Status = EPotworStatus.Atak;
				PostawaAgresywna = true;
				Dostalem = false;
				BierzacyCzas = 0.0f;
				PozycjaStrzalu = Target;
			}
			else
			{
				Dostalem = false;
			}
			
			
			//Jak raz na pewny czas gracz zyje to wyspawnowanie potworka, pierwzsza faza bosa
			if( PlayerControler.Instance.IsAlive )
			{
				// This timer only advances while the player is alive. It resets even when no spawn
				// point exists, so a missing list does not retry on every step.
				LicznikSpawnuPotwora.CurrentValue += Time.deltaTime;

				if( LicznikSpawnuPotwora.IsRedy )
				{
					//Spawnuj potwora
					Transform _Target = RandomFromList(PozycjeSpwanuPotworow);
					
					if( _Target != null )
					{
						Vector3 _TargetPosition = _Target.position;
						_TargetPosition.z = ZMenager.Instance.Z_2;

						LosujCzasStania();
						LosujAtakSpecjalny(PotworSpawnowany,1);
						Status = EPotworStatus.Atak;
						BierzacyCzas = 0.0f;
						PozycjaStrzalu = _TargetPosition;//pozycja gdzie ostrzelamy
						// The boss fires without turning toward the spawn point. While UzyjOsiZ is
						// set, SpawnujPocisk replaces every spawn z with ZPosition.
						IgnorujObrutAtaku = true;
						UzyjOsiZ = true;
					}

					LicznikSpawnuPotwora.CurrentValue = 0;
				}
			}

			//Poziom 1 spwanowania spikowb, spawmnowanie kolcow i losowe gdize
			if(SpikeWyspawnowany == null)
			{
				if( SpikeExist )
				{
					//Ataki
					PlayAttackAnimation();
					// The box is 3 x 3 units around the last spike position. It must contain at
					// least one walkable node, because Random.Range(0, 0) returns 0 and index 0 is
					// then read.
					List<GraphNode> NodeInArea2 = Graf.GetWalkableNodesInArea(new Bounds(new Vector3(SpikePosition.x,SpikePosition.y,0.0f),new Vector3(3.0f,3.0f,0.0f)),0);
					
					// Spawns LicznikSpikow monsters, capped at MaxPotworow. Every placed spike
					// raises the count, so the third spike to go spawns three monsters and the
					// seventh still spawns six.
					for(int i = 0; i < MaxPotworow; i++)
					{
						if( i >= LicznikSpikow )
						{
							break;
						}
						
						int index2 = UnityEngine.Random.Range(0,NodeInArea2.Count);
						Vector3 Pos2 = (Vector3)NodeInArea2[index2].position;
						Pos2.z = ZMenager.Instance.Z_2;
						SpawnujPocisk(PotworSpawnowany,Pos2,Vector3.zero,true);
					}
					
					// ZakonczStrzal also resets Status to Chodzenie or Stanie. It overrides an
					// Atak chosen earlier in this same call, and it clears IgnorujObrutAtaku and
					// UzyjOsiZ.
					ZakonczStrzal();
					
					SpikeExist = false;
				}
				
				LicznikSpawnuSpika.CurrentValue += Time.deltaTime;
				
				//Potworka
				if( LicznikSpawnuSpika.IsRedy )
				{
					//Spawnuj spika
					Vector3 Pos1 = GameMapHelper.GerRandomPostion(Graf,PokujBosa,7.0f);
					Pos1.z = ZMenager.Instance.Z_2;
					// The override is set before PlayAttackAnimation so the spike's own sound
					// plays; ZakonczStrzal clears it again.
					OverrideDzwiekAtaku = SpikeSpawnowany.DzwiekAtaku;
					PlayAttackAnimation();
					SpikeWyspawnowany = SpawnujPocisk(SpikeSpawnowany,Pos1,Vector3.zero,true);
					ZakonczStrzal();
					LicznikSpikow++;
					// The position is saved now because SpikeWyspawnowany will read as null once
					// the spike is gone.
					SpikePosition = SpikeWyspawnowany.transform.position;
					SpikeExist = true;
					LicznikSpawnuSpika.CurrentValue = 0.0f;
					
				}
			}

			//Spawmnowanie AOE na gracza od 1 fazy
			if(IsFaza(1))//Jak 1 faza
			{
				//Spawnuj aoe co  jakis czas////
				LicznikAoe.CurrentValue += Time.deltaTime;

				if( LicznikAoe.IsRedy )
				{
					LosujCzasStania();
					LosujAtakSpecjalny(AoeNaGracza,1);
					Status = EPotworStatus.Atak;
					BierzacyCzas = 0.0f;
					PozycjaStrzalu = Target;
					IgnorujObrutAtaku = true;

					//Reset timera
					LicznikAoe.CurrentValue = 0.0f;
				}
			}

			//Animacja
			Animacja.SetFloat("AnStanie",   Animacja_Stanie);
			Animacja.SetFloat("Predkosc", 0.0f);
		}
		/////////////////////////////////////////////////Stany KONIEC//////////////////////////////////////
		
		//Zachowanie w stanie chodzenia, wspolne dl minotaura i Wojownika
		private void NormalneChodzenie()
		{
			Vector3 Target = PlayerPosition.position;
			Target.z = 0.0f;
			
			Vector3 thisPosition = Pozycja.position;
			thisPosition.z = 0.0f;
			
			float Dystans = Vector3.Distance(Target,thisPosition);//Dystoncja pomiedzy celowanym obiektem a gracze
			
			//TRYB AGRESYWNY
			if( !PostawaAgresywna || Agresywnosc == EAgresywnosc.Glupi )
			{
				ObslugujSCiezke();
				PostawaAgresywna = false;
			}
			else if( PostawaAgresywna)//Logika agresywnego chodzenia
			{
				if( Dystans >= DystansStrzalu && !ScigamGracza)
				{
					ScigamGracza = true;
					// Marking the path as used up lets the call below request a route toward the
					// player at once, unless a request is already running.
					BierzacyPunkt = Sciezka.vectorPath.Count;//ObslugujSCiezke
					
					ObslugujSCiezkeNaGracza();//Jak widzi to gonic
					
					DystansPrzedSciganiem = Dystans;
					PozycjaGraczaPrzedSciganiem = Target;

				}
				else if( Dystans <= DystansZblirzenia && ScigamGracza )
				{
					ScigamGracza = false;
					BierzacyPunkt = Sciezka.vectorPath.Count;//ObslugujSCiezke
					ObslugujSCiezke();
				}
				else if( !ScigamGracza )
				{
					ObslugujSCiezke();
				}
				
				//JAk goni gracza to zmiana sciezki za cyklicznym przemieszczeniem
				if( ScigamGracza )
				{
					//Gracz nie stoi w miejscu
					float PozostaloDystans = Vector3.Distance(Target,PozycjaGraczaPrzedSciganiem);
					
					// The chase route is recomputed once the player has moved more than
					// DystansZblirzenia - 1 (5 units) from where the chase began.
					if( PozostaloDystans > DystansZblirzenia - 1 )
					{
						BierzacyPunkt = Sciezka.vectorPath.Count;
						ObslugujSCiezkeNaGracza();
						
						DystansPrzedSciganiem = Dystans;
						PozycjaGraczaPrzedSciganiem = Target;
					}
					
					ObslugujSCiezkeNaGracza();//Jak widzi to gonic
				}
				
				
			}
			
			//Akcja MINOTAURA
			if( Agresywnosc == default(EAgresywnosc) )
			{
				if( PostawaAgresywna == true )//Jak jest agresywny
				{
					if( BierzacyCzasAgresywny > CzasAgresywny )
					{
						PostawaAgresywna = false;
						
						BierzacyPunkt = Sciezka.vectorPath.Count;
						ObslugujSCiezke();
					}
				}
			}
			
			//Jak nie ma w ogóle sciezki do stanai to 
			if( Sciezka == null )
			{
				return;
			}
			
			//Prizba skalkulowania do czego byla
			if( BierzacyPunkt >= Sciezka.vectorPath.Count )
			{
				Cialo.velocity = Vector2.zero;//Zatrzymanie ciala
				return;
			}
			
			//Strzal	
			if( PostawaAgresywna )
			{
				if( Dystans < DystansStrzalu )
				{
					// CzasStrzalu grows in Update and is reset only by ZakonczStrzal, so it is the
					// cooldown since the last finished attack.
					if( CzasStrzalu > Kontroler.Statystyki.OdstepAtakuAgresywny.FixedWartosc)//NOwy warunek
					{
						LosujCzasChodzenia();
						LosujAtaki();
						Status = EPotworStatus.Atak;
						PozycjaStrzalu = Target;
					}
				}
			}
			else
			{
				if( Dystans < DystansStrzalu )
				{
					//Strzal1 postawa
					if( CzasStrzalu > Kontroler.Statystyki.OdstepAtaku.FixedWartosc)//NOwy warunek
					{
						LosujCzasChodzenia();
						LosujAtaki();
						Status = EPotworStatus.Atak;
						PozycjaStrzalu = Target;
						
						if(Agresywnosc == EAgresywnosc.Agresywny)
						{
							PostawaAgresywna = true;
						}
					}
				}
			}
			
			//Jak ma bc na pewno true pozpoci stanie to tutaj bedzie//spelniono wszytsjie warunki
			if( BierzacyCzas > AktualnyCzasChdzenia && !PostawaAgresywna && !BossTylkoChodzi )
			{
				LosujCzasChodzenia();
				Status = EPotworStatus.Stanie;
				BierzacyCzas = 0.0f;
				Dostalem = false;
			}
			//Jak nie, mozemy sie zatrzymac jak dostaniemyr, w zaleznosci od aganyswnosci potowora
			else if ( Dostalem )//I dostal
			{
				//Losuj szanse czy sie zatrzymac
				bool Proba = GameHelper.SzansaProcentowa(Kontroler.Statystyki.SzansaNaOddanieCiosu.FixedWartosc);//X% szansa na kontratak, odda cios po dostaniu
				
				if( Proba )
				{
					LosujCzasChodzenia();
					LosujAtaki();
					
					Status = EPotworStatus.Atak;
					PozycjaStrzalu = Target;
				}
				
				PostawaAgresywna = true;
				Dostalem = false;
			}
		}//NormalneChodzenie
		
		//Funkcja logiki w stanie chodzenia
		private void PotworStzrelajacyChodzenie()
		{
			//PRZYGOTOWANIE//////////////////////////////////////////////
			Vector3 Target = PlayerPosition.position;
			Target.z = 0.0f;
			
			Vector3 thisPosition = Pozycja.position;
			thisPosition.z = 0.0f;
			
			float Dystans = Vector3.Distance(Target,thisPosition);//Dystoncja pomiedzy celowanym obiektem a gracze
			
			//Obsluga chodzenia------------------
			NormalneChodzenie();
			
			//Chodzenie do punktu widzenia
			if( Sciezka == null )
			{
				return;
			}
			
			List<Vector3> vectorPath = Sciezka.vectorPath;
			
			//Jak nie ma w ogóle sciezki do stanai to 
			if( BierzacyPunkt >= vectorPath.Count )
			{
				Cialo.velocity = Vector2.zero;//Zatrzymanie ciala
				return;
			}
			
			//Jak jest tylko 1 punkt sciezki to dodaj drugi dizecki
			if( vectorPath.Count == 1 )
			{
				// vectorPath is the list held by Sciezka, so this insert changes the stored path
				// itself. With a single waypoint, the current position goes in at index 0 so the
				// real target sits at index 1, which the clamp below always starts from.
				vectorPath.Insert(0, thisPosition);
			}
			
			if ( BierzacyPunkt >= vectorPath.Count )
			{
				BierzacyPunkt = vectorPath.Count - 1;
			}
			
			// Index 0 is the path's start point at the monster's own position, so steering always
			// begins from index 1 or later.
			if( BierzacyPunkt <= 1 )
			{
				BierzacyPunkt = 1;
			}
			
			// dir holds a waypoint position, not a direction.
			Vector3 dir = Sciezka.vectorPath[BierzacyPunkt];
			dir.z = 0.0f;
			
			Vector3 Kierunek = (dir - thisPosition).normalized;
			
			ObrucPotwora(Kierunek);
			Kierunek *= Kontroler.Statystyki.Predkosc.FixedWartosc;
			Kierunek.z = 0.0f;
			//Apply velocity on our object, we use velocity because it's smothed and more realistic
			Cialo.velocity = Kierunek;
			
			//Distance between next position and me
			float ZostałoDoCelu = Vector3.Distance(thisPosition,dir);
			
			// PromienKilizji comes from KalkulujSkale. A radius of 0.5 at scale 2 gives 1.2 units
			// as the waypoint reach distance.
			if( ZostałoDoCelu < PromienKilizji )//Check if we are close enough to the next point
			{
				//If we are close enough, go to the next point
				BierzacyPunkt++;
				// The stuck timer is reset only here, so spending StuckMaxTime (10 s) without
				// reaching any waypoint forces a new path.
				StuckCurrentTime = 0.0f;
			}
			
			//Animacja
			Animacja.SetFloat("AnBieg",   Animacja_Bieg);
			Animacja.SetFloat("Predkosc", 1.0f);
			
			//Test czy sie nie stuckuje
			ImStuck();
		} //PotworStzrelajacyChodzenie () 
		
		//Odniweis sie do wartosci czasu na szykanei indexu i liniwo szykaj i sie nie ruszaj
		private void ImStuck()
		{
			// Called from FixedUpdate, where Unity's Time.deltaTime returns the fixed step.
			StuckCurrentTime += Time.deltaTime;
			
			//Jak przez 10 sekund cos nie pyklo no to wymus nowa scizke wroga
			if( StuckCurrentTime >= StuckMaxTime )
			{
				//Obsluga new symulacji
				StuckCurrentTime = 0.0f;
				BierzacyPunkt = Sciezka.vectorPath.Count;
				ObslugujSCiezke();
				GameConsole.LogWarrning("Monster Strzlajacy - wychodze ze stacku");
			}
		}
		
		//Funckja atakiujaca jak potwor typu firing
		private void PotworStrzlajacyAtak()
		{
			MonsterSkil GenericSkile = null;
			
			//Bierzemy z jakieigo ataku chcemy uzuc
			Vector3 _Target = PlayerPosition.position;
			
			//Dostaniemy gada z klasy MonsterSkil, z jakiegos tego rodzjau atakoow
			if( TypSkila == EMonsterSkillTYpe.Podstawowy )
			{
				GenericSkile = SkilePostawowe[IndexAtaku];
			}
			else if( TypSkila == EMonsterSkillTYpe.Alternatywny )
			{
				GenericSkile = SkileAlternatywne[IndexAtaku];
			}
			else if ( TypSkila == EMonsterSkillTYpe.SkilSpecjalny )
			{
				GenericSkile = SkilSpecjalny;
				
				//Zmiana by szesc w ten sam punkt co na poczaktu zanotowalismy
				_Target = PozycjaStrzalu;
			}
			
			//Zabepiczenie na wypadek nulla
			if( GenericSkile == null )
			{
				ZakonczStrzal();
				return;
			}
			
			OverrideDzwiekAtaku = GenericSkile.DzwiekAtaku;
			
			//Dzieli atak ze wzlgedu na type ataku
			if( GenericSkile.RodzajAtaku == ERodzajAtakuPotwora.Pojedynczy)//Atak Pojedyncty
			{
				AtakPojedynczy( GenericSkile, _Target);
			}
			else if( GenericSkile.RodzajAtaku == ERodzajAtakuPotwora.Potrujny)//Atak potrujny
			{
				AtakPotrujny( GenericSkile, _Target);
			}
			else if( GenericSkile.RodzajAtaku == ERodzajAtakuPotwora.LosowyKierunek)//Losowy Kierunek
			{
				LosowyAtaak(GenericSkile, _Target);
			}
			else if( GenericSkile.RodzajAtaku == ERodzajAtakuPotwora.CzteryStrony)//Cztery strony
			{
				CzteryStrony(GenericSkile, _Target);
			}
			else if( GenericSkile.RodzajAtaku == ERodzajAtakuPotwora.OsiemStron)//Osiem stron
			{
				OsiemStron(GenericSkile, _Target);
			}
		}
		
		//Ustawia w animacji odpowiednie wartosci
		private void PlayAttackAnimation()
		{
			if( !IgnorujAnimacjeAtaku )
			{
				Animacja.SetFloat("AnAtak",   Animacja_Atak);
				Animacja.SetTrigger("Attack");
			}

			if( OverrideDzwiekAtaku != null )
			{
				GameSounds.PlaySound(OverrideDzwiekAtaku, Pozycja.position, false);
			}
			else
			{
				GameSounds.PlaySound(DzwiekiAtaku, Pozycja.position, false);
			}
		}
		
		//Atak Pojedynczy
		private void AtakPojedynczy( MonsterSkil _Skil, Vector3 _Target)
		{
			//Bierze sobie pozycje gracza
			Vector3 Target = _Target;
			Target.z = 0.0f;
			
			Vector3 thisPosition = Pozycja.position;
			thisPosition.z = 0.0f;
			
			Cialo.velocity = Vector2.zero;//Zatrzymanie ciala
			
			float Dystans = Vector3.Distance(Target,thisPosition);//Dystoncja pomiedzy celowanym obiektem a gracze
			
			BierzacyCzasOdstepuAtakuDodatkowego -= Time.deltaTime;
			
			Vector3 kierunek = PozycjaStrzalu - thisPosition;
			kierunek = kierunek.normalized;
			
			Vector3 tarzec = Celownik.position;
			if( _Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu )
			{
				tarzec = Target;
			}
			
			bool specjal = false;
			//Strzelanie dalekie
			if( _Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
			{
				if( ObrucPotworaDoStrzalu(kierunek) && BierzacyCzasOdstepuAtakuDodatkowego <= 0.0f && specjal == false)//Jak jestex obrucony i czas jst
				{
					float Dystans2 = Vector3.Distance(Target,PozycjaStrzalu);
					
					//Jak wprost na gracza sie da to strzelaj,to pozwoli uciekac przed strzalami(albo inni nie beda trafiani gdy probuja gracza trafic)
					if( Dystans2 < 1.5f && Dystans > 4 )
					{
						kierunek =  (Target - thisPosition).normalized;
					}
					
					SpawnujPocisk(_Skil, tarzec, kierunek, true);//Spawnivg pocisku
					
					// The next shot aims where the player is now, so every shot trails the player
					// by one shot.
					PozycjaStrzalu = Target;
					NumerAtaku++;
					BierzacyCzasOdstepuAtakuDodatkowego = OdstepAtauDodatkowego;
					
					PlayAttackAnimation();
				}
			}
			else//Strzelanie Specjalne
			{
				if( ObrucPotworaDoStrzalu(kierunek) )
				{
					specjal = true;
					SpawnujPocisk(_Skil, tarzec, kierunek, true);//Spawnivg pocisku
					PlayAttackAnimation();
				}
			}
			
			if( NumerAtaku >= AktualnaIloscAtakowDodatkowych || specjal == true)//> ile mamy atakow
			{
				ZakonczStrzal();
			}
		}
		
		//Atak Potrujny
		private void AtakPotrujny( MonsterSkil _Skil, Vector3 _Target)
		{
			//Bierze sobie pozycje gracza
			Vector3 Target = _Target;
			Target.z = 0.0f;
			
			Vector3 thisPosition = Pozycja.position;
			thisPosition.z = 0.0f;
			
			Cialo.velocity = Vector2.zero;//Zatrzymanie ciala
			
			float Dystans = Vector3.Distance(Target,thisPosition);//Dystoncja pomiedzy celowanym obiektem a gracze
			Vector3 kierunek = PozycjaStrzalu - thisPosition;
			kierunek = kierunek.normalized;
			
			Vector3 tarzec = Celownik.position;
			// Pi is the aim point's z angle in degrees, not the constant. The side shots spread 15
			// degrees to either side of it.
			float Pi = Celownik.rotation.eulerAngles.z;
			
			if( _Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu )
			{
				tarzec = Target;
			}
			
			bool specjal = false;
			if( _Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
			{
				//Strzelanie rotujace
				if( ObrucPotworaDoStrzalu(kierunek) && specjal == false)//Jak jestex obrucony i czas jst
				{
					Vector3 Kierunek1 = (Vector3)GameHelper.KierunekZKonta(Pi);
					Vector3 Kierunek2 = (Vector3)GameHelper.KierunekZKonta(Pi - 15.0f);
					Vector3 Kierunek3 = (Vector3)GameHelper.KierunekZKonta(Pi + 15.0f);
					
					SpawnujPocisk(_Skil, tarzec, Kierunek2,false);//Spawnivg pocisku
					SpawnujPocisk(_Skil, tarzec, Kierunek1,true);//Spawnivg pocisku
					SpawnujPocisk(_Skil, tarzec, Kierunek3,false);//Spawnivg pocisku
					PlayAttackAnimation();
					NumerAtaku++;//Jaki to atak po kolei potworka
					
					// Forces a single volley whatever LosujAtaki rolled.
					AktualnaIloscAtakowDodatkowych = 1;
				}
				
			}
			else
			{
				if( ObrucPotworaDoStrzalu(kierunek) )
				{
					specjal = true;
					SpawnujPocisk(_Skil, tarzec, kierunek, true);//Spawnivg pocisku
					PlayAttackAnimation();
				}
			}
			
			if( NumerAtaku >= AktualnaIloscAtakowDodatkowych  || specjal == true)//> ile mamy atakow
			{
				ZakonczStrzal();
			}
		}
		
		//Losowy atak niescigajacy
		private void LosowyAtaak( MonsterSkil _Skil, Vector3 _Target)
		{
			//Bierze sobie pozycje gracza
			Vector3 Target = _Target;
			Target.z = 0.0f;
			
			Vector3 thisPosition = Pozycja.position;
			thisPosition.z = 0.0f;
			
			Cialo.velocity = Vector2.zero;//Zatrzymanie ciala
			
			float Dystans = Vector3.Distance(Target,thisPosition);//Dystoncja pomiedzy celowanym obiektem a gracze
			
			BierzacyCzasOdstepuAtakuDodatkowego -= Time.deltaTime;
			Vector3 kierunek = PozycjaStrzalu - thisPosition;
			kierunek = kierunek.normalized;
			
			Vector3 tarzec = Celownik.position;
			if( _Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu )
			{
				tarzec = Target;
			}
			
			bool specjal = false;
			if( _Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
			{
				
				//Strzelanie rotujace
				if( ObrucPotworaDoStrzalu(kierunek) && BierzacyCzasOdstepuAtakuDodatkowego <= 0.0f && specjal == false)//Jak jestex obrucony i czas jst
				{
					float Dystans2 = Vector3.Distance(Target,PozycjaStrzalu);
					
					if( Dystans2 < 1.5f && Dystans > 4 )
					{
						kierunek =  (Target - thisPosition).normalized;
					}
					
					SpawnujPocisk(_Skil, tarzec, kierunek, true);//Spawnivg pocisku
					PozycjaStrzalu = Target;
					NumerAtaku++;
					BierzacyCzasOdstepuAtakuDodatkowego = OdstepAtauDodatkowego;
					
					PlayAttackAnimation();
				}
			}
			else
			{
				if( ObrucPotworaDoStrzalu(kierunek) )
				{
					specjal = true;
					SpawnujPocisk(_Skil, tarzec, kierunek, true);//Spawnivg pocisku
					PlayAttackAnimation();
				}
			}
			
			if(  NumerAtaku >= AktualnaIloscAtakowDodatkowych || specjal == true )
			{
				//Ocim strzal jak dodatkowe pociski zostal oddany
				if( specjal == false )
				{
					// After the last aimed shot, one more projectile goes in a random direction.
					Vector3 Kierunek = (Vector3)GameHelper.LosowyKierunek360();
					SpawnujPocisk(_Skil, tarzec, Kierunek, false);//Spawnivg pocisku
				}
				
				ZakonczStrzal();
			}
		}
		
		//LosowyAtaak 4 pociski
		private void CzteryStrony( MonsterSkil _Skil, Vector3 _Target)
		{
			//Bierze sobie pozycje gracza
			Vector3 Target = _Target;
			Target.z = 0.0f;
			
			Vector3 thisPosition = Pozycja.position;
			thisPosition.z = 0.0f;
			
			Cialo.velocity = Vector2.zero;//Zatrzymanie ciala
			
			float Dystans = Vector3.Distance(Target,thisPosition);//Dystoncja pomiedzy celowanym obiektem a gracze
			Vector3 kierunek = PozycjaStrzalu - thisPosition;
			kierunek = kierunek.normalized;
			
			Vector3 tarzec = Celownik.position;
			
			//KOrekcja ze wzgliedu na przesuniecie celownik
			float Odstep = Vector3.Distance(tarzec,thisPosition);
			
			float Pi = Celownik.rotation.eulerAngles.z;
			if( _Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu )
			{
				tarzec = Target;
			}
			
			bool specjal = false;
			if( _Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
			{
				//Strzelanie rotujace
				if( ObrucPotworaDoStrzalu(kierunek) && specjal == false)//Jak jestex obrucony i czas jst
				{
					Vector3 Kierunek1 = (Vector3)GameHelper.KierunekZKonta(Pi);
					Vector3 Kierunek2 = (Vector3)GameHelper.KierunekZKonta(Pi + 180.0f);
					// Four directions 90 degrees apart. Only the Pi - 90 shot shows the casting
					// effect.
					Vector3 Kierunek3 = (Vector3)GameHelper.KierunekZKonta(Pi - 90.0f);
					Vector3 Kierunek4 = (Vector3)GameHelper.KierunekZKonta(Pi + 90.0f);
					
					SpawnujPocisk(_Skil, thisPosition + (Odstep * Kierunek1), Kierunek1,false);//Spawnivg pocisku
					SpawnujPocisk(_Skil, thisPosition + (Odstep * Kierunek2), Kierunek2,false);//Spawnivg pocisku
					SpawnujPocisk(_Skil, thisPosition + (Odstep * Kierunek3), Kierunek3, true);//Spawnivg pocisku
					SpawnujPocisk(_Skil, thisPosition + (Odstep * Kierunek4), Kierunek4,false);//Spawnivg pocisku
					PlayAttackAnimation();
					
					NumerAtaku++;//Jaki to atak po kolei potworka
					
					AktualnaIloscAtakowDodatkowych = 1;
				}
				
			}
			else
			{
				if( ObrucPotworaDoStrzalu(kierunek) )
				{
					specjal = true;
					SpawnujPocisk(_Skil, tarzec, kierunek, true);//Spawnivg pocisku
					PlayAttackAnimation();
				}
			}
			
			if( NumerAtaku >= AktualnaIloscAtakowDodatkowych || specjal == true)//> ile mamy atakow
			{
				ZakonczStrzal();
			}
		}
		
		//LosowyAtaak 8 pociskw
		private void OsiemStron( MonsterSkil _Skil, Vector3 _Target)
		{
			//Bierze sobie pozycje gracza
			Vector3 Target = _Target;
			Target.z = 0.0f;
			
			Vector3 thisPosition = Pozycja.position;
			thisPosition.z = 0.0f;
			
			Cialo.velocity = Vector2.zero;//Zatrzymanie ciala
			
			float Dystans = Vector3.Distance(Target,thisPosition);//Dystoncja pomiedzy celowanym obiektem a gracze
			Vector3 kierunek = PozycjaStrzalu - thisPosition;
			kierunek = kierunek.normalized;
			
			Vector3 tarzec = Celownik.position;
			
			//KOrekcja ze wzgliedu na przesuniecie celownik
			float Odstep = Vector3.Distance(tarzec,thisPosition);
			
			float Pi = Celownik.rotation.eulerAngles.z;
			if( _Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu )
			{
				tarzec = Target;
			}
			
			bool specjal = false;
			if( _Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
			{
				//Strzelanie rotujace
				if( ObrucPotworaDoStrzalu(kierunek) && specjal == false)//Jak jestex obrucony i czas jst
				{
					Vector3 Kierunek1 = (Vector3)GameHelper.KierunekZKonta(Pi);
					Vector3 Kierunek2 = (Vector3)GameHelper.KierunekZKonta(Pi + 180.0f);
					Vector3 Kierunek3 = (Vector3)GameHelper.KierunekZKonta(Pi - 90.0f);
					Vector3 Kierunek4 = (Vector3)GameHelper.KierunekZKonta(Pi + 90.0f);
					
					SpawnujPocisk(_Skil, thisPosition + (Odstep * Kierunek1), Kierunek1,false);//Spawnivg pocisku
					SpawnujPocisk(_Skil, thisPosition + (Odstep * Kierunek2), Kierunek2,false);//Spawnivg pocisku
					SpawnujPocisk(_Skil, thisPosition + (Odstep * Kierunek3), Kierunek3, true);//Spawnivg pocisku
					SpawnujPocisk(_Skil, thisPosition + (Odstep * Kierunek4), Kierunek4,false);//Spawnivg pocisku
					
					// The diagonals at 45 degree steps complete the ring of eight.
					Vector3 Kierunek5 = (Vector3)GameHelper.KierunekZKonta(Pi + 45.0f);
					Vector3 Kierunek6 = (Vector3)GameHelper.KierunekZKonta(Pi + 135.0f);
					Vector3 Kierunek7 = (Vector3)GameHelper.KierunekZKonta(Pi - 45.0f);
					Vector3 Kierunek8 = (Vector3)GameHelper.KierunekZKonta(Pi - 135.0f);
					
					SpawnujPocisk(_Skil, thisPosition + (Odstep * Kierunek5), Kierunek5,false);//Spawnivg pocisku
					SpawnujPocisk(_Skil, thisPosition + (Odstep * Kierunek6), Kierunek6, false );//Spawnivg pocisku
					SpawnujPocisk(_Skil, thisPosition + (Odstep * Kierunek7), Kierunek7,false);//Spawnivg pocisku
					SpawnujPocisk(_Skil, thisPosition + (Odstep * Kierunek8), Kierunek8,false);//Spawnivg pocisku
					
					PlayAttackAnimation();
					NumerAtaku++;//Jaki to atak po kolei potworka
					
					AktualnaIloscAtakowDodatkowych = 1;
				}
				
			}
			else
			{
				if( ObrucPotworaDoStrzalu(kierunek) )
				{
					specjal = true;
					SpawnujPocisk(_Skil, tarzec, kierunek, true);//Spawnivg pocisku
					PlayAttackAnimation();
				}
			}
			
			if( NumerAtaku >= AktualnaIloscAtakowDodatkowych  || specjal == true)//> ile mamy atakow
			{
				ZakonczStrzal();
			}
		}
		
		//Koniec stanu atakowania
		private void ZakonczStrzal()
		{
			// Resetting CzasStrzalu starts the cooldown checked in NormalneChodzenie.
			CzasStrzalu = 0.0f;
			if( BossTylkoStoi == false )
			{
				Status = EPotworStatus.Chodzenie;
			}
			else
			{
				Status = EPotworStatus.Stanie;
			}
			
			BierzacyCzasOdstepuAtakuDodatkowego = 0.0f;
			Animacja_Atak = 0.0f;
			OverrideDzwiekAtaku = null;//mozna mi spowrotem dac dzwiek standardowy ataku
			IgnorujObrutAtaku = false;
			IgnorujAnimacjeAtaku = false;
			UzyjOsiZ = false;
		}
		
		//Spawmnowanie pocisku
		private GameObject SpawnujPocisk(MonsterSkil _Skil, Vector3 _Pozycja, Vector3 _Kierunek, bool _PokazZucanieCzaru)
		{
			Vector3 TutajIDziaj = _Pozycja;
			if( UzyjOsiZ )//W niektorych atakach uzywamy zapisanej pozycji Z
			{
				TutajIDziaj.z = ZPosition;
			}

			GameObject PociskGameObject = ObjectPoolManager.CreatePooled(_Skil.Spawner, TutajIDziaj, Quaternion.identity, EPoolOptions.DontUsePool);
			
			float War = TrudnoscMenager.Instance.ObliczDMGPotwora(_Skil.Obrazenia);
			float War2 = TrudnoscMenager.Instance.ObliczDMGMinimalnePotwora(_Skil.ObrazeniaMinimalne);
			//+X% do damage
			War += GameHelper.WartoscProcentowaZLiczby(War,Kontroler.Statystyki.ZwiekszenieObrazen.FixedWartosc);
			War -= GameHelper.WartoscProcentowaZLiczby(War,Kontroler.Statystyki.ZmniejszenieObrazen.FixedWartosc);
			
			//+X% do damage minimalnego
			War2 += GameHelper.WartoscProcentowaZLiczby(War2,Kontroler.Statystyki.ZwiekszenieObrazen.FixedWartosc);
			War2 -= GameHelper.WartoscProcentowaZLiczby(War2,Kontroler.Statystyki.ZmniejszenieObrazen.FixedWartosc);
			
			// Both damage values are kept at 1 or more.
			if( War < 1.0f )
			{
				War = 1.0f;
			}
			if( War2 < 1.0f )
			{
				War2 = 1.0f;
			}
			
			switch(_Skil.TypAtaku)
			{
			case EPotworTypAtaku.PociskZwykly:
				// The skill's prefab must carry the component its TypAtaku expects. SpawnObiektu
				// configures nothing.
				MonsterBolt Komponent = PociskGameObject.GetComponent<MonsterBolt>();
				Komponent.Kierunek = _Kierunek;
				Komponent.Spawner = this.gameObject;
				Komponent.Obrazenia = War;
				break;
			case EPotworTypAtaku.PociskSpecjalny:
				MonsterBolt KomponentSpecjalny = PociskGameObject.GetComponent<MonsterBolt>();
				KomponentSpecjalny.Kierunek = _Kierunek;
				KomponentSpecjalny.Spawner = this.gameObject;
				KomponentSpecjalny.Obrazenia = War;
				break;
			case EPotworTypAtaku.AoeZwykle:
				MonsterAoe MonsterAoe = PociskGameObject.GetComponent<MonsterAoe>();
				MonsterAoe.Spawner = this.gameObject;//potworka obrazenia
				MonsterAoe.Obrazenia = War;
				MonsterAoe.MinimalneObrazenia = War2;
				break;
			case EPotworTypAtaku.BombaZwykla:
				MonsterBomb MonsterBomb = PociskGameObject.GetComponent<MonsterBomb>();
				MonsterBomb.Spawner = this.gameObject;
				MonsterBomb.Obrazenia = War;
				MonsterBomb.MinimalneObrazenia = War2;
				break;
			case EPotworTypAtaku.SpawnObiektu:
				break;
			}
			
			if(_PokazZucanieCzaru)
			{
				// Each casting-effect component gets the boss as its source.
				ZucanieCzaru[] ZucanieCzaruKomponent = PociskGameObject.GetComponents<ZucanieCzaru>();
				if( ZucanieCzaruKomponent != null && ZucanieCzaruKomponent.Length > 0 )
				{
					for (int i = 0; i < ZucanieCzaruKomponent.Length; i++) {
						ZucanieCzaruKomponent[i].Obiekt = this.gameObject;
						ZucanieCzaruKomponent[i].ZucajNaGraczu = false;
					}
				}
			}

			return PociskGameObject;
		}
		
		//Scib otrzymayne obrazenia
		private int RedukujObrazenia(float _Dmg)
		{
			//Procentowa redukcja obrazen
			float Obrazenia = _Dmg;
			// Percentage reduction comes first, then flat armour. For example, 50 damage with 20%
			// reduction and armour 10 leaves 30.
			float Redukcja = Obrazenia - GameHelper.WartoscProcentowaZLiczby(Obrazenia,Kontroler.Statystyki.RedukcjaObrazen.FixedWartosc );
			
			//Obalicza punkty pancerza
			float RedukcjaPancrzem =  Redukcja - Kontroler.Statystyki.Pancerz.FixedWartosc;
			
			// A negative result becomes 1, but a result from 0 up to 1 truncates to 0.
			if( RedukcjaPancrzem < 0 )//Full od pancerz
			{
				RedukcjaPancrzem = 1.0f;
			}

			return (int)RedukcjaPancrzem;
		}
		
		//Metoda ktora jest wywolywana jak tegi potwor dostanie dmg
		public void OnApplyDamage(Event_ApplyDmg _Dmg)
		{
			if( IsAlive == false ) return;
			if( IsActive == false )
			{
				AutoActivate();
			}

			// Both rolls use SzansanaBombe. If both succeed, the phase 1 AOE below replaces the
			// bomb as the pending special attack.
			if( IsFaza(2) == true && _Dmg.TypObrazen != EDamageTYpe.Czasowe )
			{
				bool _Szansa = GameHelper.SzansaProcentowa(SzansanaBombe);

				if( _Szansa )
				{
					LosujCzasStania();
					LosujAtakSpecjalny(BombaPrzyDostaniu,1);
					Status = EPotworStatus.Atak;
					BierzacyCzas = 0.0f;
					PozycjaStrzalu = PlayerControler.Instance.transform.position;
					PozycjaStrzalu.z = 0.0f;
					IgnorujObrutAtaku = true;
				}
			}

			//Spinamy dmg od przeciwnika
			if( IsFaza(1) && _Dmg.KtoZadaalObrazenia == EZadajacyObrazenia.Gracz && _Dmg.TypObrazen != EDamageTYpe.Czasowe)
			{
				bool _Szansa = GameHelper.SzansaProcentowa(SzansanaBombe);
				
				if( _Szansa )
				{
					LosujCzasStania();
					LosujAtakSpecjalny(AoeNaGracza,1);
					Status = EPotworStatus.Atak;
					BierzacyCzas = 0.0f;
					PozycjaStrzalu = PlayerControler.Instance.transform.position;
					PozycjaStrzalu.z = 0.0f;
					IgnorujObrutAtaku = true;
				}
			}

			
			//Jak sobie kk i gracz nie zadaje obrazen, ale gracz i tak sie atakuje
			if( IgnorujAtakiGracza && _Dmg.KtoZadaalObrazenia == EZadajacyObrazenia.Gracz )
			{
				return;
			}
			
			//Czy dosat normalny hit od wroga?
			if( _Dmg.TypObrazen == EDamageTYpe.Bezposrednie)
			{
				Dostalem = true;
			}
			
			//Oddanie informacji o otrzymaniu obrazen przez bosa
			GameEvents.Broadcast<GameObject,Event_ApplyDmg>("Event_OnEnemyTakeDamage",this.gameObject,_Dmg);

			//Wyliczanei prawdziwego damge
			int DamageObrazenXXX = (int)_Dmg.Obrazenia;
			// Percentage damage is taken from current HP, not from max HP.
			if( _Dmg.ObrazeniaProcentowe )
			{
				// The damage is truncated to int before any reduction.
				DamageObrazenXXX = (int)GameHelper.WartoscProcentowaZLiczby(Kontroler.Statystyki.WartoscZycia, _Dmg.Obrazenia );
			}

			DamageObrazenXXX = RedukujObrazenia( DamageObrazenXXX );
			//Obliczanie liczby swego hp
			Kontroler.Statystyki.WartoscZycia = Kontroler.Statystyki.WartoscZycia - DamageObrazenXXX;
			
			//Tworzenieb tekst gui w miejscu postwa
			if( _Dmg.IsCritical == true)//Jak byl critical, to;
			{
				LevelGUI.Instance.WyswietlTextCue(LangMenager.Instance.GetLangString("s_critical") + " " + DamageObrazenXXX.ToString(),2,this.transform.position,EGuiColorTextCue.CriticalZadany);
			}
			else
			{
				LevelGUI.Instance.WyswietlTextCue(DamageObrazenXXX.ToString(),this.transform.position,EGuiColorTextCue.ObrazeniaZadane);
			}
			
			//Czy zyj?
			if( Kontroler.Statystyki.WartoscZycia <= 0)
			{
				IsAlive = false;
				// The object is queued for destruction before the corpse, sound and portal code
				// that still reads its transform and renderer.
				ObjectPoolManager.DestroyPooled(this.gameObject,EPoolOptions.DontUsePool);
				//NIszczenie potworka i swawnowanie zwloki
				
				//pentla do spawnowanai zwlok
				if( Zwloki != null &&  Zwloki.Length > 0 )
				{
					//Wybiera zwloki, danego potworka
					int index=  UnityEngine.Random.Range(0,Zwloki.Length);
					Color kolor = new Color(0.5f,0.5f,0.5f,1);
					BloodMenager.Instance.SpawnZwlokPotwora(Pozycja.position,Zwloki,ESortingLayer.Zwloki,Render.bounds,Pozycja.localScale.x,Pozycja.rotation.eulerAngles,kolor,false);
				}
			}
			
			if( IsAlive )
			{
				//Dzwiek jak dostanie
				//Czy grac dzwiek jak dostane
				if( OdstepDzwiekuDostania >= ODS )
				{
					GameSounds.PlaySound(DzwiekiiDostania, gameObject.transform.position , false);
					OdstepDzwiekuDostania = 0;
				}
			}
			else
			{
				//Dzwiek jak umre
				GameSounds.PlaySound(DzwiekiGiniecia, gameObject.transform.position , false);
				
				//Spawmnowanie portalu , portaluj sie
				SpawnujPortal();

				//Spawnuj krew na ziemi
				if( KrewGiniecia != null && KrewGiniecia.Length > 0 )
				{
					int _index = UnityEngine.Random.Range(0,KrewGiniecia.Length);
					TypBrudu _TypBrudu = KrewGiniecia[_index];
					float _ScaleMultipier = _TypBrudu.CalculateScale(Render.bounds.size.x * Pozycja.localScale.x );
					BloodMenager.Instance.SpawnujBrud(Pozycja.position, _TypBrudu.ZestawBrudu, _TypBrudu.TypBrudSpawnera,_TypBrudu.WarstwaBrudu, _ScaleMultipier);
				}
			
				// These flags end the fight for the player and the HP bar.
				PlayerControler.Instance.IsBossFight = false;
				AktywnyPasekHP = false;
				LevelNewGUIControler.Instance.DestroyPasekHpBosa();
				PlayerControler.Instance.BossWinner = true;
				AchievementsSystem.Instance.NauczAchievement("licznik_zabicia_bosa", 1);
				AchievementsSystem.Instance.NauczAchievement("bos_drzewiec_smierc", 1);
			}
		}
		
		//Funkcja ta ma za zadnie rozeslanie informacji o zniszczeniu sie tego obiektu
		private void OnPrepareDestroy()
		{
			//Informujemy o smierci bosa
			GameEvents.Broadcast<GameObject>("Event_OnBossDead",this.gameObject);
			// Removes the listener added in Awake.
			GameEvents.RemoveListener<Event_BossOnMap>("Event_IsBossOnMap",Event_IsBossOnMap);
			
			//Niszczenei obiektow wyspawnowancyh  przez niego
			for (int i = 0; i < ObiektyWyspawnowane.Count; i++ )
			{
				if( ObiektyWyspawnowane[i] != null )
				{
					ObjectPoolManager.DestroyPooled( ObiektyWyspawnowane[i],EPoolOptions.DontUsePool);
				}
			}
		}
		
		private void Event_IsBossOnMap(Event_BossOnMap _Value)
		{
			// Answers the query by writing this boss into the event object.
			_Value.Boss = gameObject;
		}
		
		//Przeskalowanie promienia kolizji jak sie ma duza skale, skala za ksztalatami i tak pozostaje stala
		private void KalkulujSkale()
		{
			CircleCollider2D ColliderO = gameObject.GetComponent<CircleCollider2D>();//Bierzemy sobei component obecny
			
			float Promien = ColliderO.radius;
			Vector3 Skala = Pozycja.localScale;
			
			// Example: radius 0.5 at scale 2 gives 0.5 * 2 + 0.2 = 1.2.
			PromienKilizji = Promien * Skala.x + 0.2f;//Dodatkowo offset 20
		}
		
		//Only Oyna muzyke zlosci
		private void AutoActivate()
		{
			IsActive = true;
			
			if( BossTylkoStoi )
			{
				Status = EPotworStatus.Stanie;
			}
			else
			{
				Status = EPotworStatus.Chodzenie;
			}
			
			MusicPlayer _Music = GameObject.FindObjectOfType<MusicPlayer>();
			
			//Niech bedzie walka
			if( _Music != null )
			{
				_Music.PlayeBossMusic();
			}
		}

		//Initialization
		private void Awake()
		{
			// NazwaBosa holds a language key until this line turns it into display text.
			NazwaBosa = LangMenager.Instance.GetLangString(NazwaBosa);
			
			//Lista obiektow
			if( ObiektyWyspawnowane == null )
			{
				ObiektyWyspawnowane = new List<GameObject>();
			}
			
			GameEvents.AddListener<Event_BossOnMap>("Event_IsBossOnMap", Event_IsBossOnMap);

			Pozycja = gameObject.transform;
			// Any Seeker set in the inspector is replaced by the one on this object.
			PathSeeker = gameObject.GetComponent<Seeker>();
			
			//Graf kolizji
			Graf = LevelGenerator.Instance.GrafKolizji;
			
			//Palyer obiekt
			PlayerPosition = PlayerControler.Instance.transform;
			
			//Kontroler gracza
			GraczKontroler = PlayerControler.Instance;
			
			
			//Kalkualcja skali
			KalkulujSkale();
			
			Status = EPotworStatus.Stanie;
		}//Awake
		
		//Wykonuje sie na samym poczatku
		private void Start()
		{
			// Start runs after Awake, so Graf and PathSeeker are already set for the first path
			// request.
			PokujBosa = GameMapHelper.FindRoom(LevelGenerator.Instance.GameMap, transform.position);

			//Szukanie scieiżki
			SzukajSCiezkeRandom();
			
			//Zastosuwoanei statystyk
			Kontroler.Statystyki.Reset(StartoweStatystyki);
			
			//Wylosowanei stanu jak startuje level
			LosujCzasStania();
			LosujCzasChodzenia();
			
			//Ustawienie pozycji ksota
			KontStartowy.UstawKont(this.transform);

		}//Start
		
		private void Update()
		{
			if( !IsActive )
			{
				return;
			}

			// These timers only advance while the boss is active.
			CzasStrzalu += Time.deltaTime;
			BierzacyCzas += Time.deltaTime;
			OdstepDzwiekuDostania += Time.deltaTime;
			
			if( PostawaAgresywna )
			{
				BierzacyCzasAgresywny += Time.deltaTime;
			}
			else
			{
				// The aggression timer starts again from zero each time aggression begins.
				BierzacyCzasAgresywny = 0.0f;
			}

		}//Update
		
		//FixedUpdate can be run zero, one, or several times per frame! Don't add incremental values in a fixed update for example.
		private void FixedUpdate()
		{
			// All boss logic runs only while the player controller reports a boss fight.
			if( GraczKontroler.IsBossFight )//Czy czy narazie nie ma walki z bossem
			{
				if( IsActive )
				{
					ALPotworStrzelajacy();
					
					if( !AktywnyPasekHP )
					{
						//Nitificacja gui ze boss jest w poblizy, pasek hp
						AktywnyPasekHP = true;
						// The bar is created once, using max HP and current HP.
						LevelNewGUIControler.Instance.UtwurzPasekHpBosa(NazwaBosa, (int)Kontroler.Statystyki.Zycie.FixedWartosc,Kontroler.Statystyki.WartoscZycia);
					}
					
					if( AktywnyPasekHP )
					{
						LevelNewGUIControler.Instance.UpdatePasekHpBosa(Kontroler.Statystyki.WartoscZycia);
					}
				}
				else
				{
					//Jezeli nie jest aktywny to sieidz w miejscu
					Vector3 Target = PlayerPosition.position;
					Target.z = 0.0f;
					
					Vector3 thisPosition = Pozycja.position;
					thisPosition.z = 0.0f;
					
					float Dystans = Vector3.Distance(Target,thisPosition);//Dystoncja pomiedzy celowanym obiektem a gracze
					
					// Activation here uses a fixed 8 unit distance.
					if( Dystans < 8.0f )//Widzi
					{
						//Aktywny
						IsActive = true;
						if( BossTylkoStoi )
						{
							Status = EPotworStatus.Stanie;
						}
						else
						{
							Status = EPotworStatus.Chodzenie;
						}
						
						MusicPlayer _Music = GameObject.FindObjectOfType<MusicPlayer>();
						
						//Niech bedzie walka
						if( _Music != null )
						{
							_Music.PlayeBossMusic();
						}
					}
				}
				
			}
		}//FixedUpate()
	}
}

/*
 * Runs a 2D boss as a three-state machine (standing, walking, attacking) that FixedUpdate steps
 * once per physics tick. It acts only while the player controller reports a boss fight, and only
 * after damage or the player coming within 8 units activates it. Walking follows paths requested
 * through the A* Pathfinding Project Seeker, and OnPathComplete is the only place a finished
 * request is stored. Attacks are chosen by weighted random rolls, then replayed each tick until
 * the body faces the aim and the shots are spawned. Update only advances timers that FixedUpdate
 * reads, and FazyHP thresholds raise a phase that unlocks extra spawns.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LevelGui;
using Pathfinding;
using Specjalne;

namespace Enemies
{
    public class BossFinalRazenroth : MonoBehaviour
    {
        /// <summary>
        /// Added to the reach radius in PotworChodzacyNormalnie. With a radius of 0.43 the player
        /// counts as in melee range at 0.72 units, and with the DystansBiciaBliskie override of 2
        /// it counts at 2.29 units.
        /// </summary>
        private const float STALA_GRACZA = 0.29f;

        [SerializeField]
        [Tooltip("Nazwa Bosa")]
        public string NazwaBosa = "Lepper";

        [SerializeField]
        [Tooltip("Okres czasu w sekundach kiedy potwor bedzie stal bezruchu")]
        public Vector2 CzasStania = new Vector2(2f, 3f);

        [SerializeField]
        [Tooltip("Okres czasu w sekundach kiedy potowr bedize sie posruszal")]
        public Vector2 CzasChodzenia = new Vector2(8f, 15f);

        [SerializeField]
        [Tooltip("Dystans przy jakim bedzie zacinal sie potwór")]
        public float DystansAktywacji = 15f;

        [SerializeField]
        [Tooltip("PromieNn w jakim od gracza moze strzelac potwur")]
        public float DystansStrzalu = 9f;

        [SerializeField]
        [Tooltip("Dystans zblizenia sie do gracza")]
        public float DystansZblirzenia = 6f;

        [SerializeField]
        [Tooltip("dystans z jakim potwór kontratkuje,ustawi na wartosc taka jak dystanzs aktywacji jezli chcesz aby potwor zawsze kontrtaklowal")]
        public float DystansKontrataku = 4f;

        [SerializeField]
        [Tooltip("Promien kolizji z obiektami statycznymi")]
        public float PromienKilizji = 0.43f;

        [SerializeField]
        [Tooltip("Szybkosc obrot potowra")]
        public float SzybkoscObrotu = 0.04f;

        [SerializeField]
        [Tooltip("Szybkosc z jaka obraca sie potwor aby strzelac")]
        public float SzybkoscStrzalu = 0.2f;

        [SerializeField]
        [Tooltip("Szansa w procentach na oddanie ciosu przy dostaniu sie")]
        public float SznsaNaOddanieCiosu = 50f;

        [SerializeField]
        [Tooltip("Szansa na uzycie skilu alternatywnego")]
        public float SzansaNaAtakAlternatywny = 20f;

        [SerializeField]
        [Tooltip("szansa na yywolanie kilku atakow")]
        public float SzansaNaKilkaAtakow = 30f;


        [Tooltip("szansa na wywolanie ataku jezli sie nie dostaloa")]
        public float SzansaNaKilkaAtakowOminiecie = 20f;
      

        [SerializeField]
        [Tooltip("Ilosc atakow jakie moze zrobic w kolejnosci ")]
        public Vector2 IloscAtakowDodatkowych = new Vector2(2f , 5f);

        [SerializeField]
        [Tooltip("Czas w ktorym bedzie szukau walki")]
        public float CzasAgresywny = 25f;
        


        [SerializeField]
        [Tooltip("Poziom agresywnosci tego potwora")]
        public EAgresywnosc Agresywnosc;

        [SerializeField]
        [Tooltip("Startowe statystyki potora (if blank assign at start)")]
        public EnemyDefaultStats StartoweStatystyki;

        [SerializeField]
        [Tooltip("Kontroler statystyk tego potwora")]
        public MonsterStatisticController Kontroler;

        [SerializeField]
        [Tooltip("Animatolr potwora")]
        public Transform AnimacjaTransform;

        [SerializeField]
        [Tooltip("Cialo postawa")]
        public Rigidbody2D Cialo;

        [SerializeField]
        [Tooltip("animacja tego postowra")]
        public Animator Animacja;

        [SerializeField]
        [Tooltip("Komponent do znajdowania sotyczeki")]
        public Seeker PathSeeker;

        [SerializeField]
        [Tooltip("Celownik potwora")]
        public Transform Celownik;

        [SerializeField]
        [Tooltip("Render potowra")]
        public SpriteRenderer Render;

        [SerializeField]
        [Tooltip("Prefab portalu")]
        public GameObject Portal;

        [SerializeField]
        [Tooltip("TRUE - boss czaly zcas chodzi i nie stoi")]
        public bool BossTylkoChodzi;

        [SerializeField]
        [Tooltip("TRUE - boss czaly czas stoi i sie nei rusza")]
        public bool BossTylkoStoi;

        [SerializeField]
        [Tooltip("TRUE - boss nie atakuje gdy dostaje")]
        public bool BossTylkoStoiIgnoreDostania;

        [SerializeField]
        [Tooltip("TRUE - boss ignoruje ataki garcza")]
        public bool IgnorujAtakiGracza;

        [SerializeField]
        [Tooltip("Kont startowy z jakim zaczyna boss")]
        public ElementKont KontStartowy;


        [SerializeField]
        [Tooltip("Fazy Hp tego bosa")]
        public BossHpPhase FazyHP;

        [SerializeField]
        [Tooltip("Podstawowe skile potowra")]
        public MonsterSkil[] SkilePostawowe;

        [SerializeField]
        [Tooltip("Alernatywne skile dla potwora")]
        public MonsterSkil[] SkileAlternatywne;

        [SerializeField]
        [Tooltip("Dzwieki umierania tego potwora")]
        public AudioClip[] DzwiekiGiniecia;

        [SerializeField]
        [Tooltip("dzwieki, z jakich losowo wyiera sie dzwiek ataku")]
        public AudioClip[] DzwiekiAtaku;

        [SerializeField]
        [Tooltip("Dzwiek dostania")]
        public AudioClip[] DzwiekiiDostania;

        [SerializeField]
        [Tooltip("Lista z typami krwi z jakich bedize lewasowo wybieral sie plamy")]
        public TypBrudu[] KrewDostania;

        [SerializeField]
        [Tooltip("Krew w momecle umierania")]
        public TypBrudu[] KrewGiniecia;

        [SerializeField]
        [Tooltip("Spdocinki zwłok które powinny byc widoczne na ziemi")]
        public Sprite[] Zwloki;

        [Tooltip("Flaga TRUE == spdocudkie ominie przyjecie pocisku w druga strone potora")]
        public bool OminDostanie;

        [SerializeField]
        [Tooltip("TRUE - potwor bedzie uzywal skili alternatywnych z losowym szansami")]
        public bool UzyjAlternatywnychSkili;

      

        /// <summary>
        /// Seconds spent in the current stand or walk period. It resets to 0 on each switch between
        /// them.
        /// </summary>
        private float BierzacyCzas;
        /// <summary>
        /// Seconds since the last attack ended. ZakonczStrzal resets it, and the walking logic
        /// compares it with the attack intervals before starting another attack.
        /// </summary>
        private float CzasStrzalu;
        private float AktualnyCzasStania = 1f;
        private float AktualnyCzasChdzenia = 1f;
        /// <summary>
        /// Grows in Update while aggressive and is zeroed otherwise, so each aggressive spell is
        /// timed from its start.
        /// </summary>
        private float BierzacyCzasAgresywny;
        /// <summary>
        /// Countdown between shots of a burst. It drops by the physics timestep on each attack tick
        /// and is set back to OdstepAtauDodatkowego after every shot.
        /// </summary>
        private float BierzacyCzasOdstepuAtakuDodatkowego;
        private GridGraph Graf;
       
        private Vector3 PozycjaStrzalu = Vector3.zero;
        private Vector3 PozycjaGraczaPrzedSciganiem = Vector3.zero;

        /// <summary>
        /// Path currently followed. OnPathComplete claims it and releases it when it is replaced.
        /// </summary>
        private Path Sciezka;
        private Transform PlayerPosition;
        private PlayerControler GraczKontroler;
        private Transform Pozycja;
        /// <summary>
        /// Index of the next waypoint. Setting it to vectorPath.Count marks the path as finished,
        /// so the next ObslugujSCiezke* call requests a new one.
        /// </summary>
        private int BierzacyPunkt;
        /// <summary>
        /// True from a StartPath request until OnPathComplete runs, so no second request is made
        /// while one is in flight.
        /// </summary>
        private bool SkanujeSciezke;
        private EPotworStatus Status;
        private EPotworStatus OstatniStatus;
        private bool IsActive;
        /// <summary>
        /// Set by OnApplyDamage on direct damage. The standing and walking logic consume it and
        /// clear it.
        /// </summary>
        private bool Dostalem;
        private bool PostawaAgresywna;
        /// <summary>
        /// True while the boss is heading for the player rather than wandering. It decides which
        /// movement branch runs and when chase paths are redone.
        /// </summary>
        private bool ScigamGracza;
        private float DystansPrzedSciganiem;
        /// <summary>
        /// Number of shots fired in the current attack. The attack ends when it reaches
        /// AktualnaIloscAtakowDodatkowych.
        /// </summary>
        private int NumerAtaku;
        private EMonsterSkillTYpe TypSkila;
        private int IndexAtaku;
        private int AktualnaIloscAtakowDodatkowych = 1;
        private float OdstepDzwiekuDostania;
        private float OdstepAtauDodatkowego = 0.3f;
        /// <summary>
        /// Minimum number of seconds between two hit sounds. OdstepDzwiekuDostania counts up to it
        /// in Update.
        /// </summary>
        private float ODS = 1f; // Odstep dzwieku dostania
        private float SzansanadzwiekAtaku = 50f;
        /// <summary>
        /// Objects removed in OnPrepareDestroy. Entries that are already null are skipped.
        /// </summary>
        private List<GameObject> ObiektyWyspawnowane = new List<GameObject>();
        private bool IsAlive = true;
        private float StuckCurrentTime;
        /// <summary>
        /// Seconds allowed without reaching a waypoint before ImStuck abandons the path and
        /// requests a random one.
        /// </summary>
        private float StuckMaxTime = 10f;
        private bool PathError;
        private float PathErrorCurrentTIme;
        /// <summary>
        /// Retry interval used by the path handlers while there is no usable path.
        /// </summary>
        private float PathErrorTime = 5f;
        private LevelRoom PokujBosa;
        private Transform PlayerFriendlyTarget;
        private int MaxZycia;
        private bool Zainicjalizowany;
        /// <summary>
        /// True once the boss HP bar has been created, so FixedUpdate builds it only once.
        /// </summary>
        private bool AktywnyPasekHP;
        private MonsterSkil SkilSpecjalny;
        private float Animacja_Atak;
        private float Animacja_Bieg;
        private float Animacja_Stanie;
        private AudioClip OverrideDzwiekAtaku;
        /// <summary>
        /// When true, ObrucPotworaDoStrzalu reports alignment at once without turning. This flag
        /// and IgnorujAnimacjeAtaku are both cleared in ZakonczStrzal.
        /// </summary>
        private bool IgnorujObrutAtaku;
        private bool IgnorujAnimacjeAtaku;
        /// <summary>
        /// Current HP phase. It starts at 0 and SterujFazomBosa only ever raises it.
        /// </summary>
        private int FazaBosa;

        [SerializeField]
        [Tooltip("Lista chodzacyskili")]
        public MonsterChozdacySkil[] ChodzacySkile;

        [Tooltip("Scioga za gractem non stop")]
        public bool PotworScigajacy;

         //To jest dla efektu zerwania sie potwora i dostawania ciosu znowu od razu
        public float OdstepBiciaZBliska = 1.2f;

        //Potworscigajacy overrid bicia
        public bool  OverriteDystansBicia = true;
        public float DystansBiciaBliskie = 2f;
        /// <summary>
        /// Interval at which the chasing mode forces a fresh direct path to the player while out of
        /// reach.
        /// </summary>
        private float CzasSzukaniaSciezki = 1.1f;
        private float AktualnyCzasSzukaniaSciezki;
        /// <summary>
        /// Update computes VelTru as CuTru divided by this value and clamps it to 1. The chaser
        /// reaches full speed half a second after CuTru was last reset, and is at half speed after
        /// 0.25 s.
        /// </summary>
        private float Tru = 0.5f; // Czas rozpedzania sie potwora scigajacego
        private float CuTru;
        private float VelTru;
        /// <summary>
        /// Routes PotworStrzlajacyAtak to ChodzacySkile instead of the ranged skill arrays. It is
        /// set just before LosujAtakiBliskie and cleared by ZakonczStrzal.
        /// </summary>
        private bool SkilBliski;

        [SerializeField]
        [Tooltip("OB Obracania cola potwora")]
        public GameObject MoveKomponent;

        [SerializeField]
        [Tooltip("Skil spajki lecznicza")]
        public MonsterSkil SpajkiLeczenia;
        /// <summary>
        /// Timer for the phase-2 spikes. It is advanced by the physics timestep in
        /// PotworStzrelajacyChodzenie and reset after each volley.
        /// </summary>
        public Licznik LicznikSpajkiLeczenia;

        [SerializeField]
        [Tooltip("Armagedon")]
        public MonsterSkil Armagedon;
        public Licznik LicznikArmagedon;

        [SerializeField]
        [Tooltip("potwor do spawnowania")]
        public MonsterSkil PotworSpawnowany;
        /// <summary>
        /// Timer for the phase-1 monster spawn. It is advanced each walking tick and zeroed after
        /// every spawn.
        /// </summary>
        public Licznik LicznikSpawnuPotwora;

        /// <summary>
        /// Metoda do szukania sotjezki random
        /// </summary>
        public void SzukajSCiezkeRandom()
        {
            // z is flattened because the graph is 2D. The request is asynchronous and its result
            // arrives later in OnPathComplete. Callers set SkanujeSciezke themselves right after
            // calling this.
            Vector3 start = Pozycja.position;
            start.z = 0f;

            PathSeeker.StartPath(start, 10, OnPathComplete, -1);
        }

        /// <summary>
        /// Metoda do szukania sotjezki  na gracza
        /// </summary>
        public void SzukajSCiezkenaGracza()
        {
            // Instead of the player's exact cell, this picks a random walkable node inside a 10.7
            // by 10.7 box centred on the player, so repeated chases approach from varied points.
            // The node list is indexed directly, so the box must contain at least one walkable
            // node.
            float szerokosc = 10.7f;
            float wysokosc = 10.7f;


            Vector3 start = Pozycja.position;
            start.z = 0;

            Vector3 docelowa = PlayerPosition.position;
            docelowa.z = 0;

            List<GraphNode> nody = Graf.GetWalkableNodesInArea(new Bounds(docelowa, new Vector3(szerokosc, wysokosc, 0)), 0f);

            // Unity's integer Random.Range excludes the upper bound, so every index from 0 to
            // Count-1 can be drawn.
            int rand = UnityEngine.Random.Range(0, nody.Count);
            docelowa = (Vector3)nody[rand].position;
            docelowa.z = 0f;

            // GraphNode.position is stored in the library's integer coordinates. The explicit cast
            // above converts it to world units before the request.
            PathSeeker.StartPath(start , docelowa, OnPathComplete);
        }

        /// <summary>
        /// TO do patha zapiera podyzcas randomowych tylko na posiziryje gracza
        /// </summary>
        public void SzukajSCiezkenaBezposredniejNaGracza()
        {
            // Targets the player's exact flattened position. The chasing mode uses this, because a
            // random offset would keep the boss from closing to melee reach.
            Vector3 start = Pozycja.position;
            start.z = 0;

            Vector3 docelowa = PlayerPosition.position;
            docelowa.z = 0;
            docelowa.z = 0f;


            //Odczutko na eijsce splin gracza bez randomowania
            PathSeeker.StartPath(start, docelowa, OnPathComplete);
        }

        /// <summary>
        /// wywolywana gdy patch szukanai skonczony
        /// </summary>
        /// <param name="p">Znaleziona sciezka</param>
        public void OnPathComplete(Path p)
        {
            // The path is claimed first so the library's path pooling cannot recycle it while this
            // class still holds it. A failed path is released at once, and PathError makes the
            // handlers fall back to their 5-second retry timer.
            p.Claim(this);
            if (p.error)
            {
                p.Release(this);
                PathError = true;
                SkanujeSciezke = false;
                return;
            }

            PathError = false;
            // The old path is released only after a successful replacement. The new path starts at
            // index 0, and the walking code later lifts that to 1.
            if (Sciezka != null)
                Sciezka.Release(this);

            Sciezka = p;
            BierzacyPunkt = 0;
            SkanujeSciezke = false;
        }

        /// <summary>
        /// Metoda obslugujaca losowa sciezke
        /// </summary>
        public void ObslugujSCiezke()
        {
            // A new random path is requested only when the current one is exhausted and nothing is
            // in flight. Paths become exhausted either by walking to their end or by the caller
            // setting BierzacyPunkt to Count.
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
                //czas lataia bez spati
                PathErrorCurrentTIme += Time.deltaTime;
                // With no path yet, or after a failed request, the handler retries once
                // PathErrorTime seconds have built up. The timer restarts even if a request was
                // still pending, so a slow request is not duplicated.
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
        /// Obsluga gdy cel to jest gracz
        /// </summary>
        public void ObslugujSCiezkeNaGracza()
        {
            // Works like ObslugujSCiezke, but new requests target a random walkable node near the
            // player through SzukajSCiezkenaGracza.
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
                //czas lataia bez spati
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
        /// Obsluga sciezki prosto na gracza
        /// </summary>
        /// <param name="_wymus">TRUE - wymusza nowe szukanie sciezki</param>
        public void ObslugujSCiezkeNaGracza(bool _wymus)
        {
            // Works like the parameterless overload but targets the player directly. _wymus also
            // starts a new request mid-route when nothing is pending. PotworChodzacyNormalnie uses
            // it every CzasSzukaniaSciezki seconds so the path keeps up with a moving player.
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
                //czas lataia bez spati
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
        /// Metoda na obruch potwora
        /// </summary>
        /// <param name="dir">Kierunek obrotu</param>
        public void ObrucPotwora(Vector3 dir)
        {
            // The direction becomes a Z angle through Atan2, and the rotation is Slerped toward it
            // by SzybkoscObrotu. For example, facing 0° with a target of 90°, one tick turns about
            // 3.6°. MoveRotation applies the result through the Rigidbody2D.
            float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
            float z = Quaternion.Slerp(Pozycja.rotation, Quaternion.Euler(0, 0, angle), SzybkoscObrotu).eulerAngles.z;

            Cialo.MoveRotation(z);
        }

        /// <summary>
        /// TRUE == posabwo zostalo skonatkowanie
        /// </summary>
        /// <param name="dir">Kierunek strzalu</param>
        /// <returns>TRUE gdy potwor jest obrocony w kierunku strzalu</returns>
        public bool ObrucPotworaDoStrzalu(Vector3 dir)
        {
            // Skips both the turn and the test, so the attack fires on the first tick.
            if(IgnorujObrutAtaku)
            {
                return true;
            }

            bool CzyZaakceptowano = false;  //Ten shit wskazuje czy textyra obruciu siew ystarczwaonzym ysptarczajonie blisko slota 
            Vector3 staryKont = Pozycja.rotation.eulerAngles;

            float Nowykont = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;

            Quaternion quaternion = Quaternion.Slerp(Pozycja.rotation, Quaternion.Euler(0, 0, Nowykont), SzybkoscStrzalu);
            Vector3 EulerAngle = quaternion.eulerAngles;

            Cialo.MoveRotation(EulerAngle.z);

            // Alignment compares the truncated Euler Z before and after this tick's step. Once a
            // step no longer changes the whole-degree value, the body counts as facing the target.
            // For example, at 89.6° aiming at 90° with 0.2, the new angle is about 89.68°; both
            // truncate to 89, so it returns true.
            if ((int)EulerAngle.z == (int)staryKont.z)
            {
                CzyZaakceptowano = true;
            }

            return CzyZaakceptowano;
        }

        /// <summary>
        /// Metoda losujaca ataki potwora
        /// </summary>
        public void LosujAtaki()
        {
            // Only chooses the next ranged attack by setting TypSkila, IndexAtaku and the burst
            // counters. PotworStrzlajacyAtak carries it out over the following ticks.
            Vector3 targetPosition = PlayerPosition.position;
            targetPosition.z = 0f;

            Vector3 startPosition = Pozycja.position;
            startPosition.z = 0f;

            float dystansOdCelu = Vector3.Distance(targetPosition, startPosition);

       
            TypSkila = EMonsterSkillTYpe.Podstawowy;


            float addPercent = 0f;
            // Point-blank bonus: under 0.4 units the alternative chance rises by 5, so the default
            // 20 becomes 25.
            if(dystansOdCelu < 0.4f)
            {
                addPercent += 5f;
            }

            bool losowaniePosrednie = GameHelper.SzansaProcentowa(SzansaNaAtakAlternatywny + addPercent);
            if(!UzyjAlternatywnychSkili)
            {
                losowaniePosrednie = false;
            }

            if (losowaniePosrednie && SkileAlternatywne != null && SkileAlternatywne.Length > 0)
            {
                TypSkila = EMonsterSkillTYpe.Alternatywny;
            }

            // Falls back to BrakAtaku when there are no basic skills. PotworStrzlajacyAtak then
            // finds no skill and ends the attack on its first tick.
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

            bool wylsoszanieIlouscAtakow = false;

            // With OminDostanie the burst chance depends on whether a hit was taken. Without it,
            // the single SzansaNaKilkaAtakow roll is used.
            if (OminDostanie)
            {
                if (Dostalem)
                {
                    wylsoszanieIlouscAtakow = GameHelper.SzansaProcentowa(SzansaNaKilkaAtakow);
                }
                else
                {
                    wylsoszanieIlouscAtakow = GameHelper.SzansaProcentowa(SzansaNaKilkaAtakowOminiecie);
                }
            }
            else
            {
                wylsoszanieIlouscAtakow = GameHelper.SzansaProcentowa(SzansaNaKilkaAtakow);
            }

            // A burst needs this flag as well as the roll. Without OminDostanie that means the
            // boss must have been hit.
            bool czyPotworZnoszacy = Dostalem;
            if(OminDostanie)
            {
                czyPotworZnoszacy = true;
            }
            

            if (wylsoszanieIlouscAtakow && czyPotworZnoszacy)
            {
                // Both branches restart NumerAtaku. A single attack uses a count of 1, so its
                // first successful shot ends it.
                int losowo = UnityEngine.Random.Range((int)IloscAtakowDodatkowych.x, (int)IloscAtakowDodatkowych.y);
                NumerAtaku = 0;
                AktualnaIloscAtakowDodatkowych = losowo;
            }
            else
            {
                NumerAtaku = 0;
                AktualnaIloscAtakowDodatkowych = 1;
            }

            // Zeroing the countdown lets the first shot of the new attack fire on the first
            // aligned tick.
            BierzacyCzasOdstepuAtakuDodatkowego = 0f;
        }

        /// <summary>
        /// METoda wywolujac skil spcejalny
        /// </summary>
        /// <param name="_Skil">Skil specjalny</param>
        /// <param name="_IloscAtakow">Ilosc atakow</param>
        public void LosujAtakSpecjalny(MonsterSkil _Skil, int _IloscAtakow)
        {
            // Marks a special skill. A skill without a Spawner turns into BrakAtaku, although
            // SkilSpecjalny is still stored. The special attack aims at the stored PozycjaStrzalu
            // rather than the live player position.
            TypSkila = EMonsterSkillTYpe.SkilSpecjalny;

            if(_Skil.Spawner == null)
            {
                TypSkila = EMonsterSkillTYpe.BrakAtaku;
            }

            SkilSpecjalny = _Skil;
            NumerAtaku = 0;
            AktualnaIloscAtakowDodatkowych = _IloscAtakow;
            BierzacyCzasOdstepuAtakuDodatkowego = 0f;
        }

        /// <summary>
        /// Metoda do losowania atakow bliskich
        /// </summary>
        public void LosujAtakiBliskie()
        {
            // The index refers to ChodzacySkile even though TypSkila is set to Podstawowy.
            // PotworStrzlajacyAtak reads ChodzacySkile only because SkilBliski is set first, so
            // the two must stay paired.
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
        /// To Metoda losuyjaca wag ktory skil zosatnei wykonany ktory zawjsze zostnaei wyksonone w bierzacy ataku
        /// </summary>
        /// <returns>Index wylosowanego skila</returns>
        private int SkilPodstawowyZWag()
        {
            // Weighted roulette: sum the weights, roll an int from 0 up to the total (exclusive),
            // and return the first index whose running sum exceeds the roll. With weights 3, 1, 2,
            // rolls 0-2 pick 0, roll 3 picks 1, and rolls 4-5 pick 2. If every weight is 0, no sum
            // exceeds the roll and index 0 is returned.
            int wagaSkili = 0;
            int losowanieSkila = 0;

            for (int i = 0; i < SkilePostawowe.Length; i++)
            {
                wagaSkili += SkilePostawowe[i].Waga;
            }

            losowanieSkila = UnityEngine.Random.Range(0, wagaSkili);

            int wybranySkil = 0;
            wagaSkili = 0;

            for (int i = 0; i < SkilePostawowe.Length; i++)
            {
                wagaSkili += SkilePostawowe[i].Waga;
                if (wagaSkili > losowanieSkila)
                {
                    wybranySkil = i;
                    break;
                }
            }

            return wybranySkil;
        }
        /// <summary>
        /// Metoda losujaca z wag alternatywny skil
        /// </summary>
        /// <returns>Index wylosowanego skila</returns>
        private int SkilAlternatywnyZWag()
        {
            // Same roulette over SkileAlternatywne. LosujAktaki calls it only after confirming
            // that the array is non-empty.
            int wagaSkili = 0;
            int losowanieSkila = 0;

            for (int i = 0; i < SkileAlternatywne.Length; i++)
            {
                wagaSkili += SkileAlternatywne[i].Waga;
            }

            losowanieSkila = UnityEngine.Random.Range(0, wagaSkili);

            int wybranySkil = 0;
            wagaSkili = 0;

            for (int i = 0; i < SkileAlternatywne.Length; i++)
            {
                wagaSkili += SkileAlternatywne[i].Waga;
                if (wagaSkili > losowanieSkila)
                {
                    wybranySkil = i;
                    break;
                }
            }

            return wybranySkil;
        }

        /// <summary>
        /// Skil luosu chodzcy
        /// </summary>
        /// <returns>Index wylosowanego skila</returns>
        private int SkilChodzacyZWag()
        {
            // Same roulette over ChodzacySkile. LosujAtakiBliskie checks that the array is
            // non-empty first.
            int wagaSkili = 0;
            int losowanieSkila = 0;

            for (int i = 0; i < ChodzacySkile.Length; i++)
            {
                wagaSkili += ChodzacySkile[i].Waga;
            }

            losowanieSkila = UnityEngine.Random.Range(0, wagaSkili);

            int wybranySkil = 0;
            wagaSkili = 0;

            for (int i = 0; i < ChodzacySkile.Length; i++)
            {
                wagaSkili += ChodzacySkile[i].Waga;
                if (wagaSkili > losowanieSkila)
                {
                    wybranySkil = i;
                    break;
                }
            }

        

            return wybranySkil;
        }

        /// <summary>
        /// Metoda losujaca czas stania potwora
        /// </summary>
        private void LosujCzasStania()
        {
            // Unity's float Random.Range can return either bound, so the result lies within
            // CzasStania inclusive.
            AktualnyCzasStania = UnityEngine.Random.Range(CzasStania.x, CzasStania.y);
        }

        /// <summary>
        /// methoda slosujqaca zakes jak dlugo postaw bedize chodzilk
        /// </summary>
        private void LosujCzasChodzenia()
        {
            AktualnyCzasChdzenia = UnityEngine.Random.Range(CzasChodzenia.x, CzasChodzenia.y);
        }

        /// <summary>
        /// Metoda odpowiadajaca za spawnownaie potrytalu na koniec trtudnego bosa
        /// </summary>
        private void SpawnujPortal()
        {
            // Without a prefab no portal is created. Otherwise it is placed at the centre of the
            // level generator's boss fight room, converted from pixels to units at the Z_2 depth,
            // and created outside the pool.
            if (Portal == null)
            {
                return;
            }

            LevelRoom room = LevelGenerator.Instance.GameMap.PobierzBossFightRoom();

            Vector3 unitPos = (Vector3)room.RoomRect.Center;
            unitPos = GameHelper.PixelToUnit(unitPos);
            unitPos.z = ZMenager.Instance.Z_2;

            GameObject o = ObjectPoolManager.CreatePooled(Portal, unitPos, Quaternion.identity, EPoolOptions.DontUsePool);
        }

        //Sprawdza czy boss osiagnal dana faze
        private bool IsFaza(int _Faza)
        {
            // Phases are cumulative: a boss in phase 2 also passes IsFaza(1).
            if (FazaBosa >= _Faza)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sprawdza czy procent hp jest ponizej podanej wartosci
        /// </summary>
        /// <param name="_Procent">Prog w procentach</param>
        /// <param name="_MaxHp">Maksymalne hp</param>
        /// <param name="_CurrentHP">Aktualne hp</param>
        /// <returns>TRUE gdy hp jest ponizej progu</returns>
        public bool HpUnder(float _Procent, float _MaxHp, float _CurrentHP)
        {
            // Strict percentage test. With max 1000, current 450 and a threshold of 50, 45 < 50
            // returns true; at exactly 500 HP, 50 is not under 50.
            float hpProcent = (100f * _CurrentHP) / _MaxHp;
            if(hpProcent < _Procent)
            {
                return true;
            }

            return false;
        }



        /// <summary>
        /// metod alosujaca obieky z listy i zwracacja je
        /// </summary>
        /// <param name="_Lista">Lista do losowania</param>
        /// <returns>Wylosowany element lub null</returns>
        public Transform RandomFromList(List<Transform> _Lista)
        {
            // Both a null list and an empty list give null. Otherwise each element is equally
            // likely.
            if (_Lista == null)
            {
                return null;
            }

            if (_Lista.Count == 0)
            {
                return null;
            }

            int s = UnityEngine.Random.Range(0, _Lista.Count);
            return _Lista[s];
        }

        /// <summary>
        /// METoda do tego samego co poprzednia
        /// </summary>
        /// <param name="_Lista">Lista do losowania</param>
        /// <returns>Wylosowany element lub null</returns>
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

            int s = UnityEngine.Random.Range(0, _Lista.Count);
            return _Lista[s];
        }

        /// <summary>
        /// Metoda wyliczajaca losowy punkt wokol bossa w odleglosci celownika i kierunek do niego
        /// </summary>
        /// <param name="_Pozycja">Wyliczona pozycja</param>
        /// <param name="_Kierunek">Wylosowany kierunek</param>
        public void GetLPK(out Vector3 _Pozycja, out Vector3 _Kierunek)
        {
            // The radius is the distance from the boss to Celownik, so the point lies on the same
            // circle as the aim point but in a random direction. With Celownik 1.2 units away, the
            // point is 1.2 units out. The direction is returned so a projectile can fly outward
            // from there.
            Vector3 pozBossa = Pozycja.position;
            pozBossa.z = 0f;

            Vector3 pozCeljnikax = Celownik.position;
            pozCeljnikax.z = 0f;


            float wzgledOdDo = Vector3.Distance(pozCeljnikax, pozBossa);

            Vector3 randomInfo = (Vector3)GameHelper.LosowyKierunek360();
            _Pozycja = pozBossa + wzgledOdDo * randomInfo;
            _Kierunek = randomInfo;
        }

        /// <summary>
        /// To metoda obsugyjaca faze bosa w zaleznosci od hp bosa
        /// </summary>
        private void SterujFazomBosa()
        {
            // Every threshold is checked on every tick and the highest index reached is kept. With
            // FazyHp [75, 50, 25] at 40% HP, entries 75 and 50 pass, giving phase 2. Since
            // FazaBosa only rises, healing through MESSAGE_BOSS_HEALING never lowers the phase.
            // Max HP is truncated to int first.
            for (int i = 0; i < FazyHP.FazyHp.Count; i++)
            {
                int procent = FazyHP.FazyHp[i];
                bool hpPod = HpUnder(procent, (int)Kontroler.Statystyki.Zycie.FixedWartosc, Kontroler.Statystyki.WartoscZycia);

                if (hpPod)
                {
                    if (i + 1 > FazaBosa)
                    {
                        FazaBosa = i + 1;
                    }
                }
            }
        }

        /// <summary>
        /// Glowna metoda sterowania potworem
        /// </summary>
        public void ALPotworStrzelajacy()
        {
            // The phase is updated before the state handler, so this tick's spawns in the walking
            // state already see the new phase.
            SterujFazomBosa();
            switch (Status)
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
                default:
                    break;
            }
        }

        /// <summary>
        /// Metoda do obslugi gdy potwar czeka na sygnal zeby zaatakowc lub nie atakowac
        /// </summary>
        private void PotworStzrlajacyStanie()
        {
       

            Vector3 pozycjaGracza = PlayerPosition.position;
            pozycjaGracza.z = 0f;

            // Standing holds the body still on every tick, even if physics pushed it.
            Cialo.velocity = Vector2.zero;

            //Obluga zakademanie agresywnosci


            if (PostawaAgresywna && !BossTylkoStoi)
            {
                // An aggressive boss does not stay standing. Once its aggression time is exceeded
                // it drops aggression and forces a random path by marking the current one
                // finished. Either way it returns to walking. This branch reads Sciezka, so it
                // relies on a path having already arrived.
                if (BierzacyCzasAgresywny > CzasAgresywny)
                {
                    PostawaAgresywna = false;
                    BierzacyPunkt = Sciezka.vectorPath.Count;//Bo jakby gracz sie zmuvil punkt tracil
                    ObslugujSCiezke();
                }

                LosujCzasStania();
                Status = EPotworStatus.Chodzenie;
                BierzacyCzas = 0f;
            }

            // If the block above just switched to walking, BierzacyCzas is 0 and this branch
            // fails. A pending hit then reaches the else-if below and overrides Chodzenie with
            // Atak.
            if (BierzacyCzas > AktualnyCzasStania && !PostawaAgresywna && !BossTylkoStoi) //Jaki czas potwora stoi
            {
                LosujCzasStania();
                Status = EPotworStatus.Chodzenie;
                BierzacyCzas = 0f;
            }
            else if (Dostalem && !BossTylkoStoiIgnoreDostania)   //Tutaj bada czy jest dostany
            {
                // A hit taken while standing starts an attack aimed at where the player is now and
                // makes the boss aggressive.
                LosujCzasStania();
                LosujAtaki();
                Status = EPotworStatus.Atak;
                PostawaAgresywna = true;
                Dostalem = false;
                BierzacyCzas = 0f;
                PozycjaStrzalu = pozycjaGracza;
            }
            else
            {
                // Any hit not acted on this tick is discarded, so a later stand does not react to
                // old damage.
                Dostalem = false;
            }

            //Animatior
            Animacja.SetFloat("AnStanie", Animacja_Stanie);
            Animacja.SetFloat("Predkosc", 0f);

        }

        /// <summary>
        /// To metoda obsugyjaca normalne chodzenie potwora
        /// </summary>
        private void NormalneChodzenie()
        {
            // Non-chasing walking logic. It only picks paths and state changes;
            // PotworStzrelajacyChodzenie moves the body afterwards.
            Vector3 pozCzarnoskorego = PlayerPosition.position;
            pozCzarnoskorego.z = 0f;
            
            Vector3 pozycjaBossa = Pozycja.position;
            pozycjaBossa.z = 0f;
            //Obsulga agresywnego chodzenia

            float dystansDoCelu = Vector3.Distance(pozCzarnoskorego, pozycjaBossa);
            



            // A Glupi boss always wanders, and its aggression is cleared here on each tick.
            if (!PostawaAgresywna || Agresywnosc == EAgresywnosc.Glupi)
            {
                ObslugujSCiezke();
                PostawaAgresywna = false;
            }
            else
            {
                // Chasing uses hysteresis: it starts at DystansStrzalu or farther and stops at
                // DystansZblirzenia or closer, and in between the current mode is kept. With the
                // defaults 9 and 6, a player 10 units away starts a chase, closing to 6 returns to
                // wandering, and a player at 7 leaves the mode unchanged.
                if (dystansDoCelu >= DystansStrzalu && !ScigamGracza)
                {
                    ScigamGracza = true;
                    // Marks the current path finished so ObslugujSCiezkeNaGracza requests a chase
                    // path immediately. The distance and player position are then remembered to
                    // detect later drift.
                    if (Sciezka != null)
                        BierzacyPunkt = Sciezka.vectorPath.Count;
                    ObslugujSCiezkeNaGracza();

                    DystansPrzedSciganiem = dystansDoCelu;
                    PozycjaGraczaPrzedSciganiem = pozCzarnoskorego;
                }
                else if (dystansDoCelu <= DystansZblirzenia && ScigamGracza)
                {
                    ScigamGracza = false;
                    BierzacyPunkt = Sciezka.vectorPath.Count;
                    ObslugujSCiezke();
                }
                else if (!ScigamGracza)
                {
                    ObslugujSCiezke();
                }

                if (ScigamGracza)
                {
                    //Sprawdzam czy pozimia gracza sie zmnieila
                    float pozZProzgracza = Vector3.Distance(pozCzarnoskorego, PozycjaGraczaPrzedSciganiem);
                    // Re-targets when the player has moved more than DystansZblirzenia minus 1
                    // from the spot the chase path was aimed at. With the default 6, moving 5.5
                    // units triggers a new path.
                    if (pozZProzgracza > DystansZblirzenia - 1f)
                    {
                        BierzacyPunkt = Sciezka.vectorPath.Count;
                        ObslugujSCiezkeNaGracza();

                        DystansPrzedSciganiem = dystansDoCelu;
                        PozycjaGraczaPrzedSciganiem = pozCzarnoskorego;
                    }

                    // This second call requests only if the path is exhausted and nothing is
                    // pending. It adds nothing after the forced request above, because
                    // SkanujeSciezke is already set.
                    ObslugujSCiezkeNaGracza();
                }
            }

            if (Agresywnosc == EAgresywnosc.Glupi && PostawaAgresywna && BierzacyCzasAgresywny > CzasAgresywny)
            {
                PostawaAgresywna = false;
                BierzacyPunkt = Sciezka.vectorPath.Count;
                ObslugujSCiezke();
            }

            // Until the first path arrives, no attack decision or walk timeout is evaluated.
            if (Sciezka == null)
            {
                return;
            }

            // On a finished path the body stops, and attack decisions wait until a new path
            // arrives.
            if (BierzacyPunkt >= Sciezka.vectorPath.Count)
            {
                Cialo.velocity = Vector2.zero;
                return;
            }

            if (PostawaAgresywna)
            {
                // An aggressive boss uses the shorter or longer OdstepAtakuAgresywny interval from
                // the stats. In both cases the walk time is rerolled and the live player position
                // is stored as the aim.
                if (dystansDoCelu < DystansStrzalu && CzasStrzalu > Kontroler.Statystyki.OdstepAtakuAgresywny.FixedWartosc)
                {
                    LosujCzasChodzenia();
                    LosujAtaki();
                    Status = EPotworStatus.Atak;
                    PozycjaStrzalu = pozCzarnoskorego;
                }
            }
            else
            {
                if (dystansDoCelu < DystansStrzalu && CzasStrzalu > Kontroler.Statystyki.OdstepAtaku.FixedWartosc)
                {
                    LosujCzasChodzenia();
                    LosujAtaki();
                    Status = EPotworStatus.Atak;
                    PozycjaStrzalu = pozCzarnoskorego;
                    // An Agresywny boss becomes aggressive after its first attack.
                    if (Agresywnosc == EAgresywnosc.Agresywny)
                    {
                        PostawaAgresywna = true;
                    }
                }
            }

            //Obsuga dostarniea ciosu i oddania
            if (BierzacyCzas > AktualnyCzasChdzenia && !PostawaAgresywna && !BossTylkoChodzi)
            {
                // Switches from walking to standing. The walk time is rerolled for the next walk,
                // and any hit flag is dropped.
                LosujCzasChodzenia();
                Status = EPotworStatus.Stanie;
                BierzacyCzas = 0f;
                Dostalem = false;
            }
            else if (Dostalem)
            {
                // A hit taken while walking triggers a counterattack on a roll against Kontroler's
                // SzansaNaOddanieCiosu stat. Aggression is set even when the roll fails.
                bool oddaniciosu = GameHelper.SzansaProcentowa(Kontroler.Statystyki.SzansaNaOddanieCiosu.FixedWartosc);
                if (oddaniciosu)
                {
                    LosujCzasChodzenia();
                    LosujAtaki();
                    Status = EPotworStatus.Atak;
                    PozycjaStrzalu = pozCzarnoskorego;
                }
                PostawaAgresywna = true;
                Dostalem = false;
            }
        }

        /// <summary>
        /// Metoda chodzenia potwora scigajacego gracza
        /// </summary>
        private void PotworChodzacyNormalnie()
        {
            // Chasing-mode walking logic. It decides when to re-path toward the player and whether
            // to start a melee or ranged attack.
            Vector3 pozishonGracza = PlayerPosition.position;
            pozishonGracza.z = 0f;


            Vector3 pozishionBossa = Pozycja.position;
            pozishionBossa.z = 0f;


            float wzgledOdDo = Vector3.Distance(pozishonGracza, pozishionBossa);
            if(wzgledOdDo <= DystansAktywacji)
            {
                PostawaAgresywna = true;
            }



            // Aggression is set on every tick regardless of the distance check above, so the chase
            // branch below is the one that runs.
            PostawaAgresywna = true; //To tak zmyslem

            // This is the melee reach. For example, with PromienKilizji 0.43 it is 0.72, and with
            // the override and DystansBiciaBliskie 2 it is 2.29.
            float pLk = PromienKilizji + STALA_GRACZA;

            //Korekta promienia kolizia dalabwosa
            if (PotworScigajacy && OverriteDystansBicia)
            {
                pLk = DystansBiciaBliskie + STALA_GRACZA;
            }

            if (!PostawaAgresywna)
            {
                ObslugujSCiezke();
                ScigamGracza = true;
            }
            else
            {
                // Beyond reach the boss chases. A direct path is forced at most once every
                // CzasSzukaniaSciezki (1.1 s), and that timer restarts only when the request
                // fires.
                if (wzgledOdDo > pLk)
                {
                    ScigamGracza = true;


                    if(AktualnyCzasSzukaniaSciezki > CzasSzukaniaSciezki)
                    {

                        ObslugujSCiezkeNaGracza(true);

                        DystansPrzedSciganiem = wzgledOdDo;
                        PozycjaGraczaPrzedSciganiem = pozishonGracza;

                        AktualnyCzasSzukaniaSciezki = 0f;
                    }
                   
                }

                

                // Inside reach the boss stops chasing. At exactly pLk neither test passes, so the
                // previous flag holds.
                if (wzgledOdDo < pLk)
                {
                    ScigamGracza = false;
                }


                // Keeps path following alive; it requests only when the path is exhausted and
                // nothing is pending.
                ObslugujSCiezkeNaGracza(false);
            }

            if (PostawaAgresywna)
            {
                
                // Melee comes first: within reach and more than OdstepBiciaZBliska since the last
                // attack. For example, at 2.0 units with a reach of 2.29 and CzasStrzalu 1.5, it
                // melees. Otherwise a ranged attack starts when the player is under DystansStrzalu
                // and the aggressive interval has passed.
                if (wzgledOdDo <= pLk && CzasStrzalu > OdstepBiciaZBliska)
                {
                    SkilBliski = true;
                    LosujCzasChodzenia();
                    LosujAtakiBliskie();
                    Status = EPotworStatus.Atak;
                    PozycjaStrzalu = pozishonGracza;
                }
                else if (wzgledOdDo < DystansStrzalu && CzasStrzalu > Kontroler.Statystyki.OdstepAtakuAgresywny.FixedWartosc)
                {
                    LosujCzasChodzenia();
                    LosujAtaki();
                    Status = EPotworStatus.Atak;
                    PozycjaStrzalu = pozishonGracza;
                }
            }
        }

        /// <summary>
        /// Metoda chodzenia  potwora strzelajacego
        /// </summary>
        private void PotworStzrelajacyChodzenie()
        {
            // Each walking tick runs the mode logic first, which may switch state or re-path, and
            // then moves the body along Sciezka.
            Vector3 pozCzarnoskorego = PlayerPosition.position;
            pozCzarnoskorego.z = 0f;

            Vector3 pozycjaBossa = Pozycja.position;
            pozycjaBossa.z = 0f;


            if (!PotworScigajacy)
            {
                NormalneChodzenie();
            }
            else
            {
                PotworChodzacyNormalnie();
            }

            //Obsluga ruchu
            if (Sciezka == null)
            {
                return;
            }

            // Because of the early returns above and below, the phase spawns further down only
            // tick while the boss has an unfinished path.
            List<Vector3> punkty = Sciezka.vectorPath;

            if (BierzacyPunkt >= punkty.Count)
            {
                
                Cialo.velocity = Vector2.zero;
                return;
            }

            // A one-point path gets the boss's own position inserted at the front, so index 1 is
            // the lone target. This edits vectorPath in place.
            if (punkty.Count == 1)
            {
                punkty.Insert(0, pozycjaBossa);
            }

            if (BierzacyPunkt >= punkty.Count)
            {
                BierzacyPunkt = (punkty.Count - 1);
            }

            // Index 0 is the path start near the boss itself, so walking always aims at index 1 or
            // later.
            if (BierzacyPunkt <= 1)
            {
                BierzacyPunkt = 1;
            }

            

            //Spawn potworow w 1 fazie
            if (IsFaza(1) && PlayerControler.Instance.IsAlive)
            {
                //Bierze licznik
                LicznikSpawnuPotwora.CurrentValue += Time.deltaTime;



                // From phase 1, each time the counter is ready a PotworSpawnowany object is
                // created at the boss without a direction, with an attack animation and
                // SpajkiLeczenia's attack sound. The counter is then zeroed.
                if (LicznikSpawnuPotwora.IsRedy)
                {
                    OverrideDzwiekAtaku = SpajkiLeczenia.DzwiekAtaku;
                    PlayAttackAnimation();

                    Vector3 start = transform.position;
                    SpawnujPocisk(PotworSpawnowany, start, Vector3.zero, false);

                    //Resetuje wartos
                    LicznikSpawnuPotwora.CurrentValue = 0f;
                }


             
            }

            if (IsFaza(1) && !MoveKomponent.activeInHierarchy)
            {
                // MoveKomponent is switched on the first time phase 1 is reached and then stays
                // active.
                MoveKomponent.SetActive(true);
            }

            //Spawnwanei homingow z potwora. na 2 fazie
            if (IsFaza(2) && GameGlobal.Licznik_RazenRothSpawnHP < (int) 4 )
            {
                //Bierze licznik
                LicznikSpajkiLeczenia.CurrentValue += Time.deltaTime;



                // From phase 2, while GameGlobal.Licznik_RazenRothSpawnHP is below 4, each ready
                // counter fires 1 to 3 spikes (integer Random.Range(1, 4)) on the Celownik circle.
                // The global check is repeated for every spike. ZakonczStrzal then resets
                // CzasStrzalu, which delays the next regular attack.
                if(LicznikSpajkiLeczenia.IsRedy)
                {
                    int losowiosc = UnityEngine.Random.Range(1, 4);
                    OverrideDzwiekAtaku = SpajkiLeczenia.DzwiekAtaku;
                    PlayAttackAnimation();
                   
                    for (int i = 0; i < losowiosc; i++)
                    {
                        Vector3 possSpajka = Vector3.zero;
                        Vector3 direnki = Vector3.zero;
                        GetLPK(out possSpajka, out direnki);
                        if (GameGlobal.Licznik_RazenRothSpawnHP < (int)4)
                        {
                            SpawnujPocisk(SpajkiLeczenia, possSpajka, direnki, false);
                        }
                      
                    }

                    ZakonczStrzal();
                    LicznikSpajkiLeczenia.CurrentValue = 0f;
                }


             
            }

            //Obluga gdy potwor nie jest goni
            if (!PotworScigajacy)
            {
                // Non-chasing movement heads for the current waypoint at the speed stat from
                // Kontroler.
                Vector3 movepoit = Sciezka.vectorPath[BierzacyPunkt];
                movepoit.z = 0f;

                Vector3 kierunek = (movepoit - pozycjaBossa).normalized;
                ObrucPotwora(kierunek);


                kierunek *= Kontroler.Statystyki.Predkosc.FixedWartosc;
                kierunek.z = 0f;

                Cialo.velocity = kierunek;

                float dystans = Vector3.Distance(pozycjaBossa, movepoit);
                // A waypoint counts as reached strictly inside PromienKilizji. Reaching one
                // advances the index and resets the stuck timer.
                if (dystans < PromienKilizji)
                {
                    BierzacyPunkt++;
                    StuckCurrentTime = 0f;
                }

                Animacja.SetFloat("AnBieg", Animacja_Bieg);
                Animacja.SetFloat("Predkosc", 1f);

                ImStuck();
            }
            else  //Obsluga potwora scigajacego
            {
                if (ScigamGracza)
                {
                    // Chasing movement works the same way, but velocity is scaled by VelTru. For
                    // example, 0.25 s after CuTru was reset, VelTru is 0.5 and the boss moves at
                    // half speed.
                    Vector3 movepoit = Sciezka.vectorPath[BierzacyPunkt];
                    movepoit.z = 0f;

                    Vector3 kierunek = (movepoit - pozycjaBossa).normalized;
                    ObrucPotwora(kierunek);

                    kierunek *= Kontroler.Statystyki.Predkosc.FixedWartosc;
                    kierunek.z = 0f;

                    Cialo.velocity = kierunek * VelTru;

                  

                    float dystans = Vector3.Distance(pozycjaBossa, movepoit);
                    if (dystans <= PromienKilizji)
                    {
                        BierzacyPunkt++;
                        StuckCurrentTime = 0f;
                    }

                    Animacja.SetFloat("Predkosc", 1f);

                    ImStuck();
                }
                else
                {
                    // While in reach and not chasing, the boss faces the player, stands still and
                    // zeroes CuTru, so the next chase ramps up from zero speed.
                    Animacja.SetFloat("Predkosc", 0f);
                    Vector3 kierunek = (pozCzarnoskorego - pozycjaBossa).normalized;
                    ObrucPotwora(kierunek);
                    Cialo.velocity = Vector2.zero;
                    CuTru = 0;
                }

                
               


            }
        }

        private void ImStuck()
        {
            // Counts time since the last waypoint was reached. After StuckMaxTime (10 s), it marks
            // the path finished, requests a random one and logs a warning.
            StuckCurrentTime += Time.deltaTime;

            if (StuckCurrentTime >= StuckMaxTime)
            {
                StuckCurrentTime = 0f;
                BierzacyPunkt = Sciezka.vectorPath.Count;
                ObslugujSCiezke();
                GameConsole.LogWarrning("Monster Strzlajacy - wychodze ze stacku");
            }
        }

        /// <summary>
        /// Methoda kotrozla atakac potowra
        /// </summary>
        private void PotworStrzlajacyAtak()
        {
            // Melee attacks take their skill from ChodzacySkile using the index LosujAtakiBliskie
            // chose.
            if(SkilBliski)
            {
                if (TypSkila == EMonsterSkillTYpe.BrakAtaku)
                {
                    ZakonczStrzal();
                    return;
                }

                MonsterChozdacySkil skil = null;

                skil = ChodzacySkile[IndexAtaku];

                if (skil == null)
                {
                    ZakonczStrzal();
                    return;
                }

                OverrideDzwiekAtaku = skil.DzwiekAtaku;
                AtakZBliska(skil);
                return;
            }
            




            MonsterSkil ataku = null;
            // Ranged attacks normally aim at the player's live position.
            Vector3 pozish = PlayerPosition.position;

            if (TypSkila == EMonsterSkillTYpe.Podstawowy)
            {
                ataku = SkilePostawowe[IndexAtaku];
            }
            else if (TypSkila == EMonsterSkillTYpe.Alternatywny)
            {
                ataku = SkileAlternatywne[IndexAtaku];
            }
            else if (TypSkila == EMonsterSkillTYpe.SkilSpecjalny)
            {
                ataku = SkilSpecjalny;
                // The special skill aims at the position stored when the attack was chosen.
                pozish = PozycjaStrzalu;
            }


            // BrakAtaku, or a null array entry, ends the attack at once so the boss returns to
            // walking or standing.
            if (ataku == null)
            {
                ZakonczStrzal();
                return;
            }

            OverrideDzwiekAtaku = ataku.DzwiekAtaku;

            // Each handler below runs again on every tick while Status stays Atak. The attack ends
            // only through ZakonczStrzal.
            switch (ataku.RodzajAtaku)
            {
                case ERodzajAtakuPotwora.Pojedynczy:
                    AtakPojedynczy(ataku, pozish);
                    break;
                case ERodzajAtakuPotwora.Potrujny:
                    AtakPotrujny(ataku, pozish);
                    break;
                case ERodzajAtakuPotwora.LosowyKierunek:
                    LosowyAtaak(ataku, pozish);
                    break;
                case ERodzajAtakuPotwora.CzteryStrony:
                    CzteryStrony(ataku, pozish);
                    break;
                case ERodzajAtakuPotwora.OsiemStron:
                    OsiemStron(ataku, pozish);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// metoda wywolujaca animacje ataku
        /// </summary>
        private void PlayAttackAnimation()
        {
            if (!IgnorujAnimacjeAtaku)
            {
                // Animator parameters are set only when the animation is not suppressed; the sound
                // below plays either way.
                Animacja.SetFloat("AnAtak", Animacja_Atak);
                Animacja.SetTrigger("Attack");
            }



            if (OverrideDzwiekAtaku != null)
            {
                // A skill's own sound takes precedence. Otherwise the sound comes from the
                // DzwiekiAtaku array.
                GameSounds.PlaySound(OverrideDzwiekAtaku, Pozycja.position, false);
            }
            else
            {
                GameSounds.PlaySound(DzwiekiAtaku, Pozycja.position, false);
            }
        }



        /// <summary>
        /// Methoda wywolana gdy potwor sie zboiza wywoluje atakc z bliska
        /// </summary>
        /// <param name="_Skil">Skil bliski</param>
        private void AtakZBliska(MonsterChozdacySkil _Skil)
        {
            // Melee stops the body and turns it toward PozycjaStrzalu on every tick. Until
            // aligned, Status stays Atak and this runs again next tick.
            Vector3 pozCzarnoskorego = PlayerPosition.position;
            pozCzarnoskorego.z = 0f;

            Vector3 pozycjaBossa = Pozycja.position;
            pozycjaBossa.z = 0f;

            Cialo.velocity = Vector2.zero;


            Vector3 kierunek = PozycjaStrzalu - pozycjaBossa;
            kierunek = kierunek.normalized;

            Vector3 pozSpawnu = Celownik.position;


            if (_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
            {
                pozSpawnu = pozCzarnoskorego;
            }

            bool czyWykonano = false;

            if (ObrucPotworaDoStrzalu(kierunek) && !czyWykonano)
            {
                // Damage is applied immediately through SpawnujAtak rather than by the spawned
                // object.
                SpawnujAtak(_Skil, pozSpawnu, kierunek);

                PozycjaStrzalu = pozCzarnoskorego;
                PlayAttackAnimation();
                czyWykonano = true;
            }

            if (czyWykonano)
            {
                ZakonczStrzal();
            }

        }


        #region AtakiPotwora
        /// <summary>
        /// Metoda spawnujaca skli bliski z zaklei obrzeen
        /// </summary>
        /// <param name="_Skil">Skil bliski</param>
        /// <param name="_Pozycja">Pozycja spawnu</param>
        /// <param name="_Kierunek">Kierunek ataku</param>
        private void SpawnujAtak(MonsterChozdacySkil _Skil, Vector3 _Pozycja, Vector3 _Kierunek)
        {
            // The object is spawned without rotation or configuration. Damage goes through
            // difficulty, then the percentage increase, then the percentage decrease of that
            // result. For example, 100 +20% = 120, then -10% of 120 = 108, and the int cast gives
            // 108.
            GameObject spawnowanyObject = ObjectPoolManager.CreatePooled(_Skil.Spawner, _Pozycja, Quaternion.identity, EPoolOptions.DontUsePool);
            float obrazenia = TrudnoscMenager.Instance.ObliczDMGPotwora(_Skil.Obrazenia);
            obrazenia = obrazenia + GameHelper.WartoscProcentowaZLiczby(obrazenia, Kontroler.Statystyki.ZwiekszenieObrazen.FixedWartosc);
            obrazenia = obrazenia - GameHelper.WartoscProcentowaZLiczby(obrazenia, Kontroler.Statystyki.ZmniejszenieObrazen.FixedWartosc);

            //Obrazenia w event dmg
            Event_ApplyDmg dmgEvent = new Event_ApplyDmg((int)obrazenia, EDamageTYpe.Bezposrednie, EZadajacyObrazenia.Potwor);
            dmgEvent.ZadajacyObrazenia = gameObject;
            // BroadcastMessage reaches every component on the player object that has
            // OnApplyDamage. DontRequireReceiver avoids an error if none does.
            PlayerControler.Instance.gameObject.BroadcastMessage("OnApplyDamage", dmgEvent, SendMessageOptions.DontRequireReceiver);
        }

        /// <summary>
        /// Atak pojedynczy
        /// </summary>
        /// <param name="_Skil">Skil ataku</param>
        /// <param name="_Target">Cel ataku</param>
        private void AtakPojedynczy(MonsterSkil _Skil, Vector3 _Target)
        {
            // Fires a single shot or a burst of them, depending on the
            // AktualnaIloscAtakowDodatkowych count set by LosujAtaki.
            Vector3 pozycja = _Target;
            pozycja.z = 0f;

            Vector3 pozycjaBossa = Pozycja.position;
            pozycjaBossa.z = 0f;

            Cialo.velocity = Vector2.zero;
            float dystansDoCelu = Vector3.Distance(pozycja, pozycjaBossa);

            // Called from FixedUpdate, where Time.deltaTime equals the fixed timestep, so the
            // burst countdown runs in physics time.
            BierzacyCzasOdstepuAtakuDodatkowego -= Time.deltaTime;

            Vector3 kierunek = PozycjaStrzalu - pozycjaBossa;
            kierunek = kierunek.normalized;

            Vector3 pozSpawnu = Celownik.position;


            if (_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
            {
                pozSpawnu = pozycja;
            }


            bool czyWykonano = false;

            if (_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
            {
                if (ObrucPotworaDoStrzalu(kierunek) && BierzacyCzasOdstepuAtakuDodatkowego <= 0f && !czyWykonano)
                {
                    //Sprawdzam czy gracz sie ruszyl
                    float pozishezmwienaipzziomu = Vector3.Distance(pozycja, PozycjaStrzalu);

                    // Aim correction: if the player is still within 1.5 units of the stored aim
                    // and more than 4 units away, the shot goes at their current position instead.
                    // The stored aim is then updated to the current position.
                    if (pozishezmwienaipzziomu < 1.5f && dystansDoCelu > 4f)
                    {
                        kierunek = (pozycja - pozycjaBossa).normalized;
                    }


                    SpawnujPocisk(_Skil, pozSpawnu, kierunek, true);
                    PozycjaStrzalu = pozycja;

                    NumerAtaku += 1;
                    // Each burst shot needs both alignment and the 0.3 s countdown. A 3-shot burst
                    // takes at least 0.6 s after the first shot.
                    BierzacyCzasOdstepuAtakuDodatkowego = OdstepAtauDodatkowego;

                    PlayAttackAnimation();
                }
            }
            else
            {
                // Non-projectile skill types spawn once as soon as the boss is aligned and end the
                // attack in the same tick.
                if (ObrucPotworaDoStrzalu(kierunek))
                {
                    czyWykonano = true;
                    SpawnujPocisk(_Skil, pozSpawnu, kierunek, true);
                    PlayAttackAnimation();
                }
            }

            if (NumerAtaku >= AktualnaIloscAtakowDodatkowych || czyWykonano)
            {
                ZakonczStrzal();
            }
        }

       



        /// <summary>
        /// Atak potrujny wywoluje 3 pociski 
        /// </summary>
        /// <param name="_Skil">Skil ataku</param>
        /// <param name="_Target">Cel ataku</param>
        private void AtakPotrujny(MonsterSkil _Skil, Vector3 _Target)
        {


            Vector3 pozycja = _Target;
            pozycja.z = 0f;

            Vector3 pozycjaBossa = Pozycja.position;
            pozycjaBossa.z = 0f;

            Cialo.velocity = Vector2.zero;

            Vector3 kierunek = PozycjaStrzalu - pozycjaBossa;
            kierunek = kierunek.normalized;

            Vector3 pozSpawnu = Celownik.position;

            // The spread is built around Celownik's own Z angle, not kierunek, so it follows
            // wherever the aim transform points.
            float aktKontoCelownika = Celownik.rotation.eulerAngles.z;
            if (_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
            {
                pozSpawnu = pozycja;
            }


            bool czyWykonano = false;

            if (_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
            {
                if (ObrucPotworaDoStrzalu(kierunek) && !czyWykonano)
                {

                    // For example, an angle of 90 gives bolts at 75, 90 and 105. Only the centre
                    // bolt shows the cast effect.
                    Vector3 kierunekH = (Vector3)GameHelper.KierunekZKonta(aktKontoCelownika);
                    Vector3 kierunekL = (Vector3)GameHelper.KierunekZKonta(aktKontoCelownika - 15f);
                    Vector3 kierunekR = (Vector3)GameHelper.KierunekZKonta(aktKontoCelownika + 15f);

                    SpawnujPocisk(_Skil, pozSpawnu, kierunekL, false);
                    SpawnujPocisk(_Skil, pozSpawnu, kierunekH, true);
                    SpawnujPocisk(_Skil, pozSpawnu, kierunekR, false);


                    PlayAttackAnimation();

                    NumerAtaku += 1;
                    // Forcing the count to 1 makes one volley end the attack, whatever burst
                    // length was rolled.
                    AktualnaIloscAtakowDodatkowych = 1;
                }
            }
            else
            {
                if (ObrucPotworaDoStrzalu(kierunek))
                {
                    czyWykonano = true;
                    SpawnujPocisk(_Skil, pozSpawnu, kierunek, true);
                    PlayAttackAnimation();
                }
            }

            if (NumerAtaku >= AktualnaIloscAtakowDodatkowych || czyWykonano)
            {
                ZakonczStrzal();
            }
        }

        /// <summary>
        /// Atak w losowym kierunku
        /// </summary>
        /// <param name="_Skil">Skil ataku</param>
        /// <param name="_Target">Cel ataku</param>
        private void LosowyAtaak(MonsterSkil _Skil, Vector3 _Target)
        {
            Vector3 pozycja = _Target;
            pozycja.z = 0f;

            Vector3 pozycjaBossa = Pozycja.position;
            pozycjaBossa.z = 0f;

            Cialo.velocity = Vector2.zero;
            float dystansDoCelu = Vector3.Distance(pozycja, pozycjaBossa);

            BierzacyCzasOdstepuAtakuDodatkowego -= Time.deltaTime;

            Vector3 kierunek = PozycjaStrzalu - pozycjaBossa;
            kierunek = kierunek.normalized;

            Vector3 pozSpawnu = Celownik.position;


            if (_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
            {
                pozSpawnu = pozycja;
            }


            bool czyWykonano = false;

            if (_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
            {
                if (ObrucPotworaDoStrzalu(kierunek) && BierzacyCzasOdstepuAtakuDodatkowego <= 0f && !czyWykonano)
                {
                    //Sprawdzam czy gracz sie ruszyl
                    float pozishezmwienaipzziomu = Vector3.Distance(pozycja, PozycjaStrzalu);

                    if (pozishezmwienaipzziomu < 1.5f && dystansDoCelu > 4f)
                    {
                        kierunek = (pozycja - pozycjaBossa).normalized;
                    }


                    SpawnujPocisk(_Skil, pozSpawnu, kierunek, true);
                    PozycjaStrzalu = pozycja;

                    NumerAtaku += 1;
                    BierzacyCzasOdstepuAtakuDodatkowego = OdstepAtauDodatkowego;

                    PlayAttackAnimation();
                }
            }
            else
            {
                if (ObrucPotworaDoStrzalu(kierunek))
                {
                    czyWykonano = true;
                    SpawnujPocisk(_Skil, pozSpawnu, kierunek, true);
                    PlayAttackAnimation();
                }
            }

            if (NumerAtaku >= AktualnaIloscAtakowDodatkowych || czyWykonano)
            {
                // After a projectile burst finishes, one more bolt flies in a random full-circle
                // direction without a cast effect. Non-projectile types skip it.
                if (!czyWykonano)
                {
                    Vector3 kierunekLosowy = (Vector3)GameHelper.LosowyKierunek360();
                    SpawnujPocisk(_Skil, pozSpawnu, kierunekLosowy, false);
                }

                ZakonczStrzal();
            }
        }

        /// <summary>
        /// 4 strony swiata
        /// </summary>
        /// <param name="_Skil">Skil ataku</param>
        /// <param name="_Target">Cel ataku</param>
        private void CzteryStrony(MonsterSkil _Skil, Vector3 _Target)
        {
            Vector3 pozycja = _Target;
            pozycja.z = 0f;

            Vector3 pozycjaBossa = Pozycja.position;
            pozycjaBossa.z = 0f;

            Cialo.velocity = Vector2.zero;

            Vector3 kierunek = PozycjaStrzalu - pozycjaBossa;
            kierunek = kierunek.normalized;

            Vector3 pozSpawnu = Celownik.position;
            // The ring radius is Celownik's distance from the boss, so each bolt starts on that
            // ring along its own direction.
            float odCelownikaDoKozla = Vector3.Distance(pozSpawnu, pozycjaBossa);
            float aktKontoCelownika = Celownik.rotation.eulerAngles.z;



            if (_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
            {
                pozSpawnu = pozycja;
            }


            bool czyWykonano = false;

            if (_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
            {
                if (ObrucPotworaDoStrzalu(kierunek) && !czyWykonano)
                {
                    // The angles are 0, 180, -90 and +90 relative to the aim. Only the -90 bolt
                    // shows the cast effect, and a single volley ends the attack.
                    Vector3 _try = (Vector3)GameHelper.KierunekZKonta(aktKontoCelownika);
                    Vector3 down = (Vector3)GameHelper.KierunekZKonta(aktKontoCelownika + 180f);
                    Vector3 left = (Vector3)GameHelper.KierunekZKonta(aktKontoCelownika - 90f);
                    Vector3 right = (Vector3)GameHelper.KierunekZKonta(aktKontoCelownika + 90f);



                    SpawnujPocisk(_Skil, pozycjaBossa + odCelownikaDoKozla * _try, _try, false);
                    SpawnujPocisk(_Skil, pozycjaBossa + odCelownikaDoKozla * down, down, false);
                    SpawnujPocisk(_Skil, pozycjaBossa + odCelownikaDoKozla * left, left, true);
                    SpawnujPocisk(_Skil, pozycjaBossa + odCelownikaDoKozla * right, right, false);


                    PlayAttackAnimation();

                    NumerAtaku += 1;
                    AktualnaIloscAtakowDodatkowych = 1;
                }
            }
            else
            {
                if (ObrucPotworaDoStrzalu(kierunek))
                {
                    czyWykonano = true;
                    SpawnujPocisk(_Skil, pozSpawnu, kierunek, true);
                    PlayAttackAnimation();
                }
            }

            if (NumerAtaku >= AktualnaIloscAtakowDodatkowych || czyWykonano)
            {
                ZakonczStrzal();
            }
        }

        /// <summary>
        /// Na wszytskie strony
        /// </summary>
        /// <param name="_Skil">Skil ataku</param>
        /// <param name="_Target">Cel ataku</param>
        private void OsiemStron(MonsterSkil _Skil, Vector3 _Target)
        {
            Vector3 pozycja = _Target;
            pozycja.z = 0f;

            Vector3 pozycjaBossa = Pozycja.position;
            pozycjaBossa.z = 0f;

            Cialo.velocity = Vector2.zero;

            Vector3 kierunek = PozycjaStrzalu - pozycjaBossa;
            kierunek = kierunek.normalized;

            Vector3 pozSpawnu = Celownik.position;
            float odCelownikaDoKozla = Vector3.Distance(pozSpawnu, pozycjaBossa);
            float aktKontoCelownika = Celownik.rotation.eulerAngles.z;



            if (_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
            {
                pozSpawnu = pozycja;
            }


            bool czyWykonano = false;

            if (_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
            {
                if (ObrucPotworaDoStrzalu(kierunek) && !czyWykonano)
                {
                    Vector3 _try = (Vector3)GameHelper.KierunekZKonta(aktKontoCelownika);
                    Vector3 down = (Vector3)GameHelper.KierunekZKonta(aktKontoCelownika + 180f);
                    Vector3 left = (Vector3)GameHelper.KierunekZKonta(aktKontoCelownika - 90f);
                    Vector3 right = (Vector3)GameHelper.KierunekZKonta(aktKontoCelownika + 90f);

                    SpawnujPocisk(_Skil, pozycjaBossa + odCelownikaDoKozla * _try, _try, false);
                    SpawnujPocisk(_Skil, pozycjaBossa + odCelownikaDoKozla * down, down, false);
                    SpawnujPocisk(_Skil, pozycjaBossa + odCelownikaDoKozla * left, left, true);
                    SpawnujPocisk(_Skil, pozycjaBossa + odCelownikaDoKozla * right, right, false);


                    //Kierunki ukosne
                    Vector3 topRight = (Vector3)GameHelper.KierunekZKonta(aktKontoCelownika + 45f);
                    Vector3 downRight = (Vector3)GameHelper.KierunekZKonta(aktKontoCelownika + 135f);
                    Vector3 topLeft = (Vector3)GameHelper.KierunekZKonta(aktKontoCelownika - 45f);
                    Vector3 downLeft = (Vector3)GameHelper.KierunekZKonta(aktKontoCelownika - 135f);

                    SpawnujPocisk(_Skil, pozycjaBossa + odCelownikaDoKozla * topRight, topRight, false);
                    SpawnujPocisk(_Skil, pozycjaBossa + odCelownikaDoKozla * downRight, downRight, false);
                    SpawnujPocisk(_Skil, pozycjaBossa + odCelownikaDoKozla * topLeft, topLeft, false);
                    SpawnujPocisk(_Skil, pozycjaBossa + odCelownikaDoKozla * downLeft, downLeft, false);

                    PlayAttackAnimation();

                    NumerAtaku += 1;
                    AktualnaIloscAtakowDodatkowych = 1;
                }
            }
            else
            {
                if (ObrucPotworaDoStrzalu(kierunek))
                {
                    czyWykonano = true;
                    SpawnujPocisk(_Skil, pozSpawnu, kierunek, true);
                    PlayAttackAnimation();
                }
            }

            if (NumerAtaku >= AktualnaIloscAtakowDodatkowych || czyWykonano)
            {
                ZakonczStrzal();
            }
        }
        #endregion

        /// <summary>
        /// Metat do zakonczenia strzalaniwa
        /// </summary>
        private void ZakonczStrzal()
        {
            // Zeroing CzasStrzalu means the attack intervals count from the end of an attack, not
            // its start. The per-attack overrides are also cleared so they do not leak into the
            // next attack.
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
        /// Metoda spawnujaca pocisk skila
        /// </summary>
        /// <param name="_Skil">Skil do spawnowania</param>
        /// <param name="_Pozycja">Pozycja spawnu</param>
        /// <param name="_Kierunek">Kierunek pocisku</param>
        /// <param name="_PokazZucanieCzaru">TRUE - pokazuje zucanie czaru</param>
        /// <returns>Wyspawnowany obiekt</returns>
        private GameObject SpawnujPocisk(MonsterSkil _Skil, Vector3 _Pozycja, Vector3 _Kierunek, bool _PokazZucanieCzaru)
        {
            Vector3 pozycja = _Pozycja;
            // Projectiles get the Z_Random depth from ZMenager and are created outside the pool.
            pozycja.z = ZMenager.Instance.Z_Random;

            GameObject pocisk = ObjectPoolManager.CreatePooled(_Skil.Spawner, pozycja, Quaternion.identity, EPoolOptions.DontUsePool);

            // Both damage values get the same percentage increase and decrease, then each is
            // floored at 1. For example, 0.6 becomes 1.
            float dmg = TrudnoscMenager.Instance.ObliczDMGPotwora(_Skil.Obrazenia);
            float dmgMin = TrudnoscMenager.Instance.ObliczDMGMinimalnePotwora(_Skil.ObrazeniaMinimalne);

            dmg += GameHelper.WartoscProcentowaZLiczby(dmg, Kontroler.Statystyki.ZwiekszenieObrazen.FixedWartosc);
            dmg -= GameHelper.WartoscProcentowaZLiczby(dmg, Kontroler.Statystyki.ZmniejszenieObrazen.FixedWartosc);

            dmgMin += GameHelper.WartoscProcentowaZLiczby(dmgMin, Kontroler.Statystyki.ZwiekszenieObrazen.FixedWartosc);
            dmgMin -= GameHelper.WartoscProcentowaZLiczby(dmgMin, Kontroler.Statystyki.ZmniejszenieObrazen.FixedWartosc);

            //Zabezpieczenie
            if (dmg < 1)
            {
                dmg = 1;
            }

            if (dmgMin < 1)
            {
                dmgMin = 1;
            }

            



            // Only the component matching the attack type is configured. ElementZucany receives
            // just a direction, and SpawnObiektu gets no setup.
            switch (_Skil.TypAtaku)
            {
                case EPotworTypAtaku.PociskZwykly:
                    MonsterBolt bolt = pocisk.GetComponent<MonsterBolt>();
                    bolt.Kierunek = _Kierunek;
                    bolt.Spawner = gameObject;
                    bolt.Obrazenia = dmg;
                    break;
                case EPotworTypAtaku.PociskSpecjalny:
                    MonsterBolt bolt1 = pocisk.GetComponent<MonsterBolt>();
                    bolt1.Kierunek = _Kierunek;
                    bolt1.Spawner = gameObject;
                    bolt1.Obrazenia = dmg;
                    break;
                case EPotworTypAtaku.AoeZwykle:
                    MonsterAoe aoe = pocisk.GetComponent<MonsterAoe>();
                    aoe.Spawner = gameObject;
                    aoe.Obrazenia = dmg;
                    aoe.MinimalneObrazenia = dmgMin;
                    break;
                case EPotworTypAtaku.BombaZwykla:
                    MonsterBomb bomb = pocisk.GetComponent<MonsterBomb>();
                    bomb.Spawner = gameObject;
                    bomb.Obrazenia = dmg;
                    bomb.MinimalneObrazenia = dmgMin;
                    break;
                case EPotworTypAtaku.SpawnObiektu:

                    break;
                case EPotworTypAtaku.ElementZucany:
                    MonsterElementZucany zucany = pocisk.GetComponent<MonsterElementZucany>();
                    zucany.Kierunek = _Kierunek;

                    break;
                default:

                    break;
            }

            // Cast components on the projectile are pointed at the boss instead of the player.
            if (_PokazZucanieCzaru)
            {
                ZucanieCzaru[] wskazekZuncainaiaZaklecia = pocisk.GetComponents<ZucanieCzaru>();
                if (wskazekZuncainaiaZaklecia != null && wskazekZuncainaiaZaklecia.Length > 0)
                {
                    for (int i = 0; i < wskazekZuncainaiaZaklecia.Length; i++)
                    {
                        wskazekZuncainaiaZaklecia[i].Obiekt = gameObject;
                        wskazekZuncainaiaZaklecia[i].ZucajNaGraczu = false;
                    }
                }
            }

            // The spawned object is returned, though callers in this class do not keep it.
            return pocisk;
        }

        /// <summary>
        /// Metoda obslugujaca redukcje obzenien
        /// </summary>
        /// <param name="_Dmg">Obrazenia przed redukcja</param>
        /// <returns>Obrazenia po redukcji</returns>
        private int RedukujObrazenia(float _Dmg)
        {
            // A percentage reduction is applied first, then flat armour. For example, 50 with 20%
            // gives 40, and armour 45 makes it -5, which becomes 1. A result of exactly 0 is kept.
            float dmgAfterRedukcja = _Dmg - GameHelper.WartoscProcentowaZLiczby(_Dmg,Kontroler.Statystyki.RedukcjaObrazen.FixedWartosc);
            float dmgAfterPancering = dmgAfterRedukcja - Kontroler.Statystyki.Pancerz.FixedWartosc;
            if (dmgAfterPancering < 0)
            {
                dmgAfterPancering = 1f;
            }

            return (int)dmgAfterPancering;
        }

        /// <summary>
        /// Metoda wywolywana gdy boss otrzymuje obrazenia
        /// </summary>
        /// <param name="_Dmg">Dane obrazen</param>
        public void OnApplyDamage(Event_ApplyDmg _Dmg)
        {
            // Damage to a dead boss is ignored. The first hit on an inactive boss activates it.
            if (!IsAlive) return;
            if (!IsActive)
            {
                AutoActivate();
            }


            // A 10% roll spawns Armagedon at the boss for any damage except timed damage. It
            // happens before the ignore check.
            bool losowanie = GameHelper.SzansaProcentowa(10);
            if (losowanie && _Dmg.TypObrazen != EDamageTYpe.Czasowe)
            {
                GameObject o = ObjectPoolManager.CreatePooled(Armagedon.Spawner, transform.position, Quaternion.identity, EPoolOptions.DontUsePool);
            }






            if (IgnorujAtakiGracza)
            {
                if (_Dmg.KtoZadaalObrazenia == EZadajacyObrazenia.Gracz)
                {
                    return;
                }
            }

            // Only direct damage marks a hit for the standing and walking logic.
            if (_Dmg.TypObrazen == EDamageTYpe.Bezposrednie)
            {
                Dostalem = true;
            }

            GameEvents.Broadcast<GameObject, Event_ApplyDmg>("Event_OnEnemyTakeDamage", gameObject, _Dmg);


            //Liczenie obrazen
            int kalkulowaneObrazenia = (int)_Dmg.Obrazenia;
            // Percentage damage is a share of current HP. For example, 5 against 800 HP gives 40
            // before reduction.
            if (_Dmg.ObrazeniaProcentowe)
            {
                kalkulowaneObrazenia = (int)GameHelper.WartoscProcentowaZLiczby(Kontroler.Statystyki.WartoscZycia, _Dmg.Obrazenia);
            }

            kalkulowaneObrazenia = RedukujObrazenia(kalkulowaneObrazenia);
            // HP can drop below 0, and the death check below treats anything at or under 0 as
            // fatal.
            Kontroler.Statystyki.WartoscZycia = Kontroler.Statystyki.WartoscZycia - kalkulowaneObrazenia;

            //System komunikatów z obrażeń. 
            if (_Dmg.IsCritical)
            {
                LevelGUI.Instance.WyswietlTextCue(LangMenager.Instance.GetLangString("s_critical") + " " + kalkulowaneObrazenia.ToString(), 2, transform.position, EGuiColorTextCue.CriticalZadany);
            }
            else
            {
                LevelGUI.Instance.WyswietlTextCue(kalkulowaneObrazenia.ToString(), transform.position, EGuiColorTextCue.ObrazeniaZadane);
            }

            //Kalkulowanie HP
            if (Kontroler.Statystyki.WartoscZycia <= 0)
            {
                // On death the boss object goes back through the pool manager, and a grey corpse
                // sprite is spawned with the boss's position, scale and rotation.
                IsAlive = false;
                ObjectPoolManager.DestroyPooled(gameObject, EPoolOptions.DontUsePool);

                if (Zwloki != null && Zwloki.Length > 0)
                {
                    Color zwlokiKolor = new Color(0.5f, 0.5f, 0.5f, 1f);

                    BloodMenager.Instance.SpawnZwlokPotwora(Pozycja.position, Zwloki, ESortingLayer.Zwloki, Render.bounds, Pozycja.localScale.x, Pozycja.rotation.eulerAngles, zwlokiKolor, false);
                }
            }

            if (IsAlive)
            {
                //DZwieki dostania
                if (OdstepDzwiekuDostania >= ODS)
                {
                    // Hit sounds are throttled to one per ODS second.
                    GameSounds.PlaySound(DzwiekiiDostania, Pozycja.position, false);
                    OdstepDzwiekuDostania = 0f;
                }

                //Obsluga krwi i plamienie przy przejmowaniu ciosu
                if (KrewDostania != null && KrewDostania.Length > 0)
                {
                    // One blood type is chosen, and its own SzansaNaSpawnBrudu decides whether it
                    // spawns. Timed damage never leaves blood.
                    int losowiosc = UnityEngine.Random.Range(0, KrewDostania.Length);
                    TypBrudu c = KrewDostania[losowiosc];



                    bool wystapienieKrwi = GameHelper.SzansaProcentowa(c.SzansaNaSpawnBrudu);

                    if (_Dmg.TypObrazen == EDamageTYpe.Czasowe)
                    {
                        wystapienieKrwi = false;
                    }


                    if (wystapienieKrwi)
                    {
                        float scale = c.CalculateScale(Render.bounds.size.x * Pozycja.localScale.x);
                        BloodMenager.Instance.SpawnujBrud(Pozycja.position, c.ZestawBrudu, c.TypBrudSpawnera, c.WarstwaBrudu, scale, c.NiszPoczasie);
                    }
                }

            }
            else
            {
                //Effekty dzwiekowe
                GameSounds.PlaySound(DzwiekiGiniecia, Pozycja.position, false);

                //Spawnuj portal ostatniego bosa na mppie 
                SpawnujPortal();

                //Obluga plamenia przy umieraniu
                if (KrewGiniecia != null && KrewGiniecia.Length > 0)
                {
                    // Death blood always spawns when the list is non-empty, with no chance roll.
                    int losowosc = UnityEngine.Random.Range(0, KrewGiniecia.Length);
                    TypBrudu c = KrewGiniecia[losowosc];

                    float scale = c.CalculateScale(Render.bounds.size.x * Pozycja.localScale.x);
                    BloodMenager.Instance.SpawnujBrud(Pozycja.position, c.ZestawBrudu, c.TypBrudSpawnera, c.WarstwaBrudu, scale);

                }

                // Clearing IsBossFight stops FixedUpdate from running the AI. The HP bar is then
                // removed and the win flag is set.
                PlayerControler.Instance.IsBossFight = false;
                AktywnyPasekHP = false;

                LevelNewGUIControler.Instance.DestroyPasekHpBosa();

                PlayerControler.Instance.BossWinner = true;
                // Difficulty-specific achievements are granted only for the three listed
                // difficulties; any other difficulty gets only the general kill achievements.
                AchievementsSystem.Instance.NauczAchievement("licznik_zabicia_bosa", 1);
                AchievementsSystem.Instance.NauczAchievement("bos_razenroth_smierc", 1);

                EPoziomTrudnosci trudnosc = GameSettings.PoziomTrudnosci;
                if (trudnosc == EPoziomTrudnosci.Koszmar)
                {
                    AchievementsSystem.Instance.NauczAchievement("wid_przejdz_gre_koszmar", 1);

                }
                else if (trudnosc == EPoziomTrudnosci.Pieklo)
                {
                    AchievementsSystem.Instance.NauczAchievement("wid_przejdz_gre_pieklo", 1);
                }
                else if (trudnosc == EPoziomTrudnosci.Normal)
                {
                    AchievementsSystem.Instance.NauczAchievement("wid_przejdz_gre", 1);
                }

                EPlayerType typGracza = PlayerProfile.Instance.PostacGracza;

                if(typGracza == EPlayerType.Czarls)
                {
                    AchievementsSystem.Instance.NauczAchievement("licznik_czrls_zabicie_razenroth", 1);
                }
            }
        }

        /// <summary>
        /// Metoda dkotra wywolywana jet gdy boss jest destryuowany
        /// </summary>
        private void OnPrepareDestroy()
        {
            // Announces the boss's death, removes the listener added in Awake, and removes any
            // tracked spawned objects that still exist.
            GameEvents.Broadcast<GameObject>("Event_OnBossDead", gameObject);
            GameEvents.RemoveListener<Event_BossOnMap>("Event_IsBossOnMap", Event_IsBossOnMap);

            for (int i = 0; i < ObiektyWyspawnowane.Count; i++)
            {
                if (ObiektyWyspawnowane[i] != null)
                {
                    ObjectPoolManager.DestroyPooled(ObiektyWyspawnowane[i], EPoolOptions.DontUsePool);
                }
            }
        }

        /// <summary>
        /// Metoda leczaca bossa
        /// </summary>
        /// <param name="_Hp">Ilosc leczonego zycia</param>
        private void MESSAGE_BOSS_HEALING(int _Hp)
        {
            // Healing is capped at the truncated max HP. For example, with max 1000, 990 + 30
            // gives 1000. The phase is not lowered.
            Kontroler.Statystyki.WartoscZycia += _Hp;
            if (Kontroler.Statystyki.WartoscZycia > (int)Kontroler.Statystyki.Zycie.FixedWartosc)
            {
                Kontroler.Statystyki.WartoscZycia = (int)Kontroler.Statystyki.Zycie.FixedWartosc;
            }
        }

        /// <summary>
        /// Metoda odpowiadajaca na event czy boss jest na mapie
        /// </summary>
        /// <param name="_Value">Dane eventu</param>
        private void Event_IsBossOnMap(Event_BossOnMap _Value)
        {
            // Answers the event by writing this boss into the event object.
            _Value.Boss = gameObject;
        }

        /// <summary>
        /// Metoda kalkulujaca promien kolizji ze skali i collidera
        /// </summary>
        private void KalkulujSkale()
        {
            // The collision radius is the collider radius times the X scale, plus 0.2. For
            // example, 0.5 × 2 + 0.2 = 1.2. This needs a CircleCollider2D on the same object.
            CircleCollider2D circleCollider2D = gameObject.GetComponent<CircleCollider2D>();
            float ray = circleCollider2D.radius;
            Vector3 scale = Pozycja.localScale;
            PromienKilizji = (ray * scale.x) + 0.2f;
        }

        /// <summary>
        /// Metoda aktywujaca bossa
        /// </summary>
        private void AutoActivate()
        {
            // Same activation as the proximity branch in FixedUpdate, triggered here by damage. It
            // also starts the boss music when a MusicPlayer exists.
            IsActive = true;
            if (BossTylkoStoi)
            {
                Status = EPotworStatus.Stanie;
            }
            else
            {
                Status = EPotworStatus.Chodzenie;
            }

            MusicPlayer player = GameObject.FindObjectOfType<MusicPlayer>();
            if (player != null)
            {
                player.PlayeBossMusic();
            }
        }

        #region FunkcjeUnity
        /// <summary>
        /// METoda unity uzywana spawnownaie potwora
        /// </summary>
        private void Awake()
        {
            // The localised name replaces the key in NazwaBosa, and the HP bar later shows it.
            // Awake also registers the event listener and caches the references the AI reads every
            // tick, so it must run before the first FixedUpdate.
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

        void Start()
        {
            // The first random path is requested here, so a path is usually available by the time
            // the boss activates. Stats are reset from StartoweStatystyki before the timers are
            // rolled.
            PokujBosa = GameMapHelper.FindRoom(LevelGenerator.Instance.GameMap, transform.position);
            SzukajSCiezkeRandom();

            Kontroler.Statystyki.Reset(StartoweStatystyki);

            LosujCzasStania();
            LosujCzasChodzenia();

            KontStartowy.UstawKont(transform);
        }

        void Update()
        {
            // Timers advance only while active, and FixedUpdate reads them.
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
                // Builds the chase speed ramp used for velocity. VelTru rises linearly from 0 to 1
                // over Tru seconds after CuTru was last reset.
                VelTru = CuTru / Tru;
                if(VelTru > 1f)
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
                // The aggression timer restarts whenever the boss is not aggressive, so each
                // aggressive spell gets its full CzasAgresywny.
                BierzacyCzasAgresywny = 0f;
            }
        }

        void FixedUpdate()
        {
            // Nothing runs outside a boss fight, not even the proximity activation.
            if (GraczKontroler.IsBossFight)
            {
                if (IsActive)
                {
                    ALPotworStrzelajacy();
                    // The HP bar is created once, on the first active tick, and is updated on
                    // every tick after that, including the first.
                    if (!AktywnyPasekHP)
                    {
                        AktywnyPasekHP = true;
                        LevelNewGUIControler.Instance.UtwurzPasekHpBosa(NazwaBosa, (int)Kontroler.Statystyki.Zycie.FixedWartosc, Kontroler.Statystyki.WartoscZycia);
                    }

                    if (AktywnyPasekHP)
                    {
                        LevelNewGUIControler.Instance.UpdatePasekHpBosa(Kontroler.Statystyki.WartoscZycia);
                    }
                }
                else
                {
                    Vector3 pozcz = PlayerPosition.position;
                    pozcz.z = 0f;

                    Vector3 pozbo = Pozycja.position;
                    pozbo.z = 0f;

                    float odleglosc = Vector3.Distance(pozcz, pozbo);
                    // An inactive boss wakes when the player comes within 8 units, and enters the
                    // same starting state that AutoActivate uses.
                    if (odleglosc < 8f)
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

                        MusicPlayer player = GameObject.FindObjectOfType<MusicPlayer>();
                        if (player != null)
                        {
                            player.PlayeBossMusic();
                        }
                    }
                }
            }
        }
        #endregion
    }
}

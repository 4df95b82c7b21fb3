/*
 * Runs one boss enemy as a three-state machine (Stanie, Chodzenie, Atak). FixedUpdate drives it
 * only while the player controller reports a boss fight, and Update only advances the timers that
 * the states compare against. Walking follows A* paths requested through the Seeker: random wander
 * paths, or paths toward the player. OnPathComplete swaps the finished path in, and the handlers
 * share Sciezka, BierzacyPunkt and SkanujeSciezke so that only one request is pending at a time.
 * An attack picks a weighted skill, turns the body toward the stored aim point, spawns pooled
 * projectiles or applies melee damage, then ZakonczStrzal returns to walking or standing.
 * OnApplyDamage lowers health and sets Dostalem, which the state handlers consume to
 * counterattack. On death it clears the boss bar, spawns the portal, corpse and blood, and awards
 * achievements.
 */
namespace Enemies
{
    using UnityEngine;
    using System.Collections.Generic;
    using Pathfinding;
    using Specjalne;

    public class BossWybuchacz : MonoBehaviour
    {
        #region mojeDane
        /// <summary>
        /// Added to PromienKilizji to give the contact distance in PotworChodzacyNormalnie; a
        /// collision radius of 0.63 gives 0.63 + 0.29 = 0.92 units.
        /// </summary>
        private const float STALA_GRACZA = 0.29f;

        #region stany potwora
        /// <summary>
        /// Read only in NormalneChodzenie. Glupi keeps the boss on calm random paths even when
        /// aggressive. Agresywny turns a calm in-range attack into aggression and lets aggression
        /// lapse after CzasAgresywny seconds.
        /// </summary>
        public EAgresywnosc Agresywnosc;

        #endregion

        #region komponenty
        //kontroler potwora
        public string NazwaBosa = "Lepper";
        /// <summary>
        /// Passed to Kontroler.Statystyki.Reset in Start, which is what fills health and the other
        /// stats before the fight.
        /// </summary>
        public EnemyDefaultStats StartoweStatystyki = null;
        /// <summary>
        /// Source of every combat number used here: current and maximum life, speed, both attack
        /// intervals, counterattack chance, damage increase and decrease percentages, damage
        /// reduction and armour.
        /// </summary>
        public MonsterStatisticController Kontroler = null;
        public Transform AnimacjaTransform = null;
        /// <summary>
        /// Movement is done only through this body: velocity for travel and MoveRotation for
        /// facing. The facing angle that the aiming code compares is the body's z rotation.
        /// </summary>
        public Rigidbody2D Cialo = null;
        /// <summary>
        /// The code drives the AnStanie, AnBieg, AnAtak and Predkosc floats and the Attack trigger.
        /// </summary>
        public Animator Animacja = null;
        #endregion

        #region ustawienia pocztkowe
        /// <summary>
        /// Whatever the inspector holds is replaced in Awake by the Seeker component on the same
        /// GameObject.
        /// </summary>
        public Seeker PathSeeker = null;
        /// <summary>
        /// Its position is the default spawn point for projectiles. Its distance from the boss sets
        /// the ring radius in CzteryStrony, OsiemStron and GetLPK, and its z rotation is the base
        /// angle for the spread attacks.
        /// </summary>
        public Transform Celownik = null;
        /// <summary>
        /// Its bounds size the corpse and scale the blood decals spawned in OnApplyDamage.
        /// </summary>
        public SpriteRenderer Render = null;
        /// <summary>
        /// Prefab spawned at the centre of the boss fight room when the boss dies; when it is null,
        /// SpawnujPortal does nothing.
        /// </summary>
        public GameObject Portal = null;

        /*ustawienia wczesne*/
        public Vector2 CzasStania = new Vector2(2, 3);//randomowy czas stania w ms
        /// <summary>
        /// Both vectors are min/max pairs for Random.Range. The drawn value is compared against
        /// BierzacyCzas, which Update accumulates from Time.deltaTime.
        /// </summary>
        public Vector2 CzasChodzenia = new Vector2(8, 15);//randomowy czas chodzenia w ms

        /// <summary>
        /// When true, an expired walking timer never sends the boss back to Stanie.
        /// </summary>
        [Tooltip("TRUE - boss czaly zcas chodzi i nie stoi")]
        public bool BossTylkoChodzi;
        /// <summary>
        /// When true, the standing state never switches to walking, and ZakonczStrzal and
        /// activation both return to Stanie instead of Chodzenie.
        /// </summary>
        [Tooltip("TRUE - boss czaly czas stoi i sie nei rusza")]
        public bool BossTylkoStoi;
        /// <summary>
        /// Checked only in the standing state: hits received there are cleared without starting a
        /// retaliation attack.
        /// </summary>
        [Tooltip("TRUE - boss nie atakuje gdy dostaje")]
        public bool BossTylkoStoiIgnoreDostania;
        /// <summary>
        /// OnApplyDamage still activates the boss on such a hit, then returns before marking the
        /// hit or subtracting any life.
        /// </summary>
        [Tooltip("TRUE - boss ignoruje ataki garcza")]
        public bool IgnorujAtakiGracza = false;
        /// <summary>
        /// Applied to this transform once, in Start.
        /// </summary>
        [Tooltip("Kont startowy z jakim zaczyna boss")]
        public ElementKont KontStartowy;
        /// <summary>
        /// Its FazyHp list holds health percentages; SterujFazomBosa turns them into FazaBosa every
        /// AI step.
        /// </summary>
        [Tooltip("Fazy Hp tego bosa")]
        public BossHpPhase FazyHP;

        /// <summary>
        /// Read only by PotworChodzacyNormalnie. Activation itself uses a fixed 8-unit check in
        /// FixedUpdate.
        /// </summary>
        public float DystansAktywacji = 15;//dystans na jaki musi podejsc bohater aby potwor zaczol atak
        /// <summary>
        /// Upper range for ranged attacks. In NormalneChodzenie, an aggressive boss whose player is
        /// at or beyond this range starts chasing.
        /// </summary>
        public float DystansStrzalu = 9;//dystans na jaki ma podejsc gracz aby aktywowac oddanie strzalu
        /// <summary>
        /// Chasing stops once the player is this close. A player who moves more than this minus one
        /// unit from the last planned position causes a re-plan.
        /// </summary>
        public float DystansZblirzenia = 6;//od ilu metrw se poapie gracza i odjedzie od niego
        public float DystansKontrataku = 4;//odleglosc pod jaka musi podejsc gracz aby zaatakowac kontr atakiem
        /// <summary>
        /// Overwritten in Awake by KalkulujSkale. It is the radius at which a waypoint counts as
        /// reached, and part of the melee contact distance.
        /// </summary>
        public float PromienKilizji = 0.43f;//promien kolizji dl agracza wliczany do oblcizen - ogelnie sie wylicza inaczej wiec ustaw zawa wartosc przewidywanych tuneli
        /// <summary>
        /// Used as the Slerp fraction in ObrucPotwora: each physics step covers this share of the
        /// remaining angle, so 0.04 turns 3.6 degrees of a 90-degree gap.
        /// </summary>
        public float SzybkoscObrotu = 0.04f;//szybkosc wykonywania spriala - w przedziale od 0 - wysoka szybkosc do 1 - niska szybkosc
        /// <summary>
        /// Slerp fraction for ObrucPotworaDoStrzalu, the turn that an attack waits on before
        /// firing.
        /// </summary>
        public float SzybkoscStrzalu = 0.2f;//szybkosc z jaka potwor bedzie musial skeirowac sie w strone posta bohatera
        public float SznsaNaOddanieCiosu = 50f;//szansa na to ze potwr odwzajemnie cios mu zadany
        /// <summary>
        /// Percent chance in LosujAtaki to use SkileAlternatywne. It is raised by 5 points when the
        /// player is within 0.4 units, and it only applies when UzyjAlternatywnychSkili is set.
        /// </summary>
        public float SzansaNaAtakAlternatywny = 20f;//szansa na to ze potwor zastosuje swj atak alternatywny
        /// <summary>
        /// Percent chance of a multi-shot series. Without OminDostanie, a series also needs the
        /// boss to have been hit.
        /// </summary>
        public float SzansaNaKilkaAtakow = 30f;//szansa na to ze potwor zastosuje severalatak po sobie

        /// <summary>
        /// With OminDostanie set, this chance replaces SzansaNaKilkaAtakow whenever the boss was
        /// not hit.
        /// </summary>
        public float SzansaNaKilkaAtakowOminiecie = 20f;//szansa na to ze potwor zastosuje severalatak po sobie
        /// <summary>
        /// Cast to int and passed to the integer Random.Range, whose maximum is exclusive, so (2,5)
        /// yields 2, 3 or 4 shots.
        /// </summary>
        public Vector2 IloscAtakowDodatkowych = new Vector2(2, 5);//ilo ataklw dodatkowych
        /// <summary>
        /// When true, LosujAtaki allows a series without a hit and picks between the two series
        /// chances by Dostalem.
        /// </summary>
        public bool OminDostanie = false;
        /// <summary>
        /// Seconds of BierzacyCzasAgresywny after which aggression ends; Update counts that time
        /// only while aggressive.
        /// </summary>
        public float CzasAgresywny = 25f; //zczasem potwr odpuszcza posta agresywna dla gracza
        #endregion

        #region skille
        /// <summary>
        /// Picked by SkilPodstawowyZWag in proportion to each entry's Waga.
        /// </summary>
        public MonsterSkil[] SkilePostawowe = null;
        /// <summary>
        /// Picked by SkilAlternatywnyZWag; used only when UzyjAlternatywnychSkili is set and the
        /// chance roll succeeds.
        /// </summary>
        public MonsterSkil[] SkileAlternatywne = null;
        /// <summary>
        /// Gate on the alternative roll in LosujAtaki: when false, the roll result is discarded.
        /// </summary>
        public bool UzyjAlternatywnychSkili = false;
        #endregion

        #region dzwieki
        /// <summary>
        /// The three clip arrays are passed whole to GameSounds.PlaySound for death, for attacks
        /// without an override, and for hits.
        /// </summary>
        public AudioClip[] DzwiekiGiniecia = null;
        public AudioClip[] DzwiekiAtaku = null;
        public AudioClip[] DzwiekiiDostania = null;
        /*new*/
        public TypBrudu[] KrewDostania = null;
        /// <summary>
        /// For both blood arrays, one entry is chosen at random. Hit blood also needs the entry's
        /// own chance to succeed and is skipped for Czasowe damage, while death blood is always
        /// spawned.
        /// </summary>
        public TypBrudu[] KrewGiniecia = null;
        /*new*/
        private float SzansanadzwiekAtaku = 50f;
        #endregion

        #region zwloki
        /// <summary>
        /// When non-empty, the whole array goes to BloodMenager on death to spawn a greyed corpse.
        /// </summary>
        public Sprite[] Zwloki = null;
        #endregion
        #endregion

        #region wewn dane
        #region stan potwora
        //stans start
        //0	-	potwr stoi
        //1	-	potwr chodzi
        //2	-	potwr atakuje

        private float BierzacyCzas = 0;//bierzacy czast, gdy czas ze stanw stoi lub chodzi
        /// <summary>
        /// Seconds since the last attack ended. ZakonczStrzal zeroes it, and the walking code
        /// compares it with the attack intervals and OdstepBiciaZBliska.
        /// </summary>
        private float CzasStrzalu = 0;//czas strzau

        /// <summary>
        /// Until set, Update advances no timers and FixedUpdate only checks the 8-unit proximity.
        /// It is set by proximity or by any incoming damage.
        /// </summary>
        private bool IsActive = false;//czy jest aktywowany, czyli zaatakowany

        /// <summary>
        /// Selects the handler that ALPotworStrzelajacy runs each physics step.
        /// </summary>
        private EPotworStatus Status;//aktualny status potwora
        private EPotworStatus OstatniStatus;

        /// <summary>
        /// Set by direct damage and consumed (reset to false) by the standing and walking handlers.
        /// LosujAtaki also reads it to allow a series.
        /// </summary>
        private bool Dostalem = false;//czy dostane przez potwora

        /// <summary>
        /// Selects the aggressive attack interval and the chase logic. While true, Update grows
        /// BierzacyCzasAgresywny; while false, it holds that timer at zero.
        /// </summary>
        private bool PostawaAgresywna = false;//czy potwr jest tak agresywny
        private float BierzacyCzasAgresywny = 0f;//czas potwora spedzony w postawie agresywnej

        /// <summary>
        /// True while following player-directed paths. In the chasing mode it also decides between
        /// moving and turning in place.
        /// </summary>
        private bool ScigamGracza = false;//czy potwr goni gracza
        private float DystansPrzedSciganiem = 0f;//jaki byl dystans gracza przed sciganiem, oblicza 1 raz przed faktycznym sciganiem

        /// <summary>
        /// Shots fired in the current attack; the attack ends when this reaches
        /// AktualnaIloscAtakowDodatkowych. Zeroed whenever a new attack is rolled.
        /// </summary>
        private int NumerAtaku = 0;//numer ataku jak robi kilka atakw z rzedu

        /// <summary>
        /// Says which array IndexAtaku refers to, or BrakAtaku, which makes the attack state end at
        /// once.
        /// </summary>
        private EMonsterSkillTYpe TypSkila;
        /// <summary>
        /// Index into SkilePostawowe or SkileAlternatywne, or into ChodzacySkile when SkilBliski is
        /// set.
        /// </summary>
        private int IndexAtaku = 0;
        /// <summary>
        /// Together with ODS, this throttles the hit sound to at most one per second; Update adds
        /// deltaTime and a played sound zeroes it.
        /// </summary>
        private float OdstepDzwiekuDostania = 0;
        private float ODS = 1;
        private Transform PlayerFriendlyTarget;
        private bool Zainicjalizowany;
        #endregion

        #region wektory
        /// <summary>
        /// The point attacks turn toward and aim at. It is saved when an attack is chosen and
        /// updated after each shot, so a series follows the player with a lag.
        /// </summary>
        private Vector3 PozycjaStrzalu = Vector3.zero;//jaka bya pozycja bohatera w momencie strzau ostatniego

        /// <summary>
        /// Player position at the last chase re-plan; NormalneChodzenie measures how far the player
        /// has moved from it.
        /// </summary>
        private Vector3 PozycjaGraczaPrzedSciganiem = Vector3.zero;//pozycja gracza dla ktrego ostatnio skanowao drog widoczny jest tylko przy ruchu
        #endregion

        /// <summary>
        /// Shots allowed in the current attack; 1 unless a series was rolled. Spread attacks force
        /// it back to 1.
        /// </summary>
        private int AktualnaIloscAtakowDodatkowych = 1;//aktuanla ilso ataklw zadanych w tym ataku
        /// <summary>
        /// Gap in seconds between shots of a series in AtakPojedynczy and LosowyAtaak.
        /// </summary>
        private float OdstepAtauDodatkowego = 0.3f;//czas obustepy miedzy kilkoma pociskami w tym samym ataku
        /// <summary>
        /// Counted down by the series attacks; a shot waits until it reaches zero, then it is set
        /// back to OdstepAtauDodatkowego.
        /// </summary>
        private float BierzacyCzasOdstepuAtakuDodatkowego = 0f;

        #region losowe czasy
        /// <summary>
        /// Durations drawn from CzasStania and CzasChodzenia and compared against BierzacyCzas.
        /// </summary>
        private float AktualnyCzasStania = 1f;//jak dugo bohater stoi na miejscu
        private float AktualnyCzasChdzenia = 1f;//jak dugo juz uciekaj eod gracza
        #endregion

        #region pathfinding
        /// <summary>
        /// Collision grid from the level generator; SzukajSCiezkenaGracza queries its walkable
        /// nodes around the player.
        /// </summary>
        private GridGraph Graf = null;//grid na ktrym pracuje pathfinder
        /// <summary>
        /// Current path, held with Claim. OnPathComplete releases the previous one before replacing
        /// it.
        /// </summary>
        private Path Sciezka = null;//sciezka do ktrej idzie potwr

        private Transform PlayerPosition;//pozycja na gracza
        private PlayerControler GraczKontroler = null;
        #endregion

        private Transform Pozycja;

        #region sciezka
        /// <summary>
        /// Index of the waypoint being walked to. A value at or beyond vectorPath.Count means the
        /// path is finished; callers set it to Count on purpose to force the next handler call to
        /// request a new path.
        /// </summary>
        private int BierzacyPunkt = 0;//punkt do ktrego potwr zmierza na aktualnej sciezce
        /// <summary>
        /// True while a path request is in flight. The handlers check it so that at most one
        /// request is pending; OnPathComplete clears it on both success and error.
        /// </summary>
        private bool SkanujeSciezke;
        /// <summary>
        /// Grows in ImStuck while moving and is zeroed on reaching a waypoint; reaching
        /// StuckMaxTime (10 s) discards the path.
        /// </summary>
        private float StuckCurrentTime = 0f;//czas w ktrym nic nie robi i dalem siedzi
        private float StuckMaxTime = 10f;//gdyb po tym czasie nic nie rozzeruj sigo gry szukajc sobie nowej sciezki

        /// <summary>
        /// While there is no path or the last one failed, the handlers wait this many seconds,
        /// tracked in PathErrorCurrentTIme, before requesting again.
        /// </summary>
        private float PathErrorTime = 5f;//czas po jakim potwr przeskanuje ponownie teren by wiedzie czy dalej jest w tym terenie
        private bool PathError;//czasprzy bledzie sciezki - wpadm w teren wykluczony
        private float PathErrorCurrentTIme = 0f;//aktualny czas bledu spedzony
        #endregion

        #region agresywnosc ataku
        #endregion
        private int MaxZycia;//max punkty zycia


        /// <summary>
        /// Every non-null entry is destroyed with the boss in OnPrepareDestroy.
        /// </summary>
        private List<GameObject> ObiektyWyspawnowane = new List<GameObject>();//obiekty wyspawnowane na danej mapie w pokoju bossa
        /// <summary>
        /// Set to false on the lethal hit, before the object is destroyed, so later OnApplyDamage
        /// calls return at once.
        /// </summary>
        private bool IsAlive = true;//temp

        #region gui
        /// <summary>
        /// Makes FixedUpdate create the boss health bar once; death sets it back to false.
        /// </summary>
        private bool AktywnyPasekHP = false;
        #endregion

        /// <summary>
        /// Skill set by LosujAtakSpecjalny. The attack state uses it with PozycjaStrzalu as its
        /// target instead of the live player position.
        /// </summary>
        private MonsterSkil SkilSpecjalny;
        
        /// <summary>
        /// Values fed to the Animator floats. Only Animacja_Atak is written here, reset to 0 by
        /// ZakonczStrzal.
        /// </summary>
        private float Animacja_Atak = 0;
        private float Animacja_Bieg = 0;
        private float Animacja_Stanie = 0;

        /// <summary>
        /// When set, PlayAttackAnimation plays this clip instead of a random DzwiekiAtaku clip.
        /// Each attack sets it from its skill, and ZakonczStrzal clears it.
        /// </summary>
        private AudioClip OverrideDzwiekAtaku = null;
        /// <summary>
        /// Makes ObrucPotworaDoStrzalu report the turn as done without rotating. Reset by
        /// ZakonczStrzal.
        /// </summary>
        private bool IgnorujObrutAtaku = false;
        /// <summary>
        /// Suppresses the Animator calls in PlayAttackAnimation while still playing the sound;
        /// reset by ZakonczStrzal.
        /// </summary>
        private bool IgnorujAnimacjeAtaku = false;
        /// <summary>
        /// Room containing the boss at Start.
        /// </summary>
        private LevelRoom PokujBosa;

        /// <summary>
        /// Number of health thresholds passed. SterujFazomBosa only ever raises it.
        /// </summary>
        private int FazaBosa = 0;//aktualna faza w ktorej jest bosik

        #region nowy potworek
        /// <summary>
        /// Close-range skills picked by SkilChodzacyZWag. The melee attack spawns the Spawner
        /// object and sends the damage straight to the player.
        /// </summary>
        public MonsterChozdacySkil[] ChodzacySkile;//skille do wywaolania w momencie podchodzenia do przeciwnika z agresja !
        /// <summary>
        /// When true, walking uses PotworChodzacyNormalnie and the speed-ramped chase movement
        /// instead of NormalneChodzenie.
        /// </summary>
        public bool PotworScigajacy = false;
        /// <summary>
        /// Time since the last forced chase re-plan. Update grows it only in chasing mode, and a
        /// re-plan happens once it exceeds CzasSzukaniaSciezki (1.1 s).
        /// </summary>
        private float AktualnyCzasSzukaniaSciezki = 0;
        /// <summary>
        /// Minimum CzasStrzalu, in seconds, between melee attacks.
        /// </summary>
        public float OdstepBiciaZBliska = 1.2f;//co ile moze atakowac z bliska
        private float CzasSzukaniaSciezki = 1.1f;
        /// <summary>
        /// Speed ramp for the chase: Update grows CuTru and sets VelTru = CuTru / Tru capped at 1.
        /// With Tru 0.5, speed is half after 0.25 s and full after 0.5 s. CuTru is zeroed whenever
        /// the boss stops to turn in place.
        /// </summary>
        private float Tru = 0.5f;
        private float CuTru = 0;
        private float VelTru = 0;
        #endregion
        #endregion

        #region inicjalizacja
        /// <summary>
        /// Caches the player, the graph and the transform, and registers the boss-query listener.
        /// Pozycja must be assigned before KalkulujSkale, which reads its scale.
        /// </summary>
        void Awake()
        {
            // The inspector value is used as a language key and replaced by its translation, which
            // later titles the health bar.
            NazwaBosa = LangMenager.Instance.GetLangString(NazwaBosa);
            if (ObiektyWyspawnowane == null) ObiektyWyspawnowane = new List<GameObject>();
            // Answers boss-on-map queries for the boss's lifetime; OnPrepareDestroy removes the
            // listener.
            GameEvents.AddListener<Event_BossOnMap>("Event_IsBossOnMap", Event_IsBossOnMap);
            Pozycja = transform;
            PathSeeker = gameObject.GetComponent<Seeker>();
            Graf = LevelGenerator.Instance.GrafKolizji;
            PlayerPosition = PlayerControler.Instance.transform;
            GraczKontroler = PlayerControler.Instance;
            KalkulujSkale();
            // The boss starts standing; activation later moves it to walking unless BossTylkoStoi
            // is set.
            Status = EPotworStatus.Stanie;
            GameGlobal.ResetLicznikow();
        }

        void Start()
        {
            // Looks up which room of the generated map contains the spawn position.
            PokujBosa = GameMapHelper.FindRoom(LevelGenerator.Instance.GameMap, transform.position);

            // Requests a first wander path right away, so walking has a path to follow once the
            // boss activates.
            SzukajSCiezkeRandom();
            // Restores stats from StartoweStatystyki, which includes the starting life that the
            // health bar and phases are measured against.
            Kontroler.Statystyki.Reset(StartoweStatystyki);
            LosujCzasStania();//czas na start danego potworka#
            LosujCzasChodzenia();
            KontStartowy.UstawKont(transform);
        }
        #endregion
        #region algorytmy
        /// <summary>
        /// Requests a wander path starting from the boss. The result arrives asynchronously in
        /// OnPathComplete, so callers mark SkanujeSciezke themselves.
        /// </summary>
        public void SzukajSCiezkeRandom()
        {//szuka losowej sciezki w obszarze losowego kola
            Vector3 from = Pozycja.position;
            // z is dropped so the request and all distance checks work in the XY plane.
            from.z = 0;

            PathSeeker.StartPath(from, 10, OnPathComplete);//szukam losowego kola
        }
        /// <summary>
        /// Picks a random walkable node inside a 10.7 by 10.7 box centred on the player (5.35 units
        /// each way) and requests a path there, so the boss closes in without heading to the exact
        /// spot.
        /// </summary>
        public void SzukajSCiezkenaGracza()
        {//szukanie losowej sciezki w obszarze losowego prostokta
            float row_x = 10.7f;
            float row_y = 10.7f;
            Vector3 from = Pozycja.position;
            from.z = 0;

            Vector3 to = PlayerPosition.position;
            to.z = 0;

            List<Pathfinding.GraphNode> walk = Graf.GetWalkableNodesInArea(new Bounds(to, new Vector3(row_x, row_y, 0)), 0f);
            int index = Random.Range(0, walk.Count);
            // Node positions are converted to world space through the explicit cast, then
            // flattened again.
            to = (Vector3)walk[index].position;
            to.z = 0;

            PathSeeker.StartPath(from, to, OnPathComplete);
        }
        /// <summary>
        /// Requests a path ending exactly at the player's flattened position; used by the chasing
        /// mode.
        /// </summary>
        public void SzukajSCiezkenaBezposredniejNaGracza()
        {//szukanie sciezki bezposrednio na gracza
            float row_x = PromienKilizji + STALA_GRACZA;
            float row_y = PromienKilizji + STALA_GRACZA;
            Vector3 from = Pozycja.position;
            from.z = 0;

            Vector3 to = PlayerPosition.position;
            to.z = 0;

            to.z = 0;

            PathSeeker.StartPath(from, to, OnPathComplete);
        }


        /// <summary>
        /// Path callback. On error, the path is released, PathError is set and the pending flag is
        /// cleared, so the handlers fall back to the timed retry. On success, the old path is
        /// released and the new one starts from waypoint 0.
        /// </summary>
        public void OnPathComplete(Path p)
        {//AUTOMATYCZNA SKANOWANIE SCIEUKI
            // Claiming keeps the path object alive while it is stored in Sciezka; every claim is
            // matched by a Release here or on the next replacement.
            p.Claim(this);
            if (p.error)
            {//sciezka ma bldy
                p.Release(this);
                PathError = true;//mamy bledwo

                SkanujeSciezke = false;
                return;
            }
            PathError = false;//nie mamy bldu

            if (Sciezka != null)
            {
                Sciezka.Release(this);//plon sciezk 1
            }

            //zczytywanie sciezki i wyzerowanei
            Sciezka = p;//nowa sciezka
            // The walking code clamps this up to 1 before moving, so the start point is skipped.
            BierzacyPunkt = 0;//nasz bierzacy punkt

            SkanujeSciezke = false;
        }
        /// <summary>
        /// Keeps a wander path available. When the current one is exhausted and nothing is pending,
        /// it requests a new random one. With no path or an error, it retries only after
        /// PathErrorTime seconds of calls.
        /// </summary>
        public void ObslugujSCiezke()
        {//STANDARD SKANOWANIE SCIEZKI
            if (Sciezka != null && !PathError)
            {//mama sciezke, POSZUKAJ SNOWU
                if (BierzacyPunkt >= Sciezka.vectorPath.Count && !SkanujeSciezke)
                {//wytlko szkaj nowej najpistr
                    SzukajSCiezkeRandom();
                    SkanujeSciezke = true;
                }

            }
            else
            {//losuj nowa sciezke
                // Counts only while this handler keeps being called; with PathErrorTime 5, a retry
                // goes out about 5 s after the failure and the counter restarts.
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
        /// Same flow as ObslugujSCiezke, but new paths target the random area around the player.
        /// </summary>
        public void ObslugujSCiezkeNaGracza()
        {//STANDARD SKANOWANIE SCIEZKI NA GRACZA
            if (Sciezka != null && !PathError)
            {//mama sciezke, POSZUKAJ SNOWU
                if (BierzacyPunkt >= Sciezka.vectorPath.Count && !SkanujeSciezke)
                {//wytlko szkaj nowej najpistr
                    SzukajSCiezkenaGracza();
                    SkanujeSciezke = true;
                }

            }
            else
            {//losuj nowa sciezke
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
        /// Direct-to-player variant. A finished path is always renewed, and with _wymus a new
        /// request is sent even while the current path is unfinished, as long as none is pending.
        /// </summary>
        public void ObslugujSCiezkeNaGracza(bool _wymus)
        {//STANDARD SKAOWANIEE SCIEZKI
             if (Sciezka != null && !PathError)
            {//mama sciezke, POSZUKAJ SNOWU
                if (BierzacyPunkt >= Sciezka.vectorPath.Count && !SkanujeSciezke)
                {//wytlko szkaj nowej najpistr
                    SzukajSCiezkenaBezposredniejNaGracza();
                    SkanujeSciezke = true;
                }
                else
                    if (_wymus && !SkanujeSciezke)
                    {//szuka okki tak cz. nie obacze to zostane a polnym przeciwniku
                        SzukajSCiezkenaBezposredniejNaGracza();
                        SkanujeSciezke = true;
                    }

            }
            else
            {//losuj nowa sciezke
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
        #endregion

        #region poruszanie
        /// <summary>
        /// Converts the direction to an angle with Atan2, so (0,1) gives 90 degrees, then slerps
        /// the current rotation toward it by SzybkoscObrotu and hands the result to the physics
        /// body.
        /// </summary>
        public void ObrucPotwora(Vector3 dir)
        {//obraca sie w okreslonym kierunku - wykladniczo - interpoluje

            float OldAngle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
            float CurrentAngle = Quaternion.Slerp(Pozycja.rotation, Quaternion.Euler(0, 0, OldAngle), SzybkoscObrotu).eulerAngles.z;

            Cialo.MoveRotation(CurrentAngle);//physic body rotation
        }
        /// <summary>
        /// Turns a step toward the direction and reports whether the turn has settled. Returning
        /// true is what lets every attack fire, so an attack waits here step after step until the
        /// angle stops changing.
        /// </summary>
        public bool ObrucPotworaDoStrzalu(Vector3 dir)
        {//obraca sie w okreslonym kierunku - wykladniczo - interpoluje ALE zwraca wynik o raz rotacji
            //dla strzelania
            if (IgnorujObrutAtaku) return true;

            bool DosiegnoladoCelu = false;

            Vector3 OldAngle = Pozycja.rotation.eulerAngles;//stara rotacja czyli aktualna

            float NewAngle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
            Quaternion NewInterpolacja = Quaternion.Slerp(Pozycja.rotation, Quaternion.Euler(0, 0, NewAngle), SzybkoscStrzalu);
            Vector3 NewAngle_v = NewInterpolacja.eulerAngles;

            Cialo.MoveRotation(NewAngle_v.z);

            // Compares whole-degree parts before and after the step. From 44.3 to 44.9 both
            // truncate to 44, so the turn counts as done; a step from 44.9 to 45.2 counts as not
            // done.
            if ((int)NewAngle_v.z == (int)OldAngle.z) DosiegnoladoCelu = true;//czy sie obrucil
            return DosiegnoladoCelu;
        }

        #endregion
        #region atak
        /// <summary>
        /// Rolls the next ranged attack: basic or alternative skill, which entry, and how many
        /// shots. The result goes into TypSkila, IndexAtaku, NumerAtaku and
        /// AktualnaIloscAtakowDodatkowych for PotworStrzlajacyAtak.
        /// </summary>
        public void LosujAtaki()
        {//losuje jaki zastosowa atak
            Vector3 to = PlayerPosition.position;
            to.z = 0;

            Vector3 from = Pozycja.position;
            from.z = 0;

            float DystansGracza = Vector3.Distance(to, from);


            TypSkila = EMonsterSkillTYpe.Podstawowy;//na wstpie ataku robi atak podstawowy;

            float DynamischaSzansaNaNokaut = 0f;

            // A player nearly touching the boss raises the alternative chance; with the default
            // 20, the roll becomes 25 percent.
            if (DystansGracza < 0.4f)
            {
                DynamischaSzansaNaNokaut += 5f;
            }
            bool ZrzucaNokaut = GameHelper.SzansaProcentowa(SzansaNaAtakAlternatywny + DynamischaSzansaNaNokaut);
            if (UzyjAlternatywnychSkili == false) ZrzucaNokaut = false;
            // The alternative type is taken only if the array has entries; otherwise the attack
            // stays basic.
            if (ZrzucaNokaut == true && SkileAlternatywne != null && SkileAlternatywne.Length>0)
            {
                TypSkila = EMonsterSkillTYpe.Alternatywny;
            }
            if (TypSkila == EMonsterSkillTYpe.Podstawowy)
            {
                if (SkilePostawowe != null && SkilePostawowe.Length>0)
                {
                    IndexAtaku = this.SkilPodstawowyZWag();
                }
                else
                {
                    // With no basic skills, the attack state finds no skill and ends immediately.
                    TypSkila = EMonsterSkillTYpe.BrakAtaku;
                }
            }
            else if (TypSkila == EMonsterSkillTYpe.Alternatywny)
            {
                IndexAtaku = this.SkilAlternatywnyZWag();
            }

            bool ZrzucaSerie = false;

            // Without OminDostanie, a series is possible only after a hit. With it, a hit uses
            // SzansaNaKilkaAtakow and no hit uses SzansaNaKilkaAtakowOminiecie.
            if (OminDostanie)
            {
                if (Dostalem == true)
                {
                    ZrzucaSerie = GameHelper.SzansaProcentowa(SzansaNaKilkaAtakow);
                }
                else
                {
                    ZrzucaSerie = GameHelper.SzansaProcentowa(SzansaNaKilkaAtakowOminiecie);
                }
            }
            else
            {
                ZrzucaSerie = GameHelper.SzansaProcentowa(SzansaNaKilkaAtakow);
            }

            var PoprawnosDostania = Dostalem;
            if (OminDostanie) PoprawnosDostania = true;

            if (ZrzucaSerie == true && PoprawnosDostania == true)
            {
                // The integer Range excludes its maximum: with the default (2,5), the series is 2
                // to 4 shots.
                int IloscAtakow = UnityEngine.Random.Range((int)IloscAtakowDodatkowych.x,(int)IloscAtakowDodatkowych.y);//ile bedzie ataki z rzedu
                NumerAtaku = 0;
                AktualnaIloscAtakowDodatkowych = IloscAtakow;
            }
            else
            {
                NumerAtaku = 0;
                AktualnaIloscAtakowDodatkowych = 1;
            }
            // Zeroing the gap timer lets the first shot fire as soon as the turn is done.
            BierzacyCzasOdstepuAtakuDodatkowego = 0;
        }
        /// <summary>
        /// Prepares a special attack with a given shot count. A skill without a Spawner becomes
        /// BrakAtaku, so the attack state ends without firing.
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
            BierzacyCzasOdstepuAtakuDodatkowego = 0;
        }
        /////BLISKIE
        public void LosujAtakiBliskie()
        {
            Vector3 to = PlayerPosition.position;
            to.z = 0;

            Vector3 from = Pozycja.position;
            from.z = 0;

            // Melee skills reuse the Podstawowy type but index ChodzacySkile; the attack state
            // tells them apart by SkilBliski.
            if (ChodzacySkile != null && ChodzacySkile.Length > 0)
            {
                IndexAtaku = this.SkilChodzacyZWag();
                TypSkila = EMonsterSkillTYpe.Podstawowy;
            }
            else
            {
                TypSkila = EMonsterSkillTYpe.BrakAtaku;
            }
        }

        /// <summary>
        /// Weighted pick: sums all Waga values, draws an integer in [0, total), and returns the
        /// first index whose running sum exceeds it. Weights 3 and 1 give index 0 for draws 0 to 2
        /// and index 1 for draw 3. An all-zero total leaves index 0.
        /// </summary>
        private int SkilPodstawowyZWag()
        {
            int wagaSkili = 0;
            int wybranaWaga = 0;


            for (int i = 0; i < SkilePostawowe.Length; i++)
            {
                wagaSkili += SkilePostawowe[i].Waga;
            }
            wybranaWaga = UnityEngine.Random.Range(0, wagaSkili);
            int index = 0;
            wagaSkili = 0;
            for (int i = 0; i < SkilePostawowe.Length; i++)
            {
                wagaSkili += SkilePostawowe[i].Waga;
                if (wagaSkili > wybranaWaga)
                {
                    index = i;
                    break;
                }
            }

            return index;
        }

        /// <summary>
        /// Same weighted pick as SkilPodstawowyZWag, over SkileAlternatywne.
        /// </summary>
        private int SkilAlternatywnyZWag()
        {
            int wagaSkili = 0;
            int wybranaWaga = 0;


            for (int i = 0; i < SkileAlternatywne.Length; i++)
            {
                wagaSkili += SkileAlternatywne[i].Waga;
            }
            wybranaWaga = UnityEngine.Random.Range(0, wagaSkili);
            int index = 0;
            wagaSkili = 0;
            for (int i = 0; i < SkileAlternatywne.Length; i++)
            {
                wagaSkili += SkileAlternatywne[i].Waga;
                if (wagaSkili > wybranaWaga)
                {
                    index = i;
                    break;
                }
            }

            return index;
        }

        ///nowe bliowskie
        private int SkilChodzacyZWag()
        {
            // Same weighted pick over ChodzacySkile.
            int wagaSkili = 0;
            int wybranaWaga = 0;


            for (int i = 0; i < ChodzacySkile.Length; i++)
            {
                wagaSkili += ChodzacySkile[i].Waga;
            }
            wybranaWaga = UnityEngine.Random.Range(0, wagaSkili);
            int index = 0;
            wagaSkili = 0;
            for (int i = 0; i < ChodzacySkile.Length; i++)
            {
                wagaSkili += ChodzacySkile[i].Waga;
                if (wagaSkili > wybranaWaga)
                {
                    index = i;
                    break;
                }
            }

            return index;
        }

        #endregion
        #region ustawianiec zasu ciaglego
        void LosujCzasStania()
        {//losuje czas stapnia moandry
            // Float Random.Range includes both ends, so the default CzasStania (2,3) gives 2 to 3
            // seconds.
            AktualnyCzasStania = UnityEngine.Random.Range(CzasStania.x, CzasStania.y);
        }
        void LosujCzasChodzenia()
        {//losuje czas stapnia moandry
            AktualnyCzasChdzenia = UnityEngine.Random.Range(CzasChodzenia.x, CzasChodzenia.y);
        }
        #endregion
        #region SPAWNOWANIE
        /// <summary>
        /// Places the Portal prefab at the centre of the boss fight room; called only from the
        /// death branch of OnApplyDamage.
        /// </summary>
        private void SpawnujPortal()
        {
            if (Portal == null)
            {
                return;
            }

            LevelRoom Pokoj = LevelGenerator.Instance.GameMap.PobierzBossFightRoom();
            Vector3 Pozycja = (Vector3)Pokoj.RoomRect.Center;
            // The room rectangle is in pixels and is converted to world units; z comes from the
            // depth manager's Z_2 layer.
            Pozycja = GameHelper.PixelToUnit(Pozycja);
            Pozycja.z = ZMenager.Instance.Z_2;

            GameObject Stoisko = ObjectPoolManager.CreatePooled(Portal, Pozycja, Quaternion.identity, EPoolOptions.DontUsePool);
        }

        #endregion

        #region nowy boss
        //nowa obsluga bossa oparta na procencie,fazach i tp

        private bool IsFaza(int _Faza)
        {//jaka jest aktualna faza bosa
            // True once the boss has reached or passed the given phase number.
            if (FazaBosa >= _Faza) return true;
            return false;
        }

        /// <summary>
        /// True when current life is below the given percent of maximum: 300 of 1000 is 30 percent,
        /// so HpUnder(50, ...) is true.
        /// </summary>
        public bool HpUnder(float _Procent, float _MaxHp, float _CurrentHP)
        {//czy hp bosa jest mniejsze niz x procent
            float Procentowo = (100f * _CurrentHP) / _MaxHp;
            if (Procentowo < _Procent) return true;
            return false;
        }
        /// <summary>
        /// Both overloads return null for a null or empty list; otherwise they return a uniformly
        /// random element.
        /// </summary>
        public Transform RandomFromList(List<Transform> _Lista)
        {
            if (_Lista == null) return null;
            if (_Lista.Count == 0) return null;

            int Index = UnityEngine.Random.Range(0, _Lista.Count);
            return _Lista[Index];
        }
        public GameObject RandomFromList(List<GameObject> _Lista)
        {
            if (_Lista == null) return null;
            if (_Lista.Count == 0) return null;

            int Index = UnityEngine.Random.Range(0, _Lista.Count);
            return _Lista[Index];
        }


        /// <summary>
        /// Returns a point on the circle around the boss whose radius is the boss-to-Celownik
        /// distance, in a random direction, plus that direction, so a projectile spawned there
        /// flies outward.
        /// </summary>
        public void GetLPK(out Vector3 _Pozycja, out Vector3 _Kierunek)
        {//pobiera losowa pozycje w promenia orbity celownika

            Vector3 Player = Pozycja.position;
            Player.z = 0;

            Vector3 Target = Celownik.position;
            Target.z = 0;
            float Distance = Vector3.Distance(Target, Player);

            Vector3 Kierunek = GameHelper.LosowyKierunek360();

            Vector3 OutPoint = Player + Distance * Kierunek;

            _Pozycja = OutPoint;
            _Kierunek = Kierunek;
        }
        /// <summary>
        /// For every listed percent that current life is under, raises FazaBosa to that entry's
        /// position plus one. With [75, 50, 25] and 40 percent life, entries 0 and 1 match, giving
        /// phase 2. The phase never drops, even if life is restored.
        /// </summary>
        private void SterujFazomBosa()
        {//steruje fazami bosa
            for (int i = 0; i < FazyHP.FazyHp.Count; i++)
            {
                float Procent = (float)FazyHP.FazyHp[i];
                bool SKoroOney = HpUnder(Procent, (int)Kontroler.Statystyki.Zycie.FixedWartosc, Kontroler.Statystyki.WartoscZycia);
                if (SKoroOney == true)
                {
                    if (i + 1 > FazaBosa)
                    {
                        FazaBosa = i + 1;
                    }
                }
            }
        }

        #endregion



        #region ALGORYTMY POTWORA
        /// <summary>
        /// One AI step, called from FixedUpdate while active. Phases are refreshed first, then the
        /// handler for the current Status runs.
        /// </summary>
        public void ALPotworStrzelajacy()
        {//ALGORYTM POTWORA - Strzelajcy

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
            }
        }
        /// <summary>
        /// Standing state: holds still, leaves at once for walking when aggressive, or when calm
        /// after AktualnyCzasStania, and answers a hit with an attack unless configured to ignore
        /// hits.
        /// </summary>
        private void PotworStzrlajacyStanie()
        {//stan stapnia
            Vector3 PlayerPos = PlayerPosition.position;
            PlayerPos.z = 0;

            Cialo.velocity = Vector2.zero;
            // An aggressive boss does not rest. If its aggression time has run out, it first calms
            // down and drops the current path so a wander path is requested.
            if (PostawaAgresywna == true && BossTylkoStoi == false)
            {//jak skurwiel jest agresywny
                if (BierzacyCzasAgresywny > CzasAgresywny)
                {//jego czas agresywny sie koczy
                    PostawaAgresywna = false;
                    BierzacyPunkt = Sciezka.vectorPath.Count;
                    ObslugujSCiezke();
                }
                //odpoczywa na pocztek
                LosujCzasStania();
                Status = EPotworStatus.Chodzenie;
                BierzacyCzas = 0;
            }

            // The aggressive branch above zeroes BierzacyCzas, so this test fails in the same step
            // and the hit check below still runs; a hit can therefore override the switch to
            // walking with an attack.
            if (BierzacyCzas > AktualnyCzasStania && PostawaAgresywna == false && BossTylkoStoi == false)
            {//standard ogelny stan stania
                LosujCzasStania();
                Status = EPotworStatus.Chodzenie;
                BierzacyCzas = 0;
            }
            else
                if (Dostalem == true && BossTylkoStoiIgnoreDostania == false)
                {//pokarza za dostanie przez gracza i prze to ze nie jest BossTylkoStoi boss ignorujacy dostania

                    LosujCzasStania();
                    // The attack aims where the player is now and makes the boss aggressive.
                    LosujAtaki();
                    Status = EPotworStatus.Atak;
                    PostawaAgresywna = true;
                    Dostalem = false;

                    BierzacyCzas = 0;
                    PozycjaStrzalu = PlayerPos;
                }
                else
                {
                    // A hit that did not lead to an attack is forgotten.
                    Dostalem = false;
                }
            Animacja.SetFloat("AnStanie", Animacja_Stanie);
            Animacja.SetFloat("Predkosc", 0);

        }
        /// <summary>
        /// Walking for the non-chasing mode. It picks between wander and chase paths, may start an
        /// attack when the player is in range and the interval has passed, and ends walking on its
        /// timer or reacts to hits.
        /// </summary>
        private void NormalneChodzenie()
        {//normalne chodzenie po okolicy
            Vector3 PlayerPos = PlayerPosition.position;
            PlayerPos.z = 0;

            Vector3 Pos = Pozycja.position;
            Pos.z = 0;

            float DystansMiedzyGarczemPupotwore = Vector3.Distance(PlayerPos, Pos);
            // A calm boss, or any boss of the Glupi kind, wanders; the Glupi kind is also forced
            // out of aggression each step.
            if (PostawaAgresywna == false || Agresywnosc == EAgresywnosc.Glupi)
            {//spokojny potwor
                ObslugujSCiezke();


                PostawaAgresywna = false;
            }
            else
            {
                // Chasing starts when the player is at least DystansStrzalu (9) away. Marking the
                // path finished makes the handler request a player-directed path right away.
                if (DystansMiedzyGarczemPupotwore >= DystansStrzalu && ScigamGracza == false)
                {//dal odjedzie od gracza na dystans
                    ScigamGracza = true;
                    if (Sciezka != null) BierzacyPunkt = Sciezka.vectorPath.Count;//reset sciezki
                    ObslugujSCiezkeNaGracza();
                    DystansPrzedSciganiem = DystansMiedzyGarczemPupotwore;
                    PozycjaGraczaPrzedSciganiem = PlayerPos;
                }
                else if (DystansMiedzyGarczemPupotwore <= DystansZblirzenia && ScigamGracza == true)
                {//potwor podejdzie wystarczajco blisko zeby rozpoczac magiczne czary
                    ScigamGracza = false;
                    BierzacyPunkt = Sciezka.vectorPath.Count;//reset sciezki
                    ObslugujSCiezke();
                }
                else if (ScigamGracza == false)
                {
                    ObslugujSCiezke();
                }
                if (ScigamGracza == true)
                {//potwr nadal podaza za bohaterem i kreci sie za nim
                    // With default values, the path is re-planned once the player has moved more
                    // than 5 units from where it was at the last plan.
                    float roznica = Vector3.Distance(PlayerPos, PozycjaGraczaPrzedSciganiem);
                    if (roznica > DystansZblirzenia - 1)
                    {//local zeby sie niechciec kundlowi tyle kreci
                        BierzacyPunkt = Sciezka.vectorPath.Count;//reset sciezki
                        ObslugujSCiezkeNaGracza();
                        DystansPrzedSciganiem = DystansMiedzyGarczemPupotwore;
                        PozycjaGraczaPrzedSciganiem = PlayerPos;
                    }
                    ObslugujSCiezkeNaGracza();
                }
            }
            // Aggression expires for the Agresywny kind after CzasAgresywny seconds, and the boss
            // returns to wandering.
            if (Agresywnosc == EAgresywnosc.Agresywny && PostawaAgresywna == true && BierzacyCzasAgresywny > CzasAgresywny)
            {//jak skurwiel jest agresywny
                PostawaAgresywna = false;
                BierzacyPunkt = Sciezka.vectorPath.Count;
                ObslugujSCiezke();
            }
            // With no path yet or a finished path, the boss stops and skips the attack and timer
            // checks for this step.
            if (Sciezka == null) return;//jezeli nie ma fizycznie sciezki/kompa to dalej ni wykonuj licznikw itp
            if (BierzacyPunkt >= Sciezka.vectorPath.Count)
            {//gdy nie ma juz sciezki staje w miejsu
                Cialo.velocity = Vector2.zero;
                return;
            }

            if (PostawaAgresywna == true)
            {//wzbudzony
                // An aggressive boss uses the aggressive attack interval from its stats; a calm
                // one uses OdstepAtaku.
                if (DystansMiedzyGarczemPupotwore < DystansStrzalu && CzasStrzalu > Kontroler.Statystyki.OdstepAtakuAgresywny.FixedWartosc)
                {//zaatakuj bohatera angry
                    LosujCzasChodzenia();
                    LosujAtaki();
                    Status = EPotworStatus.Atak;
                    PozycjaStrzalu = PlayerPos;
                }
            }
            else
            {//spoko potworek
                if (DystansMiedzyGarczemPupotwore < DystansStrzalu && CzasStrzalu > Kontroler.Statystyki.OdstepAtaku.FixedWartosc)
                {//zaatakuj normallnie bohatera
                    LosujCzasChodzenia();
                    LosujAtaki();
                    Status = EPotworStatus.Atak;
                    PozycjaStrzalu = PlayerPos;
                    if (Agresywnosc == EAgresywnosc.Agresywny)
                    {//potwor na dzien doberi agresywny
                        PostawaAgresywna = true;
                    }
                }
            }
            // Calm walking ends after AktualnyCzasChdzenia unless BossTylkoChodzi is set; a
            // pending hit is dropped with it.
            if (BierzacyCzas > AktualnyCzasChdzenia && PostawaAgresywna == false && BossTylkoChodzi == false)
            {//potworek nadal jest spokojny
                LosujCzasChodzenia();
                Status = EPotworStatus.Stanie;
                BierzacyCzas = 0;

                Dostalem = false;
            }
            else
            {//gdy sobie mysli ze ktos go uderza!
                if (Dostalem == true)
                {
                    // A hit makes the boss aggressive either way; the stat chance decides whether
                    // it also strikes back at once.
                    bool OddaloCios = GameHelper.SzansaProcentowa(Kontroler.Statystyki.SzansaNaOddanieCiosu.FixedWartosc);
                    if (OddaloCios == true)
                    {
                        LosujCzasChodzenia();
                        LosujAtaki();
                        Status = EPotworStatus.Atak;
                        PozycjaStrzalu = PlayerPos;
                    }
                    PostawaAgresywna = true;
                    Dostalem = false;
                }
            }
        }
        //NOWY BOSSEK
        private void PotworChodzacyNormalnie()
        {
            Vector3 PlayerPos = PlayerPosition.position;
            PlayerPos.z = 0;

            Vector3 Pos = Pozycja.position;
            Pos.z = 0;

            float DystansMiedzyGarczemPupotwore = Vector3.Distance(PlayerPos, Pos);

            if (DystansMiedzyGarczemPupotwore <= DystansAktywacji)
            {
                PostawaAgresywna = true;//jak gracz sie zbliza na dane 
            }

            PostawaAgresywna = true;
            // Contact distance for the chasing mode: the default collision radius of 0.63 gives
            // 0.92 units.
            float DystansDlaGracza = PromienKilizji + STALA_GRACZA;

            if (PostawaAgresywna == false)
            {//spokojny potwor
                ObslugujSCiezke();
                ScigamGracza = true;//goni gracza(poki co nie jest aktywny - uaktymnij gdy jest pseie)
            }
            else
            {
                // Farther than contact, the boss chases and forces a direct path to the player at
                // most once per CzasSzukaniaSciezki (1.1 s).
                if (DystansMiedzyGarczemPupotwore > DystansDlaGracza)
                {//jak za daleko podbiega to zaczyna droge
                    float roznica = Vector3.Distance(PozycjaGraczaPrzedSciganiem, PlayerPos);

                    ScigamGracza = true;
                    if (AktualnyCzasSzukaniaSciezki > CzasSzukaniaSciezki)
                    {//limiter wstrzymujacy szukanie sciezki do co danego okresu czasu
                        ObslugujSCiezkeNaGracza(true);
                        DystansPrzedSciganiem = DystansMiedzyGarczemPupotwore;
                        PozycjaGraczaPrzedSciganiem = PlayerPos;
                        AktualnyCzasSzukaniaSciezki = 0;
                    }
                }

                // At contact range it stops chasing; the movement code then turns the boss in
                // place toward the player.
                if (DystansMiedzyGarczemPupotwore < DystansDlaGracza)
                {//gdy za blisko to ni elezy obslugiwacac sciezki, przestan goni
                    ScigamGracza = false;
                }
                
                // Without forcing, this only renews a finished path or retries after an error.
                ObslugujSCiezkeNaGracza(false);//zczytuj tylko opcjonalnie
            }

            if (PostawaAgresywna == true)
            {//wzbudzony
                // Melee takes priority: at contact range, once OdstepBiciaZBliska has passed, a
                // close skill is chosen. Otherwise, within DystansStrzalu, a ranged attack on the
                // aggressive interval.
                if (DystansMiedzyGarczemPupotwore <= DystansDlaGracza && CzasStrzalu > OdstepBiciaZBliska)
                {//zaatakuj bohatera angry       
                    SkilBliski = true;
                    LosujCzasChodzenia();
                    LosujAtakiBliskie();
                    Status = EPotworStatus.Atak;
                    PozycjaStrzalu = PlayerPos;
                }
                else if (DystansMiedzyGarczemPupotwore < DystansStrzalu && CzasStrzalu > Kontroler.Statystyki.OdstepAtakuAgresywny.FixedWartosc)
                {//zaatakuj bohatera angry
                    LosujCzasChodzenia();
                    LosujAtaki();
                    Status = EPotworStatus.Atak;
                    PozycjaStrzalu = PlayerPos;
                }
            }
        }

        public MonsterSkil SpikePodpalenia;
        /// <summary>
        /// Each pair is a skill plus a Licznik timer. The timers advance only while walking, and
        /// when ready they fire a burst of that skill outward from a ring around the boss.
        /// </summary>
        public Licznik LicznikSpikePodpalenia;
        public MonsterSkil SpikeSpowolnienia;
        public Licznik LicznikSpikeSpowolnienia;
        //INNE
        private bool SkilBliski = false;

        /// <summary>
        /// Walking state: runs the decision logic for the active mode, tidies the path index, fires
        /// the timed spike bursts, and then moves along the path or turns toward the player.
        /// </summary>
        private void PotworStzrelajacyChodzenie()
        {//stan chodzenia normalnie
            Vector3 PlayerPos = PlayerPosition.position;
            PlayerPos.z = 0;

            Vector3 Pos = Pozycja.position;
            Pos.z = 0;

            float DystansMiedzyGarczemPupotwore = Vector3.Distance(PlayerPos, Pos);

            if (PotworScigajacy == false)
            {
                NormalneChodzenie();
            }
            else
            {
                PotworChodzacyNormalnie();
            }
            
            if (Sciezka == null) return;
            List<Vector3> Vectorpath = Sciezka.vectorPath;
            if (BierzacyPunkt >= Vectorpath.Count)
            {//gdy nie ma juz sciezki staje w miejsu
                Cialo.velocity = Vector2.zero;
                return;
            }
            // A one-point path gets the current position inserted in front, so index 1 is always
            // the real target.
            if(Vectorpath.Count == 1)
            {
                Vectorpath.Insert(0,Pos);
            }
            // The index is kept between 1 and the last waypoint, so movement never aims at
            // waypoint 0, which is the start point.
            if (BierzacyPunkt >= Vectorpath.Count)
            {
                BierzacyPunkt = Vectorpath.Count - 1;
            }
            if(BierzacyPunkt <=1)
            {
                BierzacyPunkt = 1;
            }
            #region liczniki skilli defensywnych
            //podpalenia
            LicznikSpikePodpalenia.CurrentValue += Time.deltaTime;
            // Ready means the accumulated seconds satisfy the timer; CurrentValue is zeroed after
            // the burst.
            if (LicznikSpikePodpalenia.IsRedy)
            {
                // Integer Range excludes its maximum: 2 to 4 projectiles here, and 1 to 3 for the
                // slowing burst.
                int Ileteraz = UnityEngine.Random.Range(2, 5);
                OverrideDzwiekAtaku = SpikePodpalenia.DzwiekAtaku;
               

                // Sound and animation play once for the whole burst. Each projectile then gets its
                // own random point and direction from GetLPK, without the cast effect.
                PlayAttackAnimation();
                for (int i = 0; i < Ileteraz; i++)
                {
                    Vector3 Pozycja = Vector3.zero;
                    Vector3 Kierunek = Vector3.zero;
                    this.GetLPK(out Pozycja, out Kierunek);

                    this.SpawnujPocisk(SpikePodpalenia, Pozycja, Kierunek, false);
                }
                // Ends the burst like a finished attack: CzasStrzalu restarts and Status is set
                // back to walking or standing, which also replaces an Atak status chosen earlier
                // in this same call.
                ZakonczStrzal();
                LicznikSpikePodpalenia.CurrentValue =0f;
            }
            //spowolnienie
            LicznikSpikeSpowolnienia.CurrentValue += Time.deltaTime;
            if (LicznikSpikeSpowolnienia.IsRedy)
            {
                int Ileteraz = UnityEngine.Random.Range(1, 4);
                OverrideDzwiekAtaku = SpikeSpowolnienia.DzwiekAtaku;
                PlayAttackAnimation();
                for (int i = 0; i < Ileteraz; i++)
                {
                    Vector3 Pozycja = Vector3.zero;
                    Vector3 Kierunek = Vector3.zero;
                    this.GetLPK(out Pozycja, out Kierunek);

                    this.SpawnujPocisk(SpikeSpowolnienia, Pozycja, Kierunek, false);
                }
                ZakonczStrzal();
                LicznikSpikeSpowolnienia.CurrentValue = 0f;
            }
            #endregion



            //normalny bigos chodzenia wastly i ala speedrun
            if (PotworScigajacy == false)
            {
                // Wander movement: full speed toward the current waypoint, facing it. The waypoint
                // advances once the boss is within PromienKilizji of it.
                Vector3 TargetPos = Sciezka.vectorPath[BierzacyPunkt];
                TargetPos.z = 0;

                Vector3 Kierunek = (TargetPos - Pos).normalized;
                ObrucPotwora(Kierunek);
                Kierunek *= Kontroler.Statystyki.Predkosc.FixedWartosc;
                Kierunek.z = 0;//mrugnij o 360 stopni a ty kretynie o tym zapomniae

                Cialo.velocity = Kierunek;
                float OdlegloscZWegiezem = Vector3.Distance(Pos, TargetPos);
                if (OdlegloscZWegiezem < PromienKilizji)
                {
                    BierzacyPunkt++;
                    StuckCurrentTime = 0;
                }

                Animacja.SetFloat("AnBieg", Animacja_Bieg);
                Animacja.SetFloat("Predkosc", 1);
                //apply if stuck
                ImStuck();
            }
            else if (ScigamGracza == true)
            {
                Vector3 TargetPos = Sciezka.vectorPath[BierzacyPunkt];
                TargetPos.z = 0;

                Vector3 Kierunek = (TargetPos - Pos).normalized;
                ObrucPotwora(Kierunek);
                Kierunek *= Kontroler.Statystyki.Predkosc.FixedWartosc;
                Kierunek.z = 0;//mrugnij o 360 stopni a ty kretynie o tym zapomniae

                // Chase movement is scaled by VelTru, so after standing the boss accelerates over
                // Tru seconds.
                Cialo.velocity = Kierunek * VelTru;
                float OdlegloscZWegiezem = Vector3.Distance(Pos, TargetPos);
                if (OdlegloscZWegiezem <= PromienKilizji)
                {
                    BierzacyPunkt++;
                    StuckCurrentTime = 0;
                }

                Animacja.SetFloat("Predkosc", 1);
                //apply if stuck
                ImStuck();
            }
            else
            {
                // In chasing mode but at contact range: the boss stands, keeps turning toward the
                // player, and restarts the acceleration ramp.
                Animacja.SetFloat("Predkosc", 0);
                //obrot w strone gracza w miejscu
                Vector3 Kierunek = (PlayerPos - Pos).normalized;
                ObrucPotwora(Kierunek);
                
                Cialo.velocity = Vector2.zero;
                CuTru = 0;
            }
        }

        /// <summary>
        /// Counts time spent moving without reaching a waypoint. At StuckMaxTime (10 s), it
        /// discards the path so a new random one is requested and logs a warning.
        /// </summary>
        private void ImStuck()
        {//jezeli stoje n amiejscu to jestem wystraczajunco w overdude niearancji
            StuckCurrentTime += Time.deltaTime;
            if (StuckCurrentTime >= StuckMaxTime)
            {//jak stoje w miejsu to sobie losuje nowa sciezke
                StuckCurrentTime = 0;
                BierzacyPunkt = Sciezka.vectorPath.Count;
                ObslugujSCiezke();

                //skoro tu wszedlem to sciezka nie udala mi sie wylosowac i ide randomowo
                GameConsole.LogWarrning("Monster Strzlajacy - wychodze ze stacku");
            }
        }

        /// <summary>
        /// Attack state: every physics step, it runs the chosen skill's routine until that routine
        /// calls ZakonczStrzal. The routines keep stopping the boss and turning it, and fire once
        /// the turn has settled.
        /// </summary>
        private void PotworStrzlajacyAtak()
        {//stan atakowania - bron
            // Melee attacks use ChodzacySkile and their own routine; an empty choice or a null
            // entry ends the attack without striking.
            if (SkilBliski == true)
            {//pieronie fajniego skoro bliski to inny styra
                if (TypSkila == EMonsterSkillTYpe.BrakAtaku)
                {
                    ZakonczStrzal();
                    return;
                }
                MonsterChozdacySkil SkilPostawowy = null;
              
                SkilPostawowy = ChodzacySkile[IndexAtaku];
                if (SkilPostawowy == null)
                {
                    ZakonczStrzal();
                    return;
                }
                
                //alternatywny styg walczenia
                OverrideDzwiekAtaku = SkilPostawowy.DzwiekAtaku;
                AtakZBliska(SkilPostawowy);
                return;
            }

            MonsterSkil SkilPodstawowy = null;
            Vector3 TargetPos = PlayerPosition.position;
            // Basic and alternative skills aim at the live player position; the special skill aims
            // at the stored PozycjaStrzalu.
            if (TypSkila == EMonsterSkillTYpe.Podstawowy)
            {
                SkilPodstawowy = SkilePostawowe[IndexAtaku];
            }
            else if (TypSkila == EMonsterSkillTYpe.Alternatywny)
            {
                SkilPodstawowy = SkileAlternatywne[IndexAtaku];
            }
            else if (TypSkila == EMonsterSkillTYpe.SkilSpecjalny)
            {
                SkilPodstawowy = SkilSpecjalny;
                TargetPos = PozycjaStrzalu;
            }

            // Covers BrakAtaku as well as null array entries, since neither branch assigns a
            // skill.
            if (SkilPodstawowy == null)
            {
                ZakonczStrzal();
                return;
            }
            OverrideDzwiekAtaku = SkilPodstawowy.DzwiekAtaku;
            //DELEGATY
            switch (SkilPodstawowy.RodzajAtaku)
            {
                case ERodzajAtakuPotwora.Pojedynczy:
                    AtakPojedynczy(SkilPodstawowy, TargetPos);
                    break;
                case ERodzajAtakuPotwora.Potrujny:
                    AtakPotrujny(SkilPodstawowy, TargetPos);
                    break;
                case ERodzajAtakuPotwora.LosowyKierunek:
                    LosowyAtaak(SkilPodstawowy, TargetPos);
                    break;
                case ERodzajAtakuPotwora.CzteryStrony:
                    CzteryStrony(SkilPodstawowy, TargetPos);
                    break;
                case ERodzajAtakuPotwora.OsiemStron:
                    OsiemStron(SkilPodstawowy, TargetPos);
                    break;
            }
        }

        /// <summary>
        /// Fires the Attack trigger unless suppressed, then plays the override clip if one is set,
        /// or else a random clip from DzwiekiAtaku.
        /// </summary>
        private void PlayAttackAnimation()
        {
            if (IgnorujAnimacjeAtaku == false)
            {
                Animacja.SetFloat("AnAtak", Animacja_Atak);
                Animacja.SetTrigger("Attack");
            }
            if (OverrideDzwiekAtaku != null)
            {
                GameSounds.PlaySound(OverrideDzwiekAtaku, Pozycja.position);
            }
            else
            {
                GameSounds.PlaySound(DzwiekiAtaku, Pozycja.position);
            }
        }
        /// <summary>
        /// Melee strike: holds still and turns toward PozycjaStrzalu. Once the turn settles, it
        /// spawns the skill object, applies the damage, plays the animation and ends the attack;
        /// until then it retries each step.
        /// </summary>
        private void AtakZBliska(MonsterChozdacySkil _Skil)
        {//atakuj z bliska
            Vector3 PlayerPos = PlayerPosition.position;
            PlayerPos.z = 0;

            Vector3 Pos = Pozycja.position;
            Pos.z = 0;

            Cialo.velocity = Vector2.zero;

            float DystansMiedzyGarczemPupotwore = Vector3.Distance(PlayerPos, Pos);

            Vector3 Kierunek = PozycjaStrzalu - Pos;
            Kierunek = Kierunek.normalized;
            Vector3 PozycjaCelowaniaStrzau = Celownik.position;

            if (_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
            {
                PozycjaCelowaniaStrzau = PlayerPos;
            }

            bool ZakonczStrzel = false;
            if (ObrucPotworaDoStrzalu(Kierunek) == true)
            {
                if (ZakonczStrzel == false)
                {
                    this.SpawnujAtak(_Skil, PozycjaCelowaniaStrzau, Kierunek);
                    PozycjaStrzalu = PlayerPos;
                    PlayAttackAnimation();
                    ZakonczStrzel = true;
                }
            }
            if (ZakonczStrzel == true)
            {
                this.ZakonczStrzal();
            }
        }
        /// <summary>
        /// Spawns the melee object and sends its damage straight to the player through
        /// BroadcastMessage, with no distance check. Base 100 with +20 percent becomes 120, then
        /// -10 percent gives 108, sent as an int.
        /// </summary>
        private void SpawnujAtak(MonsterChozdacySkil _Skil, Vector3 _Pozycja, Vector3 _Kierunek)
        {//spawnowanie ataku na obszarze
            GameObject StrzPocisk = ObjectPoolManager.CreatePooled(_Skil.Spawner, _Pozycja, Quaternion.identity, EPoolOptions.DontUsePool);
            float Obr = TrudnoscMenager.Instance.ObliczDMGPotwora(_Skil.Obrazenia);
            Obr += GameHelper.WartoscProcentowaZLiczby(Obr, Kontroler.Statystyki.ZwiekszenieObrazen.FixedWartosc);
            Obr -= GameHelper.WartoscProcentowaZLiczby(Obr, Kontroler.Statystyki.ZmniejszenieObrazen.FixedWartosc);

            Event_ApplyDmg Dmg = new Event_ApplyDmg((int)Obr, EDamageTYpe.Bezposrednie, EZadajacyObrazenia.Potwor);
            Dmg.ZadajacyObrazenia = gameObject;            
            PlayerControler.Instance.gameObject.BroadcastMessage("OnApplyDamage", Dmg, SendMessageOptions.DontRequireReceiver);//Event_ApplyDmg
        }
        /// <summary>
        /// Wywoluj gdy szansa na pojedynczy strzal
        /// </summary>
        private void AtakPojedynczy(MonsterSkil _Skil, Vector3 _Target)
        {//STRZELANIE POJEDYNCZYM POCISKIEM
            //potwor jest calkiem inteligetny aby sobie niestrzelac w mir lub w smioeic wzno by to bylo za proste
            Vector3 PlayerPos = _Target;
            PlayerPos.z = 0;

            Vector3 Pos = Pozycja.position;
            Pos.z = 0;

            Cialo.velocity = Vector2.zero;

            float DystansMiedzyGarczemPupotwore = Vector3.Distance(PlayerPos, Pos);

            // Series gap countdown: a shot is allowed only once this reaches zero, and each shot
            // sets it back to OdstepAtauDodatkowego (0.3 s).
            BierzacyCzasOdstepuAtakuDodatkowego -= Time.deltaTime;

            // Aims at the stored PozycjaStrzalu rather than the live player, so each shot of a
            // series goes where the player was at the previous shot.
            Vector3 Kierunek = PozycjaStrzalu - Pos;
            Kierunek = Kierunek.normalized;

            Vector3 PozycjaCelowaniaStrzau = Celownik.position;

            if (_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
            {
                PozycjaCelowaniaStrzau = PlayerPos;
            }

            bool ZakonczStrzel = false;
            // Projectile skills fire repeatedly until NumerAtaku reaches the series count. Every
            // other skill type fires once and ends the attack.
            if (_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
            {
                if (ObrucPotworaDoStrzalu(Kierunek) == true && BierzacyCzasOdstepuAtakuDodatkowego <= 0 && ZakonczStrzel == false)
                {//test czy zostal obruxcony
                    float odleglosc = Vector3.Distance(PlayerPos, PozycjaStrzalu);
                    // If the player is still within 1.5 units of the last aim point and the boss
                    // is more than 4 away, the shot aims at the current player position instead.
                    if (odleglosc < 1.5f && DystansMiedzyGarczemPupotwore > 4)
                    {//jak gracz sie ruszy tyle to trzeba spadac i co troche corekt
                        Kierunek = (PlayerPos - Pos).normalized;
                    }

                    SpawnujPocisk(_Skil, PozycjaCelowaniaStrzau, Kierunek, true);
                    PozycjaStrzalu = PlayerPos;

                    NumerAtaku++;
                    BierzacyCzasOdstepuAtakuDodatkowego = OdstepAtauDodatkowego;
                    PlayAttackAnimation();
                }
            }
            else
            {
                if (ObrucPotworaDoStrzalu(Kierunek) == true)
                {
                    ZakonczStrzel = true;
                    SpawnujPocisk(_Skil, PozycjaCelowaniaStrzau, Kierunek, true);
                    PlayAttackAnimation();
                }
            }

            if (NumerAtaku >= AktualnaIloscAtakowDodatkowych || ZakonczStrzel == true)
            {
                this.ZakonczStrzal();
            }
        }
        /// <summary>
        /// Fires three projectiles along the Celownik angle and 15 degrees to each side: at 30
        /// degrees, that is 15, 30 and 45. Only the middle one shows the cast effect, and the
        /// series count is forced to 1, so one volley ends the attack.
        /// </summary>
        private void AtakPotrujny(MonsterSkil _Skil, Vector3 _Target)
        {//STRZELANIE WIELOMA POCISKAMI
            Vector3 PlayerPos = _Target;
            PlayerPos.z = 0;

            Vector3 Pos = Pozycja.position;
            Pos.z = 0;

            Cialo.velocity = Vector2.zero;

            float DystansMiedzyGarczemPupotwore = Vector3.Distance(PlayerPos, Pos);

            Vector3 Kierunek = PozycjaStrzalu - Pos;
            Kierunek = Kierunek.normalized;

            Vector3 PozycjaCelowaniaStrzau = Celownik.position;
            float RotacjaCelonika = Celownik.rotation.eulerAngles.z;

            if (_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
            {
                PozycjaCelowaniaStrzau = PlayerPos;
            }

            bool ZakonczStrzel = false;
            if (_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
            {
                if (ObrucPotworaDoStrzalu(Kierunek) == true && ZakonczStrzel == false)
                {//test czy zwtor zostal obruxcony w strone bohatera
                    Vector3 KierunekStrzalu = GameHelper.KierunekZKonta(RotacjaCelonika);
                    Vector3 KierunekStrzalu2 = GameHelper.KierunekZKonta(RotacjaCelonika - 15);
                    Vector3 KierunekStrzalu3 = GameHelper.KierunekZKonta(RotacjaCelonika + 15);

                    SpawnujPocisk(_Skil, PozycjaCelowaniaStrzau, KierunekStrzalu2, false);
                    SpawnujPocisk(_Skil, PozycjaCelowaniaStrzau, KierunekStrzalu, true);
                    SpawnujPocisk(_Skil, PozycjaCelowaniaStrzau, KierunekStrzalu3, false);

                    PlayAttackAnimation();

                    NumerAtaku++;
                    AktualnaIloscAtakowDodatkowych = 1;
                }
            }
            else
            {
                if (ObrucPotworaDoStrzalu(Kierunek) == true)
                {
                    ZakonczStrzel = true;
                    SpawnujPocisk(_Skil, PozycjaCelowaniaStrzau, Kierunek, true);
                    PlayAttackAnimation();
                }
            }

            if (NumerAtaku >= AktualnaIloscAtakowDodatkowych || ZakonczStrzel == true)
            {
                this.ZakonczStrzal();
            }
        }
        /// <summary>
        /// Same series logic as AtakPojedynczy, but after the last projectile shot one extra
        /// projectile is fired in a random direction from the aim point.
        /// </summary>
        private void LosowyAtaak(MonsterSkil _Skil, Vector3 _Target)
        {//jeden atak w stronie gracza i jeden losowy
            //potwor jest calkiem inteligetny aby sobie niestrzelac w mir lub w smioeic wzno by to bylo za proste
            Vector3 PlayerPos = _Target;
            PlayerPos.z = 0;

            Vector3 Pos = Pozycja.position;
            Pos.z = 0;

            Cialo.velocity = Vector2.zero;

            float DystansMiedzyGarczemPupotwore = Vector3.Distance(PlayerPos, Pos);

            BierzacyCzasOdstepuAtakuDodatkowego -= Time.deltaTime;

            Vector3 Kierunek = PozycjaStrzalu - Pos;
            Kierunek = Kierunek.normalized;

            Vector3 PozycjaCelowaniaStrzau = Celownik.position;

            if (_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
            {
                PozycjaCelowaniaStrzau = PlayerPos;
            }

            bool ZakonczStrzel = false;
            if (_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
            {
                if (ObrucPotworaDoStrzalu(Kierunek) == true && BierzacyCzasOdstepuAtakuDodatkowego <= 0 && ZakonczStrzel == false)
                {//test czy zostal obruxcony
                    float odleglosc = Vector3.Distance(PlayerPos, PozycjaStrzalu);
                    if (odleglosc < 1.5f && DystansMiedzyGarczemPupotwore > 4)
                    {//jak gracz sie ruszy tyle to trzeba spadac i co troche corekt
                        Kierunek = (PlayerPos - Pos).normalized;
                    }

                    SpawnujPocisk(_Skil, PozycjaCelowaniaStrzau, Kierunek, true);
                    PozycjaStrzalu = PlayerPos;

                    NumerAtaku++;
                    BierzacyCzasOdstepuAtakuDodatkowego = OdstepAtauDodatkowego;
                    PlayAttackAnimation();
                }
            }
            else
            {
                if (ObrucPotworaDoStrzalu(Kierunek) == true )
                {
                    ZakonczStrzel = true;
                    SpawnujPocisk(_Skil, PozycjaCelowaniaStrzau, Kierunek, true);
                    PlayAttackAnimation();
                }
            }

            if (NumerAtaku >= AktualnaIloscAtakowDodatkowych || ZakonczStrzel == true)
            {
                //spawnuje losowy pocisk na 360
                if (ZakonczStrzel == false)
                {
                    Vector3 LosowyKierunek = GameHelper.LosowyKierunek360();
                    SpawnujPocisk(_Skil, PozycjaCelowaniaStrzau, LosowyKierunek, false);
                }
                this.ZakonczStrzal();
            }
        }
        /// <summary>
        /// Fires four projectiles at the Celownik angle plus 0, 180, -90 and +90 degrees. Each is
        /// placed on the ring around the boss along its own direction, with the ring radius equal
        /// to the boss-to-Celownik distance. Only the -90 one shows the cast effect, and the series
        /// count is forced to 1.
        /// </summary>
        private void CzteryStrony(MonsterSkil _Skil, Vector3 _Target)
        {//jeden atak w stronie gracza i 3 po bokach;
            Vector3 PlayerPos = _Target;
            PlayerPos.z = 0;

            Vector3 Pos = Pozycja.position;
            Pos.z = 0;

            Cialo.velocity = Vector2.zero;

            float DystansMiedzyGarczemPupotwore = Vector3.Distance(PlayerPos, Pos);

            Vector3 Kierunek = PozycjaStrzalu - Pos;
            Kierunek = Kierunek.normalized;
            Vector3 PozycjaCelowaniaStrzau = Celownik.position;

            float DlugoscDoCeleownika = Vector3.Distance(PozycjaCelowaniaStrzau, Pos);
            float RotacjaCelonika = Celownik.rotation.eulerAngles.z;

            // For projectile skills, spawn points come from the ring, so this target swap only
            // affects the non-projectile branch below.
            if (_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
            {
                PozycjaCelowaniaStrzau = PlayerPos;
            }

            bool ZakonczStrzel = false;
            if (_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
            {
                if (ObrucPotworaDoStrzalu(Kierunek) == true && ZakonczStrzel == false)
                {//test czy zwtor zostal obruxcony w strone bohatera

                    Vector3 KierunekStrzalu = GameHelper.KierunekZKonta(RotacjaCelonika);
                    Vector3 KierunekStrzalu2 = GameHelper.KierunekZKonta(RotacjaCelonika + 180);
                    Vector3 KierunekStrzalu3 = GameHelper.KierunekZKonta(RotacjaCelonika - 90);
                    Vector3 KierunekStrzalu4 = GameHelper.KierunekZKonta(RotacjaCelonika + 90);

                    SpawnujPocisk(_Skil, Pos + DlugoscDoCeleownika * KierunekStrzalu, KierunekStrzalu, false);
                    SpawnujPocisk(_Skil, Pos + DlugoscDoCeleownika * KierunekStrzalu2, KierunekStrzalu2, false);
                    SpawnujPocisk(_Skil, Pos + DlugoscDoCeleownika * KierunekStrzalu3, KierunekStrzalu3, true);//centralny
                    SpawnujPocisk(_Skil, Pos + DlugoscDoCeleownika * KierunekStrzalu4, KierunekStrzalu4, false);

                    PlayAttackAnimation();

                    NumerAtaku++;
                    AktualnaIloscAtakowDodatkowych = 1;
                }
            }
            else
            {
                if (ObrucPotworaDoStrzalu(Kierunek) == true )
                {
                    ZakonczStrzel = true;
                    SpawnujPocisk(_Skil, PozycjaCelowaniaStrzau, Kierunek, true);
                    PlayAttackAnimation();
                }
            }

            if (NumerAtaku >= AktualnaIloscAtakowDodatkowych || ZakonczStrzel == true)
            {
                this.ZakonczStrzal();
            }
        }
        /// <summary>
        /// Like CzteryStrony with four diagonal shots added at plus and minus 45 and 135 degrees,
        /// giving eight projectiles 45 degrees apart on the ring.
        /// </summary>
        private void OsiemStron(MonsterSkil _Skil, Vector3 _Target)
        {//osiem atakow dookola potwora
            Vector3 PlayerPos = _Target;
            PlayerPos.z = 0;

            Vector3 Pos = Pozycja.position;
            Pos.z = 0;

            Cialo.velocity = Vector2.zero;

            float DystansMiedzyGarczemPupotwore = Vector3.Distance(PlayerPos, Pos);

            Vector3 Kierunek = PozycjaStrzalu - Pos;
            Kierunek = Kierunek.normalized;

            Vector3 PozycjaCelowaniaStrzau = Celownik.position;

            float DlugoscDoCeleownika = Vector3.Distance(PozycjaCelowaniaStrzau, Pos);
            float RotacjaCelonika = Celownik.rotation.eulerAngles.z;

            if (_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
            {
                PozycjaCelowaniaStrzau = PlayerPos;
            }

            bool ZakonczStrzel = false;
            if (_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
            {
                if (ObrucPotworaDoStrzalu(Kierunek) == true && ZakonczStrzel == false)
                {//test czy zwtor zostal obruxcony w strone bohatera

                    Vector3 KierunekStrzalu = GameHelper.KierunekZKonta(RotacjaCelonika);
                    Vector3 KierunekStrzalu2 = GameHelper.KierunekZKonta(RotacjaCelonika + 180);
                    Vector3 KierunekStrzalu3 = GameHelper.KierunekZKonta(RotacjaCelonika - 90);
                    Vector3 KierunekStrzalu4 = GameHelper.KierunekZKonta(RotacjaCelonika + 90);

                    SpawnujPocisk(_Skil, Pos + DlugoscDoCeleownika * KierunekStrzalu, KierunekStrzalu, false);
                    SpawnujPocisk(_Skil, Pos + DlugoscDoCeleownika * KierunekStrzalu2, KierunekStrzalu2, false);
                    SpawnujPocisk(_Skil, Pos + DlugoscDoCeleownika * KierunekStrzalu3, KierunekStrzalu3, true);//centralny
                    SpawnujPocisk(_Skil, Pos + DlugoscDoCeleownika * KierunekStrzalu4, KierunekStrzalu4, false);

                    //parsowanie skosnie
                    Vector3 KierunekStrzalu1_5 = GameHelper.KierunekZKonta(RotacjaCelonika + 45);
                    Vector3 KierunekStrzalu2_5 = GameHelper.KierunekZKonta(RotacjaCelonika + 135);
                    Vector3 KierunekStrzalu3_5 = GameHelper.KierunekZKonta(RotacjaCelonika - 45);
                    Vector3 KierunekStrzalu4_5 = GameHelper.KierunekZKonta(RotacjaCelonika - 135);

                    SpawnujPocisk(_Skil, Pos + DlugoscDoCeleownika * KierunekStrzalu1_5, KierunekStrzalu1_5, false);
                    SpawnujPocisk(_Skil, Pos + DlugoscDoCeleownika * KierunekStrzalu2_5, KierunekStrzalu2_5, false);
                    SpawnujPocisk(_Skil, Pos + DlugoscDoCeleownika * KierunekStrzalu3_5, KierunekStrzalu3_5, false);
                    SpawnujPocisk(_Skil, Pos + DlugoscDoCeleownika * KierunekStrzalu4_5, KierunekStrzalu4_5, false);

                    PlayAttackAnimation();

                    NumerAtaku++;
                    AktualnaIloscAtakowDodatkowych = 1;
                }
            }
            else
            {
                if (ObrucPotworaDoStrzalu(Kierunek) == true )
                {
                    ZakonczStrzel = true;
                    SpawnujPocisk(_Skil, PozycjaCelowaniaStrzau, Kierunek, true);
                    PlayAttackAnimation();
                }
            }

            if (NumerAtaku >= AktualnaIloscAtakowDodatkowych || ZakonczStrzel == true)
            {
                this.ZakonczStrzal();
            }
        }

        /// <summary>
        /// Common exit of every attack: restarts CzasStrzalu, returns to walking or to standing
        /// when BossTylkoStoi is set, and clears the per-attack overrides and the melee flag.
        /// </summary>
        private void ZakonczStrzal()
        {// koniec atakowania
            CzasStrzalu = 0;
            if (BossTylkoStoi == false)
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

        /// <summary>
        /// Spawnuje pocvisk
        /// </summary>
        /// <param name="_Pozycja"></param>
        /// <param name="_Kierunek"></param>
        private GameObject SpawnujPocisk(MonsterSkil _Skil, Vector3 _Pozycja, Vector3 _Kierunek, bool _PokazZucanieCzaru)
        {
            Vector3 PozycjaStrzau = _Pozycja;
            // Only the depth is randomised; x and y come from the caller.
            PozycjaStrzau.z = ZMenager.Instance.Z_Random;
            GameObject StrzPocisk = ObjectPoolManager.CreatePooled(_Skil.Spawner, PozycjaStrzau, Quaternion.identity, EPoolOptions.DontUsePool);

            /**ObrazeniaMinimalne, Obrazenia**/
            float Obrazenia = TrudnoscMenager.Instance.ObliczDMGPotwora(_Skil.Obrazenia);
            // Both damage values pass through the difficulty manager before the boss's own
            // modifiers.
            float ObrazeniaMinimalne = TrudnoscMenager.Instance.ObliczDMGMinimalnePotwora(_Skil.ObrazeniaMinimalne);

            /*UWZGLEDNIJ STATYSTYKI POTWORA*/
            Obrazenia += GameHelper.WartoscProcentowaZLiczby(Obrazenia, Kontroler.Statystyki.ZwiekszenieObrazen.FixedWartosc);
            // The increase is applied first and the decrease is taken from the increased value:
            // minimum 50 with +10 percent gives 55, then -20 percent gives 44. Both values are
            // floored at 1.
            Obrazenia -= GameHelper.WartoscProcentowaZLiczby(Obrazenia, Kontroler.Statystyki.ZmniejszenieObrazen.FixedWartosc);

            ObrazeniaMinimalne += GameHelper.WartoscProcentowaZLiczby(ObrazeniaMinimalne, Kontroler.Statystyki.ZwiekszenieObrazen.FixedWartosc);
            ObrazeniaMinimalne -= GameHelper.WartoscProcentowaZLiczby(ObrazeniaMinimalne, Kontroler.Statystyki.ZmniejszenieObrazen.FixedWartosc);
            if (Obrazenia < 1) Obrazenia = 1;
            if (ObrazeniaMinimalne < 1) ObrazeniaMinimalne = 1;

            // Each attack type configures the matching component on the spawned object.
            // SpawnObiektu is left as spawned, and ElementZucany only gets a direction.
            switch (_Skil.TypAtaku)
            {
                case EPotworTypAtaku.PociskZwykly:
                    MonsterBolt BoltScript = StrzPocisk.GetComponent<MonsterBolt>();
                    BoltScript.Kierunek = _Kierunek;
                    BoltScript.Spawner = this.gameObject;
                    BoltScript.Obrazenia = Obrazenia;
                    break;
                case EPotworTypAtaku.PociskSpecjalny:
                    MonsterBolt BoltScript45 = StrzPocisk.GetComponent<MonsterBolt>();
                    BoltScript45.Kierunek = _Kierunek;
                    BoltScript45.Spawner = this.gameObject;
                    BoltScript45.Obrazenia = Obrazenia;
                    break;
                case EPotworTypAtaku.AoeZwykle:
                    MonsterAoe AoeScript = StrzPocisk.GetComponent<MonsterAoe>();
                    AoeScript.Spawner = this.gameObject;
                    AoeScript.Obrazenia = Obrazenia;
                    AoeScript.MinimalneObrazenia = ObrazeniaMinimalne;
                    break;
                case EPotworTypAtaku.BombaZwykla:
                    MonsterBomb BombScript = StrzPocisk.GetComponent<MonsterBomb>();
                    BombScript.Spawner = this.gameObject;
                    BombScript.Obrazenia = Obrazenia;
                    BombScript.MinimalneObrazenia = ObrazeniaMinimalne;
                    break;
                case EPotworTypAtaku.SpawnObiektu:

                    break;
                case EPotworTypAtaku.ElementZucany:
                    MonsterElementZucany MonsterElementZucanyScript = StrzPocisk.GetComponent<MonsterElementZucany>();
                    MonsterElementZucanyScript.Kierunek = _Kierunek;
                    break;
            }
            // When requested, every cast-effect component on the projectile is pointed at the boss
            // rather than the player.
            if (_PokazZucanieCzaru == true)
            {/*Efekt zucania czaru*/
                ZucanieCzaru[] PokazZucanieCzaru = StrzPocisk.GetComponents<ZucanieCzaru>();
                if (PokazZucanieCzaru != null && PokazZucanieCzaru.Length > 0)
                {
                    for (int i = 0; i < PokazZucanieCzaru.Length;i++ )
                    {
                        PokazZucanieCzaru[i].Obiekt = this.gameObject;
                        PokazZucanieCzaru[i].ZucajNaGraczu = false;
                    }
                }
            }
            return StrzPocisk;
        }
        #endregion

        #region zachowanie po dostaniu
        /// <summary>
        /// Applies the percentage reduction first, then subtracts flat armour, with at least 1
        /// damage: 100 with 20 percent becomes 80, minus armour 15 gives 65.
        /// </summary>
        private int RedukujObrazenia(float _Dmg)
        {//redukuje obrazenia

            float NowyDMG = _Dmg - GameHelper.WartoscProcentowaZLiczby(_Dmg, this.Kontroler.Statystyki.RedukcjaObrazen.FixedWartosc);
            float NewGoodDMG = NowyDMG - Kontroler.Statystyki.Pancerz.FixedWartosc;
            if (NewGoodDMG < 1) NewGoodDMG = 1;
            return (int)NewGoodDMG;
        }

        /// <summary>
        /// Damage entry point for the boss: activates it, marks direct hits for the state handlers,
        /// broadcasts the hit, lowers life, shows the damage number, and runs either the hit
        /// effects or the death sequence.
        /// </summary>
        public void OnApplyDamage(Event_ApplyDmg _Dmg)
        {//REAKCJA NA DOSTANIE PRZEZ GARCZA
            if (!IsAlive) return;
            // Activation comes before the ignore check, so even an ignored player hit starts the
            // fight.
            if (!IsActive) this.AutoActivate();//startowanie gry w momencie zaatakowania
            if (IgnorujAtakiGracza == true && _Dmg.KtoZadaalObrazenia == EZadajacyObrazenia.Gracz) return;
            // Only direct damage counts as being hit; damage-over-time cannot trigger a
            // retaliation.
            if (_Dmg.TypObrazen == EDamageTYpe.Bezposrednie)
            {
                Dostalem = true;
            }
            //BROADCASTING
            GameEvents.Broadcast<GameObject, Event_ApplyDmg>("Event_OnEnemyTakeDamage", this.gameObject, _Dmg);


            /*Wyliczanie DMG*/
            int DMGZadany = (int)_Dmg.Obrazenia;
            // Percentage damage treats Obrazenia as a percent of current life: 10 against 500 life
            // gives 50, which then still passes through the reductions.
            if (_Dmg.ObrazeniaProcentowe)//zabija na %
            {
                DMGZadany = (int)GameHelper.WartoscProcentowaZLiczby(Kontroler.Statystyki.WartoscZycia, _Dmg.Obrazenia);
            }
            DMGZadany = this.RedukujObrazenia(DMGZadany);

            //otrzymywanie obrazen
            Kontroler.Statystyki.WartoscZycia -= DMGZadany;

            if (_Dmg.IsCritical)
            {
                LevelGui.LevelGUI.Instance.WyswietlTextCue((LangMenager.Instance.GetLangString("s_critical")+" "+DMGZadany), 2, this.transform.position, EGuiColorTextCue.CriticalZadany);
            }
            else
            {
                LevelGui.LevelGUI.Instance.WyswietlTextCue("" + DMGZadany, this.transform.position, EGuiColorTextCue.ObrazeniaZadane);
            }


            // IsAlive is cleared before the pooled destroy, so the death branch below runs exactly
            // once.
            if (Kontroler.Statystyki.WartoscZycia <= 0)
            {
                IsAlive = false;
                ObjectPoolManager.DestroyPooled(gameObject, EPoolOptions.DontUsePool);

                //Spawn zwlok
                if (Zwloki != null && Zwloki.Length > 0)
                {
                    int index = UnityEngine.Random.Range(0, Zwloki.Length);
                    Color Kolor = new Color(0.5f, 0.5f, 0.5f, 1f);
                    BloodMenager.Instance.SpawnZwlokPotwora(Pozycja.position, Zwloki, ESortingLayer.Zwloki, Render.bounds, Pozycja.localScale.x, Pozycja.rotation.eulerAngles, Kolor, false);
                }

            }
            if (IsAlive == true)
            {//gdy mam jeszcze ponad 0hp
                // The hit sound plays only if at least ODS (1 s) has passed since the last one.
                if (OdstepDzwiekuDostania >= ODS)
                {
                    GameSounds.PlaySound(DzwiekiiDostania, Pozycja.position);
                    OdstepDzwiekuDostania = 0;
                }
                #region CRIMSON FLOW
                if (KrewDostania != null && KrewDostania.Length > 0)
                { //spawnuj krew na palce
                    int index = UnityEngine.Random.Range(0, KrewDostania.Length);
                    TypBrudu TypBrudu = KrewDostania[index];

                    // Blood is spawned only if the chosen entry's own chance succeeds, and never
                    // for damage-over-time.
                    bool ZespawnowacKrewSpalke = GameHelper.SzansaProcentowa(TypBrudu.SzansaNaSpawnBrudu);
                    if (_Dmg.TypObrazen == EDamageTYpe.Czasowe) ZespawnowacKrewSpalke = false;
                    if (ZespawnowacKrewSpalke == true)
                    {
                        //wylicz nowy rozmiar
                        float NewScale = TypBrudu.CalculateScale(Render.bounds.size.x * Pozycja.localScale.x);

                        BloodMenager.Instance.SpawnujBrud(Pozycja.position, TypBrudu.ZestawBrudu, TypBrudu.TypBrudSpawnera, TypBrudu.WarstwaBrudu, NewScale, TypBrudu.NiszPoczasie);
                    }
                }
                #endregion
            }
            else
            {//zaczepy umierania ogelnego potwora
                // Death sequence: death sound, portal, one death blood decal, then the boss fight
                // state is closed.
                GameSounds.PlaySound(DzwiekiGiniecia, Pozycja.position);

                SpawnujPortal();
                #region grajfiti 8
                if (KrewGiniecia != null && KrewGiniecia.Length > 0)
                { //spawnuj krew na sciane
                    int index = UnityEngine.Random.Range(0, KrewGiniecia.Length);
                    TypBrudu TypBrudu = KrewGiniecia[index];

                    float NewScale = TypBrudu.CalculateScale(Render.bounds.size.x * Pozycja.localScale.x);

                    BloodMenager.Instance.SpawnujBrud(Pozycja.position, TypBrudu.ZestawBrudu, TypBrudu.TypBrudSpawnera, TypBrudu.WarstwaBrudu, NewScale);
                }

                #endregion
                // Ends the boss fight on the player controller, which stops FixedUpdate from
                // running this AI, removes the health bar, and advances the two achievement
                // counters.
                PlayerControler.Instance.IsBossFight = false;
                this.AktywnyPasekHP = false;
                LevelGui.LevelNewGUIControler.Instance.DestroyPasekHpBosa();
                PlayerControler.Instance.BossWinner = true;
                AchievementsSystem.Instance.NauczAchievement("licznik_zabicia_bosa", 1);
                AchievementsSystem.Instance.NauczAchievement("bos_wybuchacz_smierc", 1);
            }
        }
        #endregion

        /// <summary>
        /// Teardown hook: announces the boss's death, unregisters the listener added in Awake, and
        /// destroys the objects recorded in ObiektyWyspawnowane.
        /// </summary>
        void OnPrepareDestroy()
        {//GDY OBIEKT BEDZIE ZNISZCZONY
            GameEvents.Broadcast<GameObject>("Event_OnBossDead", this.gameObject);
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
        /// Answers a boss-on-map query by writing this GameObject into the event object.
        /// </summary>
        private void Event_IsBossOnMap(Event_BossOnMap _Value)
        {
            _Value.Boss = this.gameObject;
        }
        /// <summary>
        /// Collision radius in world units plus a fixed 0.2 margin, using only the x scale: a
        /// radius of 0.25 at scale 1.5 gives 0.375 + 0.2 = 0.575.
        /// </summary>
        private void KalkulujSkale()
        {//gdzezie poslaba dla kilzji czaszki czaszki jest ona 29%

            CircleCollider2D Collider = gameObject.GetComponent<CircleCollider2D>();
            float CurrentRadius = Collider.radius;
            Vector3 Scale = Pozycja.localScale;

            PromienKilizji = CurrentRadius * Scale.x;

            PromienKilizji += 0.2f;
        }

        /// <summary>
        /// Activation on damage: the same state choice and boss music as the proximity activation
        /// in FixedUpdate.
        /// </summary>
        private void AutoActivate()
        {
            IsActive = true;
            if (BossTylkoStoi == true)
            {
                Status = EPotworStatus.Stanie;
            }
            else
            {
                Status = EPotworStatus.Chodzenie;
            }
            // Scene-wide search; with no MusicPlayer present, the music change is skipped.
            MusicPlayer MusicPlayerController = GameObject.FindObjectOfType<MusicPlayer>();

            if (MusicPlayerController != null)
            {
                MusicPlayerController.PlayeBossMusic();
            }
        }
       
        // Update is called once per frame
        #region UPDATE AND FIXEDUPDATE
        void Update()
        {
            // Before activation no timers run, so attack intervals and walking times start
            // counting only once the fight begins.
            if (!IsActive) return;//START
            CzasStrzalu += Time.deltaTime;
            BierzacyCzas += Time.deltaTime;
            OdstepDzwiekuDostania += Time.deltaTime;

            //RUCH POTWORA NA GRACZA
            if (PotworScigajacy == true)
            {
                // Chase re-plan limiter and speed ramp; see the Tru fields.
                AktualnyCzasSzukaniaSciezki += Time.deltaTime;
                CuTru += Time.deltaTime;
                VelTru = CuTru / Tru;
                if (VelTru > 1) VelTru = 1f;
            }
            //LICZNIK DO ZROVNAOWAZENIA POSTAWY POZIOMEJ
            if (PostawaAgresywna == true)
            {
                // Aggression time accumulates only while aggressive and is zeroed otherwise, so
                // each aggressive spell gets the full CzasAgresywny.
                BierzacyCzasAgresywny += Time.deltaTime;
            }
            else
            {
                BierzacyCzasAgresywny = 0;
            }
        }
        /// <summary>
        /// The AI runs at physics rate and only while the player controller reports a boss fight.
        /// While inactive, the boss waits for the player to come within 8 units.
        /// </summary>
        void FixedUpdate()
        {
            //MAMY WALKE BOSSOWSKA?
            if (GraczKontroler.IsBossFight)
            {//BOSS JEST AKTYWOWANY
                if (IsActive)
                {
                    ALPotworStrzelajacy();

                    #region GUI BOSS
                    // The bar is created on the first active step; the update below also runs in
                    // that step, so it always shows current life.
                    if (!AktywnyPasekHP)
                    {
                        AktywnyPasekHP = true;
                        LevelGui.LevelNewGUIControler.Instance.UtwurzPasekHpBosa(NazwaBosa, (int)Kontroler.Statystyki.Zycie.FixedWartosc, Kontroler.Statystyki.WartoscZycia);
                    }
                    if (AktywnyPasekHP)
                    {
                        LevelGui.LevelNewGUIControler.Instance.UpdatePasekHpBosa(Kontroler.Statystyki.WartoscZycia);
                    }
                    #endregion
                }
                else
                {//w trymie gdy nie jest on aktywny
                    Vector3 PlayerPos = PlayerPosition.position;
                    PlayerPos.z = 0;

                    Vector3 Pos = Pozycja.position;
                    Pos.z = 0;
                    float DystansMiedzyGarczemPupotwore = Vector3.Distance(PlayerPos, Pos);
                    // Fixed 8-unit activation distance, independent of DystansAktywacji.
                    if (DystansMiedzyGarczemPupotwore < 8)
                    {
                        IsActive = true;
                        if (BossTylkoStoi == true)
                        {
                            Status = EPotworStatus.Stanie;
                        }
                        else
                        {
                            Status = EPotworStatus.Chodzenie;
                        }
                        MusicPlayer MusicPlayerController = GameObject.FindObjectOfType<MusicPlayer>();

                        if (MusicPlayerController != null)
                        {
                            MusicPlayerController.PlayeBossMusic();
                        }
                    }
                }
            }
        }
        #endregion
    }
}

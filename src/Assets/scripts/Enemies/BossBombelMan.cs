/*
 * Runs a boss enemy as a state machine driven from FixedUpdate, and only while the player
 * controller reports a boss fight. The boss stays idle until the player comes within 8 units or
 * damages it. After that, each physics step calls ALPotworStrzelajacy, which updates the HP phase
 * and runs the stand, walk or attack handler chosen by Status; each handler may set a new Status
 * for the next step. Walking follows A* paths requested through the Seeker: OnPathComplete
 * installs each result, and the path handlers request a new one when the path is finished, has
 * failed for a while, or the boss has been stuck. Attacks pick a weighted skill, aim by turning
 * the rigidbody, spawn projectiles through SpawnujPocisk and end in ZakonczStrzal, which resets
 * the attack state. OnApplyDamage reduces incoming damage, triggers phase-dependent puddle spawns,
 * and on death spawns the corpse and portal and ends the boss fight.
 */
using UnityEngine;
using System.Collections.Generic;
using Pathfinding;
using Specjalne;
using Enemies;

namespace Enemies
{
    public class BossBombelMan : MonoBehaviour 
    {
        #region zmienne prywatne
        // Zmienne inicjalizacyjne
        private float AktualnyCzasStania = 1; // czas jaki potowr ma stac
        /// <summary>
        /// Walking time drawn by LosujCzasChodzenia from CzasChodzenia; NormalneChodzenie compares
        /// BierzacyCzas against it to switch back to standing.
        /// </summary>
        private float AktualnyCzasChdzenia = 1; // ile ma chodzic
        /// <summary>
        /// Objects still non-null in this list are returned through ObjectPoolManager in
        /// OnPrepareDestroy.
        /// </summary>
        private List<GameObject> ObiektyWyspawnowane = new List<GameObject>(); // lista pociskow ktore wyspawnowal potwor - do tym mozna dodaac obiekty przy smierci np. szczelung ;)
        /// <summary>
        /// Added to PromienKilizji to get the contact distance used in chase mode; with the default
        /// radius 0.43 this gives 0.72 units.
        /// </summary>
        private const float STALA_GRACZA = 0.29f;
        /// <summary>
        /// Cleared once health reaches zero; OnApplyDamage then returns at its first line, so later
        /// hits on a dead boss do nothing.
        /// </summary>
        private bool IsAlive = true;
        /// <summary>
        /// Player position captured when an attack is chosen; aiming and the first shot of a burst
        /// use it, and special skills fire at it instead of the live position.
        /// </summary>
        private Vector3 PozycjaStrzalu=Vector3.zero;
        /// <summary>
        /// Player position at the moment the last chase path was requested; NormalneChodzenie
        /// requests a new path once the player is more than DystansZblirzenia minus one away from
        /// it.
        /// </summary>
        private Vector3 PozycjaGraczaPrzedSciganiem=Vector3.zero;
        /// <summary>
        /// Number of shots the current attack fires before ZakonczStrzal; NumerAtaku counts up to
        /// it, and single-volley attacks force it to 1.
        /// </summary>
        private int AktualnaIloscAtakowDodatkowych=1;
        /// <summary>
        /// Seconds between shots in a burst, written into BierzacyCzasOdstepuAtakuDodatkowego after
        /// each shot.
        /// </summary>
        private float OdstepAtauDodatkowego = 0.3f;
        /// <summary>
        /// Minimum seconds between two hurt sounds, compared with OdstepDzwiekuDostania, which
        /// Update increases.
        /// </summary>
        private float ODS = 1;
        private float SzansanadzwiekAtaku = 50;
        /// <summary>
        /// In chase mode a close-range strike starts only after CzasStrzalu exceeds this many
        /// seconds since the last attack ended.
        /// </summary>
        public float OdstepBiciaZBliska = 1.2f;
        

        /// <summary>
        /// In chase mode a forced direct path to the player is requested at most once per this many
        /// seconds, timed by AktualnyCzasSzukaniaSciezki.
        /// </summary>
        private float CzasSzukaniaSciezki = 1.1f;
        private float AktualnyCzasSzukaniaSciezki;
        /// <summary>
        /// Velocity ramp time in chase mode: Update sets VelTru to CuTru divided by this, clamped
        /// to 1, so with 0.5 the boss reaches full speed half a second after CuTru was last reset.
        /// </summary>
        private float Tru = 0.5f;
        #endregion

        #region zmienne publiczne
        /// <summary>
        /// Glupi makes NormalneChodzenie only wander; Agresywny turns the aggressive stance on
        /// after a normal attack and drops it after CzasAgresywny seconds.
        /// </summary>
        public EAgresywnosc Agresywnosc; // sposób chowania sie potwora
        /// <summary>
        /// Used as a language key; Awake replaces it with the translated text, which becomes the
        /// label of the boss HP bar.
        /// </summary>
        public  string NazwaBosa = "Lepper";          // nazwa bosa
        /// <summary>
        /// Passed to Kontroler.Statystyki.Reset in Start, so it defines health, speed and attack
        /// delays at spawn.
        /// </summary>
        public EnemyDefaultStats StartoweStatystyki;
        /// <summary>
        /// Bounds for the float Random.Range in LosujCzasStania; both ends can be returned.
        /// </summary>
        public Vector2  CzasStania = new Vector2(2,3);            // minimalny i maksymalny czas stania przed ruszeniem sie
        /// <summary>
        /// Bounds for the float Random.Range in LosujCzasChodzenia; both ends can be returned.
        /// </summary>
        public Vector2  CzasChodzenia = new Vector2 (8,15);          // minimalny i maksymalny czas jaki ma chodzic  przed zatrzymaniem sie

        public float DystansAktywacji = 15;     // dystans z jakiego widzi gracza
        /// <summary>
        /// Within this distance a ranged attack may start; at or beyond it, an aggressive boss that
        /// is not chasing starts chasing the player.
        /// </summary>
        public float DystansStrzalu = 9;       // dytsans na jakim zaczyna bic
        /// <summary>
        /// Chasing stops once the boss is this close. Together with DystansStrzalu this gives
        /// hysteresis: with 9 and 6, chasing starts at 9 or more and stops at 6 or less.
        /// </summary>
        public float DystansZblirzenia = 6;    // dystans na jaki chce sie zbliyzc w przypadku gdy ucieka
        public float DystansKontrataku = 4;    // dystans na jaki mozna oddac cios (o ile dostal)
        /// <summary>
        /// Awake overwrites this with KalkulujSkale. It also sets how close the boss must get to a
        /// waypoint before moving on to the next one.
        /// </summary>
        public float PromienKilizji = 0.43f;    // promien kolizji gracza - o tyle maxymalnie pozycja moze sie zbliyzc
        /// <summary>
        /// Slerp fraction applied per physics step while walking; 0.04 covers 4% of the remaining
        /// angle each step, so turns ease out.
        /// </summary>
        public float SzybkoscObrotu = 0.04f;   // szybkosc z jaka potwur sie obaca w strone ataku
        /// <summary>
        /// Slerp fraction per step while aiming; ObrucPotworaDoStrzalu reports the boss as aimed
        /// only when a step no longer changes the whole-degree angle, so larger values fire sooner.
        /// </summary>
        public float SzybkoscStrzalu = 0.2f;   // odstep o jakim potrotwor musi celowac w strone gracza
        public float SznsaNaOddanieCiosu = 50; // szansa na oddanie ciosu (atakownia gracza w odpowiedzi na atak)
        /// <summary>
        /// Percent chance in LosujAtaki to use an alternative skill; 5 points are added when the
        /// player is closer than 0.4 units.
        /// </summary>
        public float SzansaNaAtakAlternatywny = 20;        //  szansa na atak alternatywny
        /// <summary>
        /// Percent chance of a multi-shot burst, used when the boss was hit, or always when
        /// OminDostanie is false.
        /// </summary>
        public float SzansaNaKilkaAtakow = 30; // szansa na kilka ataków z rzedu
        /// <summary>
        /// Burst chance used instead of SzansaNaKilkaAtakow when OminDostanie is set and the boss
        /// was not hit.
        /// </summary>
        public float SzansaNaKilkaAtakowOminiecie = 20;        //  szansa na kilka ataków jesli omin ie dostanie obrazen
        /// <summary>
        /// Passed to the integer Random.Range, whose upper end is exclusive: the default 2 to 5
        /// gives bursts of 2, 3 or 4 shots.
        /// </summary>
        public Vector2 IloscAtakowDodatkowych = new Vector2(2,5); // ile potwor moze atakowac dodatkowo

        /// <summary>
        /// Seconds the aggressive stance may last, measured by BierzacyCzasAgresywny, which Update
        /// resets to zero whenever the stance is off.
        /// </summary>
        public float CzasAgresywny = 25;          // czas przez jaki bedzie gonic za graczem
        
        /// <summary>
        /// Source of all combat numbers here: current and maximum health, speed, attack delays,
        /// retaliation chance, damage modifiers, reduction and armor.
        /// </summary>
        public MonsterStatisticController Kontroler; // kontroler statusyty

        public Transform AnimacjaTransform;   // transform animacji
        /// <summary>
        /// Movement goes through this body's velocity and MoveRotation, not through the transform
        /// directly.
        /// </summary>
        public Rigidbody2D Cialo;        // rigid body potwora
        public Animator Animacja;      // animacja potwora

        /// <summary>
        /// Awake replaces any assigned value with the Seeker component on this object.
        /// </summary>
        public Seeker PathSeeker;       // skaner do znajdywania sciezki pod AstarPath - od pathfinigngu
        /// <summary>
        /// Fire point. Its distance from the boss is the radius for ring attacks and GetLPK, and
        /// its rotation gives the base angle for spread attacks.
        /// </summary>
        public Transform Celownik;     // celownik potora ()

        /// <summary>
        /// Its bounds size the corpse and the blood decals.
        /// </summary>
        public SpriteRenderer Render;          // renderer potora
        /// <summary>
        /// Prefab spawned in the boss fight room on death; when null, SpawnujPortal does nothing.
        /// </summary>
        public GameObject Portal;
        #endregion

        #region zmenne prywatne do oblsugi bosa
        /// <summary>
        /// Checked only in NormalneChodzenie, where it blocks the timed switch from walking to
        /// standing.
        /// </summary>
        [Tooltip("TRUE - boss czaly zcas chodzi i nie stoi")] public bool BossTylkoChodzi;
        /// <summary>
        /// Also makes ZakonczStrzal and activation choose Stanie, and blocks both aggressive and
        /// timed exits from standing, leaving a hit as the only way out.
        /// </summary>
        [Tooltip("TRUE - boss czaly czas stoi i sie nei rusza")] public bool BossTylkoStoi;
        /// <summary>
        /// Blocks only the hit-triggered attack in the standing state; the walking state still
        /// retaliates when hit.
        /// </summary>
        [Tooltip("TRUE - boss nie atakuje gdy dostaje")]public bool BossTylkoStoiIgnoreDostania;
        /// <summary>
        /// Checked after the phase reactions in OnApplyDamage, so player hits can still spawn
        /// puddles but then deal no damage and do not set Dostalem.
        /// </summary>
        [Tooltip("TRUE - boss ignoruje ataki garcza")]public bool IgnorujAtakiGracza;
        
        /// <summary>
        /// Applied to the transform in Start.
        /// </summary>
        [Tooltip("Kont startowy z jakim zaczyna boss")] public ElementKont KontStartowy;
        /// <summary>
        /// Its FazyHp list holds HP percentage thresholds; dropping below entry i makes i + 1 the
        /// current phase.
        /// </summary>
        [Tooltip("Fazy Hp tego bosa")]public BossHpPhase FazyHP;

        /// <summary>
        /// Picked by weight in LosujAtaki; a null or empty array makes the attack BrakAtaku, which
        /// ends without a shot.
        /// </summary>
        public MonsterSkil[] SkilePostawowe;
        /// <summary>
        /// Considered only when UzyjAlternatywnychSkili is set and the array is non-empty.
        /// </summary>
        public MonsterSkil[] SkileAlternatywne;
        public AudioClip[] DzwiekiGiniecia;
        public AudioClip[] DzwiekiAtaku;
        public AudioClip[] DzwiekiiDostania;
        /// <summary>
        /// One entry is picked at random per hit; it spawns only if its own chance roll passes and
        /// the damage is not Czasowe.
        /// </summary>
        public TypBrudu[] KrewDostania;
        public TypBrudu[] KrewGiniecia;
        /// <summary>
        /// Corpse sprites handed to BloodMenager when health reaches zero; null or empty skips the
        /// corpse.
        /// </summary>
        public Sprite[] Zwloki;
        /// <summary>
        /// When set, LosujAtaki treats every attack as if the boss was hit, so bursts are possible
        /// without being hit, using the separate chance when it was not.
        /// </summary>
        public bool OminDostanie;
        public bool UzyjAlternatywnychSkili;

        /// <summary>
        /// Time spent in the current stand or walk period; reset on every timed transition and
        /// compared with AktualnyCzasStania or AktualnyCzasChdzenia.
        /// </summary>
        private float BierzacyCzas; // bieearzy czas tercza
        /// <summary>
        /// Seconds since the last attack ended; Update increases it while active, ZakonczStrzal
        /// resets it, and new attacks wait until it passes the relevant delay.
        /// </summary>
        private float CzasStrzalu; // biezacy czas strzalu - co wykozystujemy aby strzelal z pewnym odstepem
        private float BierzacyCzasAgresywny;    // biezacy czas agresywny - do pomiaru jak dlugo gonimy gracza
        /// <summary>
        /// Counts down during burst attacks; the next shot fires only when it is zero or below,
        /// then it is set back to OdstepAtauDodatkowego.
        /// </summary>
        private float BierzacyCzasOdstepuAtakuDodatkowego;  // odstep jaki jest miedzy atakami dodatkowymi - np. szybkimi atakami np. kasa z reki

        /// <summary>
        /// Collision grid taken from LevelGenerator in Awake; SzukajSCiezkenaGracza picks its
        /// random targets from this grid's walkable nodes.
        /// </summary>
        private Pathfinding.GridGraph Graf;  // informacje o grafie - ktory poziom

        /// <summary>
        /// Current path, claimed in OnPathComplete and released when replaced, so the pathfinder
        /// does not recycle it while it is in use.
        /// </summary>
        private Path Sciezka; // sciezka na jakiej sie aktualnie znajdujemy
        private Transform PlayerPosition;   // pozycja gracza
        private PlayerControler GraczKontroler;     //  wskaznik na gracza do sprawdzenia czy isbossfight
        private Transform Pozycja;        // pozycja potwora
        /// <summary>
        /// Index into Sciezka.vectorPath. Setting it to the list's Count marks the path as
        /// finished, which makes the next path handler request a new one.
        /// </summary>
        private int BierzacyPunkt;      // biezacy punkt na grafie - gdy go osiagnie przyjmuje punkt z listy graph do ktirego ma dojc
        /// <summary>
        /// True while a path request is pending; all path handlers check it so only one request is
        /// in flight. OnPathComplete clears it on success and on error.
        /// </summary>
        private bool SkanujeSciezke;    // czy skanuje sciezke
        /// <summary>
        /// Chooses which handler ALPotworStrzelajacy runs on each physics step.
        /// </summary>
        private EPotworStatus Status;   // status potwora
        private EPotworStatus OstatniStatus;  // status ostatni potwora (do sprawdzenia czy sie zmienil)
        private bool IsActive; // czy potwor zaaktywowal sie i mozna zaczynac walczyc
        /// <summary>
        /// Set by direct damage and consumed by the stand or walk handler on a later step, which
        /// may answer with an attack.
        /// </summary>
        private bool Dostalem;  // czy mnie trafilei?
        private bool PostawaAgresywna;  // czy atakowac gracza czy nie
        /// <summary>
        /// In NormalneChodzenie this chooses between the chase path and wandering; in chase mode it
        /// chooses between moving along the path and standing while facing the player.
        /// </summary>
        private bool ScigamGracza;  // czy kolejny nowy sciezka killk sekund nie wychodzi ze stuck
        private float DystansPrzedSciganiem;    //dystans w jakim byl jak zaczal ścigac - to allow avoid avoid stucks
        /// <summary>
        /// Shots fired in the current burst; reset to zero whenever a new attack is chosen.
        /// </summary>
        private int NumerAtaku;     // ile obecnie razy zdazylem zaatakowac
        /// <summary>
        /// BrakAtaku means nothing usable was chosen, and PotworStrzlajacyAtak then ends the attack
        /// at once.
        /// </summary>
        private EMonsterSkillTYpe TypSkila; // typ umieejtnosci jaki aktualnie liczy
        /// <summary>
        /// Index into SkilePostawowe, SkileAlternatywne or ChodzacySkile, depending on TypSkila and
        /// SkilBliski.
        /// </summary>
        private int IndexAtaku;     // index umijteności jaki aktualnie uzywa
        private float OdstepDzwiekuDostania;    // odstep o jakim znowu odtwarza sie dzwiek dostania
        private Transform PlayerFriendlyTarget;
        private bool Zainicjalizowany;
        /// <summary>
        /// ImStuck drops the path after this many seconds without reaching a waypoint.
        /// </summary>
        private float StuckMaxTime = 10; // maxymalny czas jaki moze miec bos tak aby nie wyjsc ze stuck
        private float StuckCurrentTime;
        /// <summary>
        /// Set when the last path request failed; path handlers then wait PathErrorTime seconds
        /// before asking again.
        /// </summary>
        private bool PathError;
        private float PathErrorTime = 5;
        private float PathErrorCurrentTIme;
        /// <summary>
        /// MaxZycia
        /// </summary>
        private int MaxZycia;
        /// <summary>
        /// Makes FixedUpdate create the boss HP bar only once; cleared on death after the bar is
        /// destroyed.
        /// </summary>
        private bool AktywnyPasekHP; // czy aktywny pasek hp
        /// <summary>
        /// Skill set by LosujAtakSpecjalny and read by PotworStrzlajacyAtak when TypSkila is
        /// SkilSpecjalny.
        /// </summary>
        private MonsterSkil SkilSpecjalny; // skil sprecjalny

        //animacja
        private float Animacja_Atak ;
        /// <summary>
        /// These values are written into the Animator's AnAtak, AnBieg and AnStanie float
        /// parameters; ZakonczStrzal resets the attack one to zero.
        /// </summary>
        private float Animacja_Bieg ;
        private float Animacja_Stanie;
        /// <summary>
        /// When set, PlayAttackAnimation plays this clip instead of a random one from DzwiekiAtaku;
        /// ZakonczStrzal clears it.
        /// </summary>
        private AudioClip OverrideDzwiekAtaku;
        /// <summary>
        /// When set, ObrucPotworaDoStrzalu reports the boss as aimed immediately; ZakonczStrzal
        /// clears it.
        /// </summary>
        private bool IgnorujObrutAtaku;
        private bool IgnorujAnimacjeAtaku;

        /// <summary>
        /// Room that contains the boss, looked up from its position in Start.
        /// </summary>
        private LevelRoom PokujBosa; //pokuj na mapie   !!!!!!!
        /// <summary>
        /// Current HP phase: starts at 0, is only ever raised by SterujFazomBosa, and is tested
        /// with IsFaza.
        /// </summary>
        private int FazaBosa;
        #endregion

        #region Skile dla potowr chodzaceg
        /// <summary>
        /// Close-range skills used when SkilBliski is set; picked by weight in LosujAtakiBliskie.
        /// </summary>
        public MonsterChozdacySkil[] ChodzacySkile; // skile dla potwora ktroy dostaje w pszybliyzeniu
        /// <summary>
        /// Chooses chase-mode walking, PotworChodzacyNormalnie, over NormalneChodzenie, and enables
        /// the velocity ramp in Update.
        /// </summary>
        public bool PotworScigajacy;
        #endregion
        #region MyRegion
        /// <summary>
        /// Skill thrown one to three at a time while walking, at random points around the boss.
        /// </summary>
        public MonsterSkil BombelZucany;
        /// <summary>
        /// Accumulates walking time; when IsRedy reports true, bubbles are thrown and CurrentValue
        /// is set back to zero.
        /// </summary>
        public Licznik LicznikBombla;
        public MonsterSkil PlamaSpolajniajaca;
        /// <summary>
        /// While GameGlobal.Licznik_BombelManBombel is at or above this value, no bubbles are
        /// thrown and the timer does not advance.
        /// </summary>
        private int MaxBombli = 5;

        /// <summary>
        /// Percent chance, from phase 1 on, that a player hit makes the boss spawn puddles of
        /// PlamaSpolajniajaca.
        /// </summary>
        private float SzansaNaPlame = 40;
        #endregion
        #region szukanie sciezki
        public void SzukajSCiezkeRandom()  // szuka jakiejs sciezki w dostepnym rejonie - wykorzystywane w walkach z potowrami
        {
            // The path is computed on the flat plane, so z is zeroed. The result arrives later in
            // OnPathComplete.
            Vector3 p = Pozycja.position;
            p.z = 0;
            PathSeeker.StartPath(p, 10, OnPathComplete);
        }

        public void SzukajSCiezkenaGracza()  // szuka sciezki tylko w poblizu gracza
        {
            // The search box is 10.7 by 10.7 units, centred on the player, so the boss wanders
            // near the player rather than walking straight at them.
            float SzerColizj = 10.7f;
            float DlugoscColizji = 10.7f;
            Vector3 p = Pozycja.position;
            p.z = 0;
            Vector3 pl = PlayerPosition.position;
            pl.z = 0;
            // At least one walkable node must lie in the box, because the count is used directly
            // as the exclusive upper bound of the index.
            List<GraphNode> wezyly = Graf.GetWalkableNodesInArea(new Bounds(pl, new Vector3(SzerColizj, DlugoscColizji, 0)));  // bindowanie il epunktow jest okoo 1.06
            int ID = Random.Range(0, wezyly.Count);
            pl = (Vector3)wezyly[ID].position;
            pl.z = 0;
            PathSeeker.StartPath(p, pl, OnPathComplete);
        }

        public void SzukajSCiezkenaBezposredniejNaGracza()  // szuka najprostrzej sciżki na gracza w poblizu gdzie juz nie ma kolizji 
        {
            // ma zmniejszyc problem aby nie dochodzil zawsze do randomowego punktu tylko szukał bezposrednio do gracza
            float SzerColizj = PromienKilizji + STALA_GRACZA;
            float DlugoscColizji = PromienKilizji + STALA_GRACZA;
            // Requests a path ending exactly at the player's position, for chase mode.
            Vector3 p = Pozycja.position;
            p.z = 0;
            Vector3 pl = PlayerPosition.position;
            pl.z = 0;

            pl.z = 0;
            PathSeeker.StartPath(p, pl, OnPathComplete);
        }

        public void OnPathComplete(Path p)   // zwracanie sciezki
        {
            // Claiming keeps the pathfinder from recycling the path while this object holds it;
            // every claim is matched by a Release here or when the path is replaced.
            p.Claim(this);
            if (p.error)
            {
                // A failed path is released straight away, and the previous Sciezka stays in place
                // with PathError set, so the handlers move to their timed retry.
                p.Release(this);
                PathError = true;
                SkanujeSciezke = false;
                return;
            }
            else
            {
                PathError = false;
            }
            if (Sciezka != null) Sciezka.Release(this);
            Sciezka = p;
            //  Resetuj sie do poczatku sciezki zeby miec pewnosc ze nie zostaniemy na punkcie i bedziemy chodzic w kolko
            BierzacyPunkt = 0;
            // Index 0 is the start point; the walker later raises the index to at least 1, so the
            // first target is the first real waypoint.
            SkanujeSciezke = false;
        }

        public void ObslugujSCiezke()  // obsluga logiki poruszania sie
        {
            // A new random path is requested only when the current one has been fully walked and
            // no request is pending.
            if (Sciezka != null && !PathError)
            {
                if (BierzacyPunkt >= Sciezka.vectorPath.Count)
                {
                    if (!SkanujeSciezke)
                    {
                        SzukajSCiezkeRandom();
                        SkanujeSciezke = true;
                    }
                } 
            }
            else
            {
                // skanuj ze blad i jak jest np. ze powinien i czas, to zeskanuj nowa sciezke
                PathErrorCurrentTIme += Time.deltaTime;
                // This branch also runs before the first path arrives, while Sciezka is still
                // null, so a retry can come after 5 seconds with no path.
                if (PathErrorCurrentTIme >= PathErrorTime)
                {
                    if (!SkanujeSciezke)
                    {
                        SzukajSCiezkeRandom();
                        SkanujeSciezke = true;
                    }
                    PathErrorCurrentTIme = 0;
                }
            }
        }

        public void ObslugujSCiezkeNaGracza()  // obsluga logiki poruszania sie
        {
            // Same flow as ObslugujSCiezke, but new paths lead to a random walkable node near the
            // player.
            if (Sciezka != null && !PathError)
            {
                if (BierzacyPunkt >= Sciezka.vectorPath.Count)
                {
                    if (!SkanujeSciezke)
                    {
                        SzukajSCiezkenaGracza();
                        SkanujeSciezke = true;
                    }
                 
                }
            }
            else
            {
                // skanuj ze blad i jak jest np. ze powinien i czas, to zeskanuj nowa sciezke
                PathErrorCurrentTIme += Time.deltaTime;
                if (PathErrorCurrentTIme >= PathErrorTime)
                {
                    if (!SkanujeSciezke)
                    {
                        SzukajSCiezkenaGracza();
                        SkanujeSciezke = true;
                    }
                    PathErrorCurrentTIme = 0;
                }
            }
        }

        /// <summary>
        /// With _wymus true, a direct path to the player is requested even before the current path
        /// ends, as long as no request is pending; chase mode uses this for its timed refresh.
        /// </summary>
        public void ObslugujSCiezkeNaGracza(bool _wymus)
        {
            if (Sciezka != null && !PathError)
            {
                if (BierzacyPunkt >= Sciezka.vectorPath.Count)
                {
                    if (!SkanujeSciezke)
                    {
                        SzukajSCiezkenaBezposredniejNaGracza();
                        SkanujeSciezke = true;
                    }
                }
                else if (_wymus)
                {
                    if (!SkanujeSciezke)
                    {
                        SzukajSCiezkenaBezposredniejNaGracza();
                        SkanujeSciezke = true;
                    }
                }
            }
            else
            {
                // skanuj ze blad i jak jest np. ze powinien i czas, to zeskanuj nowa sciezke
                PathErrorCurrentTIme += Time.deltaTime;
                if (PathErrorCurrentTIme >= PathErrorTime)
                {
                    if (!SkanujeSciezke)
                    {
                        SzukajSCiezkenaBezposredniejNaGracza();
                        SkanujeSciezke = true;
                    }
                    PathErrorCurrentTIme = 0;
                }
            }
        }
        #endregion
        #region  aktywnosci bota 

        public void ObrucPotwora(Vector3 dir)  // obraca potwora w stone celu z mozliwoscia plynnoego przejscia
        {
            // Atan2 gives the heading in degrees from the +x axis; for example a direction of (0,
            // 1) gives 90.
            float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
            Quaternion rot = Quaternion.Slerp(Pozycja.rotation, Quaternion.Euler(0, 0, angle), SzybkoscObrotu);
            float zrot = rot.eulerAngles.z;
            // MoveRotation applies the turn through the physics body during the simulation step.
            Cialo.MoveRotation(zrot);
        }

        public bool ObrucPotworaDoStrzalu(Vector3 dir)  // obraca naszego potwora do strzalu - gdy strzel zwraca false a gdy obrocs ie zwraca true
        {
            if (IgnorujObrutAtaku)
            {
                return true;
            }
            bool ok = false;
            Vector3 a = Pozycja.rotation.eulerAngles;

            float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
            Quaternion rot = Quaternion.Slerp(Pozycja.rotation, Quaternion.Euler(0, 0, angle), SzybkoscStrzalu);
            Vector3 b = rot.eulerAngles;
            float zrot = b.z;
            Cialo.MoveRotation(zrot);
            // The whole-degree parts are compared, so the boss counts as aimed once a step changes
            // the angle by less than the truncation. For example, 44.2 to 44.9 gives 44 both
            // times. A step across a whole degree, such as 44.8 to 45.1, returns false, and the
            // caller retries on the next step.
            if ((int)b.z == (int)a.z)
            {
                ok = true;
            }
            return ok;
        }
        #endregion
        #region los ataki
        public void LosujAtaki()
        {
            Vector3 PlayerPos = PlayerPosition.position;
            PlayerPos.z = 0;
            Vector3 MyPos = Pozycja.position;
            MyPos.z = 0;
            // Must run before Status becomes Atak, since it sets TypSkila, IndexAtaku and the
            // burst counters the attack methods read.
            float Dystans = Vector3.Distance(PlayerPos, MyPos);
            TypSkila = EMonsterSkillTYpe.Podstawowy;



            float Szansa = 0;
            if (Dystans < 0.4f)
            {
                Szansa += 5;
            }
            // The roll happens even when alternative skills are disabled; the next line then
            // discards it.
            bool Alternatywny = GameHelper.SzansaProcentowa(SzansaNaAtakAlternatywny + Szansa);
            if (!UzyjAlternatywnychSkili)
                Alternatywny = false;
            if (Alternatywny && SkileAlternatywne != null && SkileAlternatywne.Length > 0) //szansa na atak alterantywny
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
            bool TakPowtorz = false;
            if (OminDostanie)
            {
                if (Dostalem)
                {
                    TakPowtorz = GameHelper.SzansaProcentowa(SzansaNaKilkaAtakow); // szansa na powtorzenie ataku z reki
                }
                else
                {
                    TakPowtorz = GameHelper.SzansaProcentowa(SzansaNaKilkaAtakowOminiecie); // szansa na powtorzenie ataku z reki
                }
            }
            else
            {
                TakPowtorz = GameHelper.SzansaProcentowa(SzansaNaKilkaAtakow); // szansa na powtorzenie ataku z reki
            }
            // Bursts need a hit or OminDostanie. For example, with OminDostanie off and no hit, a
            // passed TakPowtorz roll is ignored and the attack fires one shot.
            bool DostalemLubOmijaj = Dostalem;
            if (OminDostanie)
            {
                DostalemLubOmijaj = true;
            }
            if (TakPowtorz && DostalemLubOmijaj)
            {
                // The integer Random.Range excludes its upper bound, so the default 2 and 5 give 2
                // to 4 shots.
                int losuj = Random.Range((int)IloscAtakowDodatkowych.x, (int)IloscAtakowDodatkowych.y);
                NumerAtaku = 0;
                AktualnaIloscAtakowDodatkowych = losuj;
            }
            else
            {
                NumerAtaku = 0;
                AktualnaIloscAtakowDodatkowych = 1;
            }
            // Zero lets the first shot of the burst fire as soon as the boss is aimed.
            BierzacyCzasOdstepuAtakuDodatkowego = 0;
        }
        public void LosujAtakSpecjalny(MonsterSkil _Skil, int _IloscAtakow)
        {
            // A skill without a Spawner becomes BrakAtaku, so PotworStrzlajacyAtak finds no skill
            // and ends the attack.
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

        public void LosujAtakiBliskie()
        {
            Vector3 PlayerPos = PlayerPosition.position;
            PlayerPos.z = 0;
            Vector3 MyPos = Pozycja.position;
            MyPos.z = 0;

            // TypSkila is set to Podstawowy only to mark that a close skill exists; with
            // SkilBliski set, IndexAtaku then refers to ChodzacySkile.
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
        /// Picks an index with probability proportional to Waga. For example, weights 3 and 1 give
        /// a total of 4; draws 0 to 2 pick index 0 and draw 3 picks index 1. If all weights are
        /// zero, the draw is 0, no running sum exceeds it, and index 0 is returned.
        /// </summary>
        private int SkilPodstawowyZWag() // zwraca losowy skil na podstawie wazen i dostepnych skili
        {
            int WagaCala = 0;
            int WagaLosuj = 0;
            for (int i = 0; i < SkilePostawowe.Length; i++)
            {
                WagaCala += SkilePostawowe[i].Waga;
            }
            WagaLosuj = Random.Range(0, WagaCala);
            int IndexZwroc = 0;
            WagaCala = 0;
            for (int i = 0; i < SkilePostawowe.Length; i++)
            {
                WagaCala += SkilePostawowe[i].Waga;
                if (WagaCala > WagaLosuj)
                { 
                    IndexZwroc = i;
                    break;
                }
            }
            return IndexZwroc;
        }

        /// <summary>
        /// Same weighted pick as SkilPodstawowyZWag, over SkileAlternatywne.
        /// </summary>
        private int SkilAlternatywnyZWag() // zwraca losowy skil na podstawie wazen i dostepnych skili
        {
            int WagaCala = 0;
            int WagaLosuj = 0;
            for (int i = 0; i < SkileAlternatywne.Length; i++)
            {
                WagaCala += SkileAlternatywne[i].Waga;
            }
            WagaLosuj = Random.Range(0, WagaCala);
            int IndexZwroc = 0;
            WagaCala = 0;
            for (int i = 0; i < SkileAlternatywne.Length; i++)
            {
                WagaCala += SkileAlternatywne[i].Waga;
                if (WagaCala > WagaLosuj)
                { 
                    IndexZwroc = i;
                    break;
                }
            }
            return IndexZwroc;
        }

        /// <summary>
        /// Same weighted pick, over ChodzacySkile.
        /// </summary>
        private int SkilChodzacyZWag() // zwraca losowy skil na podstawie wazen i dostepnych skili
        {
            int WagaCala = 0;
            int WagaLosuj = 0;
            for (int i = 0; i < ChodzacySkile.Length; i++)
            {
                WagaCala += ChodzacySkile[i].Waga;
            }
            WagaLosuj = Random.Range(0, WagaCala);
            int IndexZwroc = 0;
            WagaCala = 0;
            for (int i = 0; i < ChodzacySkile.Length; i++)
            {
                WagaCala += ChodzacySkile[i].Waga;
                if (WagaCala > WagaLosuj)
                { 
                    IndexZwroc = i;
                    break;
                }
            }
            return IndexZwroc;
        }
        #endregion

        //losuj czas stania
        private void LosujCzasStania()   // losuje czas stania
        {
            AktualnyCzasStania = Random.Range(CzasStania.x, CzasStania.y);
        }
        // losujc zas ruchu
        private void LosujCzasChodzenia()    // losuje czas chodzenia
        {
            AktualnyCzasChdzenia = Random.Range(CzasChodzenia.x, CzasChodzenia.y);
        }
        #region boss fight
        private void SpawnujPortal()
        {

            if ( Portal == null)
            {
                return;
            }
            // The room centre is in pixel units and is converted to world units, then placed on
            // the Z_2 depth layer.
            LevelRoom lr = LevelGenerator.Instance.GameMap.PobierzBossFightRoom();
            Vector3 p = (Vector3)lr.RoomRect.Center;
            p = GameHelper.PixelToUnit(p);
            p.z = ZMenager.Instance.Z_2;
            GameObject portal = ObjectPoolManager.CreatePooled(Portal, p, Quaternion.identity, EPoolOptions.DontUsePool);
       
        }
        #endregion

        #region Metody pomocnicze

        /// <summary>
        /// True for the current phase and every lower one; for example, with FazaBosa at 2, both
        /// IsFaza(1) and IsFaza(2) are true.
        /// </summary>
        private bool IsFaza(int _Faza)
        {
            if (FazaBosa >= _Faza)
            {
                return true;
            }
            return false;
        }
        public bool HpUnder(float _Procent, float _MaxHp, float _CurrentHP)
        {
            // For example, 300 of 1000 HP is 30 percent, which is under a threshold of 50. Exactly
            // equal to the threshold returns false.
            float Procent = 100 * _CurrentHP / _MaxHp;
            if (Procent < _Procent)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns null for a null or empty list; otherwise any element is equally likely.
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
            int ID = Random.Range(0, _Lista.Count);
            return _Lista[ID];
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
            int ID = Random.Range(0, _Lista.Count);
            return _Lista[ID];
        }
        /// <summary>
        /// Returns a point on a circle around the boss, with the fire point's distance as radius
        /// and a random direction, plus that direction; bubbles and puddles spawn there.
        /// </summary>
        public void GetLPK(out Vector3 _Pozycja, out Vector3 _Kierunek)
        {
            Vector3 Moja = Pozycja.position; //moja poycja
            Moja.z = 0;
            Vector3 MojeFirepoint = Celownik.position;
            MojeFirepoint.z = 0;
            float dist = Vector3.Distance(MojeFirepoint, Moja);
            Vector3 Kierunek = (Vector3)GameHelper.LosowyKierunek360();
            Vector3 p = Moja + dist * Kierunek;
            _Pozycja = p;
            _Kierunek = Kierunek;
        }
        #endregion


        #region metdoy odpowiedzalne za sterowanie fazami bosa
        /// <summary>
        /// Phase becomes the highest i + 1 whose threshold the health has dropped below. For
        /// example, with thresholds 70 and 30 at 50 percent HP the phase is 1, and at 20 percent it
        /// is 2. A later heal never lowers it.
        /// </summary>
        private void SterujFazomBosa()
        {
            for (int i = 0; i < FazyHP.FazyHp.Count; i++)
			{
                int Procent = FazyHP.FazyHp[i];
                bool HpBelow = HpUnder(Procent, (int)Kontroler.Statystyki.Zycie.FixedWartosc, Kontroler.Statystyki.WartoscZycia);
                if (HpBelow && i+1 > FazaBosa)
                {
                    FazaBosa = i + 1;
                }
			}
        }
        #endregion
        /// <summary>
        /// Called once per physics step while active in a boss fight; phases update before the
        /// state handler runs, so a phase change applies on the same step.
        /// </summary>
        public void ALPotworStrzelajacy()  // to moze bym klas ajakas potworStrzalajacy
        {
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

        #region metodu 
        private void PotworStzrlajacyStanie()
        {
            Vector3 PlayerPos = PlayerPosition.position;
            PlayerPos.z = 0;

            // Velocity is zeroed first, so the boss stops even on the step it leaves this state.
            Cialo.velocity = Vector2.zero;  // nie poruszaj sie
            if (PostawaAgresywna && !BossTylkoStoi)
            {
                // When aggression has timed out, the stance is dropped and the path is marked
                // finished, so a new random path is requested.
                if (BierzacyCzasAgresywny > CzasAgresywny)
                {
                    PostawaAgresywna = false;
                    if (Sciezka != null) BierzacyPunkt = Sciezka.vectorPath.Count;
                    ObslugujSCiezke();
                }
                LosujCzasStania();
                Status = EPotworStatus.Chodzenie;
                BierzacyCzas = 0;
          
            }
            // This runs after the aggressive branch, so a hit on the same step can still replace
            // the switch to walking with an attack. When the timer branch fires, Dostalem stays
            // set and the walking state handles it.
            if (BierzacyCzas > AktualnyCzasStania && !PostawaAgresywna && !BossTylkoStoi) // czy wyszedl czas siania - to losuj nastenpoy czas i chodzenie
            {
                LosujCzasStania();
                Status = EPotworStatus.Chodzenie;
                BierzacyCzas = 0;
            }
            else if (Dostalem && !BossTylkoStoiIgnoreDostania)
            {
                LosujCzasStania();
                // The attack aims at the player's position from this step, and the hit makes the
                // stance aggressive for the following walk.
                LosujAtaki();
                Status = EPotworStatus.Atak;
                PostawaAgresywna = true;
                Dostalem = false;

                BierzacyCzas = 0;
                PozycjaStrzalu = PlayerPos;
                
            }
            else
            {
                Dostalem = false;
            }
            Animacja.SetFloat("AnStanie", Animacja_Stanie);
            Animacja.SetFloat("Predkosc", 0);
            
        }
        private void NormalneChodzenie()
        {
            Vector3 PlayerPos = PlayerPosition.position;
            PlayerPos.z = 0;
            Vector3 MyPos = Pozycja.position;
            MyPos.z = 0;
            float Dystans = Vector3.Distance(PlayerPos, MyPos);

            // Glupi bosses, and bosses out of the aggressive stance, just follow random paths.
            if (!PostawaAgresywna || Agresywnosc == EAgresywnosc.Glupi)
            {
                ObslugujSCiezke();
                PostawaAgresywna = false;
            }
            else
            {
                // Starting a chase marks the current path finished, so the player-area path is
                // requested at once.
                if (Dystans >= DystansStrzalu && !ScigamGracza)
                {
                    ScigamGracza = true;
                    if (Sciezka != null) BierzacyPunkt = Sciezka.vectorPath.Count;
                    ObslugujSCiezkeNaGracza();
                    DystansPrzedSciganiem = Dystans;
                    PozycjaGraczaPrzedSciganiem = PlayerPos;
                }
                else if (Dystans <= DystansZblirzenia && ScigamGracza)
                {
                    ScigamGracza = false;
                    if (Sciezka != null) BierzacyPunkt = Sciezka.vectorPath.Count;
                    ObslugujSCiezke();
                }
                else if (!ScigamGracza)
                {
                    ObslugujSCiezke();
                }

                if (ScigamGracza)
                {
                    // Once the player is more than DystansZblirzenia minus one from where the
                    // chase started (5 units with the defaults), the path is refreshed toward the
                    // new position.
                    float distNowaPoz = Vector3.Distance(PlayerPos, PozycjaGraczaPrzedSciganiem);
                    if (distNowaPoz > DystansZblirzenia - 1)
                    {
                        if (Sciezka != null) BierzacyPunkt = Sciezka.vectorPath.Count;
                        ObslugujSCiezkeNaGracza();
                        DystansPrzedSciganiem = Dystans;
                        PozycjaGraczaPrzedSciganiem = PlayerPos;
                    }
                    ObslugujSCiezkeNaGracza();
                } 
            }

            if (Agresywnosc == EAgresywnosc.Agresywny)
            {
                if (PostawaAgresywna && BierzacyCzasAgresywny > CzasAgresywny)
                {
                    PostawaAgresywna = false;
                    if (Sciezka != null) BierzacyPunkt = Sciezka.vectorPath.Count;
                    ObslugujSCiezke();
                }
            }

            if (Sciezka == null)
            {
                //We have no path to move after yet
                return;
            }
            // When the path is finished or missing, the method returns here, so attack checks, the
            // timed switch to standing and hit handling wait until a new path arrives.
            if (BierzacyPunkt >= Sciezka.vectorPath.Count)
            {
                Cialo.velocity = Vector2.zero;
                return;
            }

            if (PostawaAgresywna)
            {
                if (Dystans < DystansStrzalu )
                {
                    // The aggressive stance uses its own, usually shorter, delay between attacks;
                    // the non-aggressive branch below uses OdstepAtaku.
                    if (CzasStrzalu > Kontroler.Statystyki.OdstepAtakuAgresywny.FixedWartosc)
                    {
                        LosujCzasChodzenia();
                        LosujAtaki();
                        Status = EPotworStatus.Atak;
                        PozycjaStrzalu = PlayerPos;
                    }
                }
            }
            else
            {
                if (Dystans < DystansStrzalu)
                {
                    if (CzasStrzalu > Kontroler.Statystyki.OdstepAtaku.FixedWartosc)
                    {
                        LosujCzasChodzenia();
                        LosujAtaki();
                        Status = EPotworStatus.Atak;
                        PozycjaStrzalu = PlayerPos;
                        if (Agresywnosc == EAgresywnosc.Agresywny)
                        {
                            PostawaAgresywna = true;
                        }
                     
                    }
                }
            }
            if (BierzacyCzas > AktualnyCzasChdzenia && !PostawaAgresywna && !BossTylkoChodzi) // czy wyszedl czas chodzenia - to losuj a czas stania
            {
                LosujCzasChodzenia();
                Status = EPotworStatus.Stanie;
                BierzacyCzas = 0;
                Dostalem = false;
            }
            else if (Dostalem)
            {
                // Retaliation is rolled against the controller's stat; the public
                // SznsaNaOddanieCiosu field is not read here. The stance turns aggressive whether
                // or not the roll passes.
                bool OddajeCios = GameHelper.SzansaProcentowa(Kontroler.Statystyki.SzansaNaOddanieCiosu.FixedWartosc);
                if (OddajeCios)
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
        private void PotworChodzacyNormalnie()
        {
            Vector3 PlayerPos = PlayerPosition.position;
            PlayerPos.z = 0;
            Vector3 MyPos = Pozycja.position;
            MyPos.z = 0;
            float Dystans = Vector3.Distance(PlayerPos, MyPos);
            if (Dystans <= DystansAktywacji)  // ponizej mojego dystansu aktywowania to bez roznicy chodzi i duzo zuzywa
            {
                PostawaAgresywna = true;
            }

            // In this mode the boss is always aggressive.
            PostawaAgresywna = true; // na zawsze wrogo nastawiony zostaje
            // Contact distance: closer than this, the boss stops chasing and strikes at close
            // range.
            float distColision = PromienKilizji + STALA_GRACZA;
            if (!PostawaAgresywna)
            {
                ObslugujSCiezke();
                ScigamGracza = true;
            }
            else
            {
                if (Dystans > distColision)
                {
                    float DystansNowy = Vector3.Distance(PozycjaGraczaPrzedSciganiem, PlayerPos);
                    ScigamGracza = true;
            
                        // Direct paths are refreshed on a timer instead of when the player moves,
                        // and the forced flag replaces a path that is still in progress.
                        if (AktualnyCzasSzukaniaSciezki > CzasSzukaniaSciezki)
                        {
                            ObslugujSCiezkeNaGracza(true);
                            DystansPrzedSciganiem = Dystans;
                            PozycjaGraczaPrzedSciganiem = PlayerPos;
                            AktualnyCzasSzukaniaSciezki = 0;
                        }
               
                }
                if (Dystans < distColision) // jak bedziemy za blisko to napewno przestan gonic
                {
                    ScigamGracza = false;
                }
                ObslugujSCiezkeNaGracza(false);
            }
            if (PostawaAgresywna)
            {
                // Close range wins over ranged: once within contact distance and past
                // OdstepBiciaZBliska, a ChodzacySkile strike is chosen; otherwise a ranged attack
                // is possible within DystansStrzalu.
                if (Dystans <= distColision && CzasStrzalu > OdstepBiciaZBliska)
                {
                    SkilBliski = true;
                    LosujCzasChodzenia();
                    LosujAtakiBliskie();
                    Status = EPotworStatus.Atak;
                    PozycjaStrzalu = PlayerPos;
                }
                else
                {
                    if (Dystans < DystansStrzalu)
                    {
                        if (CzasStrzalu > Kontroler.Statystyki.OdstepAtakuAgresywny.FixedWartosc)
                        {
                            LosujCzasChodzenia();
                            LosujAtaki();
                            Status = EPotworStatus.Atak;
                            PozycjaStrzalu = PlayerPos;
                        }
                    }
                }

            }
        }
        private void PotworStzrelajacyChodzenie()
        {
            Vector3 PlayerPos = PlayerPosition.position;
            PlayerPos.z = 0;
            Vector3 MyPos = Pozycja.position;
            MyPos.z = 0;
            float Dystans = Vector3.Distance(PlayerPos, MyPos);
            // The walk logic runs first and may set Status to Atak; the movement code below still
            // runs for this step.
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
                //We have no path to move after yet
                return;
            }
           // vectors is the path's own list, so the Insert below changes Sciezka.vectorPath
           // itself.
           List<Vector3> vectors = Sciezka.vectorPath;
            //Sprawdz czy jesteśmy na koncu scieki 
            if (BierzacyPunkt >= vectors.Count)
            {
                Cialo.velocity = Vector2.zero;  // nie poruszaj sie
                return;
            }

            //sprwadz czy ilosc vektorów jest wieksza albo rowna 2 podaj 
            if (vectors.Count == 1)
            {
                // With a one-point path, the current position is inserted as the start so that
                // index 1 is the target.
                vectors.Insert(0, MyPos);
            }
            //sprawdz czy punkt ncyllosc wektorwo nie jest wieksze lub rowne
            if (BierzacyPunkt >= vectors.Count)
            {
                BierzacyPunkt = vectors.Count - 1;
            }
            if (BierzacyPunkt <= 1)
            {
                // Index 0 is the path start, which the boss already stands on, so movement always
                // aims at index 1 or later.
                BierzacyPunkt = 1;
            }
            // Bubble throwing runs while walking, independent of attacks. Its ZakonczStrzal resets
            // CzasStrzalu and Status, replacing any attack chosen earlier in this step.
            if (GameGlobal.Licznik_BombelManBombel < MaxBombli)
            {
                LicznikBombla.CurrentValue += Time.deltaTime;
                if (LicznikBombla.IsRedy)
                {

                    // Integer range with an exclusive top, so one to three bubbles.
                    int il = Random.Range(1,4);
                    OverrideDzwiekAtaku = BombelZucany.DzwiekAtaku;
                    PlayAttackAnimation();
                    for (int i = 0; i < il; i++)
                    {
                        Vector3 Pozycja = Vector3.zero;
                        Vector3 LosowyKierunek = Vector3.zero;
                        GetLPK(out Pozycja, out LosowyKierunek);

                        SpawnujPocisk(BombelZucany, Pozycja, LosowyKierunek, true);
                    }
                    ZakonczStrzal();
                    LicznikBombla.CurrentValue = 0;
                }
            }

            if (!PotworScigajacy)
            {
                Vector3 P = Sciezka.vectorPath[BierzacyPunkt];
                P.z = 0;
                Vector3 kier = (P - MyPos).normalized;
                ObrucPotwora(kier);
                // Velocity is the unit direction times the speed stat, so speed is independent of
                // distance to the waypoint.
                kier = kier * Kontroler.Statystyki.Predkosc.FixedWartosc;
                kier.z = 0;
                Cialo.velocity = kier;


                float d = Vector3.Distance(MyPos, P);
                // Reaching a waypoint advances the index and resets the stuck timer; ImStuck below
                // counts time between waypoints.
                if (d < PromienKilizji)
                {
                    BierzacyPunkt++;
                    StuckCurrentTime = 0;
                }

                Animacja.SetFloat("AnBieg", Animacja_Bieg);
                Animacja.SetFloat("Predkosc", 1f);
                ImStuck();
            }
            else
            {
                if (ScigamGracza)
                {
                    Vector3 P = Sciezka.vectorPath[BierzacyPunkt];
                    P.z = 0;
                    Vector3 kier = (P - MyPos).normalized;
                    ObrucPotwora(kier);
                    kier = kier * Kontroler.Statystyki.Predkosc.FixedWartosc;
                    kier.z = 0;
                    // VelTru ramps from 0 to 1 over Tru seconds, so chasing starts slowly after
                    // each stop.
                    Cialo.velocity = kier * VelTru;


                    float d = Vector3.Distance(MyPos, P);
                    if (d <= PromienKilizji)
                    {
                       // gdy dojdziemy do punktu to przejdz do kolejnego i zresetuj czas
                        BierzacyPunkt++;
                        StuckCurrentTime = 0;
                    }
                    Animacja.SetFloat("Predkosc", 1f);
                    
                    ImStuck();
                }
                else
                {
                    Animacja.SetFloat("Predkosc", 0f);
                    Vector3 kier = (PlayerPos - MyPos).normalized;
                    ObrucPotwora(kier);
                    Cialo.velocity = Vector2.zero;
                    // Resetting CuTru restarts the velocity ramp for the next chase.
                    CuTru = 0;
                }
            }
        }
        private void ImStuck()
        {
            // Accumulates while moving along a path and resets only when a waypoint is reached.
            // After StuckMaxTime seconds the path is marked finished and a random one is
            // requested, which helps the boss get free of obstacles.
            StuckCurrentTime += Time.deltaTime;
            if ( StuckCurrentTime >= StuckMaxTime)
            {
                StuckCurrentTime = 0;
                BierzacyPunkt = Sciezka.vectorPath.Count;
                ObslugujSCiezke();
                GameConsole.LogWarrning("Monster Strzlajacy - wychodze ze stacku");
            }
        }
        /// <summary>
        /// Runs on every physics step while Status is Atak, until the chosen attack method or a
        /// missing skill calls ZakonczStrzal.
        /// </summary>
        private void PotworStrzlajacyAtak()
        {

            // SkilBliski routes to ChodzacySkile, and IndexAtaku comes from LosujAtakiBliskie.
            if (SkilBliski)
            {
                if (TypSkila == EMonsterSkillTYpe.BrakAtaku)
                {
                    ZakonczStrzal();
                    return;
                }

                MonsterChozdacySkil Skil = null;
                Skil = ChodzacySkile[IndexAtaku]; 
                if (Skil == null)
                {
                    ZakonczStrzal();
                    return;
                }
                OverrideDzwiekAtaku = Skil.DzwiekAtaku;
                AtakZBliska(Skil);

                return;
            }
            
            
            MonsterSkil skil = null;
            Vector3 PlayerPos = PlayerPosition.position;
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
                // Special skills fire at the position stored when they were chosen, not at the
                // player's current position.
                PlayerPos = PozycjaStrzalu;
            }

            if (skil == null)
            {
                ZakonczStrzal();
                return;
            }
            OverrideDzwiekAtaku = skil.DzwiekAtaku;
            switch (skil.RodzajAtaku)
            {
                case ERodzajAtakuPotwora.Pojedynczy:
                    AtakPojedynczy(skil, PlayerPos);
                    break;
                case ERodzajAtakuPotwora.Potrujny:
                    AtakPotrujny(skil, PlayerPos);
                    break;
                case ERodzajAtakuPotwora.LosowyKierunek:
                    LosowyAtaak(skil, PlayerPos);
                    break;
                case ERodzajAtakuPotwora.CzteryStrony:
                    CzteryStrony(skil, PlayerPos);
                    break;
                case ERodzajAtakuPotwora.OsiemStron:
                    OsiemStron(skil, PlayerPos);
                    break;

                default:
                    break;
            }
        }

        private void PlayAttackAnimation()
        {
            // The sound plays even when the animation is suppressed.
            if (!IgnorujAnimacjeAtaku)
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

        #region wszytskie metody ataku
       
        /// <summary>
        /// Keeps turning toward PozycjaStrzalu on each step. Once aimed, it strikes once and ends
        /// the attack.
        /// </summary>
        private void AtakZBliska(MonsterChozdacySkil _Skil)  // atak z bliska
        {
            Vector3 PlayerPos = PlayerPosition.position;
            PlayerPos.z = 0;
            Vector3 MyPos = Pozycja.position;
            MyPos.z = 0;
            Cialo.velocity = Vector2.zero;  // nie poruszaj sie
            float Dystans = Vector3.Distance(PlayerPos, MyPos);
            Vector3 kierunek = PozycjaStrzalu - MyPos;
            kierunek = kierunek.normalized;
            Vector3 FirePoint = Celownik.position;

            if (_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
            {
                FirePoint = PlayerPos;
            }
            bool strzal = false;

            // celownaie
            if (ObrucPotworaDoStrzalu(kierunek) && !strzal)
            {
                SpawnujAtak(_Skil, FirePoint, kierunek);
                PozycjaStrzalu = PlayerPos;
                PlayAttackAnimation();
                strzal = true;
            }
            // gdy wystrzel, zakoncz strzal
            if (strzal)
            {
                ZakonczStrzal();
            }

        }

        private void SpawnujAtak(MonsterChozdacySkil _Skil, Vector3 _Pozycja, Vector3 _Kierunek)
        {
            // The spawned object is only the visible effect. Damage goes straight to the player
            // below, whether or not the effect touches them.
            GameObject spawnedObject = ObjectPoolManager.CreatePooled(_Skil.Spawner, _Pozycja, Quaternion.identity, EPoolOptions.DontUsePool);
            
            float a = TrudnoscMenager.Instance.ObliczDMGPotwora(_Skil.Obrazenia);

            a += GameHelper.WartoscProcentowaZLiczby(a,Kontroler.Statystyki.ZwiekszenieObrazen.FixedWartosc);
            // The decrease is computed from the already increased value, so equal increase and
            // decrease percentages do not cancel exactly.
            a -= GameHelper.WartoscProcentowaZLiczby(a, Kontroler.Statystyki.ZmniejszenieObrazen.FixedWartosc);

            Event_ApplyDmg ev = new Event_ApplyDmg((int)a, EDamageTYpe.Bezposrednie, EZadajacyObrazenia.Potwor);

            ev.ZadajacyObrazenia = gameObject;

            // Sends OnApplyDamage to the player object and all its children; objects without that
            // method are skipped.
            PlayerControler.Instance.gameObject.BroadcastMessage("OnApplyDamage", ev, SendMessageOptions.DontRequireReceiver);
        }

        private void AtakPojedynczy(MonsterSkil _Skil,Vector3 _Target)  // atak z bliska
        {
            Vector3 PlayerPos = _Target;
            PlayerPos.z = 0;
            Vector3 MyPos = Pozycja.position;
            MyPos.z = 0;
            Cialo.velocity = Vector2.zero;  // nie poruszaj sie
            float Dystans = Vector3.Distance(PlayerPos, MyPos);
            // The shot timer counts down on every step of the attack, including steps spent
            // aiming.
            BierzacyCzasOdstepuAtakuDodatkowego -= Time.deltaTime;
            Vector3 kierunek = PozycjaStrzalu - MyPos;
            kierunek = kierunek.normalized;
            Vector3 FirePoint = Celownik.position;

            if (_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
            {
                FirePoint = PlayerPos;
            }
            bool strzal = false;

            // celownaie
            if (_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
            {
                if (ObrucPotworaDoStrzalu(kierunek))
                {
                    if (BierzacyCzasOdstepuAtakuDodatkowego <= 0 && !strzal)
                    {
                        float dystPierw = Vector3.Distance(PlayerPos, PozycjaStrzalu);
                        // If the player is still within 1.5 units of the last target and more than
                        // 4 units away, the shot aims straight at the player instead of along the
                        // aim direction.
                        if (dystPierw < 1.5f && Dystans > 4)
                        {
                            kierunek = (PlayerPos - MyPos).normalized;
                        }
                        SpawnujPocisk(_Skil, FirePoint, kierunek, true);
                        PozycjaStrzalu = PlayerPos;
                        NumerAtaku++;
                        // With the default 0.3 seconds, a 3-shot burst fires its last shot about
                        // 0.6 seconds after the first.
                        BierzacyCzasOdstepuAtakuDodatkowego = OdstepAtauDodatkowego;
                        PlayAttackAnimation();
                    }
                }
            }
            else
            {
                // Non-projectile types (area, bomb, spawned or thrown objects) fire once when
                // aimed and end the attack.
                if (ObrucPotworaDoStrzalu(kierunek))
                {
                    strzal = true;
                    SpawnujPocisk(_Skil, FirePoint, kierunek, true);
                    PlayAttackAnimation();
                }
            }
            // jezeli jskonczyles zmiane to wroc
            if (NumerAtaku >= AktualnaIloscAtakowDodatkowych || strzal)
            {

                ZakonczStrzal();

            }
        }
        private void AtakPotrujny(MonsterSkil _Skil, Vector3 _Target)  // atak z bliska
        {
            Vector3 PlayerPos = _Target;
            PlayerPos.z = 0;
            Vector3 MyPos = Pozycja.position;
            MyPos.z = 0;
            Cialo.velocity = Vector2.zero;  // nie poruszaj sie
            float Dystans = Vector3.Distance(PlayerPos, MyPos);
            Vector3 kierunek = PozycjaStrzalu - MyPos;
            kierunek = kierunek.normalized;
            Vector3 FirePoint = Celownik.position;
            // The base angle comes from the fire point's rotation, which turns with the boss, not
            // from the direction to the player.
            float Kont = Celownik.rotation.eulerAngles.z;

            if (_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
            {
                FirePoint = PlayerPos;
            }
            bool strzal = false;

            // celownaie
            if (_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
            {
                // Fires three projectiles at the base angle and 15 degrees to each side. Only the
                // centre one shows the casting effect, and the count is set to 1 so the attack
                // ends after this one volley.
                if (ObrucPotworaDoStrzalu(kierunek) && !strzal)
                {


                    Vector3 LosowyKierunek = (Vector3)GameHelper.KierunekZKonta(Kont);

                    Vector3 LosowyKierunekLewo = (Vector3)GameHelper.KierunekZKonta(Kont - 15);
                    Vector3 LosowyKierunekPrawo = (Vector3)GameHelper.KierunekZKonta(Kont + 15);
                    SpawnujPocisk(_Skil, FirePoint, LosowyKierunekLewo, false);
                    SpawnujPocisk(_Skil, FirePoint, LosowyKierunek, true);
                    SpawnujPocisk(_Skil, FirePoint, LosowyKierunekPrawo, false);
                    PlayAttackAnimation();
                    NumerAtaku++;
                    AktualnaIloscAtakowDodatkowych = 1;
                }
            }
            else
            {
                if (ObrucPotworaDoStrzalu(kierunek))
                {
                    strzal = true;
                    SpawnujPocisk(_Skil, FirePoint, kierunek, true);
                    PlayAttackAnimation();
                }
            }
            if (NumerAtaku >= AktualnaIloscAtakowDodatkowych || strzal)
            {
                ZakonczStrzal();
            }
        }

        /// <summary>
        /// Fires a burst like AtakPojedynczy; when a projectile burst ends, one more projectile
        /// goes in a random direction.
        /// </summary>
        private void LosowyAtaak(MonsterSkil _Skil, Vector3 _Target)  // atak z bliska
        {
            Vector3 PlayerPos = _Target;
            PlayerPos.z = 0;
            Vector3 MyPos = Pozycja.position;
            MyPos.z = 0;
            Cialo.velocity = Vector2.zero;  // nie poruszaj sie
            float Dystans = Vector3.Distance(PlayerPos, MyPos);
            BierzacyCzasOdstepuAtakuDodatkowego -= Time.deltaTime;
            Vector3 kierunek = PozycjaStrzalu - MyPos;
            kierunek = kierunek.normalized;
            Vector3 FirePoint = Celownik.position;

            if (_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
            {
                FirePoint = PlayerPos;
            }


            bool strzal = false;
            // celownaie
            if (_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
            {
                if (ObrucPotworaDoStrzalu(kierunek))
                {
                    if (BierzacyCzasOdstepuAtakuDodatkowego <= 0 && !strzal)
                    {
                        float dystPierw = Vector3.Distance(PlayerPos, PozycjaStrzalu);
                        if (dystPierw < 1.5f && Dystans > 4)
                        {
                            kierunek = (PlayerPos - MyPos).normalized;
                        }
                        SpawnujPocisk(_Skil, FirePoint, kierunek, true);
                        PozycjaStrzalu = PlayerPos;
                        NumerAtaku++;
                        BierzacyCzasOdstepuAtakuDodatkowego = OdstepAtauDodatkowego;
                        PlayAttackAnimation();
                    }
                }
            }
            else
            {
                if (ObrucPotworaDoStrzalu(kierunek))
                {
                    strzal = true;
                    SpawnujPocisk(_Skil, FirePoint, kierunek, true);
                    PlayAttackAnimation();
                }
            }
            if (NumerAtaku >= AktualnaIloscAtakowDodatkowych || strzal)
            {

                if (!strzal)
                {
                    Vector3 LosowyKierunek = (Vector3)GameHelper.LosowyKierunek360();
                    SpawnujPocisk(_Skil, FirePoint, LosowyKierunek,false);
                }
                ZakonczStrzal();

            }
        }
        private void CzteryStrony(MonsterSkil _Skil, Vector3 _Target)  // atak z bliska
        {
            Vector3 PlayerPos = _Target;
            PlayerPos.z = 0;
            Vector3 MyPos = Pozycja.position;
            MyPos.z = 0;
            Cialo.velocity = Vector2.zero;  // nie poruszaj sie
            float Dystans = Vector3.Distance(PlayerPos, MyPos);
            Vector3 kierunek = PozycjaStrzalu - MyPos;
            kierunek = kierunek.normalized;
            Vector3 FirePoint = Celownik.position;
            // Ring radius is measured before FirePoint can be moved to the player, so ring shots
            // always start at the fire point's distance around the boss.
            float KotFire = Vector3.Distance(FirePoint, MyPos);
            float Kont = Celownik.rotation.eulerAngles.z;

            if (_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
            {
                FirePoint = PlayerPos;
            }


            bool strzal = false;
            // celownaie
            if (_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
            {
                // Four projectiles at 90-degree steps, each starting on the ring and moving
                // outward; only the one at minus 90 degrees shows the casting effect.
                if (ObrucPotworaDoStrzalu(kierunek) && !strzal)
                {

                    Vector3 LosowyKierunek = (Vector3)GameHelper.KierunekZKonta(Kont);
                    Vector3 LosowyKierunek180 = (Vector3)GameHelper.KierunekZKonta(Kont + 180);
                    Vector3 LosowyKierunek90P = (Vector3)GameHelper.KierunekZKonta(Kont - 90);
                    Vector3 LosowyKierunek90Q = (Vector3)GameHelper.KierunekZKonta(Kont + 90);

                    SpawnujPocisk(_Skil, MyPos + KotFire * LosowyKierunek, LosowyKierunek, false);
                    SpawnujPocisk(_Skil, MyPos + KotFire * LosowyKierunek180, LosowyKierunek180, false);
                    SpawnujPocisk(_Skil, MyPos + KotFire * LosowyKierunek90P, LosowyKierunek90P, true);
                    SpawnujPocisk(_Skil, MyPos + KotFire * LosowyKierunek90Q, LosowyKierunek90Q, false);
               

                    PlayAttackAnimation();
                    NumerAtaku++;
                    AktualnaIloscAtakowDodatkowych = 1;
                }
            }
            else
            {
                if (ObrucPotworaDoStrzalu(kierunek))
                {
                    strzal = true;
                    SpawnujPocisk(_Skil, FirePoint, kierunek, true);
                    PlayAttackAnimation();
                }
            }
            if (NumerAtaku >= AktualnaIloscAtakowDodatkowych || strzal)
            {
                ZakonczStrzal();
            }
        }
        private void OsiemStron(MonsterSkil _Skil, Vector3 _Target)  // atak z bliska
        {
            Vector3 PlayerPos = _Target;
            PlayerPos.z = 0;
            Vector3 MyPos = Pozycja.position;
            MyPos.z = 0;
            Cialo.velocity = Vector2.zero;  // nie poruszaj sie
            float Dystans = Vector3.Distance(PlayerPos, MyPos);
            Vector3 kierunek = PozycjaStrzalu - MyPos;
            kierunek = kierunek.normalized;
            Vector3 FirePoint = Celownik.position;
            float KotFire = Vector3.Distance(FirePoint, MyPos);
            float Kont = Celownik.rotation.eulerAngles.z;

            if (_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
            {
                FirePoint = PlayerPos;
            }


            bool strzal = false;
            // celownaie
            if (_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
            {
                // Eight projectiles at 45-degree steps; the cardinal four match CzteryStrony and
                // four diagonals are added.
                if (ObrucPotworaDoStrzalu(kierunek) && !strzal)
                {

                    Vector3 LosowyKierunek = (Vector3)GameHelper.KierunekZKonta(Kont);
                    Vector3 LosowyKierunek180 = (Vector3)GameHelper.KierunekZKonta(Kont + 180);

                    Vector3 LosowyKierunek90P = (Vector3)GameHelper.KierunekZKonta(Kont - 90);
                    Vector3 LosowyKierunek90Q = (Vector3)GameHelper.KierunekZKonta(Kont + 90);


                    SpawnujPocisk(_Skil, MyPos + KotFire * LosowyKierunek, LosowyKierunek, false);
                    SpawnujPocisk(_Skil, MyPos + KotFire * LosowyKierunek180, LosowyKierunek180, false);
                    SpawnujPocisk(_Skil, MyPos + KotFire * LosowyKierunek90P, LosowyKierunek90P, true);
                    SpawnujPocisk(_Skil, MyPos + KotFire * LosowyKierunek90Q, LosowyKierunek90Q, false);

                    Vector3 LosowyKierunek45P = (Vector3)GameHelper.KierunekZKonta(Kont + 45);
                    Vector3 LosowyKierunek45Q = (Vector3)GameHelper.KierunekZKonta(Kont + 135);

                    Vector3 LosowyKierunek45P1 = (Vector3)GameHelper.KierunekZKonta(Kont - 45);
                    Vector3 LosowyKierunek45Q1 = (Vector3)GameHelper.KierunekZKonta(Kont - 135);


                    SpawnujPocisk(_Skil, MyPos + KotFire * LosowyKierunek45P, LosowyKierunek45P, false);
                    SpawnujPocisk(_Skil, MyPos + KotFire * LosowyKierunek45Q, LosowyKierunek45Q, false);
                    SpawnujPocisk(_Skil, MyPos + KotFire * LosowyKierunek45P1, LosowyKierunek45P1, false);
                    SpawnujPocisk(_Skil, MyPos + KotFire * LosowyKierunek45Q1, LosowyKierunek45Q1, false);

                    PlayAttackAnimation();
                    NumerAtaku++;
                    AktualnaIloscAtakowDodatkowych = 1;
                }

            }
            else
            {
                if (ObrucPotworaDoStrzalu(kierunek))
                {
                    strzal = true;
                    SpawnujPocisk(_Skil, FirePoint, kierunek, true);
                    PlayAttackAnimation();
                }
            }
            if (NumerAtaku >= AktualnaIloscAtakowDodatkowych || strzal)
            {
                ZakonczStrzal();
            }
        }
        #endregion

        /// <summary>
        /// Common exit from an attack. CzasStrzalu restarts the delay before the next attack,
        /// Status returns to walking, or to standing for a boss that only stands, and all
        /// per-attack overrides are cleared.
        /// </summary>
        private void ZakonczStrzal()
        {
            CzasStrzalu = 0;
            if (!BossTylkoStoi)
            {
               Status = EPotworStatus.Chodzenie;
            }
            else
            {
                Status = EPotworStatus.Stanie;
            }
            
            BierzacyCzasOdstepuAtakuDodatkowego = 0;

            // skasuj wszytskie czase iopcje zwiazane z animacja
            Animacja_Atak = 0;
           
            OverrideDzwiekAtaku = null;
            IgnorujObrutAtaku = false;
            IgnorujAnimacjeAtaku = false;
            SkilBliski = false;
        }
        #endregion

        #region metdoy spawanujace phoski            
        private GameObject SpawnujPocisk(MonsterSkil _Skil, Vector3 _Pozycja, Vector3 _Kierunek, bool _PokazZucanieCzaru )
        {
            Vector3 poz = _Pozycja;
            // Depth comes from ZMenager's random z, while x and y come from the given position.
            poz.z = ZMenager.Instance.Z_Random;
            GameObject spawnedObject = ObjectPoolManager.CreatePooled(_Skil.Spawner, poz, Quaternion.identity, EPoolOptions.DontUsePool);

            // ustawienie ID spawnera potwora bo inaczej gracz dostaje zrodzone obrazenia od siebie

            float Dmg = TrudnoscMenager.Instance.ObliczDMGPotwora(_Skil.Obrazenia);
            // Minimum damage is only handed to area and bomb effects; projectiles get Dmg alone.
            float DmgMin = TrudnoscMenager.Instance.ObliczDMGMinimalnePotwora(_Skil.ObrazeniaMinimalne);

            Dmg += GameHelper.WartoscProcentowaZLiczby(Dmg, Kontroler.Statystyki.ZwiekszenieObrazen.FixedWartosc);
            Dmg -= GameHelper.WartoscProcentowaZLiczby(Dmg, Kontroler.Statystyki.ZmniejszenieObrazen.FixedWartosc);


            DmgMin += GameHelper.WartoscProcentowaZLiczby(DmgMin, Kontroler.Statystyki.ZwiekszenieObrazen.FixedWartosc);
            DmgMin -= GameHelper.WartoscProcentowaZLiczby(DmgMin, Kontroler.Statystyki.ZmniejszenieObrazen.FixedWartosc);
            // Both values are raised to at least 1 after the modifiers, so no spawned attack deals
            // less than 1.
            if (Dmg < 1)
                Dmg = 1;
            if (DmgMin < 1)
                DmgMin = 1;
            switch (_Skil.TypAtaku)
            {
                case EPotworTypAtaku.PociskZwykly:
                    MonsterBolt m = spawnedObject.GetComponent<MonsterBolt>();
                    m.Kierunek = _Kierunek;
                    m.Spawner = gameObject;
                    m.Obrazenia = Dmg;
                    break;
                case EPotworTypAtaku.PociskSpecjalny:
                    MonsterBolt m1 = spawnedObject.GetComponent<MonsterBolt>();
                    m1.Kierunek = _Kierunek;
                    m1.Spawner = gameObject;
                    m1.Obrazenia = Dmg;
                    break;
                case EPotworTypAtaku.AoeZwykle:
                    MonsterAoe m2 = spawnedObject.GetComponent<MonsterAoe>();
                    m2.Spawner = gameObject;
                    m2.Obrazenia = Dmg;
                    m2.MinimalneObrazenia = DmgMin;
                    break;
                case EPotworTypAtaku.BombaZwykla:
                    MonsterBomb m3 = spawnedObject.GetComponent<MonsterBomb>();
                    m3.Spawner = gameObject;
                    m3.Obrazenia = Dmg;
                    m3.MinimalneObrazenia = DmgMin;
                    break;
                // Spawned objects get no damage or owner data.
                case EPotworTypAtaku.SpawnObiektu:
                    break;
                case EPotworTypAtaku.ElementZucany:
                    MonsterElementZucany el = spawnedObject.GetComponent<MonsterElementZucany>();
                    el.Kierunek = _Kierunek;
                    break;
                default:
                    break;
            }
            if (_PokazZucanieCzaru)
            {
                // All casting effect components get the boss as Obiekt and are told not to target
                // the player.
                Specjalne.ZucanieCzaru[] czary = spawnedObject.GetComponents<Specjalne.ZucanieCzaru>();
                if (czary != null && czary.Length > 0)
                {
                    for (int i = 0; i < czary.Length; i++)
                {
                    czary[i].Obiekt = gameObject;
                    czary[i].ZucajNaGraczu = false;
                }
                }
                
            }
   
            return spawnedObject;
        }
        #endregion

        #region metdoy odbierania Damage
        /// <summary>
        /// Subtracts the value WartoscProcentowaZLiczby returns for RedukcjaObrazen, then the
        /// armor. For example, if that value is 10 from 50 damage, 40 remains; with armor 45 the
        /// result is -5, which becomes 1. With armor 40 the result is exactly 0, which stays 0.
        /// </summary>
        int RedukujObrazenia(float _Dmg) // zwraca info ile wyniesie redukcja obrazen
        {
            float redukcjaProcent = GameHelper.WartoscProcentowaZLiczby(_Dmg, Kontroler.Statystyki.RedukcjaObrazen.FixedWartosc);

            float redukcja = _Dmg - redukcjaProcent;
            float RedukcjaPancerza = redukcja - Kontroler.Statystyki.Pancerz.FixedWartosc;
            if (RedukcjaPancerza < 0)
            {
                RedukcjaPancerza = 1;
            }

            return (int)(RedukcjaPancerza);
        }
        public void OnApplyDamage(Event_ApplyDmg _Dmg)   //event wywoljawany na potworze ktory przyjmuje obrazenia
        {
            if (!IsAlive) return;
            if (!IsActive)
            {
                // A hit from outside activation range wakes the boss the same way proximity does.
                AutoActivate();
            }

            // Phase reactions run before the IgnorujAtakiGracza check, so they happen even for
            // hits that deal no damage.
            if (IsFaza(1))
            {
                bool Szansa = GameHelper.SzansaProcentowa(SzansaNaPlame);
                if (Szansa && _Dmg.KtoZadaalObrazenia == EZadajacyObrazenia.Gracz)
                {
                    int il = Random.Range(1, 4);
                    OverrideDzwiekAtaku = PlamaSpolajniajaca.DzwiekAtaku;
                    PlayAttackAnimation();
                    for (int i = 0; i < il; i++)
                    {
                        Vector3 Pozycja = Vector3.zero;
                        Vector3 LosowyKierunek = Vector3.zero;
                        GetLPK(out Pozycja, out LosowyKierunek);

                        SpawnujPocisk(PlamaSpolajniajaca, Pozycja, LosowyKierunek, true);
                    }
                    ZakonczStrzal();
                }

            }

            if (IsFaza(2) && _Dmg.KtoZadaalObrazenia != EZadajacyObrazenia.Gracz)
            {
                // Integer range with an exclusive top, so phase 2 answers damage from sources
                // other than the player with one to five puddles.
                int il = Random.Range(1, 6);
                OverrideDzwiekAtaku = PlamaSpolajniajaca.DzwiekAtaku;
                PlayAttackAnimation();
                for (int i = 0; i < il; i++)
                {
                    Vector3 Pozycja = Vector3.zero;
                    Vector3 LosowyKierunek = Vector3.zero;
                    GetLPK(out Pozycja, out LosowyKierunek);

                    SpawnujPocisk(PlamaSpolajniajaca, Pozycja, LosowyKierunek, true);
                }
                ZakonczStrzal();
            }

            if (IgnorujAtakiGracza)
            {
                if (_Dmg.KtoZadaalObrazenia == EZadajacyObrazenia.Gracz)
                {
                    return;
                }
            }

            // Only direct damage counts as a hit for the AI; time-based damage still hurts but
            // does not trigger retaliation.
            if (_Dmg.TypObrazen == EDamageTYpe.Bezposrednie)
            {
                Dostalem = true;
            } 

            GameEvents.Broadcast<GameObject, Event_ApplyDmg>("Event_OnEnemyTakeDamage", gameObject, _Dmg);
     
            int obrazeniaPrzemyslone = (int)_Dmg.Obrazenia;
            if (_Dmg.ObrazeniaProcentowe)
            {
                // Percentage damage is taken from current health, not maximum, so repeated
                // percentage hits shrink as health falls.
                obrazeniaPrzemyslone = (int)GameHelper.WartoscProcentowaZLiczby(Kontroler.Statystyki.WartoscZycia, _Dmg.Obrazenia);
            }

            obrazeniaPrzemyslone = RedukujObrazenia(obrazeniaPrzemyslone);


            //zadej obrazenia
            Kontroler.Statystyki.WartoscZycia = Kontroler.Statystyki.WartoscZycia - obrazeniaPrzemyslone;


            //wysiwietl obrazenia
            if (_Dmg.IsCritical)
            {
                // Critical hits show a translated label, followed by the damage after reduction.
                LevelGui.LevelGUI.Instance.WyswietlTextCue(LangMenager.Instance.GetLangString("s_critical") + " " + obrazeniaPrzemyslone.ToString(), 2, transform.position,EGuiColorTextCue.CriticalZadany);
            }
            else
            {
                LevelGui.LevelGUI.Instance.WyswietlTextCue(obrazeniaPrzemyslone.ToString(), transform.position, EGuiColorTextCue.ObrazeniaZadane);
            }




            //sprawdz czy dalej zyje!
            if (Kontroler.Statystyki.WartoscZycia <= 0)
            {
                IsAlive = false;
                // The object is destroyed immediately, but the rest of this call still uses
                // Pozycja and Render for the corpse, sounds and blood.
                ObjectPoolManager.DestroyPooled(gameObject, EPoolOptions.DontUsePool);

                if (Zwloki != null && Zwloki.Length > 0)
                {
                    int ID = Random.Range(0, Zwloki.Length);
                    // col
                    Color col = new Color(0.5f, 0.5f, 0.5f, 1);
                    BloodMenager.Instance.SpawnZwlokPotwora(Pozycja.position, Zwloki, ESortingLayer.Zwloki, Render.bounds, Pozycja.localScale.x, Pozycja.rotation.eulerAngles, col,false);
                }
            }

            if (IsAlive)
            {
                // Hurt sounds are spaced at least ODS seconds apart; hits in between are silent.
                if (OdstepDzwiekuDostania >= ODS)
                {
                    GameSounds.PlaySound(DzwiekiiDostania, Pozycja.position);
                    OdstepDzwiekuDostania = 0;
                }

                if (KrewDostania != null && KrewDostania.Length > 0)
                {
                    int ID = Random.Range(0, KrewDostania.Length);
                    TypBrudu Typ = KrewDostania[ID];
                    bool Dozwolony = GameHelper.SzansaProcentowa(Typ.SzansaNaSpawnBrudu);
                    if (_Dmg.TypObrazen == EDamageTYpe.Czasowe)
                    {
                        Dozwolony = false;
                    }
                    if (Dozwolony)
                    {
                        float Skala = Typ.CalculateScale(Render.bounds.size.x * Pozycja.localScale.x);
                        BloodMenager.Instance.SpawnujBrud(Pozycja.position, Typ.ZestawBrudu, Typ.TypBrudSpawnera, Typ.WarstwaBrudu, Skala, Typ.NiszPoczasie);
                    }
                }


            } else // bos nei zyje przeszukaj mape i znajdz miejsce spawnu portalu
            {

                // Death handling: portal, blood, then the boss fight flag, HP bar and win flag are
                // updated and two achievement counters are increased.
                GameSounds.PlaySound(DzwiekiGiniecia, Pozycja.position);
                SpawnujPortal();
                if (KrewGiniecia != null && KrewGiniecia.Length > 0)
                {
                    int ID = Random.Range(0, KrewGiniecia.Length);
                    TypBrudu Typ = KrewGiniecia[ID];
                    float Skala = Typ.CalculateScale(Render.bounds.size.x * Pozycja.localScale.x);
                    BloodMenager.Instance.SpawnujBrud(Pozycja.position, Typ.ZestawBrudu, Typ.TypBrudSpawnera, Typ.WarstwaBrudu, Skala);
                }
                PlayerControler.Instance.IsBossFight = false;
                AktywnyPasekHP = false;
                LevelGui.LevelNewGUIControler.Instance.DestroyPasekHpBosa();
                PlayerControler.Instance.BossWinner = true;
                AchievementsSystem.Instance.NauczAchievement("licznik_zabicia_bosa", 1);
                AchievementsSystem.Instance.NauczAchievement("bos_bombel_man_smierc", 1);
            }
        }
        #endregion

        #region metody odpowiedzalne za aktywacje
        /// <summary>
        /// Broadcasts the boss death, removes the listener added in Awake and returns tracked
        /// spawned objects to the pool.
        /// </summary>
        void OnPrepareDestroy()
        {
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
        private void Event_IsBossOnMap(Event_BossOnMap _Value)
        {
            // Answers an Event_IsBossOnMap query by writing this boss into the event object.
            _Value.Boss = gameObject;
        }
        private void KalkulujSkale()
        {
            CircleCollider2D c = gameObject.GetComponent<CircleCollider2D>();
            float Sr = c.radius;
            Vector3 Scale = Pozycja.localScale;
            // Collision radius in world units plus a 0.2 margin; for example, radius 0.5 at scale
            // 1.2 gives 0.8.
            PromienKilizji = Sr * Scale.x + 0.2f;
        }
        void AutoActivate()
        {
            // Same result as the proximity activation in FixedUpdate, but started by damage.
            IsActive = true;
            if (!BossTylkoStoi)
            {
                Status = EPotworStatus.Chodzenie;
            }
            else
            {
                Status = EPotworStatus.Stanie;
            }
            MusicPlayer music = FindObjectOfType<MusicPlayer>();
            if (music != null)
            {
                music.PlayeBossMusic();
            }

        }
        #endregion

        #region metdoy wywoliwane przez unity
        private void Awake()  // takie jak inicjualizacja itd
        {
            // NazwaBosa must hold a language key at this point; after this line it holds display
            // text.
            NazwaBosa = LangMenager.Instance.GetLangString(NazwaBosa);
            if (ObiektyWyspawnowane == null)
            {
                ObiektyWyspawnowane = new List<GameObject>();
            }
            GameEvents.AddListener<Event_BossOnMap>("Event_IsBossOnMap", Event_IsBossOnMap);
            // Pozycja must be set before KalkulujSkale, which reads its localScale.
            Pozycja = transform;
            PathSeeker = gameObject.GetComponent<Seeker>();
            Graf = LevelGenerator.Instance.GrafKolizji;
            PlayerPosition = PlayerControler.Instance.transform;
            GraczKontroler = PlayerControler.Instance;

            KalkulujSkale();
            // Status starts at Stanie; activation later changes it.
            Status = EPotworStatus.Stanie;
            GameGlobal.ResetLicznikow();
            
        }

        private void Start()
        {
            // Needs LevelGenerator's map to exist already, as in Awake.
            PokujBosa = GameMapHelper.FindRoom(LevelGenerator.Instance.GameMap, transform.position);
       
            // The first random path is requested here so a path may be ready before activation.
            SzukajSCiezkeRandom();
            // Stats are reset from StartoweStatystyki before any damage or phase check can read
            // them.
            Kontroler.Statystyki.Reset(StartoweStatystyki);
            LosujCzasStania();
            LosujCzasChodzenia();
            KontStartowy.UstawKont(transform);

        }

        private void Update()
        {
            // All timers advance only after activation, so an idle boss attacks immediately if
            // CzasStrzalu conditions are met at start.
            if (IsActive)
            {
                CzasStrzalu += Time.deltaTime;
                BierzacyCzas += Time.deltaTime;
                OdstepDzwiekuDostania += Time.deltaTime;
                if (PotworScigajacy)
                {
                    AktualnyCzasSzukaniaSciezki+= Time.deltaTime;
                    CuTru += Time.deltaTime;
                    // VelTru is the fraction of full speed; for example, 0.25 seconds into a
                    // 0.5-second ramp gives 0.5.
                    VelTru = CuTru / Tru;
                    if (VelTru > 1)
                    {
                        VelTru = 1;
                    }
                }

                if (PostawaAgresywna)
                {
                    BierzacyCzasAgresywny += Time.deltaTime;
                }
                else
                {
                    // Resetting here means every new aggressive period gets the full
                    // CzasAgresywny.
                    BierzacyCzasAgresywny = 0;
                }
            }
          }
        /// <summary>
        /// Seconds since chase movement last stopped, reset when the boss stands facing the player.
        /// </summary>
        private float CuTru;
        /// <summary>
        /// Velocity multiplier between 0 and 1 derived from CuTru in Update.
        /// </summary>
        private float VelTru;
        /// <summary>
        /// Set when a close strike is chosen and cleared by ZakonczStrzal; routes
        /// PotworStrzlajacyAtak to ChodzacySkile.
        /// </summary>
        private bool SkilBliski; // atak z bliska
        private void FixedUpdate()
        {
            // Outside a boss fight the boss does nothing at all: no AI, no activation and no HP
            // bar.
            if (GraczKontroler.IsBossFight == true)
            {
            if (IsActive)
            {
                ALPotworStrzelajacy();
                // The bar is created once with the maximum health and then updated with current
                // health on every physics step.
                if (!AktywnyPasekHP)
                {
                    AktywnyPasekHP = true;
                    LevelGui.LevelNewGUIControler.Instance.UtwurzPasekHpBosa(NazwaBosa, (int)Kontroler.Statystyki.Zycie.FixedWartosc, Kontroler.Statystyki.WartoscZycia);
                }
                if (AktywnyPasekHP)
                {
                    LevelGui.LevelNewGUIControler.Instance.UpdatePasekHpBosa(Kontroler.Statystyki.WartoscZycia );
                }
            }
            else // czekaj na aktiwnowacje
            {
                // czy gracz jest wysdtarczajaco blisko zeby aktywowac potwora
                Vector3 PlayerPos = PlayerPosition.position;
                PlayerPos.z = 0;
                Vector3 MyPos = Pozycja.position;
                MyPos.z = 0;
                float Dystans = Vector3.Distance(PlayerPos, MyPos);
                // Activation uses a fixed 8 units, not DystansAktywacji.
                if (Dystans < 8)
                {
                    IsActive = true;
                    if (!BossTylkoStoi)
                    {
                        Status = EPotworStatus.Chodzenie;
                    }
                    else
                    {
                        Status = EPotworStatus.Stanie;
                    }
               
                    MusicPlayer music = FindObjectOfType<MusicPlayer>();
                    if (music != null)
                    {
                        music.PlayeBossMusic();
                    }
                }
            }
            }
        }
#endregion 
    }
}

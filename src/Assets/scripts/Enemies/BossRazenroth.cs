/*
 * Runs a boss that copies the player's look and spells. It stays dormant until the player comes
 * within 18 units or hits it, then takes the player's sprites, animator controller and two spell
 * items as spawners for its first two basic skills. Each physics step while active,
 * ALPotworStrzelajacy refreshes the HP phase and runs the standing, walking or attacking handler
 * chosen by Status. Seeker path requests finish later in OnPathComplete, coordinated through
 * SkanujeSciezke and BierzacyPunkt. The Losuj methods pick weighted skills and burst sizes, and
 * the attack methods fire across steps until ZakonczStrzal. Update advances timers, and
 * OnApplyDamage applies hits, death, sounds and blood.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Enemies
{
    /// <summary>
    /// Potwor czarujacy - sam zaczarowuje igrzysiko
    /// </summary>
    public class BossRazenroth : MonoBehaviour
    {
        #region Vars 

        /// <summary>
        /// Added to PromienKilizji to give the close-range distance MinDystans used in chase mode.
        /// A PromienKilizji of 0.43 gives 0.43 + 0.29 = 0.72 units.
        /// </summary>
        private const float STALA_GRACZA = 0.29f;
       
        /// <summary>
        /// NormalneChodzenie reads this. Glupi keeps the boss wandering and switches aggression
        /// off. Standardowy lets aggression lapse after CzasAgresywny. Agresywny turns aggression
        /// on whenever a regular shot starts.
        /// </summary>
        public EAgresywnosc Agresywnosc; //potwor ktory zaczaroweuje jest zawsze agresywny
        /// <summary>
        /// Copied into the live statistics by Kontroler.Statystyki.Reset in Start, so edits to
        /// these values take effect only on spawn.
        /// </summary>
        public EnemyDefaultStats StartoweStatystyki; // zainicjalizowane statystyki
        /// <summary>
        /// Holds the live statistics the boss reads every step: current and maximum HP, speed,
        /// attack intervals, counterattack chance, damage modifiers, percentage reduction and
        /// armor.
        /// </summary>
        public MonsterStatisticController Kontroler; // statystyki
        public Transform AnimacjaTransform; // transform animacji 
        public Rigidbody2D Cialo; //rigidbody postaui
        public Seeker PathSeeker; //pathfiningowiec
        /// <summary>
        /// Aiming point for projectiles. Its distance from the body is the spawn radius of the ring
        /// attacks, and its z rotation is the base angle of the spread and ring attacks.
        /// </summary>
        public Transform Celownik; // transfrom celownika z ktrego sa strzlaney bolty
        /// <summary>
        /// AnimacjaGlobalna, Animacja, AnimacjaGlowy and AnimacjaNaramow all receive the same Speed
        /// value, 1 while walking along a path and 0 otherwise, so the body parts stay in step.
        /// </summary>
        public Animator AnimacjaGlobalna; //animacja cialo - obracanie sie animacji 
        /// <summary>
        /// Besides Speed, this animator receives the Strzal trigger and the leg and arm type
        /// floats. KlonujGracza replaces its controller with the one of the player's character.
        /// </summary>
        public Animator Animacja; //animacja caloego stworka
        public Animator AnimacjaGlowy; //animacja glowy - bedzie sie patrzol z animacja poruszania
        public Animator AnimacjaNaramow; //animacja naramow - bejdzie sie paztlo z animacja poruszania
        /// <summary>
        /// These seven body-part renderers are overwritten in KlonujGracza, partly from the
        /// character defaults and partly from the player's live renderers.
        /// </summary>
        public SpriteRenderer SpriteNogi; //sprite nog
        public SpriteRenderer SpriteZbroja; //sprite ciala
        public SpriteRenderer SpriteGlowa; //sprite glowy
        public SpriteRenderer SpritePeleryna; //sprite peleryny
        public SpriteRenderer SpriteCzapka; //sprite czapki
        public SpriteRenderer SpriteNaramienniki; // sprite naramniokw
        public SpriteRenderer SpriteCien; //sprite cienia
        /// <summary>
        /// Its bounds size the corpse and the blood decals spawned in OnApplyDamage.
        /// </summary>
        public SpriteRenderer Render; //r4ender postac
        /// <summary>
        /// Spawned by SpawnujPortal at the centre of the boss fight room. A null value makes that
        /// method do nothing.
        /// </summary>
        public GameObject Portal; //objekt portalu ktory sie pownoiwe
       
        /// <summary>
        /// Skips the timed switch from walking to standing in NormalneChodzenie, so the boss keeps
        /// moving between attacks.
        /// </summary>
        [Tooltip("TRUE - boss czaly zcas chodzi i nie stoi")]
        public bool BossTylkoChodzi;
        /// <summary>
        /// Blocks every switch from standing to walking, and makes ZakonczStrzal return the boss to
        /// standing after an attack.
        /// </summary>
        [Tooltip("TRUE - boss czaly czas stoi i sie nei rusza")]
        public bool BossTylkoStoi;
        /// <summary>
        /// When set, a hit taken while standing clears Dostalem without starting an attack.
        /// </summary>
        [Tooltip("TRUE - boss nie atakuje gdy dostaje")]
        public bool BossTylkoStoiIgnoreDostania;
        /// <summary>
        /// Only damage whose KtoZadaalObrazenia is Gracz is dropped. The check runs after the hit
        /// has already woken the boss.
        /// </summary>
        [Tooltip("TRUE - boss ignoruje ataki garcza")]
        public bool IgnorujAtakiGracza;

        /// <summary>
        /// Applied to the transform through UstawKont at the end of Start.
        /// </summary>
        [Tooltip("Kont startowy z jakim zaczyna boss")]
        public ElementKont KontStartowy;
        /// <summary>
        /// Its FazyHp list holds integer HP percentages. SterujFazomBosa turns each one crossed
        /// into a phase number.
        /// </summary>
        [Tooltip("Fazy Hp tego bosa")]
        public BossHpPhase FazyHP;

        //statustyki specyficzne dal potwora 
        public string NazwaBosa = "Lepper";
        #region Statystki

        //czas stania widoczny w kkonslu debugu
        private float AktualnyCzasStania = 1f;
        //czas chodzenia widoczny w konsulu debugu 
        private float AktualnyCzasChdzenia = 1f;
        //czas przez jaki stoi
        public Vector2 CzasStania = new Vector2(2f, 3f);
        //crzas przez jaki chdozi
        public Vector2 CzasChodzenia = new Vector2(8f, 15f);

        //dystans na jaki zaczyna widziec gracza
        public float DystansAktywacji = 15f;
        //dystans z jakiego poteow zaczyna strzlac
        public float DystansStrzalu = 9f;
        //dystanas do jakiego zblizy sie purtwo 
        public float DystansZblirzenia = 6f;
        //dystans z jakiego potwory kontryju atakuja gracza
        public float DystansKontrataku = 4f;
        //promien na jaki uznaje ze doszedl do punktu nav mesha
        public float PromienKilizji = 0.43f;
        //szybkosc obrotu w kierunku w gracza
        public float SzybkoscObrotu = 0.04f;
        //szbkosc obrotu do strzaly przed atakiem 
        public float SzybkoscStrzalu = 0.2f;
        //szanasa na ystrzlanie kontra 
        public float SznsaNaOddanieCiosu = 50f;
        //szanasy na uycie skila zamiast noramlnego ataku
        public float SzansaNaAtakAlternatywny = 20f;
        //szansa na wystrzlenie kilku bolco z miejsca co mamy w statce dodakwaju
        public float SzansaNaKilkaAtakow = 30f;
        //szansa na oddawanie wieosu poniewaz w ciełą chełusz cos choie 
        public float SzansaNaKilkaAtakowOminiecie = 20f;
        //ilsoc atako jaka moze oddac potowr kilka atakow
        public Vector2 IloscAtakowDodatkowych = new Vector2(2f, 5f);
        //czas w jakim agresywny 
        public float CzasAgresywny = 25f;
        #endregion

        //Lista wyspawnowanyvh obiektow
        List<GameObject> ObiektyWyspawnowane = new List<GameObject>();

        //flaga czy zyje
        private bool IsAlive = true;
        //miejsce do ktorego ma wystrzlic czar
        private Vector3 PozycjaStrzalu = Vector3.zero;
        //ataki noramalne i alternatywne potwora
        public MonsterSkil[] SkilePostawowe;
        /// <summary>
        /// Chosen instead of SkilePostawowe only when UzyjAlternatywnychSkili is set, the
        /// percentage roll in LosujAtaki succeeds and the array is not empty.
        /// </summary>
        public MonsterSkil[] SkileAlternatywne;

        //////czarue skilsy chodzace 
        public MonsterChozdacySkil[] ChodzacySkile;
        //czy potwor ma ganic gracza
        public bool PotworScigajacy;
        //czs po jakim chozi szukac sciezki na gracza
        private float AktualnyCzasSzukaniaSciezki;
        /// <summary>
        /// In chase mode, a forced path to the player is requested at most once per this many
        /// seconds. AktualnyCzasSzukaniaSciezki in Update keeps the time.
        /// </summary>
        private float CzasSzukaniaSciezki = 1.1f;

        /// <summary>
        /// CuTru counts seconds since chase movement last stopped, and VelTru is CuTru divided by
        /// Tru, capped at 1. Chase velocity is multiplied by VelTru. With Tru at 0.5 the boss
        /// reaches half speed after 0.25 s and full speed after 0.5 s.
        /// </summary>
        private float CuTru;
        private float VelTru;
        private float Tru = 0.5f;
        //pozycja natsanie gracza
        private Vector3 PozycjaGraczaPrzedSciganiem = Vector3.zero;
        //czy skli jest delkiem gracza
        private bool SkilBliski;

        //jaka ilosc atakow dodatkowych
        private int AktualnaIloscAtakowDodatkowych = 1;

        //odstet atakow dodatkowych
        private float OdstepAtauDodatkowego = 0.3f;
        #region dzwieki 
        //dzwieki giniecia glebsa
        public AudioClip[] DzwiekiGiniecia;
        //dzwieki ataku 
        public AudioClip[] DzwiekiAtaku;
        //dzwieki dostania w gleb
        public AudioClip[] DzwiekiiDostania;
        //dlkugi odstep dzwieku dostania
        private float ODS = 1f;
        //odstep dzwieku dostania
        private float OdstepDzwiekuDostania;
        //szansa na wdwwitni dzwieku ataku
        private float SzansanadzwiekAtaku = 50f;
        #endregion

        #region Krew i zwloki 
      
        /// <summary>
        /// Candidate blood sets. One random entry of KrewDostania is rolled per hit, one of
        /// KrewGiniecia is spawned on death, and Zwloki is handed to the corpse spawner.
        /// </summary>
        public Specjalne.TypBrudu[] KrewDostania;
        public Specjalne.TypBrudu[] KrewGiniecia;
        public Sprite[] Zwloki;

        #endregion

        //czy strzela kilka razy takze bez dostania
        public bool OminDostanie;
     
        //kierunek graczatotalny w celu uzytu skili bez strzlania
        private Transform PlayerFriendlyTarget;

        //bierzacy czs
        private float BierzacyCzas;
        //czas strzalu
        private float CzasStrzalu;
        //czas postawy agresywnej
        private float BierzacyCzasAgresywny;
        //odstep miedzy atakami dodatkowymi
        private float BierzacyCzasOdstepuAtakuDodatkowego;
        //czy boss uzyje swojego ataku alternatywnego 
        public bool UzyjAlternatywnychSkili;

        //graf kolizji i aktualna sciezka
        private Pathfinding.GridGraph Graf;
        /// <summary>
        /// Current path, claimed in OnPathComplete and released when a newer path replaces it. A
        /// failed request leaves this path stored but sets PathError, which the handlers treat like
        /// having no path.
        /// </summary>
        private Pathfinding.Path Sciezka;
        private Transform PlayerPosition;
        private PlayerControler GraczKontroler;
        private Transform Pozycja;
        /// <summary>
        /// Index of the waypoint being walked to. Assigning vectorPath.Count marks the path as
        /// finished, which makes the next handler call request a new one.
        /// </summary>
        private int BierzacyPunkt;
        /// <summary>
        /// True while a Seeker request is pending. The handlers request nothing new until
        /// OnPathComplete clears it, so at most one of their requests is in flight.
        /// </summary>
        private bool SkanujeSciezke;

        //status potwora
        private EPotworStatus Status;
        private EPotworStatus OstatniStatus;
        //czy gracz aktywowal bosa
        private bool IsActive;

        //czy jest calkowicie zainicjalizowany 
        private bool Zainicjalizowany;


        //teen czas mial dostanie zeb srtzelal w strone gracza na ktrego byl wycelwany
        private bool Dostalem;
        //czy potwor jest agresywny czyli czy bedzie gonil gracza
        private bool PostawaAgresywna;

        //czas stuc to czas po jakim potwor orientuj ze stoi w miejstcu i znej wie co robic
        private float StuckCurrentTime;
        /// <summary>
        /// Seconds without reaching a waypoint after which ImStuck abandons the path. The timer
        /// restarts whenever a waypoint is reached.
        /// </summary>
        private float StuckMaxTime = 10f;

        ///sterowanie parametrami grasza 
        private bool ScigamGracza;
        private float DystansPrzedSciganiem;

        //1aktualna ilosc atakow wykonana 
        private int NumerAtaku;
        //max dlugoscs bledu pathfiningu 
        private float PathErrorTime = 5f;

        //czy wystapi path error
        private bool PathError;
        //obecny czas path error
        private float PathErrorCurrentTIme;

        /// <summary>
        /// Minimum CzasStrzalu, in seconds, between close-range attacks in chase mode.
        /// </summary>
        public float OdstepBiciaZBliska = 1.2f;

        //max ilosc punktow zyrcia
        private int MaxZycia;
        //czy jestesmy aktualny hp bar
        private bool AktywnyPasekHP;

        //typ skila jaki aktualnie uzywa potwor
        private EMonsterSkillTYpe TypSkila;
        //index ataku potworoa ktorego bedzie uzywal 
        private int IndexAtaku;

        //spsecjalny skil jako jeden z poteornych skili bez wzgledu na typig
        MonsterSkil SkilSpecjalny;

        #region Konta potowra
        private float Animacja_Atak;
        private float Animacja_Bieg;
        private float Animacja_Stanie;
        //nadpisane dzwieki ataku - dzwiek ataku moze byc botem zmieniany ng gruncie w zaleznosci od rodzaju dzwieku
        private AudioClip OverrideDzwiekAtaku;

        //czy potow bedzie umial bic gracza gdy ma marginsy prawaie kolijaznje laledwie 
        private bool IgnorujObrutAtaku;
        //flaga adtakow specjalnych - w tym np ignorujaca animacje ataku 
        private bool IgnorujAnimacjeAtaku;
        #endregion
        // aktualna faza
        private int FazaBosa;

        /// <summary>
        /// HpbarIsSet gates every UpdateBar call. It turns false when the bar reports IsDisable
        /// during activation, and after that the bar is never updated again.
        /// </summary>
        MonsterHpbar PasekHp;
        bool HpbarIsSet;
        #endregion

        #region Metody AL
        /// <summary>
        /// Requests a path from the boss's position with z zeroed, passing the integer 10 as the
        /// Seeker argument. The result arrives later in OnPathComplete, so callers set
        /// SkanujeSciezke right after calling.
        /// </summary>
        public void SzukajSCiezkeRandom()
        {
            Vector3 xd = Pozycja.position;
            xd.z = 0f;
            PathSeeker.StartPath(xd, 10, new OnPathDelegate(OnPathComplete));
        }
        /// <summary>
        /// Picks a random walkable node inside a 10.7 by 10.7 box centred on the player and
        /// requests a path there, so the boss moves to varied spots around the player rather than
        /// onto them. The box must contain at least one walkable node, because the list is indexed
        /// with a random value from 0 up to its count.
        /// </summary>
        public void SzukajSCiezkenaGracza()
        {
            float szerokosc = 10.7f;
            float wysokosc = 10.7f;
            Vector3 _Poz = Pozycja.position;
            _Poz.z = 0f;
            Vector3 newTarget = PlayerPosition.position;
            newTarget.z = 0f;
            List<Pathfinding.GraphNode> _lista = Graf.GetWalkableNodesInArea(new Bounds(newTarget, new Vector3(szerokosc, wysokosc, 0f)));
            int rand = UnityEngine.Random.Range(0, _lista.Count);
            newTarget = (Vector3)_lista[rand].position;
            newTarget.z = 0f;

            PathSeeker.StartPath(_Poz, newTarget, new OnPathDelegate(OnPathComplete));
        }

        /// <summary>
        /// Requests a path ending at the player's position, flattened to z = 0. Chase mode uses it.
        /// </summary>
        public void SzukajSCiezkenaBezposredniejNaGracza()
        {
            float szerokosc = PromienKilizji + STALA_GRACZA;
            float wysokosc = PromienKilizji + STALA_GRACZA;
            Vector3 _Poz = Pozycja.position;
            _Poz.z = 0f;
            Vector3 newTarget = PlayerPosition.position;
            newTarget.z = 0f;

            newTarget.z = 0f;

            PathSeeker.StartPath(_Poz, newTarget, new OnPathDelegate(OnPathComplete));
        }

        /// <summary>
        /// Seeker callback. The path is claimed first so it stays valid while stored. A failed path
        /// is released at once and flags PathError, keeping the previous Sciezka. A successful one
        /// releases the old path, becomes Sciezka and restarts at waypoint 0. SkanujeSciezke is
        /// cleared either way so the handlers can issue the next request.
        /// </summary>
        public void OnPathComplete(Pathfinding.Path p)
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

            //Release the current path
            if (Sciezka != null)
            {
                Sciezka.Release(this);
            }

            //Replace the old path
            Sciezka = p;
            BierzacyPunkt = 0;
            SkanujeSciezke = false;
        }
        /// <summary>
        /// Keeps the wander path going. When the current path is used up and no request is pending,
        /// it asks for a new random one. With no path, or after an error, it instead accumulates
        /// frame time and retries only every PathErrorTime seconds (5 by default), so a failing
        /// search is not repeated every step.
        /// </summary>
        public void ObslugujSCiezke()
        {
            //jezeli jeszcze nie przeszlismy calej sciezki - unikamy spmaowania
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
        /// Same pattern as ObslugujSCiezke, but each new path targets a random node near the player
        /// through SzukajSCiezkenaGracza.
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
            }else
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
        /// Chase-mode variant that paths straight to the player. With _wymus true it also replaces
        /// a path still being walked, as long as no request is pending. PotworChodzacyNormalnie
        /// calls it forced once per CzasSzukaniaSciezki and unforced on every other step.
        /// </summary>
        public void ObslugujSCiezkeNaGracza(bool _wymus)
        {
            //jezeli jeszcze nie przeszlismy calej sicezki - unikamy spmaowania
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
            }else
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
        /// Turns the body toward dir by slerping from the current rotation to the target angle,
        /// covering SzybkoscObrotu of the remaining difference each call. At 0.04, a 90 degree gap
        /// shrinks by about 3.6 degrees on the first step, so turning eases out over many physics
        /// steps.
        /// </summary>
        public void ObrucPotwora(Vector3 dir)
        {
            // Atan2 gives radians measured from the positive x axis. Multiplying by 180 / PI
            // converts them to degrees for the z rotation.
            float angle = Mathf.Atan2(dir.y, dir.x) * 180 / Mathf.PI;
            float mojKat = Quaternion.Slerp(Pozycja.rotation, Quaternion.Euler(0, 0, angle), SzybkoscObrotu).eulerAngles.z;
            Cialo.MoveRotation(mojKat);
        }
        /// <summary>
        /// Turns by SzybkoscStrzalu toward dir and returns true once the step no longer changes the
        /// whole-degree part of the z angle. Example: at 80 degrees aiming at 90, one step reaches
        /// 82, which differs from 80, so false. At 89.7 the step reaches 89.76, both truncate to
        /// 89, so true. Attack methods wait on this, keeping the boss in Atak until aligned.
        /// IgnorujObrutAtaku skips the check and returns true at once.
        /// </summary>
        public bool ObrucPotworaDoStrzalu(Vector3 dir)
        {

            if (IgnorujObrutAtaku)
                return true;

            bool Obroty = false;
            Vector3 PocztatowyObrot = Pozycja.rotation.eulerAngles;

            float angle = Mathf.Atan2(dir.y, dir.x) * 180 / Mathf.PI;
            Quaternion NowyObrot = Quaternion.Slerp(Pozycja.rotation, Quaternion.Euler(0, 0, angle), SzybkoscStrzalu);
            Vector3 mojaRotacja = NowyObrot.eulerAngles;
            Cialo.MoveRotation(mojaRotacja.z);
            if ((int)mojaRotacja.z == (int)PocztatowyObrot.z)
                Obroty = true;

            return Obroty;
        }
        #endregion
        #region ObsługaSkilami

        /// <summary>
        /// Prepares a ranged attack. It picks basic or alternate skill type, the skill index by
        /// weight, and the burst size, then resets NumerAtaku and the shot interval so the first
        /// shot can go out at once. With no basic skills and no alternate chosen, the type becomes
        /// BrakAtaku, which PotworStrzlajacyAtak ends at once.
        /// </summary>
        public void LosujAtaki()
        {
            //pobranie pozycji gracza 
            Vector3 playerPos = PlayerPosition.position;
            playerPos.z = 0f;
            Vector3 monsterPos = Pozycja.position;
            monsterPos.z = 0f;
            float dystans = Vector3.Distance(playerPos, monsterPos);
            //jaki ataki jest wybierany

            //wstepnie na podstawwowy atak

            TypSkila = EMonsterSkillTYpe.Podstawowy;

            //dodatnie podstawowej szansy na uzycie zlorzonej szansy jesli gracz jest blzisko
            float szansaPunkowaWyzszaNaOdstEc = 0f; // maksylamnie dodawana szanasa jesli 
            // Within 0.4 units of the player the alternate chance gets 5 extra points, so a
            // SzansaNaAtakAlternatywny of 20 is rolled as 25.
            if (dystans < 0.4f)
                szansaPunkowaWyzszaNaOdstEc += 5f;


            //wlasnieisenie na ataki podstawowe i odstep 
            bool ShouldIuseAltAttack = GameHelper.SzansaProcentowa(SzansaNaAtakAlternatywny + szansaPunkowaWyzszaNaOdstEc); //obecnei dziaa 
            if (!UzyjAlternatywnychSkili)
                ShouldIuseAltAttack = false;

            //czy spelnia waranki ataku alternatywnego?
            if (ShouldIuseAltAttack && SkileAlternatywne != null && SkileAlternatywne.Length > 0)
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
                    //gdy nie moge strzelac - likwiddja ataku ... narazie to bedzie tylk0 w przypadku gdy moja lista skili bedie pusta 
                    TypSkila = EMonsterSkillTYpe.BrakAtaku;
                }
            }
            else if (TypSkila == EMonsterSkillTYpe.Alternatywny)
            {
                IndexAtaku = SkilAlternatywnyZWag();
            }

            //losowanie atakow - tj ile Bolced strzlie jako drugie dodatkowo
            bool ShouldStrzlicWiecej = false;
            // Burst rule. Without OminDostanie, a burst needs both a recent hit (Dostalem) and a
            // successful SzansaNaKilkaAtakow roll. With OminDostanie a burst is always allowed,
            // and the roll uses SzansaNaKilkaAtakow after a hit or SzansaNaKilkaAtakowOminiecie
            // otherwise.
            if (OminDostanie)
            {

                if (Dostalem)
                    ShouldStrzlicWiecej = GameHelper.SzansaProcentowa(SzansaNaKilkaAtakow); //obecnei dziaa 
                else
                {
                    ShouldStrzlicWiecej = GameHelper.SzansaProcentowa(SzansaNaKilkaAtakowOminiecie); //obecnei dziaa 

                }
            }
            else
            {
                ShouldStrzlicWiecej = GameHelper.SzansaProcentowa(SzansaNaKilkaAtakow); //obecnei dziaa 

            }

            bool StrzleicBoTrafilem = Dostalem;
            if (OminDostanie)
                StrzleicBoTrafilem = true;

            if (ShouldStrzlicWiecej && StrzleicBoTrafilem)
            {
                // The integer Random.Range excludes its upper bound, so the default 2 to 5 yields
                // bursts of 2, 3 or 4 shots. The x and y of IloscAtakowDodatkowych are truncated
                // to integers first.
                int IloscBoltow = UnityEngine.Random.Range((int)IloscAtakowDodatkowych.x, (int)IloscAtakowDodatkowych.y);
                NumerAtaku = 0;
                AktualnaIloscAtakowDodatkowych = IloscBoltow;
            }
            else
            {
                NumerAtaku = 0;
                AktualnaIloscAtakowDodatkowych = 1;
            }
            BierzacyCzasOdstepuAtakuDodatkowego = 0f;
        }

        /// <summary>
        /// Losuj ataki - wywoluje przy ataku specjalnym
        /// </summary>
        /// <param name="_Skil"></param>
        /// <param name="_IloscAtakow"></param>
        public void LosujAtakSpecjalny(MonsterSkil _Skil, int _IloscAtakow)
        {

            TypSkila = EMonsterSkillTYpe.SkilSpecjalny;

            if (_Skil.Spawner == null)
                TypSkila = EMonsterSkillTYpe.BrakAtaku;

            SkilSpecjalny = _Skil;

            NumerAtaku = 0;
            AktualnaIloscAtakowDodatkowych = _IloscAtakow;
            BierzacyCzasOdstepuAtakuDodatkowego = 0f;

        }
        /// <summary>
        /// losowanie atakow zbliskj
        /// 
        /// </summary>
        public void LosujAtakiBliskie()
        {
            //pobranie pozycji gracza 
            Vector3 playerPos = PlayerPosition.position;
            playerPos.z = 0f;
            Vector3 monsterPos = Pozycja.position;
            monsterPos.z = 0f;

            if (ChodzacySkile != null && ChodzacySkile.Length > 0)
            {
                IndexAtaku = SkilChodzacyZWag();
                TypSkila = EMonsterSkillTYpe.Podstawowy;
            }
            else
            {
                //gdy nie moge strzelac - likwiddja ataku ... narazie to bedzie tylk0 w przypadku gdy moja lista skili bedie pusta 
                TypSkila = EMonsterSkillTYpe.BrakAtaku;
            }
        }

        /// <summary>
        /// Weighted random index into SkilePostawowe: a roll from 0 to sum minus 1 is matched
        /// against running sums. With weights 3, 1, 6 the sum is 10, so rolls 0 to 2 give index 0,
        /// roll 3 gives 1, and rolls 4 to 9 give 2. A weight-0 skill is never picked unless all
        /// weights are 0, in which case Random.Range(0, 0) returns 0 and index 0 comes back.
        /// </summary>
        int SkilPodstawowyZWag()
        {
            int _SumaWag = 0;
            int _Wylosowana = 0;

            for (int i = 0; i < SkilePostawowe.Length; i++)
            {
                _SumaWag += SkilePostawowe[i].Waga;
            }
            _Wylosowana = UnityEngine.Random.Range(0, _SumaWag);
            int NumerWylosowanegoSkilu = 0;
            _SumaWag = 0;
            for (int i = 0; i < SkilePostawowe.Length; i++)
            {
                _SumaWag += SkilePostawowe[i].Waga;
                if (_SumaWag > _Wylosowana)
                {
                    NumerWylosowanegoSkilu = i;
                    break;
                }
            }
            return NumerWylosowanegoSkilu;
        }

        /// <summary>
        /// Same weighted pick as SkilPodstawowyZWag, over SkileAlternatywne.
        /// </summary>
        int SkilAlternatywnyZWag()
        {
            int _SumaWag = 0;
            int _Wylosowana = 0;

            for (int i = 0; i < SkileAlternatywne.Length; i++)
            {
                _SumaWag += SkileAlternatywne[i].Waga;
            }
            _Wylosowana = UnityEngine.Random.Range(0, _SumaWag);
            int NumerWylosowanegoSkilu = 0;
            _SumaWag = 0;
            for (int i = 0; i < SkileAlternatywne.Length; i++)
            {
                _SumaWag += SkileAlternatywne[i].Waga;
                if (_SumaWag > _Wylosowana)
                {
                    NumerWylosowanegoSkilu = i;
                    break;
                }
            }
            return NumerWylosowanegoSkilu;
        }
        /// <summary>
        /// Same weighted pick as SkilPodstawowyZWag, over ChodzacySkile.
        /// </summary>
        int SkilChodzacyZWag()
        {
            int _SumaWag = 0;
            int _Wylosowana = 0;

            for (int i = 0; i < ChodzacySkile.Length; i++)
            {
                _SumaWag += ChodzacySkile[i].Waga;
            }
            _Wylosowana = UnityEngine.Random.Range(0, _SumaWag);
            int NumerWylosowanegoSkilu = 0;
            _SumaWag = 0;
            for (int i = 0; i < ChodzacySkile.Length; i++)
            {
                _SumaWag += ChodzacySkile[i].Waga;
                if (_SumaWag > _Wylosowana)
                {
                    NumerWylosowanegoSkilu = i;
                    break;
                }
            }
            return NumerWylosowanegoSkilu;
        }

        /// <summary>
        /// The float Random.Range includes both ends, so the default 2 to 3 seconds can give
        /// exactly 3.
        /// </summary>
        private void LosujCzasStania()
        {
            AktualnyCzasStania = UnityEngine.Random.Range(CzasStania.x, CzasStania.y);
        }
        /// <summary>
        /// Rolls the walking time that NormalneChodzenie compares with BierzacyCzas before
        /// switching to standing. It is also re-rolled every time an attack starts from the walking
        /// logic.
        /// </summary>
        private void LosujCzasChodzenia()
        {
            AktualnyCzasChdzenia = UnityEngine.Random.Range(CzasChodzenia.x, CzasChodzenia.y);


        }
        #endregion
        #region Metody potomne
        /// <summary>
        /// Converts the centre of the boss fight room from pixels to world units with
        /// GameHelper.PixelToUnit, then places the portal at ZMenager's Z_2 depth without using the
        /// pool.
        /// </summary>
        private void SpawnujPortal()
        {
            if (Portal == null)
                return;

            LevelRoom _Blok = LevelGenerator.Instance.GameMap.PobierzBossFightRoom();

            Vector3 _Pozycja = (Vector3)_Blok.RoomRect.Center;
            _Pozycja = GameHelper.PixelToUnit(_Pozycja);
            _Pozycja.z = ZMenager.Instance.Z_2;

            GameObject Portal1 = ObjectPoolManager.CreatePooled(Portal, _Pozycja, Quaternion.identity, EPoolOptions.DontUsePool);
        }

        ///fazy bosa
        private bool IsFaza(int _Faza)
        {
            if (FazaBosa >= _Faza)
                return true;

            return false;
        }


        //metodki pomoiczy 
        public bool HpUnder(float _Procent, float _MaxHp, float _CurrentHP)
        {
            float ntiPercent = 100f * _CurrentHP / _MaxHp;
            if (ntiPercent < _Procent)
                return true;

            return false;
        }

        /// <summary>
        /// Returns a uniformly random element, or null for a null or empty list. The GameObject
        /// overload below works the same way.
        /// </summary>
        public Transform RandomFromList(List<Transform> _Lista)
        {
            if (_Lista == null)
                return null;

            if (_Lista.Count == 0)
                return null;

            int i = UnityEngine.Random.Range(0, _Lista.Count);
            return _Lista[i];
        }
        public GameObject RandomFromList(List<GameObject> _Lista)
        {
            if (_Lista == null)
                return null;

            if (_Lista.Count == 0)
                return null;

            int i = UnityEngine.Random.Range(0, _Lista.Count);
            return _Lista[i];
        }



        /// <summary>
        /// generuje losowa pozycje na podstawie celownika i losowego kierunku
        /// 
        /// </summary>
        /// 
        public void GetLPK(out Vector3 _Pozycja, out Vector3 _Kierunek)
        {
            Vector3 MojaPoz = Pozycja.position;
            MojaPoz.z = 0f;
            Vector3 CelownikPoz = Celownik.position;
            CelownikPoz.z = 0f;

            float Dist = Vector3.Distance(CelownikPoz, MojaPoz);
            Vector3 kierunek = (Vector3)GameHelper.LosowyKierunek360();
            Vector3 newPoz = MojaPoz + Dist * kierunek;

            _Pozycja = newPoz;
            _Kierunek = kierunek;

        }


        ////fazowanie bossa
        ///
        private void SterujFazomBosa()
        {
            for(int i = 0; i < FazyHP.FazyHp.Count; i++)
            {
                int PrgHP = FazyHP.FazyHp[i]; //hp w procenbtach ja bedzie uznawane za success

                bool Success = HpUnder(PrgHP, (int)Kontroler.Statystyki.Zycie.FixedWartosc, Kontroler.Statystyki.WartoscZycia);
                if (Success)
                {
                    if (i + 1 > FazaBosa)
                        FazaBosa = i + 1;
                }
            }
            
        }
        #endregion
        #region AlglorytmPotwora
        ////potowr czarujacy 
        ///
        public void ALPotworStrzelajacy()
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
            }
        }

        /// <summary>
        /// Standing state. An aggressive boss leaves standing immediately unless BossTylkoStoi,
        /// first dropping aggression if it has lasted longer than CzasAgresywny; that branch
        /// requires Sciezka to be set. Otherwise the boss walks once its standing time is up, or
        /// attacks at the player's current position if it was hit. A hit that starts nothing is
        /// cleared, so Dostalem never carries over.
        /// </summary>
        private void PotworStzrlajacyStanie()
        {
            Vector3 playerPos = PlayerPosition.position;
            playerPos.z = 0f;

            Cialo.velocity = Vector2.zero;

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
            // After the aggressive branch BierzacyCzas is 0, so this timer branch cannot also
            // fire. A hit in the same call still overrides Chodzenie with Atak.
            if (BierzacyCzas > AktualnyCzasStania && !PostawaAgresywna && !BossTylkoStoi)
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
                PozycjaStrzalu = playerPos;



            }
            else
                Dostalem = false; //brak strzlania

            Animacja.SetFloat("Speed", 0f);
            AnimacjaGlobalna.SetFloat("Speed", 0f);
            AnimacjaGlowy.SetFloat("Speed", 0f);
            AnimacjaNaramow.SetFloat("Speed", 0f);
        }

        /// <summary>
        /// Decision logic for the wandering (non-chasing) boss. It only sets Status and paths;
        /// PotworStzrelajacyChodzenie moves the body afterwards. Non-aggressive or Glupi bosses
        /// wander. Aggressive ones start chasing at DystansStrzalu or farther and stop within
        /// DystansZblirzenia. With 9 and 6, the boss chases from 9 units, stops at 6 or closer, and
        /// keeps its current mode in between. Later Status changes in the same call take precedence
        /// over earlier ones.
        /// </summary>
        private void NormalneChodzenie()
        {
            Vector3 playerPos = PlayerPosition.position;
            playerPos.z = 0f;

            Vector3 monsterPos = Pozycja.position;
            monsterPos.z = 0f;

            float dystans = Vector3.Distance(playerPos, monsterPos);

            
            //ifna szukanie sciezki postawa agresywna itp
            if ((!PostawaAgresywna || Agresywnosc == EAgresywnosc.Glupi))
            {
                //szukanie losowej sciezki - dopoki nie ma posatwy agresyjnej 
                ObslugujSCiezke();



                PostawaAgresywna = false;
            }
            else
            {
                //obsluga agresywna
                if (dystans >= DystansStrzalu && !ScigamGracza)
                {
                    ScigamGracza = true;
                    // Setting BierzacyPunkt to the path length marks the current path done, so the
                    // following handler call requests a fresh path instead of finishing the old
                    // one.
                    if (Sciezka != null) BierzacyPunkt = Sciezka.vectorPath.Count;
                    ObslugujSCiezkeNaGracza();
                    DystansPrzedSciganiem = dystans;
                    PozycjaGraczaPrzedSciganiem = playerPos;
                }
                else
                {
                    if (dystans <= DystansZblirzenia && ScigamGracza)
                    {
                        ScigamGracza = false;
                        if (Sciezka != null) BierzacyPunkt = Sciezka.vectorPath.Count;
                        ObslugujSCiezke();
                    }
                    else if (!ScigamGracza)
                    {

                        ObslugujSCiezke();
                    }
                }


                //szukanie celu agresywna
                if (ScigamGracza)
                {
                    // While chasing, a new path is requested once the player has moved more than
                    // DystansZblirzenia - 1 units (5 with defaults) from where the last chase path
                    // was aimed.
                    float dist2 = Vector3.Distance(playerPos, PozycjaGraczaPrzedSciganiem);
                    if (dist2 > DystansZblirzenia - 1f)
                    {
                        if (Sciezka != null) BierzacyPunkt = Sciezka.vectorPath.Count;
                        ObslugujSCiezkeNaGracza();
                        DystansPrzedSciganiem = dystans;
                        PozycjaGraczaPrzedSciganiem = playerPos;
                    }
                    ObslugujSCiezkeNaGracza();
                }
            }

            ///dla agresywnych odpluzowanie wznowienia za nie dlugu czasu
            if (Agresywnosc == EAgresywnosc.Standardowy && PostawaAgresywna)
            {
                if (BierzacyCzasAgresywny > CzasAgresywny)
                {
                    PostawaAgresywna = false;
                    if (Sciezka != null) BierzacyPunkt = Sciezka.vectorPath.Count;
                    ObslugujSCiezke();
                }
            }

            //wyliczanie sciezki ktorej ma szukac
            if (Sciezka == null)
                return;

            // With no path, or a path walked to its end, the method returns before any attack or
            // timer decision. The boss then neither shoots nor switches to standing until a new
            // path arrives.
            if (BierzacyPunkt >= Sciezka.vectorPath.Count)
            {
                Cialo.velocity = Vector2.zero;

                return;
            }
            //logika agresywnych strzlow
            if (PostawaAgresywna)
            {
                // The aggressive interval OdstepAtakuAgresywny replaces the normal OdstepAtaku.
                // Both are compared with CzasStrzalu, which ZakonczStrzal resets when an attack
                // ends.
                if (dystans < DystansStrzalu && CzasStrzalu > Kontroler.Statystyki.OdstepAtakuAgresywny.FixedWartosc)
                {
                    LosujCzasChodzenia();
                    LosujAtaki();
                    Status = EPotworStatus.Atak;
                    PozycjaStrzalu = playerPos;
                }
            }
            else
            {
                if (dystans < DystansStrzalu && CzasStrzalu > Kontroler.Statystyki.OdstepAtaku.FixedWartosc)
                {
                    LosujCzasChodzenia();
                    LosujAtaki();
                    Status = EPotworStatus.Atak;
                    PozycjaStrzalu = playerPos;
                    // Agresywny bosses become aggressive as soon as they start a regular shot,
                    // which enables chasing on the following steps.
                    if (Agresywnosc == EAgresywnosc.Agresywny)
                        PostawaAgresywna = true;
                }
            }

            //losowanie stania i czasu stania
            if (BierzacyCzas > AktualnyCzasChdzenia && !PostawaAgresywna && !BossTylkoChodzi)
            {
                LosujCzasChodzenia();
                Status = EPotworStatus.Stanie;
                BierzacyCzas = 0f;
                Dostalem = false;
            }
            else if (Dostalem)
            {
                // A hit while walking gives a counterattack chance from the SzansaNaOddanieCiosu
                // statistic. Aggression is switched on whether the roll succeeds or not.
                bool sukces = GameHelper.SzansaProcentowa(Kontroler.Statystyki.SzansaNaOddanieCiosu.FixedWartosc);
                if (sukces)
                {
                    LosujCzasChodzenia();
                    LosujAtaki();
                    Status = EPotworStatus.Atak;
                    PozycjaStrzalu = playerPos;
                }
                PostawaAgresywna = true;
                Dostalem = false;
            }

        }

        /// <summary>
        /// Decision logic for chase mode (PotworScigajacy). Aggression is set unconditionally, so
        /// this mode always follows the player. Outside MinDystans it requests a forced path
        /// straight to the player at most once per CzasSzukaniaSciezki, then keeps the path alive
        /// with an unforced call. Inside MinDystans ScigamGracza turns off, and the movement code
        /// stands and faces the player.
        /// </summary>
        private void PotworChodzacyNormalnie()
        {
            Vector3 playerPos = PlayerPosition.position;
            playerPos.z = 0f;

            Vector3 monsterPos = Pozycja.position;
            monsterPos.z = 0f;
            float dystans = Vector3.Distance(playerPos, monsterPos);
            if (dystans <= DystansAktywacji)
            {
                PostawaAgresywna = true;
            }
            PostawaAgresywna = true;
            // poporostu zblizanie postowa a potem strzlanie
            float MinDystans = PromienKilizji + STALA_GRACZA;
            if (!PostawaAgresywna)
            {
                //szukanie losowej sciezki - dopoki nie ma posatwy agresyjnej 
                ObslugujSCiezke();

                ScigamGracza = true;
            }
            else
            {
                if (dystans > MinDystans) //jak za daleko od gracza i przeszedl podstawow dystans to chdoz
                {
                    float dist2 = Vector3.Distance(PozycjaGraczaPrzedSciganiem, playerPos);
                    ScigamGracza = true;
                    if (AktualnyCzasSzukaniaSciezki > CzasSzukaniaSciezki)
                    {
                        ObslugujSCiezkeNaGracza(true);
                        DystansPrzedSciganiem = dystans;
                        PozycjaGraczaPrzedSciganiem = playerPos;
                        AktualnyCzasSzukaniaSciezki = 0f;

                    }
                    
                }
                // At exactly MinDystans neither branch changes ScigamGracza, so it keeps its
                // previous value.
                if (dystans < MinDystans)
                    ScigamGracza = false;

                ObslugujSCiezkeNaGracza(false);
            }

            //ifna strzlanei
            /// 
            if (PostawaAgresywna)
            {
                // Close range is checked first, so within MinDystans the boss uses only walking
                // skills. SkilBliski routes the next Atak step to AtakZBliska.
                if (dystans <= MinDystans && CzasStrzalu > OdstepBiciaZBliska)
                {
                    SkilBliski = true;
                    LosujCzasChodzenia();
                    LosujAtakiBliskie();
                    Status = EPotworStatus.Atak;
                    PozycjaStrzalu = playerPos;
                }
                else if (dystans < DystansStrzalu && CzasStrzalu > Kontroler.Statystyki.OdstepAtakuAgresywny.FixedWartosc)
                {
                    LosujCzasChodzenia();
                    LosujAtaki();
                    Status = EPotworStatus.Atak;
                    PozycjaStrzalu = playerPos;
                }

              
            
            }



           
        }
        /// <summary>
        /// Walking state. It runs the decision method for the current mode, then moves along
        /// Sciezka. A single-point path gets the boss's position inserted in front so index 1 is
        /// the target, and the index is clamped to at least 1, skipping waypoint 0. Wandering moves
        /// at full Predkosc, while chasing scales speed by the VelTru ramp. Chase mode inside
        /// MinDystans stands, faces the player and resets CuTru so the next approach accelerates
        /// from rest.
        /// </summary>
        private void PotworStzrelajacyChodzenie()
        {
           

            Vector3 playerPos = PlayerPosition.position;
            playerPos.z = 0f;

            Vector3 monsterPos = Pozycja.position;
            monsterPos.z = 0f;

            float dystans = Vector3.Distance(playerPos, monsterPos);

            

            if (!PotworScigajacy)
            {
                NormalneChodzenie();
            }
            else
            {
                PotworChodzacyNormalnie();
            }


            if (Sciezka == null)
                return;
           // path refers to Sciezka.vectorPath itself, so the Insert below changes the stored
           // path.
           List<Vector3> path = Sciezka.vectorPath;
            if (BierzacyPunkt >= path.Count)
            {
                Cialo.velocity = Vector2.zero;
                return;
            }

            if (path.Count == 1)
                path.Insert(0, monsterPos);

            if (BierzacyPunkt >= path.Count)
            {
                BierzacyPunkt = path.Count - 1;
            }
            if (BierzacyPunkt <= 1)
                BierzacyPunkt = 1;

            bool DoNotMove = false;
            if (!PotworScigajacy)
            {


                Vector3 _Pozycja = Sciezka.vectorPath[BierzacyPunkt];
                _Pozycja.z = 0f;
              
                #region old shit without vel
                Vector3 dir = (_Pozycja - monsterPos).normalized;
                ObrucPotwora(dir);
                dir *= Kontroler.Statystyki.Predkosc.FixedWartosc;

                dir.z = 0f;
                Cialo.velocity = (Vector2)dir;

                float Dist = Vector3.Distance(monsterPos, _Pozycja);
                // Within PromienKilizji of the waypoint, the boss advances to the next one and the
                // stuck timer restarts. KalkulujSkale derives the radius from the collider, so
                // larger bosses accept waypoints from farther away.
                if (Dist < PromienKilizji)
                {

                    BierzacyPunkt++;
                    StuckCurrentTime = 0f;
                }
                #endregion
                Animacja.SetFloat("Speed", 1f);
                AnimacjaGlobalna.SetFloat("Speed", 1f);
                AnimacjaGlowy.SetFloat("Speed", 1f);
                AnimacjaNaramow.SetFloat("Speed", 1f);
                ImStuck();
            }
            else if (ScigamGracza)
            {
                Vector3 _Pozycja = Sciezka.vectorPath[BierzacyPunkt];
                _Pozycja.z = 0f;

             
                #region old shit without vel
                Vector3 dir = (_Pozycja - monsterPos).normalized;
                ObrucPotwora(dir);
                dir *= Kontroler.Statystyki.Predkosc.FixedWartosc;

                
                dir.z = 0f;
                // VelTru ramps from 0 to 1 over Tru seconds after CuTru is reset, so chase
                // movement accelerates instead of jumping to full speed.
                Cialo.velocity = (Vector2)(dir * VelTru);

                float Dist = Vector3.Distance(monsterPos, _Pozycja);
                if (Dist <= PromienKilizji)
                {
                    BierzacyPunkt++;
                    StuckCurrentTime = 0f;
                }
                #endregion
                Animacja.SetFloat("Speed", 1f);
                AnimacjaGlobalna.SetFloat("Speed", 1f);
                AnimacjaGlowy.SetFloat("Speed", 1f);
                AnimacjaNaramow.SetFloat("Speed", 1f);
                ImStuck();
            }
            else
            {
               
                Animacja.SetFloat("Speed", 0f);
                AnimacjaGlobalna.SetFloat("Speed", 0f);
                AnimacjaGlowy.SetFloat("Speed", 0f);
                AnimacjaNaramow.SetFloat("Speed", 0f);
                Vector3 dir = (playerPos - monsterPos).normalized;
                ObrucPotwora(dir);
                Cialo.velocity = Vector2.zero;
                CuTru = 0f;
            }

        }
        /// <summary>
        /// Counts time since the last waypoint was reached. After StuckMaxTime (10 s) it marks the
        /// path finished and requests a random wander path, even in chase mode, where the next
        /// chase request replaces it. It requires Sciezka to be set.
        /// </summary>
        void ImStuck()
        {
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
        /// Attack state, run every physics step while Status is Atak. SkilBliski selects the
        /// close-range branch using ChodzacySkile. Otherwise TypSkila picks from SkilePostawowe,
        /// SkileAlternatywne or SkilSpecjalny, and BrakAtaku leaves the skill null, ending the
        /// attack. Each attack method calls ZakonczStrzal only after turning and firing, so an
        /// attack often spans several steps. Only special skills aim at the stored PozycjaStrzalu;
        /// the others get the player's live position.
        /// </summary>
        private void PotworStrzlajacyAtak()
        {
            Animacja.SetFloat("Speed", 0f);
            AnimacjaGlobalna.SetFloat("Speed", 0f);
            AnimacjaGlowy.SetFloat("Speed", 0f);
            AnimacjaNaramow.SetFloat("Speed", 0f);

            //jesli skil bliski -  walmy z bliska
            if (SkilBliski)
            {
                if (TypSkila == EMonsterSkillTYpe.BrakAtaku)
                {

                    ZakonczStrzal();

                    return;
                }

                MonsterChozdacySkil _Chodzacy = null;
                _Chodzacy = ChodzacySkile[IndexAtaku];

                if(_Chodzacy == null)
                {
                    ZakonczStrzal();
                    return;
                }

                //////rodkzaj typu dzwieku ataku
                OverrideDzwiekAtaku = _Chodzacy.DzwiekAtaku;

                AtakZBliska(_Chodzacy);
                return;
            }
            //normalne ataki
            MonsterSkil _Skil = null;
            Vector3 _Target = PlayerPosition.position;
            if (TypSkila == EMonsterSkillTYpe.Podstawowy)
            {
                _Skil = SkilePostawowe[IndexAtaku];
            }
            else if (TypSkila == EMonsterSkillTYpe.Alternatywny)
            {
                _Skil = SkileAlternatywne[IndexAtaku];
            }
            else if(TypSkila == EMonsterSkillTYpe.SkilSpecjalny)
            {
                _Skil = SkilSpecjalny;
                _Target = PozycjaStrzalu;

            }
            if (_Skil == null)
            {
                ZakonczStrzal();
                return;
            }


            //////rodkzaj typu dzwieku ataku
            OverrideDzwiekAtaku = _Skil.DzwiekAtaku;

            //////rodzaj typu ataku
            switch (_Skil.RodzajAtaku)
            {
                case ERodzajAtakuPotwora.Pojedynczy:
                    AtakPojedynczy(_Skil, _Target);
                    break;
                case ERodzajAtakuPotwora.Potrujny:
                    AtakPotrujny(_Skil, _Target);
                    break;
                case ERodzajAtakuPotwora.LosowyKierunek:
                    LosowyAtaak(_Skil, _Target);
                    break;
                case ERodzajAtakuPotwora.CzteryStrony:
                    CzteryStrony(_Skil, _Target);
                    break;
                case ERodzajAtakuPotwora.OsiemStron:
                    OsiemStron(_Skil, _Target);
                    break;
            }

        }

        /// <summary>
        /// Fires the Strzal trigger unless IgnorujAnimacjeAtaku is set. It plays the current
        /// skill's sound if one was stored in OverrideDzwiekAtaku, otherwise the boss's
        /// DzwiekiAtaku set. ZakonczStrzal clears both overrides, so they last for one attack.
        /// </summary>
        private void PlayAttackAnimation()
        {
            if (!IgnorujAnimacjeAtaku)
                Animacja.SetTrigger("Strzal");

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
        /// Ataki z bliska
        /// </summary>
        /// <param name="_Skil"></param>
        private void AtakZBliska(MonsterChozdacySkil _Skil)
        {
            Vector3 playerPos = PlayerPosition.position;
            playerPos.z = 0f;
            Vector3 monsterPos = Pozycja.position;
            monsterPos.z = 0f;
            Cialo.velocity = Vector2.zero;

            float dystans = Vector3.Distance(playerPos, monsterPos);
           
            Vector3 KierunekZWzgledemStrzalu = PozycjaStrzalu - monsterPos;
            KierunekZWzgledemStrzalu = KierunekZWzgledemStrzalu.normalized;

            Vector3 Celownik_Poz = Celownik.position;
            if (_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
            {
                Celownik_Poz = playerPos;
            }
            bool PocisnieToJuz = false;

            if (ObrucPotworaDoStrzalu(KierunekZWzgledemStrzalu))
            {
                if (!PocisnieToJuz)
                {
                    SpawnujAtak(_Skil, Celownik_Poz, KierunekZWzgledemStrzalu);
                    
                    PozycjaStrzalu = playerPos;
                    PlayAttackAnimation();

                    PocisnieToJuz = true;
                }
            }
            if (PocisnieToJuz)
                ZakonczStrzal();


          
        }
        /// <summary>
        /// Spawns the close-range effect without the pool and applies its damage to the player at
        /// once through BroadcastMessage, however the spawned object behaves. The decrease is taken
        /// from the already increased value, so the two modifiers compound rather than cancel. The
        /// result is truncated to an integer.
        /// </summary>
        private void SpawnujAtak(MonsterChozdacySkil _Skil, Vector3 _Pozycja, Vector3 _Kierunek)
        {
          
            
            GameObject skil = ObjectPoolManager.CreatePooled(_Skil.Spawner, _Pozycja,
                                                               Quaternion.identity, EPoolOptions.DontUsePool);
            float dgm = TrudnoscMenager.Instance.ObliczDMGPotwora(_Skil.Obrazenia);

            dgm += GameHelper.WartoscProcentowaZLiczby(dgm, Kontroler.Statystyki.ZwiekszenieObrazen.FixedWartosc);
            dgm -= GameHelper.WartoscProcentowaZLiczby(dgm, Kontroler.Statystyki.ZmniejszenieObrazen.FixedWartosc);


            Event_ApplyDmg Dmg = new Event_ApplyDmg((int) dgm, EDamageTYpe.Bezposrednie, EZadajacyObrazenia.Potwor);
            Dmg.ZadajacyObrazenia = this.gameObject;
            PlayerControler.Instance.gameObject.BroadcastMessage("OnApplyDamage", Dmg, SendMessageOptions.DontRequireReceiver);

        }

        /// <summary>
        /// Atak pojedynczy - pojedynazy atak bez tysowania 
        /// </summary>
        /// <param name="_Skil"></param>
        /// <param name="_Target"></param>
        private void AtakPojedynczy(MonsterSkil _Skil, Vector3 _Target)
        {

            //sprawdzanie na Dystans
            Vector3 playerPos = _Target;
            playerPos.z = 0f;
            Vector3 monsterPos = Pozycja.position;
            monsterPos.z = 0f;
            Cialo.velocity = Vector2.zero;

            float dystans = Vector3.Distance(playerPos, monsterPos);

            // This runs from FixedUpdate, so Time.deltaTime here is the fixed step length.
            BierzacyCzasOdstepuAtakuDodatkowego -= Time.deltaTime;

            Vector3 KierunekZWzgledemStrzalu = PozycjaStrzalu - monsterPos;
            KierunekZWzgledemStrzalu = KierunekZWzgledemStrzalu.normalized;

            Vector3 Celownik_Poz = Celownik.position;
            if (_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
            {
                Celownik_Poz = playerPos;
            }

            //logika adtaku

            bool IDziala = false;
            if (_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
            {
                if (ObrucPotworaDoStrzalu(KierunekZWzgledemStrzalu) && BierzacyCzasOdstepuAtakuDodatkowego <= 0f)
                {
                    if (!IDziala)
                    {
                        float dnbIPn = Vector3.Distance(playerPos, PozycjaStrzalu);
                        // If the player is still within 1.5 units of the stored aim point and more
                        // than 4 units from the boss, the shot direction is recomputed toward the
                        // player's current position.
                        if (dnbIPn < 1.5f && dystans > 4f)
                        {
                            KierunekZWzgledemStrzalu = (playerPos - monsterPos).normalized;
                        }

                        SpawnujPocisk(_Skil, Celownik_Poz, KierunekZWzgledemStrzalu, true);
                        PozycjaStrzalu = playerPos;
                        
                        NumerAtaku++;
                        BierzacyCzasOdstepuAtakuDodatkowego = OdstepAtauDodatkowego;
                        PlayAttackAnimation();
                    }
                }
            }
            else
            {
                if (ObrucPotworaDoStrzalu(KierunekZWzgledemStrzalu))
                {
                    IDziala = true;
                    SpawnujPocisk(_Skil, Celownik_Poz, KierunekZWzgledemStrzalu, true);
                    PlayAttackAnimation();
                }
            }
            if (NumerAtaku >= AktualnaIloscAtakowDodatkowych || IDziala)
                ZakonczStrzal();

        }

        /// <summary>
        /// Atak potrujny
        ///  sztukuie trzy boaty po bokach 
        /// </summary>
        /// <param name="_Skil"></param>
        /// <param name="_Target"></param>
        private void AtakPotrujny(MonsterSkil _Skil, Vector3 _Target)
        {

            Vector3 playerPos = _Target;
            playerPos.z = 0f;
            Vector3 monsterPos = Pozycja.position;
            monsterPos.z = 0f;
            Cialo.velocity = Vector2.zero;

            float dystans = Vector3.Distance(playerPos, monsterPos);

            Vector3 KierunekZWzgledemStrzalu = PozycjaStrzalu - monsterPos;
            KierunekZWzgledemStrzalu = KierunekZWzgledemStrzalu.normalized;

            Vector3 Celownik_Poz = Celownik.position;

            // Angles come from Celownik's own rotation rather than from the direction to the
            // target, so the spread follows where the aiming point faces once the body has turned.
            float KatCelownika = Celownik.rotation.eulerAngles.z;

            if (_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
            {
                Celownik_Poz = playerPos;
            }
            bool Strzelone = false;
            //logika adtaku pierowzego bolceo
            if (_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
            {

                if (ObrucPotworaDoStrzalu(KierunekZWzgledemStrzalu))
                {


                    if (!Strzelone)
                    {
                        //Strzal nr. 1 - Na srodku
                        Vector3 KierunekPrawy = (Vector3)GameHelper.KierunekZKonta(KatCelownika);
                        //Strzal nr. 2 - W prawo
                        Vector3 KierunekLewy = (Vector3)GameHelper.KierunekZKonta(KatCelownika - 15f);
                        //Strzal nr.3 - W lewo
                        Vector3 KierunekSrodek = (Vector3)GameHelper.KierunekZKonta(KatCelownika + 15f);
                       

                        // Strzelanie + animacja
                        SpawnujPocisk(_Skil, Celownik_Poz, KierunekLewy,false);
                        SpawnujPocisk(_Skil, Celownik_Poz, KierunekPrawy,true);
                        SpawnujPocisk(_Skil, Celownik_Poz, KierunekSrodek, false);
                        PlayAttackAnimation();
                        NumerAtaku++;
                        
                        // jak wystrze z trzech to wyjdz 
                        AktualnaIloscAtakowDodatkowych = 1;

                    }
                }
            }else
            { //gdy bolt specjalny 
                if (ObrucPotworaDoStrzalu(KierunekZWzgledemStrzalu))
                {
                    Strzelone = true;
                    SpawnujPocisk(_Skil, Celownik_Poz, KierunekZWzgledemStrzalu, true);
                    PlayAttackAnimation();
                }
            }
            // Strzelone is set only by the non-projectile branch. The projectile branch ends when
            // NumerAtaku reaches the forced count of 1.
            if (NumerAtaku >= AktualnaIloscAtakowDodatkowych || Strzelone)
                ZakonczStrzal();

        }
        /// <summary>
        /// losowe kierunku - wystrzl kilku pociskow jeden za plecami a insze w obracajacym sie kierunku
        /// </summary>
        /// <param name="_Skil"></param>
        /// <param name="_Target"></param>
        private void LosowyAtaak(MonsterSkil _Skil, Vector3 _Target)
        {
            //sprawdzanie na Dystans
            Vector3 playerPos = _Target;
            playerPos.z = 0f;
            Vector3 monsterPos = Pozycja.position;
            monsterPos.z = 0f;
            Cialo.velocity = Vector2.zero;

            float dystans = Vector3.Distance(playerPos, monsterPos);

            BierzacyCzasOdstepuAtakuDodatkowego -= Time.deltaTime;

            Vector3 KierunekZWzgledemStrzalu = PozycjaStrzalu - monsterPos;
            KierunekZWzgledemStrzalu = KierunekZWzgledemStrzalu.normalized;

            Vector3 Celownik_Poz = Celownik.position;
            if (_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
            {
                Celownik_Poz = playerPos;
            }

            //logika adtaku

            bool IDziala = false;
            if (_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
            {
                if (ObrucPotworaDoStrzalu(KierunekZWzgledemStrzalu) && BierzacyCzasOdstepuAtakuDodatkowego <= 0f)
                {
                    if (!IDziala)
                    {
                        float dnbIPn = Vector3.Distance(playerPos, PozycjaStrzalu);
                        if (dnbIPn < 1.5f && dystans > 4f)
                        {
                            KierunekZWzgledemStrzalu = (playerPos - monsterPos).normalized;
                        }

                        SpawnujPocisk(_Skil, Celownik_Poz, KierunekZWzgledemStrzalu, true);
                        PozycjaStrzalu = playerPos;

                        NumerAtaku++;
                        BierzacyCzasOdstepuAtakuDodatkowego = OdstepAtauDodatkowego;
                        PlayAttackAnimation();
                    }
                }
            }
            else
            {
                if (ObrucPotworaDoStrzalu(KierunekZWzgledemStrzalu))
                {
                    IDziala = true;
                    SpawnujPocisk(_Skil, Celownik_Poz, KierunekZWzgledemStrzalu, true);
                    PlayAttackAnimation();
                }
            }
            if (NumerAtaku >= AktualnaIloscAtakowDodatkowych || IDziala)
            {
                if(IDziala == false)
                {

                    Vector3 KierunekLosowy = (Vector3)GameHelper.LosowyKierunek360();
                    SpawnujPocisk(_Skil, Celownik_Poz, KierunekLosowy,false);

                }
                ZakonczStrzal();
            }
        }


        /// <summary>
        /// Atak w cztery strony - 4 pociski w cztery strony
        /// </summary>
        /// <param name="_Skil"></param>
        /// <param name="_Target"></param>
        /// 

        private void CzteryStrony(MonsterSkil _Skil, Vector3 _Target)
        {
            //sprawdzanie na Dystans
            Vector3 playerPos = _Target;
            playerPos.z = 0f;
            Vector3 monsterPos = Pozycja.position;
            monsterPos.z = 0f;
            Cialo.velocity = Vector2.zero;

            float dystans = Vector3.Distance(playerPos, monsterPos);

            Vector3 KierunekZWzgledemStrzalu = PozycjaStrzalu - monsterPos;
            KierunekZWzgledemStrzalu = KierunekZWzgledemStrzalu.normalized;

            Vector3 Celownik_Poz = Celownik.position;
            // Measured before Celownik_Poz may be moved onto the player, so the ring radius always
            // comes from the aiming point.
            float dlugoscWCelownika = Vector3.Distance(Celownik_Poz, monsterPos);
            float KatCelownika = Celownik.rotation.eulerAngles.z;
            if (_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
            {
                Celownik_Poz = playerPos;
            }

            //logika adtaku

            bool IDziala = false;
            if (_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
            {
                if (ObrucPotworaDoStrzalu(KierunekZWzgledemStrzalu))
                {
                    if (!IDziala)
                    {

                        Vector3 KierunekPrawy = (Vector3)GameHelper.KierunekZKonta(KatCelownika);
                        //Strzal nr. 2 - W prawo
                        Vector3 KierunekLewy = (Vector3)GameHelper.KierunekZKonta(KatCelownika + 180f);
                        //Strzal nr.3 - W lewo
                        Vector3 KierunekSrodek = (Vector3)GameHelper.KierunekZKonta(KatCelownika - 90f);
                        //Strzal nr .4 w.srodek
                        Vector3 KierunekSrodek2 = (Vector3)GameHelper.KierunekZKonta(KatCelownika + 90f);


                        // Strzelanie + animacja
                        SpawnujPocisk(_Skil, monsterPos + dlugoscWCelownika * KierunekPrawy, KierunekPrawy,false);
                        SpawnujPocisk(_Skil, monsterPos + dlugoscWCelownika * KierunekLewy, KierunekLewy, false);
                        SpawnujPocisk(_Skil, monsterPos + dlugoscWCelownika * KierunekSrodek, KierunekSrodek, true);
                        SpawnujPocisk(_Skil,monsterPos + dlugoscWCelownika * KierunekSrodek2, KierunekSrodek2, false);
                        PlayAttackAnimation();

                        NumerAtaku++;

                        // jak wystrzeli to wyjdz 
                        AktualnaIloscAtakowDodatkowych = 1;

                    }
                }
            }
            else
            {
                if (ObrucPotworaDoStrzalu(KierunekZWzgledemStrzalu))
                {
                    IDziala = true;
                    SpawnujPocisk(_Skil, Celownik_Poz, KierunekZWzgledemStrzalu, true);
                    PlayAttackAnimation();
                }
            }
            if (NumerAtaku >= AktualnaIloscAtakowDodatkowych || IDziala)
                ZakonczStrzal();

        }


        //ogni na ose
        private void OsiemStron(MonsterSkil _Skil, Vector3 _Target)
        {
            //sprawdzanie na Dystans
            Vector3 playerPos = _Target;
            playerPos.z = 0f;
            Vector3 monsterPos = Pozycja.position;
            monsterPos.z = 0f;
            Cialo.velocity = Vector2.zero;

            float dystans = Vector3.Distance(playerPos, monsterPos);

           
            Vector3 KierunekZWzgledemStrzalu = PozycjaStrzalu - monsterPos;
            KierunekZWzgledemStrzalu = KierunekZWzgledemStrzalu.normalized;

            Vector3 Celownik_Poz = Celownik.position;
            float dlugoscWCelownika = Vector3.Distance(Celownik_Poz, monsterPos);
            float KatCelownika = Celownik.rotation.eulerAngles.z;
            if (_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
            {
                Celownik_Poz = playerPos;
            }

            //logika adtaku

            bool IDziala = false;
            if (_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
            {
                if (ObrucPotworaDoStrzalu(KierunekZWzgledemStrzalu))
                {
                    if (!IDziala)
                    {
                        //4 strony
                        Vector3 KierunekPrawy = (Vector3)GameHelper.KierunekZKonta(KatCelownika);
                        //Strzal nr. 2 - W prawo
                        Vector3 KierunekLewy = (Vector3)GameHelper.KierunekZKonta(KatCelownika + 180f);
                        //Strzal nr.3 - W lewo
                        Vector3 KierunekSrodek = (Vector3)GameHelper.KierunekZKonta(KatCelownika - 90f);
                        //Strzal nr .4 w.srodek
                        Vector3 KierunekSrodek2 = (Vector3)GameHelper.KierunekZKonta(KatCelownika + 90f);


                        //4 strony w bok
                        Vector3 KierunekSkos1 = (Vector3)GameHelper.KierunekZKonta(KatCelownika + 45f);
                        Vector3 KierunekSkos2 = (Vector3)GameHelper.KierunekZKonta(KatCelownika + 135f);
                        Vector3 KierunekSkos3 = (Vector3)GameHelper.KierunekZKonta(KatCelownika - 45f);
                        Vector3 KierunekSkos4 = (Vector3)GameHelper.KierunekZKonta(KatCelownika - 135f);

                        // Strzelanie + animacja
                        SpawnujPocisk(_Skil, monsterPos + dlugoscWCelownika * KierunekPrawy, KierunekPrawy, false);
                        SpawnujPocisk(_Skil, monsterPos + dlugoscWCelownika * KierunekLewy, KierunekLewy, false);
                        SpawnujPocisk(_Skil, monsterPos + dlugoscWCelownika * KierunekSrodek, KierunekSrodek, true);
                        SpawnujPocisk(_Skil, monsterPos + dlugoscWCelownika * KierunekSrodek2, KierunekSrodek2, false);


                        
                        SpawnujPocisk(_Skil, monsterPos + dlugoscWCelownika * KierunekSkos1, KierunekSkos1, false);
                        SpawnujPocisk(_Skil, monsterPos + dlugoscWCelownika * KierunekSkos2, KierunekSkos2, false);
                        SpawnujPocisk(_Skil, monsterPos + dlugoscWCelownika * KierunekSkos3, KierunekSkos3, false);
                        SpawnujPocisk(_Skil, monsterPos + dlugoscWCelownika * KierunekSkos4, KierunekSkos4, false);
                        PlayAttackAnimation();

                        NumerAtaku++;

                        // jak wystrzeli to wyjdz 
                        AktualnaIloscAtakowDodatkowych = 1;

                    }
                }
            }
            else
            {
                if (ObrucPotworaDoStrzalu(KierunekZWzgledemStrzalu))
                {
                    IDziala = true;
                    SpawnujPocisk(_Skil, Celownik_Poz, KierunekZWzgledemStrzalu, true);
                    PlayAttackAnimation();
                }
            }
            if (NumerAtaku >= AktualnaIloscAtakowDodatkowych || IDziala)
                ZakonczStrzal();

        }
        /// <summary>
        /// Closes any attack. CzasStrzalu restarts so the next attack waits its full interval, and
        /// the boss returns to walking, or to standing with BossTylkoStoi. The per-attack overrides
        /// and the close-range flag are cleared so they cannot carry into the next attack.
        /// </summary>
        private void ZakonczStrzal()
        {
            CzasStrzalu = 0f;

            if (!BossTylkoStoi)
                Status = EPotworStatus.Chodzenie;
            else
                Status = EPotworStatus.Stanie;

            BierzacyCzasOdstepuAtakuDodatkowego = 0f;

            Animacja_Atak = 0f;

            //nadpisywanie dzwiekow
            OverrideDzwiekAtaku = null;


            //kontory obrotu do strzalu
            IgnorujObrutAtaku = false;
            //animacja ataku specjalbego 
            IgnorujAnimacjeAtaku = false;

            //skilola bliski
            SkilBliski = false;
        }


        /// <summary>
        /// Spawns one projectile without the pool at a randomised depth and configures it. Damage
        /// and minimum damage come from the difficulty manager, get the same compounded increase
        /// and decrease as SpawnujAtak, and are floored at 1. The switch uses the GetComponent
        /// result directly, so the object must carry the component matching TypAtaku. SpawnObiektu
        /// configures nothing, and ElementZucany receives only a direction.
        /// </summary>
        private GameObject SpawnujPocisk(MonsterSkil _Skil, Vector3 _Pozycja, Vector3 _Kierunek, bool _PokazZucanieCzaru)
        {
            Vector3 randomized = _Pozycja;
            randomized.z = ZMenager.Instance.Z_Random;
           
            GameObject skil = ObjectPoolManager.CreatePooled(_Skil.Spawner, randomized,
                                                               Quaternion.identity, EPoolOptions.DontUsePool);


            #region obrazenia
            //logika wybrania akurat pocisku

            float dmg = TrudnoscMenager.Instance.ObliczDMGPotwora(_Skil.Obrazenia);
            float MIN_DMG = TrudnoscMenager.Instance.ObliczDMGMinimalnePotwora(_Skil.ObrazeniaMinimalne);

            dmg += GameHelper.WartoscProcentowaZLiczby(dmg, Kontroler.Statystyki.ZwiekszenieObrazen.FixedWartosc);
            dmg -= GameHelper.WartoscProcentowaZLiczby(dmg, Kontroler.Statystyki.ZmniejszenieObrazen.FixedWartosc);

            MIN_DMG += GameHelper.WartoscProcentowaZLiczby(MIN_DMG, Kontroler.Statystyki.ZwiekszenieObrazen.FixedWartosc);
            MIN_DMG -= GameHelper.WartoscProcentowaZLiczby(MIN_DMG, Kontroler.Statystyki.ZmniejszenieObrazen.FixedWartosc);

            if (dmg < 1f)
                dmg = 1f;
            if (MIN_DMG < 1f)
                MIN_DMG = 1f;

            #endregion
            #region dzwiek 
            //ustawianie dzwieku pocisku
            PlayerBoolt _Bolt = skil.GetComponent<PlayerBoolt>();
            // A prefab carrying PlayerBoolt is converted into a monster projectile. One of its
            // shot sounds is picked at random for PlayeSoundOnAwake, PlayerBoolt is removed,
            // MonsterBolt is added, and the layer becomes the monster projectile layer. The added
            // bolt is set to PociskZwykly whatever the skill type.
            if (_Bolt != null)
            {
                if (_Bolt.DzwiekWystrzalu != null && _Bolt.DzwiekWystrzalu.Length > 0)
                {
                    Specjalne.PlayeSoundOnAwake _DzwiekObj = skil.GetComponent<Specjalne.PlayeSoundOnAwake>();
                    if (_DzwiekObj == null)
                        _DzwiekObj = skil.AddComponent<Specjalne.PlayeSoundOnAwake>();

                    int LosowyKrec = UnityEngine.Random.Range(0, _Bolt.DzwiekWystrzalu.Length);
                    _DzwiekObj.Dzwiek = _Bolt.DzwiekWystrzalu[LosowyKrec];
                }
                // Object.Destroy takes effect at the end of the frame, so PlayerBoolt still exists
                // while MonsterBolt is added. The switch below looks up MonsterBolt, not
                // PlayerBoolt.
                GameObject.Destroy(_Bolt);
                MonsterBolt MojBolt = skil.AddComponent<MonsterBolt>();
                MojBolt.TypAtaku = EPotworTypAtaku.PociskZwykly;
                MojBolt.ObrucParticleDoKierunku = true;
                skil.layer = LayerMask.NameToLayer(LayerHelper.PhisycLayerToString(EPhisycLayer.PociskPotwora));
            }
            
        


            #endregion
            #region typ pocisku 
            //ustawienie zmiennej OWNERA 
            switch (_Skil.TypAtaku)
            {
                //zwykly bolt 
                case EPotworTypAtaku.PociskZwykly:
                    {
                        MonsterBolt _Komponent = skil.GetComponent<MonsterBolt>();
                        _Komponent.Kierunek = _Kierunek;
                        _Komponent.Spawner = this.gameObject;
                        _Komponent.Obrazenia = dmg;
                    }
                    break;
                case EPotworTypAtaku.PociskSpecjalny:
                    {
                        MonsterBolt _Komponent = skil.GetComponent<MonsterBolt>();
                        _Komponent.Kierunek = _Kierunek;
                        _Komponent.Spawner = this.gameObject;
                        _Komponent.Obrazenia = dmg;
                    }
                    break;
                case EPotworTypAtaku.AoeZwykle:
                    {

                        MonsterAoe _Komponent = skil.GetComponent<MonsterAoe>();
                        _Komponent.Spawner = this.gameObject;
                        _Komponent.Obrazenia = dmg;
                        _Komponent.MinimalneObrazenia = MIN_DMG;
                        
                    }
                    break;
                case EPotworTypAtaku.BombaZwykla:
                    {
                        MonsterBomb _Komponent = skil.GetComponent<MonsterBomb>();
                        _Komponent.Spawner = this.gameObject;
                        _Komponent.Obrazenia = dmg;
                        _Komponent.MinimalneObrazenia = MIN_DMG;
                       
                    }
                    break;
                case EPotworTypAtaku.SpawnObiektu:
                {

                    }
                    break;

                case EPotworTypAtaku.ElementZucany:
                    {
                        MonsterElementZucany _Komponent = skil.GetComponent<MonsterElementZucany>();
                        _Komponent.Kierunek = _Kierunek;
                       
                    }
                    break;
            }


            #endregion


            #region pokazywanie zucania czaru gracza nad pociskami
            // Only projectiles the caller flags get this, so each volley shows the cast effect
            // from its one flagged projectile.
            if (_PokazZucanieCzaru)
            {
                Specjalne.ZucanieCzaru[] _ListaKomponentow = skil.GetComponents<Specjalne.ZucanieCzaru>();
                if (_ListaKomponentow != null && _ListaKomponentow.Length > 0)
                {
                    for (int i = 0; i < _ListaKomponentow.Length; i++)
                    {
                        _ListaKomponentow[i].Obiekt = this.gameObject;
                        _ListaKomponentow[i].ZucajNaGraczu = false;
                    }
                }
            }
            #endregion


            return skil;

        }
        #endregion

        //redukcja obrazen
        private int RedukujObrazenia(float _Dmg)
        {


            // Applies the RedukcjaObrazen percentage through GameHelper.WartoscProcentowaZLiczby,
            // then subtracts Pancerz as a flat amount. A negative result becomes 1, so 12 left
            // after the percentage cut against armor 15 gives -3, returned as 1. The value is
            // truncated to an integer.
            float redukcjaDmg = _Dmg - GameHelper.WartoscProcentowaZLiczby(_Dmg, Kontroler.Statystyki.RedukcjaObrazen.FixedWartosc);
            float NextVAlue = redukcjaDmg - (float)Kontroler.Statystyki.Pancerz.FixedWartosc;
            if (NextVAlue < 0)
                NextVAlue = 1f;

            return (int)NextVAlue;
        }

        /// <summary>
        /// Po wykryciua osotatniego kontynaunosci
        /// </summary>
        private void OnPrepareDestroy()
        {
            // Broadcasts Event_OnBossDead with this object, then passes every still-existing entry
            // of ObiektyWyspawnowane to the pool manager for removal. Null entries are skipped.
            GameEvents.Broadcast<GameObject>("Event_OnBossDead", this.gameObject);
            for (int i = 0; i < ObiektyWyspawnowane.Count; i++)
            {
                if (ObiektyWyspawnowane[i] != null)
                    ObjectPoolManager.DestroyPooled(ObiektyWyspawnowane[i], EPoolOptions.DontUsePool);
            }
        }

        /// <summary>
        /// Replaces the inspector PromienKilizji with the CircleCollider2D radius times the x scale
        /// plus 0.2, so radius 0.5 at scale 2 gives 1.2. The object must have a CircleCollider2D,
        /// and the y scale is not used.
        /// </summary>
        private void KalkulujSkale()
        {
            CircleCollider2D Collider = this.gameObject.GetComponent<CircleCollider2D>();
            float FactualRadius = Collider.radius;

            Vector3 scale = Pozycja.localScale;
            PromienKilizji = FactualRadius * scale.x + 0.2f;

        }

        /// <summary>
        /// klonowanie gracza
        /// </summary>
        void KlonujGracza()
        {

            EPlayerType PostacAktualna = PlayerProfile.Instance.PostacGracza;

            //examplowa postac
            PlayerDefaultParametrs ExamplowaPosatc = null;

            for (int i = 0; i < PlayerControler.Instance.Postacie.Count; i++)
            {
                PlayerDefaultParametrs _Temp = PlayerControler.Instance.Postacie[i];

                if (_Temp.Postac == PostacAktualna)
                {
                    ExamplowaPosatc = _Temp;
                    break;
                }
            }

            if (ExamplowaPosatc == null)
                GameDebug.ThrowException("Bossrazenroth: Nie moge znalezc posatci - " + PostacAktualna.ToString());



            //kopiowanie spritow
            SpriteCien.sprite = ExamplowaPosatc.Cien;
            SpriteCzapka.sprite = PlayerControler.Instance.SpriteCzapka.sprite;
            SpriteGlowa.sprite = ExamplowaPosatc.Glowa;
            SpriteNaramienniki.sprite = PlayerControler.Instance.SpriteNaramienniki.sprite;
            SpriteNogi.sprite = ExamplowaPosatc.Nogi;
            SpritePeleryna.sprite = PlayerControler.Instance.SpritePeleryna.sprite;
            SpriteZbroja.sprite = ExamplowaPosatc.Rece;

            Vector3 _PozycjaNaramniokw = SpriteNaramienniki.gameObject.transform.localPosition;
            _PozycjaNaramniokw.x = 0f;
            _PozycjaNaramniokw.x += ExamplowaPosatc.OffsetNaramy; //Nowa Pozycja na podsatwie postaci
            SpriteNaramienniki.gameObject.transform.localPosition = _PozycjaNaramniokw;
            //klonowanei ckotrlera 
            if (Animacja.runtimeAnimatorController != ExamplowaPosatc.KontrolerAnimacji)
            {
                Animacja.runtimeAnimatorController = ExamplowaPosatc.KontrolerAnimacji;
                Debug.Log("zmieniam kontroler");
            }






            //zastosowania ataków prawydołowich - czar duzy i czar maly
            SkilePostawowe[0].Spawner = PlayerControler.Instance.AktywneItemy.CzarMaly.Item.ObiektItemu;
            SkilePostawowe[1].Spawner = PlayerControler.Instance.AktywneItemy.CzarDuzy.Item.ObiektItemu;
        }

        /// <summary>
        /// Caches the transform, Seeker, collision graph and player references that the rest of the
        /// class reads without null checks. It also sets the path radius from the collider and
        /// starts in the standing state. Awake runs before Start, so these are ready when Start
        /// requests the first path.
        /// </summary>
        void Awake()
        {
            //inicjalizacja list zmeinnych
            if (ObiektyWyspawnowane == null)
                ObiektyWyspawnowane = new List<GameObject>();

            // najpierw to co szybkie do skioniczenia 
            Pozycja = transform;
            PathSeeker = this.gameObject.GetComponent<Seeker>();
            Graf = LevelGenerator.Instance.GrafKolizji;
            PlayerPosition = PlayerControler.Instance.transform;
            GraczKontroler = PlayerControler.Instance;



            KalkulujSkale();
            Status = EPotworStatus.Stanie;
            GameGlobal.ResetLicznikow();
        }

        /// <summary>
        /// Creates the HP bar, hidden until activation, and requests the first wander path. It then
        /// resets the statistics from StartoweStatystyki, rolls the first standing and walking
        /// times and applies the starting angle.
        /// </summary>
        void Start()
        {
            //Pasek HP

            PasekHp = MonsterHpbar.AddHpBar(this.gameObject).GetComponent<MonsterHpbar>();
            HpbarIsSet = true;
            PasekHp.CreateBar();
            PasekHp.gameObject.SetActive(false);
            SzukajSCiezkeRandom();

            Kontroler.Statystyki.Reset(StartoweStatystyki);


            LosujCzasStania();
            LosujCzasChodzenia();


            KontStartowy.UstawKont(transform);
        }

        /// <summary>
        /// Timers advance only once the boss is active. In chase mode, the path interval and the
        /// speed ramp grow here. The aggression timer counts only while aggressive and resets to 0
        /// otherwise, so CzasAgresywny measures one continuous aggressive stretch.
        /// </summary>
        void Update()
        {

            if (!IsActive)
                return;

            CzasStrzalu += Time.deltaTime;

            BierzacyCzas += Time.deltaTime;

            OdstepDzwiekuDostania += Time.deltaTime;


            if (PotworScigajacy)
            {
                AktualnyCzasSzukaniaSciezki += Time.deltaTime;
                CuTru += Time.deltaTime; ;
                VelTru = CuTru / Tru;
                // Capping VelTru at 1 keeps chase speed at most Predkosc. CuTru itself keeps
                // growing until reset.
                if (VelTru > 1)
                    VelTru = 1f;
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
        /// Activates the boss once; later calls return early. The player is cloned here. The HP bar
        /// is shown and refreshed unless it reports IsDisable; then it stays hidden and HpbarIsSet
        /// turns false, so later code never touches it.
        /// </summary>
        void PrepareActive()
        {
            if (IsActive)
                return;
            IsActive = true;

            KlonujGracza();

            if(HpbarIsSet)
            {   //przeczytanie zmiennej statycznej
                if (PasekHp.IsDisable)
                {
                    HpbarIsSet = false;
                    PasekHp.gameObject.SetActive(false);
                }
                else
                {
                    PasekHp.gameObject.SetActive(true);
                    PasekHp.UpdateBar();
                }

            }

        }
        /// <summary>
        /// Copies the player's leg, arm and cape animation types every step, even while dormant, so
        /// the clone keeps matching the player's gear. A dormant boss only checks whether the
        /// player is within 18 units, and it starts acting on the next step after activating.
        /// </summary>
        void FixedUpdate()
        {
            PlayerStatistic Statystyki = PlayerControler.Instance.MojeStatystyki;
            Animacja.SetFloat("Nogi_Typ", Statystyki.AnimacjaNug);
            Animacja.SetFloat("Rece_Typ", Statystyki.AnimacjaRak);
            AnimacjaGlobalna.SetFloat("Peleryna_Typ", Statystyki.AnimacjaPeleryny);


            if (!IsActive)
            {
               float odleglosc = Vector3.Distance(PlayerPosition.position, Pozycja.position);
                if(odleglosc < 18f)
                {
                    PrepareActive();
                }
                return;
            }
            ALPotworStrzelajacy();
        }

        #region Publiczne zdarzenia
        /// <summary>
        /// Damage entry point. A dead boss ignores hits, and a dormant one activates first, so even
        /// ignored player damage wakes it. Direct damage sets Dostalem, which the state handlers
        /// turn into attacks or counterattacks. Reduction and armor apply before HP is lowered. At
        /// 0 HP or below, the object goes to ObjectPoolManager.DestroyPooled and a corpse with a
        /// 0.5 grey tint is spawned. The HP bar updates in both cases.
        /// </summary>
        public void OnApplyDamage(Event_ApplyDmg _Dmg)
        {
            if(!IsAlive) return;

            if(!IsActive)
            {
                PrepareActive();
                KlonujGracza();
            }

            if (IgnorujAtakiGracza)
            {
                if (_Dmg.KtoZadaalObrazenia == EZadajacyObrazenia.Gracz)
                    return;
            }

            if (_Dmg.TypObrazen == EDamageTYpe.Bezposrednie)
            {
                Dostalem = true;
            }
            // Listeners receive the incoming damage event before percentage conversion and
            // reduction.
            GameEvents.Broadcast<GameObject, Event_ApplyDmg>("Event_OnEnemyTakeDamage", this.gameObject, _Dmg);
            //obliczenie dmg
            int MojeObrazeni = (int)_Dmg.Obrazenia;
            //czy jest obrazenia procentowe
            if (_Dmg.ObrazeniaProcentowe)
            {
                MojeObrazeni = (int)GameHelper.WartoscProcentowaZLiczby(this.Kontroler.Statystyki.WartoscZycia, _Dmg.Obrazenia);
            }

            MojeObrazeni = RedukujObrazenia(MojeObrazeni);

            Kontroler.Statystyki.WartoscZycia = Kontroler.Statystyki.WartoscZycia - MojeObrazeni;

            #region TextCueOgolny
            // The floating text shows the damage after reduction, prefixed by the localized
            // s_critical string for critical hits.
            if (_Dmg.IsCritical)
            {
                LevelGui.LevelGUI.Instance.WyswietlTextCue(LangMenager.Instance.GetLangString("s_critical") + " " + MojeObrazeni.ToString(), 2, transform.position, EGuiColorTextCue.CriticalZadany);
            }
            else
            {
                LevelGui.LevelGUI.Instance.WyswietlTextCue(MojeObrazeni.ToString(), transform.position, EGuiColorTextCue.ObrazeniaZadane);
            }
            #endregion

            if (Kontroler.Statystyki.WartoscZycia <= 0)
            {
                IsAlive = false;
                ObjectPoolManager.DestroyPooled(this.gameObject, EPoolOptions.DontUsePool);

                //spawniej zwloki
                if (Zwloki != null && Zwloki.Length > 0)
                {
                    int Rand2 = UnityEngine.Random.Range(0, Zwloki.Length);
                    Color _Kolor = new Color(0.5f, 0.5f, 0.5f, 1f);
                    BloodMenager.Instance.SpawnZwlokPotwora(Pozycja.position, Zwloki, ESortingLayer.Zwloki,
                        Render.bounds, Pozycja.localScale.x, Pozycja.rotation.eulerAngles, _Kolor);
                }
               
            }
            ///update hpbaru
            if (HpbarIsSet)
                PasekHp.UpdateBar();


            //calosc dzialania jesli zyje
            if (IsAlive)
            {
                //dzwieki dostania jesli przekeoczyl odstep 
                if (OdstepDzwiekuDostania >= ODS)
                {
                    GameSounds.PlaySound(DzwiekiiDostania, Pozycja.position);
                    OdstepDzwiekuDostania = 0f;
                }

                //srpawnuie brudu w odpowiedn miejsc pododstawie typu obrazen 
                {
                    if (KrewDostania != null && KrewDostania.Length > 0)
                    {
                        int Rand = UnityEngine.Random.Range(0, KrewDostania.Length);
                        Specjalne.TypBrudu _Brud = KrewDostania[Rand];
                        bool _ShouldISpawn = GameHelper.SzansaProcentowa(_Brud.SzansaNaSpawnBrudu);
                        // Czasowe damage never spawns blood, even when the chance roll succeeds.
                        if (_Dmg.TypObrazen == EDamageTYpe.Czasowe)
                            _ShouldISpawn = false;


                        if (_ShouldISpawn)
                        {
                            //bazowy rozmiar do wykorzystania 
                            float _Bazowa = Render.bounds.size.x * Pozycja.localScale.x;
                            float _ISkale = _Brud.CalculateScale(_Bazowa);

                            BloodMenager.Instance.SpawnujBrud(Pozycja.position, _Brud.ZestawBrudu, _Brud.TypBrudSpawnera,
                                _Brud.WarstwaBrudu, _ISkale, _Brud.NiszPoczasie);
                        }
                    }
                }
            }//zyje
            else
            {
                // Death plays the dying sound and always spawns one random KrewGiniecia set. It
                // makes no chance roll and omits the NiszPoczasie argument passed for hit blood.
                GameSounds.PlaySound(DzwiekiGiniecia, Pozycja.position);
                //wyrzucen eobga brudu k rozmiar poprzez srednie Y 
                if (KrewGiniecia != null && KrewGiniecia.Length > 0)
                {
                    int Rand = UnityEngine.Random.Range(0, KrewGiniecia.Length);
                    Specjalne.TypBrudu _Brud = KrewGiniecia[Rand];

                    //bazowy rozmiar do wykorzystania 
                    float _Bazowa = Render.bounds.size.x * Pozycja.localScale.x;
                    float _ISkale = _Brud.CalculateScale(_Bazowa);

                    BloodMenager.Instance.SpawnujBrud(Pozycja.position, _Brud.ZestawBrudu, _Brud.TypBrudSpawnera,
                        _Brud.WarstwaBrudu, _ISkale);
                }
            }

        }

        #endregion

    }
}

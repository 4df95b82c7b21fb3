/*
 * Runs the windmill boss as a state machine with three states, Stanie, Chodzenie and Atak, which
 * is stepped from FixedUpdate only while the player is in a boss fight. Movement uses an A*
 * Seeker. Path requests come back through OnPathComplete into Sciezka, and the walking code steps
 * BierzacyPunkt along it; pushing BierzacyPunkt past the end forces a new request. Attack choice
 * covers weighted picks, multi-shot series, timed whirl skills and, from a high enough HP phase,
 * lightning. It stores a skill type and index that the Atak state reads on later steps to spawn
 * projectiles or hit the player. OnApplyDamage lowers life and feeds the HP phases, and on death
 * it spawns the portal and ends the fight.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Pathfinding;
using Enemies;
using LevelGui;

namespace Enemies
{
    /// <summary>
    /// Needs a Seeker and a CircleCollider2D on the same GameObject, since Awake and KalkulujSkale
    /// fetch them with GetComponent. LangMenager, LevelGenerator and PlayerControler must also
    /// exist by the time Awake runs.
    /// </summary>
    public class BossWiatrak : MonoBehaviour
    {
        /// <summary>
        /// Extra reach added to PromienKilizji to form the melee range of the chasing mode. With
        /// PromienKilizji 1.0 the boss counts as touching the player below 1.29 units.
        /// </summary>
        private const float STALA_GRACZA = 0.29f;

        /// <summary>
        /// EAgresywnosc.Glupi makes NormalneChodzenie drop aggression every step and only wander.
        /// EAgresywnosc.Agresywny lets a ranged attack switch the boss into aggressive stance.
        /// </summary>
        public EAgresywnosc Agresywnosc;
        /// <summary>
        /// Holds a language key that Awake replaces with the localized text; the boss HP bar shows
        /// that text.
        /// </summary>
        public string NazwaBosa = "WindmillBoss";

        /// <summary>
        /// Template that Start passes to Kontroler.Statystyki.Reset, so life, speed, damage
        /// modifiers and attack intervals all come from here at spawn.
        /// </summary>
        public EnemyDefaultStats StartoweStatystyki;

        public MonsterStatisticController Kontroler;

        public Transform AnimacjaTransform;
        public Rigidbody2D Cialo;
        public Animator Animacja;
        public Seeker PathSeeker;
        /// <summary>
        /// Aim point used in several ways. Its position is where projectiles not cast on the player
        /// spawn. Its z rotation sets the base angle of the three-, four- and eight-way volleys,
        /// and its distance from the boss sets the radius of the ring volleys.
        /// </summary>
        public Transform Celownik;
        public SpriteRenderer Render;
        /// <summary>
        /// Prefab spawned at the centre of the boss room on death; when it is null, no portal
        /// appears.
        /// </summary>
        public GameObject Portal;


        [Tooltip("TRUE - boss czaly zcas chodzi i nie stoi")]
        public bool BossTylkoChodzi;
        [Tooltip("TRUE - boss czaly czas stoi i sie nei rusza")]
        public bool BossTylkoStoi;

        [Tooltip("TRUE - boss nie atakuje gdy dostaje")]
        public bool BossTylkoStoiIgnoreDostania;

        [Tooltip("TRUE - boss ignoruje ataki garcza")]
        public bool IgnorujAtakiGracza;

        //Zasieg widzenia gracza
        public float DystansAktywacji = 15f;
        // wykrycia gracza strzal
        public float DystansStrzalu = 9f;
        //zbliz sie
        public float DystansZblirzenia = 6f;
        //dystans kontrataku
        public float DystansKontrataku = 4f;
        //promien kolizji
        public float PromienKilizji = 0.43f;

        /// <summary>
        /// Slerp fraction applied per physics step while walking. At 0.04 the facing moves 4% of
        /// the remaining angle each call, so turning slows as it nears the target; SzybkoscStrzalu
        /// is the faster fraction used while aiming.
        /// </summary>
        public float SzybkoscObrotu = 0.04f;
        //szybkosc strzalu
        public float SzybkoscStrzalu = 0.2f;
        //szansa na oddanie ciosu
        public float SznsaNaOddanieCiosu = 50f;

        /// <summary>
        /// Percent chance, passed to GameHelper.SzansaProcentowa, that LosujAtaki picks from
        /// SkileAlternatywne. It gains +5 when the player is within 0.4 units and has no effect
        /// unless UzyjAlternatywnychSkili is set.
        /// </summary>
        public float SzansaNaAtakAlternatywny = 20f;
        /// <summary>
        /// Percent chance of a multi-shot series, used right after a hit or whenever OminDostanie
        /// is off.
        /// </summary>
        public float SzansaNaKilkaAtakow = 30f;
        /// <summary>
        /// Percent chance of a series used instead of SzansaNaKilkaAtakow when OminDostanie is on
        /// and the boss was not hit.
        /// </summary>
        public float SzansaNaKilkaAtakowOminiecie = 20f;
        /// <summary>
        /// Series length range, cast to int for Random.Range, whose int overload excludes the upper
        /// bound: (2, 5) gives 2, 3 or 4 shots.
        /// </summary>
        public Vector2 IloscAtakowDodatkowych = new Vector2(2, 5);

        /// <summary>
        /// Seconds of aggressive stance, counted in BierzacyCzasAgresywny, after which the stand
        /// and walk logic drops it and goes back to wandering.
        /// </summary>
        public float CzasAgresywny = 25f;

        //Dane dotyczace czasu
        public Vector2 CzasStania = new Vector2(2, 3);
        /// <summary>
        /// Seconds range, picked with float Random.Range, for how long a walk period lasts before
        /// standing. CzasStania sets the standing length the same way.
        /// </summary>
        public Vector2 CzasChodzenia = new Vector2(8, 15);
        [Tooltip("Kont startowy z jakim zaczyna boss")]
        public ElementKont KontStartowy;

        /// <summary>
        /// Each entry of FazyHp is an HP percentage threshold. Falling below entry i raises
        /// FazaBosa to at least i + 1; phase 1 unlocks the lightning strike and phase 2 the chasing
        /// whirl.
        /// </summary>
        [Tooltip("Fazy Hp tego bosa")]
        public BossHpPhase FazyHP;

        //SKILKI
        public MonsterSkil[] SkilePostawowe;
        /// <summary>
        /// Pool weighted by Waga, read when TypSkila is Alternatywny. SkilePostawowe plays the same
        /// role for Podstawowy.
        /// </summary>
        public MonsterSkil[] SkileAlternatywne;

        //Dzwieki
        public AudioClip[] DzwiekiGiniecia;
        public AudioClip[] DzwiekiAtaku;
        public AudioClip[] DzwiekiiDostania;
        //Krew
        public Specjalne.TypBrudu[] KrewDostania;
        public Specjalne.TypBrudu[] KrewGiniecia;

        //Zwloki
        public Sprite[] Zwloki;

        /// <summary>
        /// Changes how LosujAtaki rolls a series. When on, it uses SzansaNaKilkaAtakow after a hit
        /// and SzansaNaKilkaAtakowOminiecie otherwise. When off, a series can only follow a hit.
        /// </summary>
        public bool OminDostanie;
        public bool UzyjAlternatywnychSkili;

        //BIERZACE DANE
        private GridGraph Graf;
        /// <summary>
        /// Last successful path. OnPathComplete claims it and releases it when a new path replaces
        /// it, so the Seeker's pool does not reuse it while the boss still follows it.
        /// </summary>
        private Path Sciezka;
        private Transform PlayerPosition;
        private PlayerControler GraczKontroler;
        private Transform Pozycja;
        /// <summary>
        /// Index of the next waypoint to walk to. Setting it to vectorPath.Count marks the path as
        /// finished, which is how callers force the ObslugujSCiezke methods to request a new one.
        /// </summary>
        private int BierzacyPunkt;
        /// <summary>
        /// True while a path request is in flight. The ObslugujSCiezke methods check it so only one
        /// request runs at a time, and OnPathComplete clears it on both success and error.
        /// </summary>
        private bool SkanujeSciezke;
        /// <summary>
        /// Current state, dispatched by ALPotworStrzelajacy on each physics step.
        /// </summary>
        private EPotworStatus Status;
        private EPotworStatus OstatniStatus;

        private bool IsAlive = true;
        private List<GameObject> ObiektyWyspawnowane = new List<GameObject>();
        private bool IsActive = false;

        /// <summary>
        /// Set by OnApplyDamage for direct damage. The stand and walk logic consumes it by clearing
        /// it, and may answer with an attack.
        /// </summary>
        private bool Dostalem;

        /// <summary>
        /// Aggressive stance. Update times it through BierzacyCzasAgresywny, and it switches the
        /// ranged cooldown to OdstepAtakuAgresywny.
        /// </summary>
        private bool PostawaAgresywna;
        /// <summary>
        /// In NormalneChodzenie, true while the boss follows a path toward the player instead of
        /// wandering. In the chasing mode, true while outside melee range, and it decides whether
        /// the walking code moves at all.
        /// </summary>
        private bool ScigamGracza;

        private float DystansPrzedSciganiem;
        
        float AktualnyCzasStania = 1f;
        float AktualnyCzasChdzenia = 1f;


        /// <summary>
        /// Point the current attack aims at. It is captured when the attack is chosen and updated
        /// after each shot of a series.
        /// </summary>
        private Vector3 PozycjaStrzalu = Vector3.zero;
        /// <summary>
        /// Player position when the last chase path was requested. NormalneChodzenie requests a new
        /// path once the player has moved more than DystansZblirzenia - 1 away from it.
        /// </summary>
        private Vector3 PozycjaGraczaPrzedSciganiem = Vector3.zero;

        /// <summary>
        /// Seconds since the last attack ended. ZakonczStrzal resets it, and the walk logic
        /// compares it with the attack intervals.
        /// </summary>
        private float CzasStrzalu;
        /// <summary>
        /// Seconds spent in the current stand or walk period; reset on each switch between them.
        /// </summary>
        private float BierzacyCzas;
        private float BierzacyCzasAgresywny;

        /// <summary>
        /// Shots planned for the current attack. NumerAtaku counts the shots done, and the attack
        /// ends when it reaches this value.
        /// </summary>
        private int AktualnaIloscAtakowDodatkowych = 1;
        private int NumerAtaku;

        /// <summary>
        /// Seconds between shots of a series. BierzacyCzasOdstepuAtakuDodatkowego counts down from
        /// this after each shot.
        /// </summary>
        private float OdstepAtauDodatkowego = 0.3f;
        private float BierzacyCzasOdstepuAtakuDodatkowego = 0f;

        /// <summary>
        /// Tells which pool IndexAtaku points into. BrakAtaku makes the attack end without spawning
        /// anything.
        /// </summary>
        private EMonsterSkillTYpe TypSkila;
        private int IndexAtaku;

        /// <summary>
        /// Seconds since the last hit sound. A new one plays only once this reaches ODS (1 s), so
        /// further hits within that second stay silent.
        /// </summary>
        private float OdstepDzwiekuDostania;
        private float ODS = 1f;

        private float SzansanadzwiekAtaku = 50f;

        private Transform PlayerFriendlyTarget;

        /// <summary>
        /// czy potwor sie zainicjalizowal?
        /// </summary>
        private bool Zainicjalizowany;

        /// <summary>
        /// Seconds of walking since the last waypoint was reached. At StuckMaxTime, ImStuck drops
        /// the path.
        /// </summary>
        private float StuckCurrentTime;
        private float StuckMaxTime = 10f;

        /// <summary>
        /// Set when the last path request failed. While it is set, or while no path exists, the
        /// handlers retry only every PathErrorTime seconds.
        /// </summary>
        private bool PathError;
        private float PathErrorCurrentTIme;
        private float PathErrorTime = 5f;

        private int MaxZycia;

        /// <summary>
        /// Makes sure the boss HP bar is created only once, on the first active physics step of the
        /// fight.
        /// </summary>
        private bool AktywnyPasekHP;

        /// <summary>
        /// Skill stored by LosujAtakSpecjalny for the timed whirl attacks.
        /// </summary>
        private MonsterSkil SkilSpecjalny;

        private float Animacja_Atak;
        private float Animacja_Bieg;
        private float Animacja_Stanie;

        /// <summary>
        /// Sound that PlayAttackAnimation plays instead of DzwiekiAtaku. It is set from the current
        /// skill and cleared in ZakonczStrzal.
        /// </summary>
        private AudioClip OverrideDzwiekAtaku;
        private bool IgnorujObrutAtaku;
        private bool IgnorujAnimacjeAtaku;

        private LevelRoom PokujBosa;
        

        /// <summary>
        /// Highest HP phase reached. SterujFazomBosa only ever raises it, so regaining life never
        /// lowers the phase.
        /// </summary>
        private int FazaBosa = 0;


        //Skile specjalne

        public MonsterChozdacySkil[] ChodzacySkile;
        /// <summary>
        /// czy potwor ma gonic gracza?
        /// </summary>
        public bool PotworScigajacy;
        /// <summary>
        /// odstep czasowy bicia z bliska
        /// </summary>
        public float OdstepBiciaZBliska = 1.2f;

        /// <summary>
        /// Seconds between forced direct path requests in the chasing mode, timed by
        /// AktualnyCzasSzukaniaSciezki in Update.
        /// </summary>
        private float CzasSzukaniaSciezki = 1.1f;

        private float AktualnyCzasSzukaniaSciezki;

        /// <summary>
        /// Seconds for VelTru to ramp from 0 to 1 after CuTru is reset; VelTru scales chase speed.
        /// For example, 0.25 s after a reset the boss moves at half speed.
        /// </summary>
        private float Tru = 0.5f;

        private float CuTru;
        private float VelTru;

        /// <summary>
        /// Set when the chasing mode picks a melee attack, so PotworStrzlajacyAtak reads
        /// ChodzacySkile instead of the ranged pools. ZakonczStrzal clears it.
        /// </summary>
        private bool SkilBliski = false;

        /// <summary>
        /// Whirl skill fired whenever LicznikWirGlupi reports IsRedy. Its counter only advances by
        /// deltaTime during the walk state.
        /// </summary>
        public MonsterSkil WirGlupi;
        public Licznik LicznikWirGlupi;

        /// <summary>
        /// Second whirl, counted and fired the same way but only from HP phase 2 on.
        /// </summary>
        public MonsterSkil WirScigajacy;
        public Licznik LicznikWirScigajacy;
        
        /// <summary>
        /// Skill spawned at the player's position by OnApplyDamage. From phase 1 on, each hit that
        /// is not Czasowe has a SzansanaPiorun percent chance (30) of triggering it.
        /// </summary>
        public MonsterSkil UderzeniePioruna;
        private float SzansanaPiorun = 30f;

        #region SzukanieSciezki

        /// <summary>
        /// Requests a path from the boss's flattened position, passing 10 as the second argument.
        /// The result comes back through OnPathComplete.
        /// </summary>
        public void SzukajSCiezkeRandom()
        {
            Vector3 bierzacapozycja = Pozycja.position;
            bierzacapozycja.z = 0f;
            PathSeeker.StartPath(bierzacapozycja, 10, OnPathComplete);
        }

        /// <summary>
        /// Paths to a walkable node picked at random from a 10.7 by 10.7 box centred on the player,
        /// reaching 5.35 units each way. The boss therefore closes in on the player's area rather
        /// than the exact spot.
        /// </summary>
        public void SzukajSCiezkenaGracza()
        {
            float Maxdystans = 10.7f;

            float TargetMaxDystans = 10.7f;

            Vector3 bierzacapozycja = Pozycja.position;
            bierzacapozycja.z = 0f;

            Vector3 celSciezki = PlayerPosition.position;
            celSciezki.z = 0f;

            List<GraphNode> Nody = Graf.GetWalkableNodesInArea(new Bounds(celSciezki, new Vector3(Maxdystans, TargetMaxDystans, 0)));
            // The int overload of Random.Range excludes Nody.Count, so RNDPunkt is a valid index
            // whenever the box holds at least one walkable node.
            int RNDPunkt = UnityEngine.Random.Range(0, Nody.Count);

            celSciezki = (Vector3)Nody[RNDPunkt].position;
            celSciezki.z = 0f;

            PathSeeker.StartPath(bierzacapozycja, celSciezki, OnPathComplete);
        }

        /// <summary>
        /// Paths straight to the player's current position, flattened to z 0.
        /// </summary>
        public void SzukajSCiezkenaBezposredniejNaGracza()
        {
            float Maxdystans = PromienKilizji + STALA_GRACZA;

            float TargetMaxDystans = PromienKilizji + STALA_GRACZA;

            Vector3 bierzacapozycja = Pozycja.position;
            bierzacapozycja.z = 0f;

            Vector3 celSciezki = PlayerPosition.position;
            celSciezki.z = 0f;

            celSciezki.z = 0f;

            PathSeeker.StartPath(bierzacapozycja, celSciezki, OnPathComplete);
        }

        /// <summary>
        /// Claims the path before looking at it, so the Seeker's pooling does not recycle a path
        /// this class keeps. A failed path is released at once and sets PathError. A good path
        /// replaces Sciezka and restarts at waypoint 0.
        /// </summary>
        public void OnPathComplete(Path p)
        {
            p.Claim(this);
            if (p.error)
            {
                p.Release(this);
                PathError = true;
                SkanujeSciezke = false;
            }
            else
            {
                PathError = false;
                if (Sciezka != null) Sciezka.Release(this);
                Sciezka = p;
                BierzacyPunkt = 0;
                SkanujeSciezke = false;
            }
        }

        #endregion

        /// <summary>
        /// Keeps the wander path going. With a valid path, it requests a new one only after the
        /// last waypoint is passed. With no path or an error, it retries every PathErrorTime
        /// seconds (5), adding up the wait with deltaTime.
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
        /// Same retry pattern as ObslugujSCiezke, but each new path targets a random node near the
        /// player.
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
        /// Variant that paths directly to the player. _wymus also requests a new path while the
        /// current one is unfinished, as long as no request is already running.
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
        /// Turns toward dir by slerping from the current rotation by SzybkoscObrotu. The z angle is
        /// applied through Rigidbody2D.MoveRotation, so the physics body turns rather than just the
        /// transform.
        /// </summary>
        public void ObrucPotwora(Vector3 dir)
        {
            float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
            Quaternion desirare = Quaternion.Slerp(Pozycja.rotation, Quaternion.Euler(0f, 0f, angle), SzybkoscObrotu);
            Vector3 rotation = desirare.eulerAngles;

            Cialo.MoveRotation(rotation.z);
        }

        /// <summary>
        /// Turns toward dir at the SzybkoscStrzalu rate and returns true once a step no longer
        /// changes the whole-degree part of the angle. At 100.3° with a target of 101°, a 0.2 slerp
        /// lands near 100.44°; both truncate to 100, so aiming counts as done. With
        /// IgnorujObrutAtaku it returns true without turning. Attacks wait on this before firing.
        /// </summary>
        public bool ObrucPotworaDoStrzalu(Vector3 dir)
        {
            if (IgnorujObrutAtaku)
            {
                return true;
            }

            bool Rotation = false;
            Vector3 current = Pozycja.rotation.eulerAngles;
            float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
            Quaternion desirare = Quaternion.Slerp(Pozycja.rotation, Quaternion.Euler(0f, 0f, angle), SzybkoscStrzalu);

            Vector3 rotation = desirare.eulerAngles;

            Cialo.MoveRotation(rotation.z);

            if ((int)rotation.z == (int)current.z)
            {
                Rotation = true;
            }

            return Rotation;
        }

        /// <summary>
        /// Rolls the next ranged attack. It picks the pool (alternate with
        /// SzansaNaAtakAlternatywny, otherwise basic), then a weighted index within it, then
        /// whether the attack becomes a series. It also zeroes the shot interval so the first shot
        /// is not delayed.
        /// </summary>
        public void LosujAtaki()
        {
            Vector3 celSkanuj = PlayerPosition.position;
            celSkanuj.z = 0f;

            Vector3 celSkanuj2 = Pozycja.position;
            celSkanuj2.z = 0f;

            float DystansDoGracza = Vector3.Distance(celSkanuj, celSkanuj2);


            TypSkila = EMonsterSkillTYpe.Podstawowy;

            float Bonusnaprzeciwnikow = 0f;
            if (DystansDoGracza < 0.4f)
            {
                Bonusnaprzeciwnikow += 5f;
            }


            bool AlternatywnySkil = GameHelper.SzansaProcentowa(SzansaNaAtakAlternatywny + Bonusnaprzeciwnikow);
            if (!UzyjAlternatywnychSkili)
            {
                AlternatywnySkil = false;
            }

            if (AlternatywnySkil && SkileAlternatywne != null && SkileAlternatywne.Length > 0)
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
                    // With no basic skills configured there is no attack, and PotworStrzlajacyAtak
                    // ends the attack at once.
                    TypSkila = EMonsterSkillTYpe.BrakAtaku;
                }
            }
            else if (TypSkila == EMonsterSkillTYpe.Alternatywny)
            {
                IndexAtaku = SkilAlternatywnyZWag();
            }


            bool SzansaNaKilkaAtakow = false;

            if (OminDostanie)
            {
                if (Dostalem)
                {
                    SzansaNaKilkaAtakow = GameHelper.SzansaProcentowa(this.SzansaNaKilkaAtakow);
                }
                else
                {
                    SzansaNaKilkaAtakow = GameHelper.SzansaProcentowa(SzansaNaKilkaAtakowOminiecie);
                }
            }
            else
            {
                SzansaNaKilkaAtakow = GameHelper.SzansaProcentowa(this.SzansaNaKilkaAtakow);
            }

            // With OminDostanie on, this is forced true, so a series can happen without a hit.
            // With it off, a successful roll only counts when Dostalem is set. For example,
            // OminDostanie off, no hit and a successful roll still gives a single shot.
            bool ZadzialaMimoOminiencia = Dostalem;


            if (OminDostanie)
            {
                ZadzialaMimoOminiencia = true;
            }

            if (SzansaNaKilkaAtakow && ZadzialaMimoOminiencia)
            {
                int iloscAtakow = UnityEngine.Random.Range((int)IloscAtakowDodatkowych.x, (int)IloscAtakowDodatkowych.y);
                NumerAtaku = 0;
                AktualnaIloscAtakowDodatkowych = iloscAtakow;
            }
            else
            {
                NumerAtaku = 0;
                AktualnaIloscAtakowDodatkowych = 1;
            }
            BierzacyCzasOdstepuAtakuDodatkowego = 0f;
        }

        /// <summary>
        /// Sets up a timed special attack with a fixed shot count. A skill without a Spawner
        /// becomes BrakAtaku, so the attack state ends at once instead of spawning.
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
        /// Picks a melee skill from ChodzacySkile by weight. TypSkila is set to Podstawowy only to
        /// mark that an attack exists, because the melee path reads ChodzacySkile[IndexAtaku]
        /// directly.
        /// </summary>
        public void LosujAtakiBliskie()
        {
            Vector3 celSkanuj = PlayerPosition.position;
            celSkanuj.z = 0f;

            Vector3 celSkanuj2 = Pozycja.position;
            celSkanuj2.z = 0f;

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
        /// wybiera skil podstawowy z wag
        /// </summary>
        /// <returns></returns>
        private int SkilPodstawowyZWag()
        {
            // Weighted pick. It sums every Waga, draws Los in [0, total), and returns the first
            // index whose running sum exceeds Los. With weights 3, 1, 6 and Los 5, the sums are 3,
            // 4, 10, so index 2 is returned. If every weight is 0, Random.Range(0, 0) gives 0, no
            // sum exceeds it, and index 0 is returned.
            int WagaCala = 0;
            int Los = 0;

            for (int i = 0; i < SkilePostawowe.Length; i++)
            {
                WagaCala += SkilePostawowe[i].Waga;
            }
            Los = UnityEngine.Random.Range(0, WagaCala);
            int IndexBierzacy = 0;
            WagaCala = 0;
            for (int i = 0; i < SkilePostawowe.Length; i++)
            {
                WagaCala += SkilePostawowe[i].Waga;
                if (WagaCala > Los)
                {
                    IndexBierzacy = i;
                    break;
                }
            }
            return IndexBierzacy;
        }

        private int SkilAlternatywnyZWag()
        {
            // Same weighted pick as SkilPodstawowyZWag, over SkileAlternatywne.
            int WagaCala = 0;
            int Los = 0;

            for (int i = 0; i < SkileAlternatywne.Length; i++)
            {
                WagaCala += SkileAlternatywne[i].Waga;
            }
            Los = UnityEngine.Random.Range(0, WagaCala);
            int IndexBierzacy = 0;
            WagaCala = 0;
            for (int i = 0; i < SkileAlternatywne.Length; i++)
            {
                WagaCala += SkileAlternatywne[i].Waga;
                if (WagaCala > Los)
                {
                    IndexBierzacy = i;
                    break;
                }
            }
            return IndexBierzacy;
        }

        /// <summary>
        /// wybiera ski chodzacy z wag
        /// </summary>
        /// <returns></returns>
        private int SkilChodzacyZWag()
        {
            // Same weighted pick, over ChodzacySkile.
            int WagaCala = 0;
            int Los = 0;

            for (int i = 0; i < ChodzacySkile.Length; i++)
            {
                WagaCala += ChodzacySkile[i].Waga;
            }
            Los = UnityEngine.Random.Range(0, WagaCala);
            int IndexBierzacy = 0;
            WagaCala = 0;
            for (int i = 0; i < ChodzacySkile.Length; i++)
            {
                WagaCala += ChodzacySkile[i].Waga;
                if (WagaCala > Los)
                {
                    IndexBierzacy = i;
                    break;
                }
            }
            return IndexBierzacy;
        }

        private void LosujCzasStania()
        {
            // Float Random.Range includes both ends, so with (2, 3) the standing time can be any
            // value from 2 to 3 seconds.
            AktualnyCzasStania = UnityEngine.Random.Range(CzasStania.x, CzasStania.y);
        }
        private void LosujCzasChodzenia()
        {
            AktualnyCzasChdzenia = UnityEngine.Random.Range(CzasChodzenia.x, CzasChodzenia.y);
        }

        private void SpawnujPortal()
        {
            // Places Portal at the centre of the boss fight room, converting the room's pixel
            // rectangle to world units and taking depth from ZMenager.
            if (Portal == null)
            {
                return;
            }

            LevelRoom ROomBossa = LevelGenerator.Instance.GameMap.PobierzBossFightRoom();

            Vector3 pos = (Vector3)ROomBossa.RoomRect.Center;
            pos = GameHelper.PixelToUnit(pos);
            pos.z = ZMenager.Instance.Z_2;

            GameObject Obdzekt = ObjectPoolManager.CreatePooled(Portal, pos, Quaternion.identity, EPoolOptions.DontUsePool);
        }

        private bool IsFaza(int _Faza)
        {
            // True once FazaBosa has reached _Faza, so later phases keep the abilities of earlier
            // ones.
            if (FazaBosa >= _Faza)
            {
                return true;
            }
            return false;
        }

        public bool HpUnder(float _Procent, float _MaxHp, float _CurrentHP)
        {
            // Compares current HP, as a percentage of max, against _Procent with a strict test.
            // For example, 30 of 200 HP is 15%, which is under 20 but not under 15.
            float PktProcent = 100 * _CurrentHP / _MaxHp;
            if (PktProcent < _Procent)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// zwraca losowy element z listy
        /// </summary>
        /// <param name="_Lista"></param>
        /// <returns></returns>
        public Transform RandomFromList(List<Transform> _Lista)
        {
            // Returns null for a null or empty list, otherwise an element picked uniformly at
            // random.
            if (_Lista == null)
            {
                return null;
            }

            if (_Lista.Count == 0)
            {
                return null;
            }

            int I = UnityEngine.Random.Range(0, _Lista.Count);
            return _Lista[I];
        }

        public GameObject RandomFromList(List<GameObject> _Lista)
        {
            // Same as the Transform overload, for GameObjects.
            if (_Lista == null)
            {
                return null;
            }

            if (_Lista.Count == 0)
            {
                return null;
            }

            int I = UnityEngine.Random.Range(0, _Lista.Count);
            return _Lista[I];
        }

        public void GetLPK(out Vector3 _Pozycja, out Vector3 _Kierunek)
        {
            // Returns a point at the same distance from the boss as Celownik but in a random
            // direction from GameHelper.LosowyKierunek360, together with that direction. Both
            // positions are flattened to z 0 first.
            Vector3 PozycjaPotwora = Pozycja.position;
            PozycjaPotwora.z = 0f;

            Vector3 PozycjaCelownika = Celownik.position;
            PozycjaCelownika.z = 0f;

            float DistancjaCelownika = Vector3.Distance(PozycjaCelownika, PozycjaPotwora);

            //losujemy kierunel
            Vector3 Kierunek = (Vector3)GameHelper.LosowyKierunek360();

            //szukamy pozycji
            Vector3 Pozycjakocowa = PozycjaPotwora + DistancjaCelownika * Kierunek;

            _Pozycja = Pozycjakocowa;
            _Kierunek = Kierunek;
        }

        /// <summary>
        /// ustawia faze bosa wedlug progow hp
        /// </summary>
        private void SterujFazomBosa()
        {
            // Checks every threshold on each step and keeps the highest phase whose threshold life
            // is below. With thresholds 70 and 40 and life at 35%, entries 0 and 1 both qualify
            // and FazaBosa becomes 2. Max life is truncated to int before the percentage is taken.
            for (int i = 0; i < FazyHP.FazyHp.Count; i++)
            {
                int ProgFazy = FazyHP.FazyHp[i];
                bool PonizejProgu = HpUnder(ProgFazy, (int)Kontroler.Statystyki.Zycie.FixedWartosc, Kontroler.Statystyki.WartoscZycia);
                if (PonizejProgu && i + 1 > FazaBosa)
                {
                    FazaBosa = i + 1;
                }
            }
        }

        public void ALPotworStrzelajacy()
        {
            // Runs once per physics step. It updates the HP phase first so phase-gated skills see
            // the current value, then runs the handler for Status.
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
        /// Dzialania podjmowane podczasu stania
        /// </summary>
        private void PotworStzrlajacyStanie()
        {
            // Stand state: keeps the body still. An aggressive boss that is allowed to move leaves
            // for Chodzenie at once, dropping aggression if CzasAgresywny has run out. The checks
            // below still run in the same call, so a pending hit can turn this into an attack.
            Vector3 celSkanuj = PlayerPosition.position;
            celSkanuj.z = 0f;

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

            if (BierzacyCzas > AktualnyCzasStania && !PostawaAgresywna && !BossTylkoStoi)
            {
                LosujCzasStania();
                Status = EPotworStatus.Chodzenie;
                BierzacyCzas = 0f;
            }
            else if (Dostalem && !BossTylkoStoiIgnoreDostania)
            {
                // A hit while standing starts an attack at once, aimed at the player's current
                // position, and sets aggressive stance. With BossTylkoStoiIgnoreDostania the hit
                // is simply cleared.
                LosujCzasStania();
                LosujAtaki();
                Status = EPotworStatus.Atak;
                PostawaAgresywna = true;
                Dostalem = false;
                BierzacyCzas = 0f;
                PozycjaStrzalu = celSkanuj;
            }
            else
            {
                Dostalem = false;
            }

            // AnStanie picks the idle animation variant, and Predkosc 0 selects standing.
            Animacja.SetFloat("AnStanie", Animacja_Stanie);
            Animacja.SetFloat("Predkosc", 0f);
        }

        /// <summary>
        /// Decision logic for the non-chasing walk. It only steers paths and may change Status;
        /// PotworStzrelajacyChodzenie does the actual movement afterwards.
        /// </summary>
        private void NormalneChodzenie()
        {
            Vector3 celSkanuj = PlayerPosition.position;
            celSkanuj.z = 0f;

            Vector3 celSkanuj2 = Pozycja.position;
            celSkanuj2.z = 0f;

            float DystansDoGracza = Vector3.Distance(celSkanuj, celSkanuj2);
            //Zanim zaczniemy atakowac chodzimy dalej w celach tralala
            if (!PostawaAgresywna || Agresywnosc == EAgresywnosc.Glupi)
            {
                ObslugujSCiezke();
                PostawaAgresywna = false;

            }
            else
            {
                //jak stoimy w miejscu i gonimy gracza
                if (DystansDoGracza >= DystansStrzalu && !ScigamGracza)
                {
                    // Player at or beyond DystansStrzalu: start chasing. Marking the path finished
                    // makes ObslugujSCiezkeNaGracza request one toward the player, and the
                    // player's position is remembered.
                    ScigamGracza = true;
                    BierzacyPunkt = Sciezka.vectorPath.Count;
                    ObslugujSCiezkeNaGracza();
                    DystansPrzedSciganiem = DystansDoGracza;
                    PozycjaGraczaPrzedSciganiem = celSkanuj;
                }
                //jak stoimy jestestesmy za blisko
                else if (DystansDoGracza <= DystansZblirzenia && ScigamGracza)
                {
                    // Close enough (DystansZblirzenia, 6 by default) while chasing: stop chasing
                    // and go back to wandering with a fresh path.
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
                    float OdlegloscOdOstatniejPozycjiGPG = Vector3.Distance(celSkanuj, PozycjaGraczaPrzedSciganiem);

                    // Requests a new path once the player drifts more than DystansZblirzenia - 1
                    // (5 by default) from the chase start point. The call after this keeps the
                    // current chase path going or retries after errors.
                    if (OdlegloscOdOstatniejPozycjiGPG > DystansZblirzenia - 1)
                    {
                        BierzacyPunkt = Sciezka.vectorPath.Count;
                        ObslugujSCiezkeNaGracza();
                        DystansPrzedSciganiem = DystansDoGracza;
                        PozycjaGraczaPrzedSciganiem = celSkanuj;
                    }


                    ObslugujSCiezkeNaGracza();
                }
            }


            //agresywny potwor przez jakis czas mozey byc i niepostawie agresywnej wtedy znowu wraca do tego co byl wczesniej
            if (Agresywnosc == EAgresywnosc.Agresywny && PostawaAgresywna)
            {
                //Czas w agro
                if (BierzacyCzasAgresywny > CzasAgresywny)
                {
                    PostawaAgresywna = false;
                    BierzacyPunkt = Sciezka.vectorPath.Count;
                    ObslugujSCiezke();
                }
            }


            // These path checks come after the decision logic. With no path, or a finished one,
            // the boss stops and cannot start an attack from here on this step.
            if (Sciezka == null)
            {
                return;
            }

            if (BierzacyPunkt >= Sciezka.vectorPath.Count)
            {
                Cialo.velocity = Vector2.zero;
                return;
            }

            if (PostawaAgresywna)
            {
                // Attacks only when the player is within DystansStrzalu and CzasStrzalu has passed
                // the cooldown: OdstepAtakuAgresywny in aggressive stance, otherwise OdstepAtaku.
                // PozycjaStrzalu fixes the aim point for the attack.
                if (DystansDoGracza < DystansStrzalu && CzasStrzalu > Kontroler.Statystyki.OdstepAtakuAgresywny.FixedWartosc)
                {
                    LosujCzasChodzenia();
                    LosujAtaki();
                    Status = EPotworStatus.Atak;
                    PozycjaStrzalu = celSkanuj;
                }
            }
            else
            {
                if (DystansDoGracza < DystansStrzalu && CzasStrzalu > Kontroler.Statystyki.OdstepAtaku.FixedWartosc)
                {
                    LosujCzasChodzenia();
                    LosujAtaki();
                    Status = EPotworStatus.Atak;
                    PozycjaStrzalu = celSkanuj;

                    if (Agresywnosc == EAgresywnosc.Agresywny)
                    {
                        PostawaAgresywna = true;
                    }
                }
            }

            // When the walk time is over, the boss stands, unless it is aggressive or
            // BossTylkoChodzi is set. Otherwise, a pending hit rolls the stats'
            // SzansaNaOddanieCiosu to answer at once, and the boss turns aggressive either way.
            if (BierzacyCzas > AktualnyCzasChdzenia && !PostawaAgresywna && !BossTylkoChodzi)
            {
                LosujCzasChodzenia();
                Status = EPotworStatus.Stanie;
                BierzacyCzas = 0f;
                Dostalem = false;
            }
            else if (Dostalem)
            {
                bool SzansaNaCios = GameHelper.SzansaProcentowa(Kontroler.Statystyki.SzansaNaOddanieCiosu.FixedWartosc);

                if (SzansaNaCios)
                {
                    LosujCzasChodzenia();
                    LosujAtaki();
                    Status = EPotworStatus.Atak;
                    PozycjaStrzalu = celSkanuj;
                }

                PostawaAgresywna = true;
                Dostalem = false;
            }
        }

        /// <summary>
        /// Decision logic for the chasing mode (PotworScigajacy). Melee range is PromienKilizji +
        /// STALA_GRACZA; a collider radius of 0.5 at scale 2 gives PromienKilizji 1.2 and a melee
        /// range of 1.49. The stance is set to aggressive on every call.
        /// </summary>
        private void PotworChodzacyNormalnie()
        {
            Vector3 celSkanuj = PlayerPosition.position;
            celSkanuj.z = 0f;

            Vector3 celSkanuj2 = Pozycja.position;
            celSkanuj2.z = 0f;

            float DystansDoGracza = Vector3.Distance(celSkanuj, celSkanuj2);

            if (DystansDoGracza <= DystansAktywacji)
            {
                PostawaAgresywna = true;
            }

            PostawaAgresywna = true;

            float PromienKilizjiObszar = PromienKilizji + STALA_GRACZA;

            //Zanim zaczniemy atakowac chodzimy dalej w celach tralala
            if (!PostawaAgresywna)
            {
                ObslugujSCiezke();
                ScigamGracza = true;
            }
            else
            {
                // Outside melee range, a new direct path is forced every CzasSzukaniaSciezki (1.1
                // s) so the path tracks a moving player. Inside it, ScigamGracza goes false and
                // the walk code stands still, facing the player. At exactly the range, neither
                // branch runs and ScigamGracza keeps its value.
                if (DystansDoGracza > PromienKilizjiObszar)
                {
                    float OdlegloscOdOstatniejPozycjiGPG = Vector3.Distance(PozycjaGraczaPrzedSciganiem, celSkanuj);

                    ScigamGracza = true;
                        if (AktualnyCzasSzukaniaSciezki > CzasSzukaniaSciezki)
                        {
                            ObslugujSCiezkeNaGracza(true);
                            DystansPrzedSciganiem = DystansDoGracza;
                            PozycjaGraczaPrzedSciganiem = celSkanuj;
                            AktualnyCzasSzukaniaSciezki = 0f;
                        }
                }
                if (DystansDoGracza < PromienKilizjiObszar)
                {
                    ScigamGracza = false;
                }

                ObslugujSCiezkeNaGracza(false);
            }


            if (PostawaAgresywna)
            {
                // Melee takes priority when the player is in range and OdstepBiciaZBliska (1.2 s)
                // has passed since the last attack. Otherwise a ranged attack needs the player
                // within DystansStrzalu and the aggressive cooldown to have passed.
                if (DystansDoGracza <= PromienKilizjiObszar && CzasStrzalu > OdstepBiciaZBliska)
                {
                    SkilBliski = true;
                    LosujCzasChodzenia();
                    LosujAtakiBliskie();
                    Status = EPotworStatus.Atak;
                    PozycjaStrzalu = celSkanuj;
                }
                else if(DystansDoGracza < DystansStrzalu && CzasStrzalu > Kontroler.Statystyki.OdstepAtakuAgresywny.FixedWartosc)
                {
                    LosujCzasChodzenia();
                    LosujAtaki();
                    Status = EPotworStatus.Atak;
                    PozycjaStrzalu = celSkanuj;
                }
            }
        }

        /// <summary>
        /// Dzialania podjmowane podczasu chodzenia
        /// </summary>
        private void PotworStzrelajacyChodzenie()
        {
            // Walk state. It runs the decision logic for the current mode, then follows Sciezka,
            // counts the whirl timers and moves the body. The movement below still runs on this
            // step even if Status was just set to Atak; the attack state stops the body on the
            // next step.
            Vector3 celSkanuj = PlayerPosition.position;
            celSkanuj.z = 0f;

            Vector3 celSkanuj2 = Pozycja.position;
            celSkanuj2.z = 0f;

            float DystansDoGracza = Vector3.Distance(celSkanuj, celSkanuj2);

            if (!PotworScigajacy)
            {
                NormalneChodzenie();
            }
            else
            {
                PotworChodzacyNormalnie();
            }

            

            // Returning here also skips the whirl counters, so they pause while there is no path
            // or the path is finished.
            if (Sciezka == null)
            {
                return;
            }

            List<Vector3> Sciezktmp = Sciezka.vectorPath;

            if (BierzacyPunkt >= Sciezktmp.Count)
            {
                Cialo.velocity = Vector2.zero;
                return;
            }

            // A one-point path is padded with the current position so that index 1 is the single
            // target; this changes the stored path list itself. BierzacyPunkt is then clamped to
            // at least 1, which skips waypoint 0, the path's start.
            if (Sciezktmp.Count == 1)
            {
                Sciezktmp.Insert(0, celSkanuj2);
            }


            if (BierzacyPunkt >= Sciezktmp.Count)
            {
                BierzacyPunkt = Sciezktmp.Count - 1;
            }

            if (BierzacyPunkt <= 1)
            {
                BierzacyPunkt = 1;
            }

            // Whirl timers. When ready, a whirl overwrites any attack chosen above with a one-shot
            // special skill aimed at the Celownik position, then resets its counter.
            LicznikWirGlupi.CurrentValue += Time.deltaTime;
            if (LicznikWirGlupi.IsRedy)
            {
                OverrideDzwiekAtaku = WirGlupi.DzwiekAtaku;
                LosujAtakSpecjalny(WirGlupi, 1);
                Status = EPotworStatus.Atak;
                BierzacyCzas = 0f;
                PozycjaStrzalu = Celownik.position;
                PozycjaStrzalu.z = 0f;
                LicznikWirGlupi.CurrentValue = 0f;
            }

            // The chasing whirl only counts up from phase 2 on; before that its counter stays
            // where it is.
            if (IsFaza(2))
            {
                LicznikWirScigajacy.CurrentValue += Time.deltaTime;

                if (LicznikWirScigajacy.IsRedy)
                {
                    OverrideDzwiekAtaku = WirScigajacy.DzwiekAtaku;
                    LosujAtakSpecjalny(WirScigajacy, 1);
                    Status = EPotworStatus.Atak;
                    BierzacyCzas = 0f;
                    PozycjaStrzalu = Celownik.position;
                    PozycjaStrzalu.z = 0f;
                    LicznikWirScigajacy.CurrentValue = 0f;
                }
            }

            //Chodzenie
            if (!PotworScigajacy)
            {
                // Steers toward the current waypoint at full Predkosc. The waypoint counts as
                // reached within PromienKilizji, which also resets the stuck timer.
                Vector3 bPunkt = Sciezktmp[BierzacyPunkt];
                bPunkt.z = 0f;

                Vector3 dir = (bPunkt - celSkanuj2).normalized;
                ObrucPotwora(dir);

                dir *= Kontroler.Statystyki.Predkosc.FixedWartosc;
                dir.z = 0f;
                Cialo.velocity = dir;



                //Dystans DO BIERZACEGP PUNKTU
                float DystansDoBierzacegoPunktu = Vector3.Distance(celSkanuj2, bPunkt);
                if (DystansDoBierzacegoPunktu < PromienKilizji)
                {
                    BierzacyPunkt++;
                    StuckCurrentTime = 0f;
                }


                Animacja.SetFloat("AnBieg", Animacja_Bieg);
                Animacja.SetFloat("Predkosc", 1f);
                ImStuck();
            }
            else
            {
                if (ScigamGracza)
                {
                    // Chasing mode uses the same steering, with speed scaled by VelTru so movement
                    // ramps up over Tru seconds after the boss last stood in melee range.
                    Vector3 bPunkt = Sciezktmp[BierzacyPunkt];
                    bPunkt.z = 0f;

                    Vector3 dir = (bPunkt - celSkanuj2).normalized;
                    ObrucPotwora(dir);

                    dir *= Kontroler.Statystyki.Predkosc.FixedWartosc;
                    dir.z = 0f;
                    Cialo.velocity = dir * VelTru;

                    //Dystans DO BIERZACEGP PUNKTU
                    float DystansDoBierzacegoPunktu = Vector3.Distance(celSkanuj2, bPunkt);
                    if (DystansDoBierzacegoPunktu <= PromienKilizji)
                    {
                        BierzacyPunkt++;
                        StuckCurrentTime = 0f;
                    }

                    Animacja.SetFloat("Predkosc", 1f);
                    ImStuck();
                }
                else
                {
                    // In melee range: stop, face the player, and reset CuTru so the next chase
                    // starts from zero speed.
                    Animacja.SetFloat("Predkosc", 0f);

                    Vector3 dir = (celSkanuj - celSkanuj2).normalized;
                    ObrucPotwora(dir);
                    Cialo.velocity = Vector2.zero;

                    CuTru = 0;
                }
            }
        }

        private void ImStuck()
        {
            // Counts walking time without reaching a waypoint. After StuckMaxTime (10 s) it marks
            // the path finished, requests a wander path and logs a warning.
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
        /// Dzialania podjmowane podczasu ataku
        /// </summary>
        private void PotworStrzlajacyAtak()
        {
            // Melee branch. It ends at once for BrakAtaku or a null entry; otherwise it hands the
            // skill to AtakZBliska.
            if (SkilBliski)
            {
                if (TypSkila == EMonsterSkillTYpe.BrakAtaku)
                {
                    ZakonczStrzal();
                    return;
                }

                MonsterChozdacySkil MonsterSkil =null;

                MonsterSkil = ChodzacySkile[IndexAtaku];
                

                if (MonsterSkil == null)
                {
                    ZakonczStrzal();
                    return;
                }
                OverrideDzwiekAtaku = MonsterSkil.DzwiekAtaku;
                AtakZBliska(MonsterSkil);
                return;
            }

            // Picks the skill from the pool named by TypSkila. Regular attacks aim at the player's
            // live position, while the special skill aims at the PozycjaStrzalu fixed when it was
            // chosen. BrakAtaku leaves MonsterSkil2 null, which ends the attack.
            MonsterSkil MonsterSkil2 =null;

            Vector3 celSkanuj = PlayerPosition.position;

            if (TypSkila == EMonsterSkillTYpe.Podstawowy)
            {
                MonsterSkil2 = SkilePostawowe[IndexAtaku];
            }
            else if (TypSkila == EMonsterSkillTYpe.Alternatywny)
            {
                MonsterSkil2 = SkileAlternatywne[IndexAtaku];
            }
            else if (TypSkila == EMonsterSkillTYpe.SkilSpecjalny)
            {
                MonsterSkil2 = SkilSpecjalny;
                celSkanuj = PozycjaStrzalu;
            }

            if (MonsterSkil2 == null)
            {
                ZakonczStrzal();
                return;
            }

            OverrideDzwiekAtaku = MonsterSkil2.DzwiekAtaku;

            // Each handler runs once per physics step until it calls ZakonczStrzal, so a series or
            // a slow turn spans several steps.
            switch (MonsterSkil2.RodzajAtaku)
            {
                case ERodzajAtakuPotwora.Pojedynczy:
                    AtakPojedynczy(MonsterSkil2, celSkanuj);
                    break;
                case ERodzajAtakuPotwora.Potrujny:
                    AtakPotrujny(MonsterSkil2, celSkanuj);
                    break;
                case ERodzajAtakuPotwora.LosowyKierunek:
                    LosowyAtaak(MonsterSkil2, celSkanuj);
                    break;
                case ERodzajAtakuPotwora.CzteryStrony:
                    CzteryStrony(MonsterSkil2, celSkanuj);
                    break;
                case ERodzajAtakuPotwora.OsiemStron:
                    OsiemStron(MonsterSkil2, celSkanuj);
                    break;
            }
        }

        private void PlayAttackAnimation()
        {
            // Fires the Attack trigger unless IgnorujAnimacjeAtaku is set. It plays the skill's
            // own sound when one is set, otherwise a sound from DzwiekiAtaku.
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

        /// <summary>
        /// Melee hit. It waits until ObrucPotworaDoStrzalu reports the turn finished, then applies
        /// the hit once and ends the attack. Until then it returns and runs again on the next step.
        /// </summary>
        private void AtakZBliska(MonsterChozdacySkil _Skil)
        {
            Vector3 playerPos = PlayerPosition.position;
            playerPos.z = 0f;
            Vector3 wlasnapozycja = Pozycja.position;
            wlasnapozycja.z = 0f;

            //Nie uciekamy
            Cialo.velocity = Vector2.zero;

            float DystansDoGracza = Vector3.Distance(playerPos, wlasnapozycja);

            Vector3 dirPlayerPos = PozycjaStrzalu - wlasnapozycja;
            dirPlayerPos = dirPlayerPos.normalized;

            Vector3 TargetCel = Celownik.position;
            if (_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
            {
                TargetCel = playerPos;
            }

            bool RzuconeZaklecie = false;

            if (ObrucPotworaDoStrzalu(dirPlayerPos))
            {
                if (RzuconeZaklecie == false)
                {
                    SpawnujAtak(_Skil, TargetCel, dirPlayerPos);
                    PozycjaStrzalu = playerPos;
                    PlayAttackAnimation();
                    RzuconeZaklecie = true;
                }
            }

            if (RzuconeZaklecie)
            {
                ZakonczStrzal();
            }
        }

        /// <summary>
        /// Spawns the skill's effect at _Pozycja and applies damage straight to the player through
        /// OnApplyDamage, with no projectile to collide. Damage is the difficulty-scaled base, plus
        /// ZwiekszenieObrazen percent, minus ZmniejszenieObrazen percent of that result, truncated
        /// to int. For example, 12 after difficulty, +25% gives 15, and -10% gives 13.5, sent as
        /// 13.
        /// </summary>
        private void SpawnujAtak(MonsterChozdacySkil _Skil, Vector3 _Pozycja, Vector3 _Kierunek)
        {
            GameObject SpawnowanyObiekt = ObjectPoolManager.CreatePooled(_Skil.Spawner, _Pozycja, Quaternion.identity, EPoolOptions.DontUsePool);

            float DMG = TrudnoscMenager.Instance.ObliczDMGPotwora(_Skil.Obrazenia);
            DMG += GameHelper.WartoscProcentowaZLiczby(DMG, Kontroler.Statystyki.ZwiekszenieObrazen.FixedWartosc);
            DMG -= GameHelper.WartoscProcentowaZLiczby(DMG, Kontroler.Statystyki.ZmniejszenieObrazen.FixedWartosc);

            Event_ApplyDmg AD = new Event_ApplyDmg((int)DMG, EDamageTYpe.Bezposrednie, EZadajacyObrazenia.Potwor);
            AD.ZadajacyObrazenia = this.gameObject;
            PlayerControler.Instance.gameObject.BroadcastMessage("OnApplyDamage", AD, SendMessageOptions.DontRequireReceiver);
        }


        /// <summary>
        /// Single-target ranged attack. Projectile skills fire one shot per call once the boss has
        /// turned and the shot interval has passed. With three planned shots, the first fires as
        /// soon as aiming is done (LosujAtaki zeroed the interval) and the next two follow about
        /// 0.3 s apart. Other skill types cast once and end.
        /// </summary>
        private void AtakPojedynczy(MonsterSkil _Skil, Vector3 _Target)
        {


            Vector3 playerPos = _Target;
            playerPos.z = 0f;
            Vector3 wlasnapozycja = Pozycja.position;
            wlasnapozycja.z = 0f;

            //Nie uciekamy
            Cialo.velocity = Vector2.zero;

            float DystansDoGracza = Vector3.Distance(playerPos, wlasnapozycja);

            // In FixedUpdate, Time.deltaTime is the fixed step, so this counts down physics time.
            BierzacyCzasOdstepuAtakuDodatkowego -= Time.deltaTime;

            Vector3 dirPlayerPos = PozycjaStrzalu - wlasnapozycja;
            dirPlayerPos = dirPlayerPos.normalized;

            Vector3 TargetCel = Celownik.position;
            if (_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
            {
                TargetCel = playerPos;
            }

            bool RzuconeZaklecie = false;

            if (_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
            {
                if (ObrucPotworaDoStrzalu(dirPlayerPos) && BierzacyCzasOdstepuAtakuDodatkowego <= 0f)
                {
                    if (RzuconeZaklecie == false)
                    {
                        // If the stored aim point is still within 1.5 of the player and the player
                        // is more than 4 away, the shot aims at the player's current position;
                        // otherwise it keeps the stored direction. Storing the player position
                        // afterwards lets the next shot follow the player's movement.
                        float DystansDob = Vector3.Distance(playerPos, PozycjaStrzalu);
                        if (DystansDob < 1.5f && DystansDoGracza > 4f)
                        {
                            dirPlayerPos = (playerPos - wlasnapozycja).normalized;
                        }

                        SpawnujPocisk(_Skil, TargetCel, dirPlayerPos, true);
                        PozycjaStrzalu = playerPos;
                    }
                    NumerAtaku++;
                    BierzacyCzasOdstepuAtakuDodatkowego = OdstepAtauDodatkowego;

                    PlayAttackAnimation();
                }
            }
            else
            {
                if (ObrucPotworaDoStrzalu(dirPlayerPos))
                {
                    RzuconeZaklecie = true;
                    SpawnujPocisk(_Skil, TargetCel, dirPlayerPos, true);
                    PlayAttackAnimation();
                }
            }

            // Ends after the planned number of shots, or right after a non-projectile cast.
            if (NumerAtaku >= AktualnaIloscAtakowDodatkowych || RzuconeZaklecie)
            {
                ZakonczStrzal();
            }
        }

        /// <summary>
        /// atak potrojny
        /// </summary>
        /// <param name="_Skil"></param>
        /// <param name="_Target"></param>
        private void AtakPotrujny(MonsterSkil _Skil, Vector3 _Target)
        {
            // Fires one volley of three projectiles: along the Celownik's z angle and 15° to each
            // side of it. Only the centre shot shows the casting effect. Setting
            // AktualnaIloscAtakowDodatkowych to 1 ends the attack after this volley even when a
            // series was rolled.
            Vector3 playerPos = _Target;
            playerPos.z = 0f;
            Vector3 wlasnapozycja = Pozycja.position;
            wlasnapozycja.z = 0f;

            //Nie uciekamy
            Cialo.velocity = Vector2.zero;

            float DystansDoGracza = Vector3.Distance(playerPos, wlasnapozycja);




            Vector3 dirPlayerPos = PozycjaStrzalu - wlasnapozycja;
            dirPlayerPos = dirPlayerPos.normalized;

            Vector3 TargetCel = Celownik.position;
            float DystansBroni = Celownik.rotation.eulerAngles.z;
            if (_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
            {
                TargetCel = playerPos;
            }

            bool RzuconeZaklecie = false;

            if (_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
            {
                if (ObrucPotworaDoStrzalu(dirPlayerPos))
                {
                    if (RzuconeZaklecie == false)
                    {
                        Vector3 dir1 = (Vector3)GameHelper.KierunekZKonta(DystansBroni);
                        Vector3 dir2 = (Vector3)GameHelper.KierunekZKonta(DystansBroni - 15f);
                        Vector3 dir3 = (Vector3)GameHelper.KierunekZKonta(DystansBroni + 15f);

                        SpawnujPocisk(_Skil, TargetCel, dir2, false);
                        SpawnujPocisk(_Skil, TargetCel, dir1, true);
                        SpawnujPocisk(_Skil, TargetCel, dir3, false);
                        PlayAttackAnimation();


                        NumerAtaku++;
                        AktualnaIloscAtakowDodatkowych = 1;
                    }
                }
            }
            else
            {
                if (ObrucPotworaDoStrzalu(dirPlayerPos))
                {
                    RzuconeZaklecie = true;
                    SpawnujPocisk(_Skil, TargetCel, dirPlayerPos, true);
                    PlayAttackAnimation();
                }
            }


            if (NumerAtaku >= AktualnaIloscAtakowDodatkowych || RzuconeZaklecie)
            {
                ZakonczStrzal();
            }
        }


        /// <summary>
        /// atak w losowym kierunku
        /// </summary>
        /// <param name="_Skil"></param>
        private void LosowyAtaak(MonsterSkil _Skil, Vector3 _Target)
        {
            // Works like AtakPojedynczy, but when a projectile series completes, the same call
            // adds one extra projectile in a random direction from GameHelper.LosowyKierunek360,
            // without the casting effect.
            Vector3 playerPos = _Target;
            playerPos.z = 0f;
            Vector3 wlasnapozycja = Pozycja.position;
            wlasnapozycja.z = 0f;

            //Nie uciekamy
            Cialo.velocity = Vector2.zero;

            float DystansDoGracza = Vector3.Distance(playerPos, wlasnapozycja);

            BierzacyCzasOdstepuAtakuDodatkowego -= Time.deltaTime;

            Vector3 dirPlayerPos = PozycjaStrzalu - wlasnapozycja;
            dirPlayerPos = dirPlayerPos.normalized;

            Vector3 TargetCel = Celownik.position;
            if (_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
            {
                TargetCel = playerPos;
            }

            bool RzuconeZaklecie = false;

            
            if (_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
            {
                if (ObrucPotworaDoStrzalu(dirPlayerPos) && BierzacyCzasOdstepuAtakuDodatkowego <= 0f)
                {
                    if (RzuconeZaklecie == false)
                    {
                        float DystansDob = Vector3.Distance(playerPos, PozycjaStrzalu);
                        if (DystansDob < 1.5f && DystansDoGracza > 4f)
                        {
                            dirPlayerPos = (playerPos - wlasnapozycja).normalized;
                        }

                        SpawnujPocisk(_Skil, TargetCel, dirPlayerPos, true);
                        PozycjaStrzalu = playerPos;
                    }
                    NumerAtaku++;
                    BierzacyCzasOdstepuAtakuDodatkowego = OdstepAtauDodatkowego;

                    PlayAttackAnimation();
                }
            }
            else
            {
                if (ObrucPotworaDoStrzalu(dirPlayerPos))
                {
                    RzuconeZaklecie = true;
                    SpawnujPocisk(_Skil, TargetCel, dirPlayerPos, true);
                    PlayAttackAnimation();
                }
            }
            

            if (NumerAtaku >= AktualnaIloscAtakowDodatkowych || RzuconeZaklecie)
            {
                // RzuconeZaklecie is true only for non-projectile casts, so the random extra shot
                // follows projectile series only.
                if (!RzuconeZaklecie)
                {
                    Vector3 RndDir = (Vector3)GameHelper.LosowyKierunek360();
                    SpawnujPocisk(_Skil, TargetCel, RndDir, false);
                }
                ZakonczStrzal();
            }
        }

        /// <summary>
        /// atak czteoro stronny
        /// </summary>
        /// <param name="_Skil"></param>
        private void CzteryStrony(MonsterSkil _Skil, Vector3 _Target)
        {
            // One volley of four projectiles at 0°, 180° and ±90° from the Celownik angle. Each
            // starts on the circle through Celownik around the boss, at radius DystansCelownika,
            // along its own direction; with Celownik 1.5 away, they appear 1.5 units out on four
            // sides. Only the −90° shot shows the cast.
            Vector3 playerPos = _Target;
            playerPos.z = 0f;
            Vector3 wlasnapozycja = Pozycja.position;
            wlasnapozycja.z = 0f;

            //Nie uciekamy
            Cialo.velocity = Vector2.zero;

            float DystansDoGracza = Vector3.Distance(playerPos, wlasnapozycja);




            Vector3 dirPlayerPos = PozycjaStrzalu - wlasnapozycja;
            dirPlayerPos = dirPlayerPos.normalized;

            Vector3 TargetCel = Celownik.position;
            // The radius is measured before TargetCel may be switched to the player, so it always
            // uses the Celownik distance.
            float DystansCelownika = Vector3.Distance(TargetCel, wlasnapozycja);
            float DystansBroni = Celownik.rotation.eulerAngles.z;
            if (_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
            {
                TargetCel = playerPos;
            }

            bool RzuconeZaklecie = false;

            if (_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
            {
                if (ObrucPotworaDoStrzalu(dirPlayerPos))
                {
                    if (RzuconeZaklecie == false)
                    {
                        Vector3 dir1 = (Vector3)GameHelper.KierunekZKonta(DystansBroni);
                        Vector3 dir2 = (Vector3)GameHelper.KierunekZKonta(DystansBroni + 180f);
                        Vector3 dir3 = (Vector3)GameHelper.KierunekZKonta(DystansBroni - 90f);
                        Vector3 dir4 = (Vector3)GameHelper.KierunekZKonta(DystansBroni + 90f);

                        SpawnujPocisk(_Skil, wlasnapozycja + DystansCelownika * dir1, dir1, false);
                        SpawnujPocisk(_Skil, wlasnapozycja + DystansCelownika * dir2, dir2, false);
                        SpawnujPocisk(_Skil, wlasnapozycja + DystansCelownika * dir3, dir3, true);
                        SpawnujPocisk(_Skil, wlasnapozycja + DystansCelownika * dir4, dir4, false);
                        PlayAttackAnimation();

                        NumerAtaku++;
                        AktualnaIloscAtakowDodatkowych = 1;
                    }

                }
            }
            else
            {
                if (ObrucPotworaDoStrzalu(dirPlayerPos))
                {
                    RzuconeZaklecie = true;
                    SpawnujPocisk(_Skil, TargetCel, dirPlayerPos, true);
                    PlayAttackAnimation();
                }
            }

            if (NumerAtaku >= AktualnaIloscAtakowDodatkowych || RzuconeZaklecie)
            {
                ZakonczStrzal();
            }
        }

        /// <summary>
        /// atak 8 stronny
        /// </summary>
        /// <param name="_Skil"></param>
        private void OsiemStron(MonsterSkil _Skil, Vector3 _Target)
        {
            // Same ring pattern as CzteryStrony, with eight directions 45° apart. Again only the
            // −90° shot shows the cast, and the attack ends after one volley.
            Vector3 playerPos = _Target;
            playerPos.z = 0f;
            Vector3 wlasnapozycja = Pozycja.position;
            wlasnapozycja.z = 0f;

            //Nie uciekamy
            Cialo.velocity = Vector2.zero;

            float DystansDoGracza = Vector3.Distance(playerPos, wlasnapozycja);




            Vector3 dirPlayerPos = PozycjaStrzalu - wlasnapozycja;
            dirPlayerPos = dirPlayerPos.normalized;

            Vector3 TargetCel = Celownik.position;
            float DystansCelownika = Vector3.Distance(TargetCel, wlasnapozycja);
            float DystansBroni = Celownik.rotation.eulerAngles.z;
            if (_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
            {
                TargetCel = playerPos;
            }

            bool RzuconeZaklecie = false;

            if (_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
            {
                if (ObrucPotworaDoStrzalu(dirPlayerPos))
                {
                    if (RzuconeZaklecie == false)
                    {
                        Vector3 dir1 = (Vector3)GameHelper.KierunekZKonta(DystansBroni);
                        Vector3 dir2 = (Vector3)GameHelper.KierunekZKonta(DystansBroni + 180f);
                        Vector3 dir3 = (Vector3)GameHelper.KierunekZKonta(DystansBroni - 90f);
                        Vector3 dir4 = (Vector3)GameHelper.KierunekZKonta(DystansBroni + 90f);

                        SpawnujPocisk(_Skil, wlasnapozycja + DystansCelownika * dir1, dir1, false);
                        SpawnujPocisk(_Skil, wlasnapozycja + DystansCelownika * dir2, dir2, false);
                        SpawnujPocisk(_Skil, wlasnapozycja + DystansCelownika * dir3, dir3, true);
                        SpawnujPocisk(_Skil, wlasnapozycja + DystansCelownika * dir4, dir4, false);


                        Vector3 dir5 = (Vector3)GameHelper.KierunekZKonta(DystansBroni + 45f);
                        Vector3 dir6 = (Vector3)GameHelper.KierunekZKonta(DystansBroni + 135f);
                        Vector3 dir7 = (Vector3)GameHelper.KierunekZKonta(DystansBroni - 45f);
                        Vector3 dir8 = (Vector3)GameHelper.KierunekZKonta(DystansBroni - 135f);

                        SpawnujPocisk(_Skil, wlasnapozycja + DystansCelownika * dir5, dir5, false);
                        SpawnujPocisk(_Skil, wlasnapozycja + DystansCelownika * dir6, dir6, false);
                        SpawnujPocisk(_Skil, wlasnapozycja + DystansCelownika * dir7, dir7, false);
                        SpawnujPocisk(_Skil, wlasnapozycja + DystansCelownika * dir8, dir8, false);

                        PlayAttackAnimation();

                        NumerAtaku++;
                        AktualnaIloscAtakowDodatkowych = 1;
                    }

                }
            }
            else
            {
                if (ObrucPotworaDoStrzalu(dirPlayerPos))
                {
                    RzuconeZaklecie = true;
                    SpawnujPocisk(_Skil, TargetCel, dirPlayerPos, true);
                    PlayAttackAnimation();
                }
            }

            if (NumerAtaku >= AktualnaIloscAtakowDodatkowych || RzuconeZaklecie)
            {
                ZakonczStrzal();
            }
        }

        private void ZakonczStrzal()
        {
            // Closes any attack. It restarts the attack cooldown, returns to walking (or to
            // standing with BossTylkoStoi), and clears the per-attack overrides and the melee flag
            // so the next attack starts clean. BierzacyCzas is not reset, so the walk period goes
            // on from where it was.
            CzasStrzalu = 0f;


            if (!BossTylkoStoi)
            {
                Status = EPotworStatus.Chodzenie;
            }
            else
            {
                Status = EPotworStatus.Stanie;
            }
            
            BierzacyCzasOdstepuAtakuDodatkowego = 0;

            Animacja_Atak = 0f;

            OverrideDzwiekAtaku = null;

            IgnorujObrutAtaku = false;
            IgnorujAnimacjeAtaku = false;
            SkilBliski = false;
        }

        /// <summary>
        /// Spawns a skill object at _Pozycja with a random depth from ZMenager and sets up its
        /// component by TypAtaku with scaled damage. Damage and minimum damage both go through
        /// difficulty scaling and the two percentage modifiers, then are raised to at least 1; a
        /// base that scales to 0.6 becomes 1.
        /// </summary>
        private GameObject SpawnujPocisk(MonsterSkil _Skil, Vector3 _Pozycja, Vector3 _Kierunek, bool _PokazZucanieCzaru)
        {
            Vector3 KOncowaPozycja = _Pozycja;
            KOncowaPozycja.z = ZMenager.Instance.Z_Random;

            GameObject SpawnowanyObiekt = ObjectPoolManager.CreatePooled(_Skil.Spawner, KOncowaPozycja, Quaternion.identity, EPoolOptions.DontUsePool);

            float DMG = TrudnoscMenager.Instance.ObliczDMGPotwora(_Skil.Obrazenia);
            float DMGMin = TrudnoscMenager.Instance.ObliczDMGMinimalnePotwora(_Skil.ObrazeniaMinimalne);

            DMG += GameHelper.WartoscProcentowaZLiczby(DMG, Kontroler.Statystyki.ZwiekszenieObrazen.FixedWartosc);
            DMG -= GameHelper.WartoscProcentowaZLiczby(DMG, Kontroler.Statystyki.ZmniejszenieObrazen.FixedWartosc);

            DMGMin += GameHelper.WartoscProcentowaZLiczby(DMGMin, Kontroler.Statystyki.ZwiekszenieObrazen.FixedWartosc);
            DMGMin -= GameHelper.WartoscProcentowaZLiczby(DMGMin, Kontroler.Statystyki.ZmniejszenieObrazen.FixedWartosc);

            if (DMG < 1f)
            {
                DMG = 1f;
            }
            if (DMGMin < 1f)
            {
                DMGMin = 1f;
            }

            // Bolts get a direction and damage; AoE and bombs get damage and minimum damage;
            // ElementZucany gets only a direction; SpawnObiektu is spawned as it is. Each
            // configured type expects the matching component on the Spawner prefab.
            switch (_Skil.TypAtaku)
            {
                case EPotworTypAtaku.PociskZwykly:
                    MonsterBolt s = SpawnowanyObiekt.GetComponent<MonsterBolt>();
                    s.Kierunek = _Kierunek;
                    s.Spawner = this.gameObject;
                    s.Obrazenia = DMG;
                    
                    break;
                case EPotworTypAtaku.PociskSpecjalny:
                    MonsterBolt s2 = SpawnowanyObiekt.GetComponent<MonsterBolt>();
                    s2.Kierunek = _Kierunek;
                    s2.Spawner = this.gameObject;
                    s2.Obrazenia = DMG;
                    break;
                case EPotworTypAtaku.AoeZwykle:
                    MonsterAoe MS = SpawnowanyObiekt.GetComponent<MonsterAoe>();
                    MS.Spawner = this.gameObject;
                    MS.Obrazenia = DMG;
                    MS.MinimalneObrazenia = DMGMin;
                    break;
                case EPotworTypAtaku.BombaZwykla:
                    MonsterBomb MB = SpawnowanyObiekt.GetComponent<MonsterBomb>();
                    MB.Spawner = this.gameObject;
                    MB.Obrazenia = DMG;
                    MB.MinimalneObrazenia = DMGMin;

                    break;
                case EPotworTypAtaku.SpawnObiektu:

                    break;
                case EPotworTypAtaku.ElementZucany:
                    MonsterElementZucany MZ = SpawnowanyObiekt.GetComponent<MonsterElementZucany>();
                    MZ.Kierunek = _Kierunek;
                    break;
            }

            // With _PokazZucanieCzaru, every ZucanieCzaru component on the spawned object gets the
            // boss as Obiekt and ZucajNaGraczu set to false.
            if (_PokazZucanieCzaru)
            {
                    //oblsuga tego czy ma byc pokazanze czucanienie czaru czy nie(wtedfy skill jest widoczny dopiero po czasie
                Specjalne.ZucanieCzaru[] ZC = SpawnowanyObiekt.GetComponents<Specjalne.ZucanieCzaru>();
                if (ZC != null)
                {
                    if (ZC.Length > 0)
                    {
                        for (int i = 0; i < ZC.Length; i++)
                        {
                            //pokazanie potwora
                            ZC[i].Obiekt = this.gameObject;
                            ZC[i].ZucajNaGraczu = false;
                        }
                    }
                }
            }

            return SpawnowanyObiekt;
        }

        private int RedukujObrazenia(float _Dmg)
        {
            // Applies the RedukcjaObrazen percentage, then subtracts Pancerz as a flat amount. For
            // example, 20 damage with a reduction part of 2 gives 18, and Pancerz 5 leaves 13. A
            // negative result becomes 1 while exactly 0 stays 0, and the value is truncated to
            // int.
            float dmg = _Dmg - GameHelper.WartoscProcentowaZLiczby(_Dmg, Kontroler.Statystyki.RedukcjaObrazen.FixedWartosc);
            float redukcjaPancerz = dmg - Kontroler.Statystyki.Pancerz.FixedWartosc;

            if (redukcjaPancerz < 0f)
            {
                redukcjaPancerz = 1;
            }

            return (int)redukcjaPancerz;
        }

        public void OnApplyDamage(Event_ApplyDmg _Dmg)
        {
            // Ignored once the boss is dead. The first hit activates the boss even outside the
            // 8-unit range. The lightning roll comes before the IgnorujAtakiGracza check, so it
            // also runs for player hits that check then discards.
            if (!IsAlive) return;
            if (!IsActive)
            {
                AutoActivate();
            }

            if (IsFaza(1) && _Dmg.TypObrazen != EDamageTYpe.Czasowe)
            {
                bool ZeslaniePiorunow = GameHelper.SzansaProcentowa(SzansanaPiorun);

                if (ZeslaniePiorunow)
                {
                    PozycjaStrzalu = PlayerControler.Instance.transform.position;
                    PozycjaStrzalu.z = 0f;
                    SpawnujPocisk(UderzeniePioruna, PlayerControler.Instance.transform.position, Vector3.zero, true);
                }
            }


            if (IgnorujAtakiGracza)
            {
                if (_Dmg.KtoZadaalObrazenia == EZadajacyObrazenia.Gracz)
                {
                    return;
                }
            }

            // Only direct damage counts as a hit for the counterattack logic; timed damage still
            // lowers life.
            if (_Dmg.TypObrazen == EDamageTYpe.Bezposrednie)
            {
                Dostalem = true;
            }


            GameEvents.Broadcast<GameObject, Event_ApplyDmg>("Event_OnEnemyTakeDamage", this.gameObject, _Dmg);

            int dmg = (int)_Dmg.Obrazenia;
            // Percentage damage uses current life (WartoscZycia) as its base, so the same
            // percentage deals less as the boss weakens.
            if (_Dmg.ObrazeniaProcentowe)
            {
                dmg = (int)GameHelper.WartoscProcentowaZLiczby(Kontroler.Statystyki.WartoscZycia, _Dmg.Obrazenia);
            }

            dmg = RedukujObrazenia(dmg);

            Kontroler.Statystyki.WartoscZycia = Kontroler.Statystyki.WartoscZycia - (dmg);

            if (_Dmg.IsCritical)
            {
                LevelGUI.Instance.WyswietlTextCue(LangMenager.Instance.GetLangString("s_critical") + " " + dmg.ToString(), 2, base.transform.position, EGuiColorTextCue.CriticalZadany);
            }
            else
            {
                LevelGUI.Instance.WyswietlTextCue(dmg.ToString(), base.transform.position, EGuiColorTextCue.ObrazeniaZadane);
            }

            // At zero or below, the boss is marked dead and handed to DestroyPooled. The rest of
            // this call still runs: it plays the death sound, spawns the portal and ends the boss
            // fight.
            if (Kontroler.Statystyki.WartoscZycia <= 0)
            {
                IsAlive = false;
                ObjectPoolManager.DestroyPooled(this.gameObject, EPoolOptions.DontUsePool);
            }

            if (IsAlive)
            {
                if (OdstepDzwiekuDostania >= ODS)
                {
                    GameSounds.PlaySound(DzwiekiiDostania, Pozycja.position);
                    OdstepDzwiekuDostania = 0f;
                }



                // Picks one hit-blood entry at random and rolls that entry's own spawn chance;
                // timed damage never leaves blood. The scale follows the sprite's width times the
                // local x scale.
                if (KrewDostania != null && KrewDostania.Length > 0)
                {
                    int I = UnityEngine.Random.Range(0, KrewDostania.Length);
                    var Krew = KrewDostania[I];

                    bool KrewWylosowana = GameHelper.SzansaProcentowa(Krew.SzansaNaSpawnBrudu);
                    if (_Dmg.TypObrazen == EDamageTYpe.Czasowe)
                    {
                        KrewWylosowana = false;
                    }

                    if (KrewWylosowana)
                    {
                        float Skala = Krew.CalculateScale((Render.bounds.size.x) * Pozycja.localScale.x);
                        BloodMenager.Instance.SpawnujBrud(Pozycja.position, Krew.ZestawBrudu, Krew.TypBrudSpawnera, Krew.WarstwaBrudu, Skala, Krew.NiszPoczasie);
                    }
                }
            }
            else
            {
                GameSounds.PlaySound(DzwiekiGiniecia, Pozycja.position);

                //Spawnuj portel glupek
                SpawnujPortal();

                if (KrewGiniecia != null && KrewGiniecia.Length > 0)
                {
                    int I = UnityEngine.Random.Range(0, KrewGiniecia.Length);
                    var Krew = KrewGiniecia[I];

                    float Skala = Krew.CalculateScale((Render.bounds.size.x) * Pozycja.localScale.x);
                    BloodMenager.Instance.SpawnujBrud(Pozycja.position, Krew.ZestawBrudu, Krew.TypBrudSpawnera, Krew.WarstwaBrudu, Skala);
                }

                // Clearing IsBossFight stops FixedUpdate from running any more boss logic.
                PlayerControler.Instance.IsBossFight = false;
                AktywnyPasekHP = false;
                LevelNewGUIControler.Instance.DestroyPasekHpBosa();
                PlayerControler.Instance.BossWinner = true;
                AchievementsSystem.Instance.NauczAchievement("licznik_zabicia_bosa", 1);
                AchievementsSystem.Instance.NauczAchievement("bos_wiatrak_smierc", 1);
            }
        }

        private void OnPrepareDestroy()
        {
            // Announces the boss's death, removes the Event_IsBossOnMap listener added in Awake,
            // and destroys each non-null object in ObiektyWyspawnowane.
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

        private void Event_IsBossOnMap(Event_BossOnMap _Value)
        {
            // Answers the Event_IsBossOnMap query by writing this boss into the event object.
            _Value.Boss = this.gameObject;
        }

        private void Awake()
        {
            // Caches the transform, Seeker, collision graph and player references used by every
            // state handler. It also registers the boss query listener, derives PromienKilizji and
            // starts in Stanie.
            NazwaBosa = LangMenager.Instance.GetLangString(NazwaBosa);

            if (ObiektyWyspawnowane == null)
            {
                ObiektyWyspawnowane = new List<GameObject>();
            }

            GameEvents.AddListener<Event_BossOnMap>("Event_IsBossOnMap", Event_IsBossOnMap);


            Pozycja = this.transform;
            PathSeeker = this.gameObject.GetComponent<Seeker>();
            Graf = LevelGenerator.Instance.GrafKolizji;
            PlayerPosition = PlayerControler.Instance.transform;
            GraczKontroler = PlayerControler.Instance;

            KalkulujSkale();
            Status = EPotworStatus.Stanie;

            GameGlobal.ResetLicznikow();
        }

        private void KalkulujSkale()
        {
            // Sets PromienKilizji from the CircleCollider2D radius times the x scale, plus 0.2,
            // replacing the inspector value. A radius of 0.5 at scale 1.5 gives 0.95.
            CircleCollider2D colider = this.gameObject.GetComponent<CircleCollider2D>();
            float RadiusColidera = colider.radius;
            Vector3 SkalaColidera = Pozycja.localScale;
            PromienKilizji = RadiusColidera * SkalaColidera.x + 0.2f;
        }

        void Start()
        {
            // Finds the room the boss stands in, requests a first path, resets the stats from
            // StartoweStatystyki, rolls the first stand and walk times, and applies the starting
            // angle. The stats are reset here so they are in place before FixedUpdate reads life
            // for the HP bar and the phases.
            PokujBosa = GameMapHelper.FindRoom(LevelGenerator.Instance.GameMap, this.transform.position);

            SzukajSCiezkeRandom();
            Kontroler.Statystyki.Reset(StartoweStatystyki);

            LosujCzasStania();
            LosujCzasChodzenia();

            KontStartowy.UstawKont(this.transform);
        }

        private void AutoActivate()
        {
            // Activates the boss on its first hit. It picks the starting state from BossTylkoStoi
            // and switches the music player, if one exists, to boss music.
            IsActive = true;

            if (BossTylkoStoi)
            {
                Status = EPotworStatus.Stanie;
            }
            else
            {
                Status = EPotworStatus.Chodzenie;
            }

            MusicPlayer mp = GameObject.FindObjectOfType<MusicPlayer>();
            if (mp != null)
            {
                mp.PlayeBossMusic();
            }
        }

        void Update()
        {
            // Advances the timers only while the boss is active: attack cooldown, state time and
            // hit-sound spacing. In chasing mode it also advances the path timer and the speed
            // ramp VelTru = CuTru / Tru, capped at 1. Aggression time counts up while aggressive
            // and is zeroed otherwise.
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

        private void FixedUpdate()
        {
            // Does nothing unless the player is in a boss fight. When active, it runs the state
            // machine, creates the HP bar once and refreshes it every step. When inactive, it
            // activates once the player is within 8 units, with the same state and music choice as
            // AutoActivate.
            if (GraczKontroler.IsBossFight)
            {
                if (IsActive)
                {
                    ALPotworStrzelajacy();

                    //UI - PAsek hp bossa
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
                    Vector3 playerPos = PlayerPosition.position;
                    playerPos.z = 0f;
                    Vector3 wlasnapozycja = Pozycja.position;
                    wlasnapozycja.z = 0f;

                    float DystansDoGracza = Vector3.Distance(playerPos, wlasnapozycja);

                    if (DystansDoGracza < 8f)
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

                        MusicPlayer mp = GameObject.FindObjectOfType<MusicPlayer>();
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

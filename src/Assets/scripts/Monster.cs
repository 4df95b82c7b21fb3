/*
 * Drives one enemy in a top-down 2D game. Each physics step, FixedUpdate either wakes the monster
 * once the player is within 18 units, or runs a three-state machine (Stanie, Chodzenie, Atak)
 * through ALPotworStrzelajacy. The walking handlers choose a behaviour: wandering, keeping
 * shooting range, chasing into melee, or fighting other monsters while PlayerFriendly is set. They
 * request A* paths through the Seeker, steer the Rigidbody2D along Sciezka, and let LosujAtaki and
 * its variants pick a weighted skill and a burst size. The attack handlers turn the body toward
 * PozycjaStrzalu, spawn projectiles or melee effects with difficulty-scaled damage, and hand
 * control back through ZakonczStrzal. OnApplyDamage lowers life, spawns blood, corpses and
 * rewards, and sets Dostalem so the state machine can react; Start must run first because it sets
 * Kontroler and Zainicjalizowany.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LevelGui;
using Pathfinding;

/// <summary>
/// Obsługa monstra
/// </summary>
public class Monster : MonoBehaviour
{
    /// <summary>
    /// Extra reach added to PromienKilizji, or to DystansBiciaBliskie, when deciding whether a
    /// target is close enough for a melee strike.
    /// </summary>
    private const float STALA_GRACZA = 0.29f;
    /// <summary>
    /// Base statistics copied into Kontroler.Statystyki by Reset in Start; TwurzPotwora adds
    /// rare-monster bonuses to this object and resets the statistics again.
    /// </summary>
    public Enemies.EnemyDefaultStats StartoweStatystyki;
    /// <summary>
    /// Read by PotwurBezFira: Glupi only wanders and loses any aggressive posture, while Agresywny
    /// enters aggressive posture when it shoots and drops it after CzasAgresywny.
    /// </summary>
    public EAgresywnosc Agresywnosc;
    /// <summary>
    /// When true, LosujAtaki can roll a burst even without a hit, using
    /// SzansaNaKilkaAtakowOminiecie when Dostalem is false and SzansaNaKilkaAtakow when it is true.
    /// </summary>
    public bool OminDostanie = false;
    /// <summary>
    /// Gate for the alternative skill roll in LosujAtaki; LosujAtakiPlayerFriendly does not check
    /// it.
    /// </summary>
    public bool UzyjAlternatywnychSkili = false;
    /// <summary>
    /// Weighted pools: IndexAtaku indexes SkilePostawowe or SkileAlternatywne depending on
    /// TypSkila, and indexes ChodzacySkile instead when SkilBliski is set.
    /// </summary>
    public MonsterSkil[] SkilePostawowe;
    public MonsterSkil[] SkileAlternatywne;
    public AudioClip[] DzwiekiGiniecia;
    public AudioClip[] DzwiekiAtaku;
    public AudioClip[] DzwiekiiDostania;
    public Specjalne.TypBrudu[] KrewDostania;
    public Specjalne.TypBrudu[] KrewGiniecia;
    public Sprite[] Zwloki;
    [System.NonSerialized]
    public Enemies.MonsterStatisticController Kontroler;
    public MonsterChozdacySkil[] ChodzacySkile;
    //Biegnij za graczem
    public bool PotworScigajacy = false;
    /// <summary>
    /// Minimum and maximum of the uniform scale rolled in KalkulujSkale.
    /// </summary>
    public Vector2 Skala = new Vector2(0.6f, 1);
    /// <summary>
    /// Second ranges rolled by LosujCzasStania and LosujCzasChodzenia.
    /// </summary>
    public Vector2 CzasStania = new Vector2(2, 3);
    public Vector2 CzasChodzenia = new Vector2(8, 15);
    public float DystansAktywacji = 15;
    public float DystansStrzalu = 9; // z jakiej odległości zacznie strzelac do playera
    public float DystansZblirzenia = 6;
    public float DystansKontrataku = 4; // z jakiej odległości zacznie strzelac gdy staje w miejscu
    /// <summary>
    /// Overwritten in KalkulujSkale; also the distance at which a waypoint counts as reached and
    /// the base of the melee reach.
    /// </summary>
    public float PromienKilizji = 0.43f;
    public float SzybkoscObrotu = 0.04f;
    public float SzybkoscStrzalu = 0.2f;
    public float SzansaNaAtakAlternatywny = 20f;
    public float SzansaNaKilkaAtakow = 30f;
    public float SzansaNaKilkaAtakowOminiecie = 20f;
    /// <summary>
    /// Random.Range with ints excludes the upper bound, so the default (2, 5) yields bursts of 2, 3
    /// or 4 shots.
    /// </summary>
    public Vector2 IloscAtakowDodatkowych = new Vector2(2, 5);
    /// <summary>
    /// Seconds of aggressive posture, measured by BierzacyCzasAgresywny, before the stand handler
    /// or PotwurBezFira drops it.
    /// </summary>
    public float CzasAgresywny = 25f;
    //Dodatkowe zmienne
    float CzasSzukaniaSciezki = 1.1f;
    float AktualnyCzasSzukaniaSciezki = 0;
    /// <summary>
    /// CuTru counts seconds since the chaser last stood in reach; Update sets VelTru = CuTru / Tru,
    /// clamped to 1, and it scales chase velocity, so with Tru 0.5 a chaser has half speed after
    /// 0.25 s and full speed after 0.5 s.
    /// </summary>
    float CuTru = 0f;
    float Tru = 0.5f;
    float VelTru = 0f;
    /// <summary>
    /// For a chaser, replaces the melee reach PromienKilizji + STALA_GRACZA by DystansBiciaBliskie
    /// + STALA_GRACZA, which is 2.29 with the default.
    /// </summary>
    public bool OverriteDystansBicia;
    bool IsAlive = true;
    /// <summary>
    /// Set when a melee strike was chosen; PotworStrzlajacyAtak then reads ChodzacySkile, and
    /// ZakonczStrzal clears it.
    /// </summary>
    bool SkilBliski = false;
    //Komponenty
    private Transform AnimacjaTransform;
    private Rigidbody2D Cialo; // kompnent rigidbody tego objektu
    private Animator Animacja; //komponenty odpowiadający za animacje
    private Transform Pozycja; // kopomnent pozycji tego objektu
    private Seeker PathSeeker;
    /// <summary>
    /// Current path, claimed in OnPathComplete and released when replaced; null until the first
    /// successful result.
    /// </summary>
    private Pathfinding.Path Sciezka;
    private Transform Celownik; // komponent z pozycją miejsca z którego mają imprezować stecze
    private SpriteRenderer Render;
    private GridGraph Graf;
    private Transform PlayerPosition;
    private PlayerControler GraczKontroler;
    //Zmienne działania
    private int BierzacyPunkt = 0; // bierzący punkt do którego musi dojść
    /// <summary>
    /// Set when a handler asks for a path and cleared in OnPathComplete, so the handlers do not
    /// start another request while one is pending.
    /// </summary>
    private bool SkanujeSciezke = false; // yest to sprawdzenie czy już nie szuka ścieżki
    /// <summary>
    /// Aim point of the attack handlers; they turn toward it rather than toward the live target,
    /// and most of them move it to the target after each shot.
    /// </summary>
    private Vector3 PozycjaStrzalu = Vector3.zero; // z tąd wyślemy steczkę
    private EPotworStatus Status; // bierzący status potwora
    private EPotworStatus OstatniStatus; // ostatni status potwora
    private float AktualnyCzasStania = 1; // bierzący czas stania
    private float AktualnyCzasChdzenia = 1; // bierzący czas chodzenia
    /// <summary>
    /// Compared with AktualnyCzasStania or AktualnyCzasChdzenia to switch between standing and
    /// walking; reset to 0 at each switch.
    /// </summary>
    private float BierzacyCzas = 0; // bierzący zliczający czas (używsie do czasu po którym wyzerują się na inny dzialan
    [System.NonSerialized]
    public bool IsActive = false;
    /// <summary>
    /// Seconds since the last finished attack; compared with the attack intervals before a new
    /// attack may start, and zeroed in ZakonczStrzal.
    /// </summary>
    private float CzasStrzalu = 0; // zlicza czas w jakim czasie ustrzelił 
    /// <summary>
    /// Set only by direct damage; read for the counterattack roll and for burst eligibility in
    /// LosujAtaki, and cleared by the handlers and ZakonczStrzal.
    /// </summary>
    private bool Dostalem = false; // informuje czy dostał obrażenia, aby reagować na obrażenia
    private bool PostawaAgresywna = false;// informujmy czy jest w stanie agresywnym czy nei
    private float BierzacyCzasAgresywny = 0;
    private bool ScigamGracza = false; // informuje czy ściga playera
    private Vector3 PozycjaGraczaPrzedSciganiem = Vector3.zero;
    private float DystansPrzedSciganiem = 0;
    private int NumerAtaku = 0; // bierzący numer ataku
    /// <summary>
    /// Number of shots in the current burst; NumerAtaku counts the shots fired, and the attack ends
    /// when it reaches this value.
    /// </summary>
    private int AktualnaIloscAtakowDodatkowych = 1;
    private float BierzacyCzasOdstepuAtakuDodatkowego = 0;
    /// <summary>
    /// Seconds between shots of a burst in AtakPojedynczy and LosowyAtaak.
    /// </summary>
    private float OdstepAtauDodatkowego = 0.6f;
    private EMonsterSkillTYpe TypSkila = EMonsterSkillTYpe.Podstawowy;
    private int IndexAtaku = 0;
    /// <summary>
    /// Seconds since the last hurt sound; OnApplyDamage plays one only when this reaches ODS and
    /// then zeroes it, so with ODS 1 there is at most one hurt sound per second.
    /// </summary>
    private float OdstepDzwiekuDostania = 0;
    private float ODS = 1f;
    private Enemies.Licznik Idiot = new Enemies.Licznik(0.55f);
    private Enemies.Licznik FreeIdiot = new Enemies.Licznik(5);
    private float SzansanadzwiekAtaku = 50;
    /// <summary>
    /// Seconds spent heading for the same waypoint; ImStuck abandons the path when this reaches
    /// StuckMaxTime.
    /// </summary>
    private float StuckCurrentTime = 0;
    private float StuckMaxTime = 10;
    /// <summary>
    /// Set when the last path result had an error; the handlers then retry only every PathErrorTime
    /// seconds.
    /// </summary>
    private bool PathError = false;
    /// <summary>
    /// Monster being fought while PlayerFriendly is set; PotworFriendly clears it on every call,
    /// and SpawnujAtak sends melee damage to it.
    /// </summary>
    private Transform PlayerFriendlyTarget;
    private bool Zainicjalizowany = false;
    public void SzukajSCiezkeRandom()
    {
        // Requests the wander path from the monster's position with z flattened to 0, passing 10
        // as the Seeker's second argument; the result arrives later in OnPathComplete.
        Vector3 _Poz = Pozycja.position;
        _Poz.z = 0;
        PathSeeker.StartPath(_Poz, 10, OnPathComplete);
    }

    public void SzukajSCiezkenaGracza()
    {
        // Instead of the player's exact spot, the path ends at a random walkable node of the grid
        // graph inside a 10.7 by 10.7 box centred on the player; if no node there is walkable, the
        // player's own position is used.
        float SzerokoscKwadratu = 10.7f;
        float WysoksocKwadratu = 10.7f;
        Vector3 _Poz = Pozycja.position;
        _Poz.z = 0;
        Vector3 _Player = PlayerPosition.position;
        _Player.z = 0;
        List<GraphNode> _Pkt = Graf.GetWalkableNodesInArea(new Bounds(_Player, new Vector3(SzerokoscKwadratu, WysoksocKwadratu)), 0);
        if (_Pkt.Count > 0)
        {
            int r = UnityEngine.Random.Range(0, _Pkt.Count);
            // Graph node positions are integer coordinates, so they are cast to Vector3 before z
            // is flattened.
            _Player = (Vector3)_Pkt[r].position;
            _Player.z = 0;
        }
        PathSeeker.StartPath(_Poz, _Player, OnPathComplete);
    }

    public void SzukajSCiezkenaBezposredniejNaGracza()
    {
        // Paths straight to the player's current position; the two reach values computed here are
        // not passed on.
        float SzerokoscKwadratu = PromienKilizji + STALA_GRACZA;
        float WysoksocKwadratu = PromienKilizji + STALA_GRACZA;
        Vector3 _Poz = Pozycja.position;
        _Poz.z = 0;
        Vector3 _Player = PlayerPosition.position;
        _Player.z = 0;
        _Player.z = 0;
        PathSeeker.StartPath(_Poz, _Player, OnPathComplete);
    }

    public void SzukajSCiezkenaCel(Vector3 _Pozycja)
    {
        float SzerokoscKwadratu = PromienKilizji + STALA_GRACZA;
        float WysoksocKwadratu = PromienKilizji + STALA_GRACZA;
        Vector3 _Poz = Pozycja.position;
        _Poz.z = 0;
        // Same as the direct player path, but toward any given point; used to chase a monster
        // while allied.
        Vector3 _Player = _Pozycja;
        _Player.z = 0;
        _Player.z = 0;
        PathSeeker.StartPath(_Poz, _Player, OnPathComplete);
    }

    public void OnPathComplete(Pathfinding.Path p)
    {
        // Claiming first keeps the path object out of the pool while it is in use. An error result
        // is released at once and only sets PathError, so the old Sciezka stays in place and the
        // handlers switch to their retry branch.
        p.Claim(this);
        if(p.error)
        {
            p.Release(this);
            PathError = true;
            SkanujeSciezke = false;
            return;
        }
        PathError = false;
        if (Sciezka != null)
        {
            // The previous path is released before it is replaced, so each claimed path is
            // released once.
            Sciezka.Release(this);
        }
        Sciezka = p;
        // Restarts at index 0; the movement code then raises the index to at least 1.
        BierzacyPunkt = 0;
        SkanujeSciezke = false;
    }

    /// <summary>
    /// PathErrorCurrentTIme is shared by all four handlers; with PathErrorTime 5, a missing or
    /// failed path is retried once every 5 seconds instead of every step.
    /// </summary>
    float PathErrorCurrentTIme = 0f;
    float PathErrorTime = 5f;
    public void ObslugujSCiezke()
    {
        // Wander handler: while a valid path exists, a new random path is asked for only after the
        // last waypoint has been passed; otherwise time counts toward the retry delay.
        if (Sciezka != null && PathError == false)
        {
            if (BierzacyPunkt >= Sciezka.vectorPath.Count && SkanujeSciezke == false)
            {
                SzukajSCiezkeRandom();
                SkanujeSciezke = true;
            }
        }
        else
        {
            PathErrorCurrentTIme += Time.deltaTime;
            if(PathErrorCurrentTIme >= PathErrorTime)
            {
                if (SkanujeSciezke == false)
                {
                    SzukajSCiezkeRandom();
                    SkanujeSciezke = true;
                }
                PathErrorCurrentTIme = 0f;
            }
        }
    }

    public void ObslugujSCiezkeNaGracza()
    {
        // Same scheme as ObslugujSCiezke, but each new path ends at a random walkable node near
        // the player.
        if (Sciezka != null && PathError == false)
        {
            if (BierzacyPunkt >= Sciezka.vectorPath.Count && SkanujeSciezke == false)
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
                if (SkanujeSciezke == false)
                {
                    SzukajSCiezkenaGracza();
                    SkanujeSciezke = true;
                }
                PathErrorCurrentTIme = 0f;
            }
        }
    }

    public void ObslugujSCiezkeNaGracza(bool _wymus)
    {
        // Direct chase: with _wymus a new path to the player is requested before the current one
        // is finished, as long as none is pending; without it, only when the current one ends or
        // after an error.
        if (Sciezka != null && PathError == false)
        {
            if (BierzacyPunkt >= Sciezka.vectorPath.Count && SkanujeSciezke == false)
            {
                SzukajSCiezkenaBezposredniejNaGracza();
                SkanujeSciezke = true;
            }
            else if(_wymus == true)
            {
                if(SkanujeSciezke == false)
                {
                    SzukajSCiezkenaBezposredniejNaGracza();
                    SkanujeSciezke = true;
                }
            }
        }
        else
        {
            PathErrorCurrentTIme += Time.deltaTime;
            if (PathErrorCurrentTIme >= PathErrorTime)
            {
                if(SkanujeSciezke == false)
                {
                    SzukajSCiezkenaBezposredniejNaGracza();
                    SkanujeSciezke = true;
                }
                PathErrorCurrentTIme = 0f;
            }
        }
    }

    public void ObslugujSCiezkeNaCel(bool _wymus, Vector3 _Pz)
    {
        // Same as the forced direct chase, but toward _Pz; used for an allied monster's target.
        if (Sciezka != null && PathError == false)
        {
            if (BierzacyPunkt >= Sciezka.vectorPath.Count && SkanujeSciezke == false)
            {
                SzukajSCiezkenaCel(_Pz);
                SkanujeSciezke = true;
            }
            else if (_wymus == true)
            {
                if (SkanujeSciezke == false)
                {
                    SzukajSCiezkenaCel(_Pz);
                    SkanujeSciezke = true;
                }
            }
        }
        else
        {
            PathErrorCurrentTIme += Time.deltaTime;
            if (PathErrorCurrentTIme >= PathErrorTime)
            {
                if (SkanujeSciezke == false)
                {
                    SzukajSCiezkenaCel(_Pz);
                    SkanujeSciezke = true;
                }
                PathErrorCurrentTIme = 0f;
            }
        }
    }


    //------------- zmiana rotacji

    public void ObrucPotwora(Vector3 dir)
    {
        // Each call slerps the fraction SzybkoscObrotu of the remaining angle, so with 0.04 a 100
        // degree gap closes by about 4 degrees on the first physics step and ever more slowly
        // after that; MoveRotation lets the rigidbody apply the new angle.
        float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg; // tak przertwarzamy na kąt 
       
        Quaternion ZIAE = Quaternion.Slerp(Pozycja.rotation, Quaternion.Euler(0, 0, angle), SzybkoscObrotu); // dajemy efek płynnej zmiany rotacji
        float Kat = ZIAE.eulerAngles.z;
        Cialo.MoveRotation(Kat);
    }

    public bool ObrucPotworaDoStrzalu(Vector3 dir)
    {
        // When IgnorujObrutAtaku is set, the attack fires immediately without turning.
        if (IgnorujObrutAtaku)
        {
            return true;
        }

        bool _zwroc = false;
        Vector3 _Pz = Pozycja.rotation.eulerAngles;
        float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg; // tak przertwarzamy na kąt 
        // Turns with the faster SzybkoscStrzalu factor and reports whether the turn is finished.
        Quaternion ZIAE = Quaternion.Slerp(Pozycja.rotation, Quaternion.Euler(0, 0, angle), SzybkoscStrzalu); // dajemy efek płynnej zmiany rotacji
        Vector3 ab = ZIAE.eulerAngles;
        Cialo.MoveRotation(ab.z);
        // Compares the whole-degree parts of the old and new z angle, so the result is true once a
        // step no longer changes the truncated angle, for example moving from 90.3 to 90.8.
        if ((int)ab.z == (int)_Pz.z)
        {
            _zwroc = true;
        }
        return _zwroc;
    }

    //------------ losowaie skili
    public void LosujAtaki()
    {
        Vector3 PozGracz = PlayerPosition.position;
        PozGracz.z = 0;
        Vector3 PozThis = Pozycja.position;
        PozThis.z = 0;
        float _dyst = Vector3.Distance(PozGracz, PozThis);
        // Starts from the basic pool; within 0.4 units of the player the alternative chance gets
        // +5, so the default 20 becomes 25 percent.
        TypSkila = EMonsterSkillTYpe.Podstawowy;
        float Mod = 0f;
        if(_dyst < 0.4f)
        {
            Mod += 5;
        }
        bool _tylkojedyn = GameHelper.SzansaProcentowa(SzansaNaAtakAlternatywny + Mod);
        // Without UzyjAlternatywnychSkili the roll is discarded; an empty or null alternative pool
        // also falls back to the basic pool.
        if(UzyjAlternatywnychSkili == false)
        {
            _tylkojedyn = false;
        }
        if (_tylkojedyn == true && SkileAlternatywne != null && SkileAlternatywne.Length > 0)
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
                // No basic skills: BrakAtaku leaves the ranged attack handler without a skill, so
                // it ends without firing.
                TypSkila = EMonsterSkillTYpe.BrakAtaku;
            }
        }
        else if (TypSkila == EMonsterSkillTYpe.Alternatywny)
        {
            IndexAtaku = SkilAlternatywnyZWag();
        }

        bool _dodatkowy = false;

        // Burst rule with the defaults: without OminDostanie a burst needs both a 30 percent roll
        // and Dostalem; with OminDostanie the hit requirement is dropped, and the chance is 30
        // percent after a hit or 20 percent otherwise.
        bool OkDostal = Dostalem;
        if (OminDostanie == true)
        {
            if (Dostalem == true)
            {
                _dodatkowy = GameHelper.SzansaProcentowa(SzansaNaKilkaAtakow);
            }
            else
            {
                _dodatkowy = GameHelper.SzansaProcentowa(SzansaNaKilkaAtakowOminiecie);
            }
        }
        else
        {
            _dodatkowy = GameHelper.SzansaProcentowa(SzansaNaKilkaAtakow);
        }
        if(OminDostanie == true)
        {
            OkDostal = true;
        }
        if (_dodatkowy == true && OkDostal == true)
        {
            // A burst of 2 to 4 shots with the default (2, 5), because the int upper bound is
            // excluded.
            int _iloscAtakow = UnityEngine.Random.Range((int)IloscAtakowDodatkowych.x, (int)IloscAtakowDodatkowych.y);
            NumerAtaku = 0;
            AktualnaIloscAtakowDodatkowych = _iloscAtakow;
        }
        else
        {
            NumerAtaku = 0;
            AktualnaIloscAtakowDodatkowych = 1;
        }
        // A zero gap means the first shot of the new attack is not delayed.
        BierzacyCzasOdstepuAtakuDodatkowego = 0;
    }
    /// <summary>
    /// Prepares an externally chosen special skill: the ranged attack handler fires it toward
    /// PozycjaStrzalu instead of a pool skill. _IloscAtakow becomes the burst length, and a skill
    /// without Spawner becomes BrakAtaku so nothing is fired.
    /// </summary>
    public void LosujAtakSpecjalny(MonsterSkil _Skil,int _IloscAtakow)
    {
        TypSkila = EMonsterSkillTYpe.SkilSpecjalny;
        if(_Skil.Spawner == null)
        {
            TypSkila = EMonsterSkillTYpe.BrakAtaku;
        }
        SkilSpecjalny = _Skil;
        NumerAtaku = 0;
        AktualnaIloscAtakowDodatkowych = _IloscAtakow;
        BierzacyCzasOdstepuAtakuDodatkowego = 0;
    }
    //------------
    public float OdstepBiciaZBliska = 1.2f;
    public float DystansBiciaBliskie = 2f;
    /// <summary>
    /// Both flags are cleared only in ZakonczStrzal; while set, ObrucPotworaDoStrzalu skips turning
    /// and PlayAttackAnimation skips the Attack trigger.
    /// </summary>
    bool IgnorujObrutAtaku = false;
    bool IgnorujAnimacjeAtaku = false;
    int FazaBosa = 0;
    /// <summary>
    /// Created in TwurzPotwora; every use is guarded by HpbarIsSet.
    /// </summary>
    Enemies.MonsterHpbar PasekHp;
    bool HpbarIsSet = false;
    /// <summary>
    /// Melee pick: a weighted index into ChodzacySkile. Podstawowy only marks that a skill exists,
    /// because the caller sets SkilBliski, and AtakZBliska ends after a single strike, so melee
    /// never bursts.
    /// </summary>
    public void LosujAtakiBliskie()
    {
        Vector3 PozGracz = PlayerPosition.position;
        PozGracz.z = 0;
        Vector3 PozThis = Pozycja.position;
        PozThis.z = 0;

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
    /// Roulette selection: a roll in [0, sum of weights) goes to the first skill whose running
    /// weight sum exceeds it. With weights 1, 3, 0 the sum is 4; roll 0 gives index 0, rolls 1 to 3
    /// give index 1, and the zero-weight skill is never chosen. With all weights 0 the roll is 0,
    /// nothing exceeds it, and index 0 is returned.
    /// </summary>
    private int SkilPodstawowyZWag()
    {

        int SumaWag = 0;
        int LosWagi = 0;
        for (int i = 0; i < SkilePostawowe.Length; i++)
        {
            SumaWag += SkilePostawowe[i].Waga;
        }
        LosWagi = UnityEngine.Random.Range(0, SumaWag);
        int Zwroc = 0;
        SumaWag = 0;
        for (int i = 0; i < SkilePostawowe.Length; i++)
        {
            SumaWag += SkilePostawowe[i].Waga;
            if (SumaWag > LosWagi)
            {
                Zwroc = i;
                break;
            }
        }
        return Zwroc;
    }

    /// <summary>
    /// Same roulette selection, over SkileAlternatywne.
    /// </summary>
    private int SkilAlternatywnyZWag()
    {

        int SumaWag = 0;
        int LosWagi = 0;
        for (int i = 0; i < SkileAlternatywne.Length; i++)
        {
            SumaWag += SkileAlternatywne[i].Waga;
        }
        LosWagi = UnityEngine.Random.Range(0, SumaWag);
        int Zwroc = 0;
        SumaWag = 0;
        for (int i = 0; i < SkileAlternatywne.Length; i++)
        {
            SumaWag += SkileAlternatywne[i].Waga;
            if (SumaWag > LosWagi)
            {
                Zwroc = i;
                break;
            }
        }
        return Zwroc;
    }

    /// <summary>
    /// Same roulette selection, over ChodzacySkile.
    /// </summary>
    private int SkilChodzacyZWag()
    {

        int SumaWag = 0;
        int LosWagi = 0;
        for (int i = 0; i < ChodzacySkile.Length; i++)
        {
            SumaWag += ChodzacySkile[i].Waga;
        }
        LosWagi = UnityEngine.Random.Range(0, SumaWag);
        int Zwroc = 0;
        SumaWag = 0;
        for (int i = 0; i < ChodzacySkile.Length; i++)
        {
            SumaWag += ChodzacySkile[i].Waga;
            if (SumaWag > LosWagi)
            {
                Zwroc = i;
                break;
            }
        }
        return Zwroc;
    }

    /// <summary>
    /// Jak potwor jest sojusznikiem to tak wylosujemy
    /// </summary>
    /// <param name="_TargetPosition"></param>
    public void LosujAtakiPlayerFriendly(Vector3 _TargetPosition)
    {
        // Follows the same rules as LosujAtaki, but distances are measured to the monster being
        // attacked. UzyjAlternatywnychSkili is not checked, so the alternative pool is used
        // whenever the roll succeeds and the pool is not empty.
        Vector3 PozGracz = _TargetPosition;
        PozGracz.z = 0;
        Vector3 PozThis = Pozycja.position;
        PozThis.z = 0;
        float _dyst = Vector3.Distance(PozGracz, PozThis);
        TypSkila = EMonsterSkillTYpe.Podstawowy;
        float Mod = 0f;
        if (_dyst < 0.4f)
        {
            Mod += 5;
        }
        bool _tylkojedyn = GameHelper.SzansaProcentowa(SzansaNaAtakAlternatywny + Mod);
        if (_tylkojedyn == true && SkileAlternatywne != null && SkileAlternatywne.Length > 0)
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

        bool _dodatkowy = false;
        if (OminDostanie == true)
        {
            if (Dostalem == true)
            {
                _dodatkowy = GameHelper.SzansaProcentowa(SzansaNaKilkaAtakow);
            }
            else
            {
                _dodatkowy = GameHelper.SzansaProcentowa(SzansaNaKilkaAtakowOminiecie);
            }
        }
        else
        {
            _dodatkowy = GameHelper.SzansaProcentowa(SzansaNaKilkaAtakow);
        }
        bool OkDostal = Dostalem;
        if (OminDostanie == true)
        {
            OkDostal = true;
        }
        if (_dodatkowy == true && OkDostal == true)
        {
            int _iloscAtakow = UnityEngine.Random.Range((int)IloscAtakowDodatkowych.x, (int)IloscAtakowDodatkowych.y);
            NumerAtaku = 0;
            AktualnaIloscAtakowDodatkowych = _iloscAtakow;
        }
        else
        {
            NumerAtaku = 0;
            AktualnaIloscAtakowDodatkowych = 1;
        }
        BierzacyCzasOdstepuAtakuDodatkowego = 0;
    }

    //-----------
    private void LosujCzasStania()
    {
        // Float Random.Range includes both ends, so the defaults give standing times of 2 to 3
        // seconds and walking times of 8 to 15 seconds.
        AktualnyCzasStania = UnityEngine.Random.Range(CzasStania.x, CzasStania.y);
    }

    //-------------
    private void LosujCzasChodzenia()
    {
        AktualnyCzasChdzenia = UnityEngine.Random.Range(CzasChodzenia.x, CzasChodzenia.y);
    }

    //-----------
    public void ALPotworStrzelajacy()
    {
        // Called every physics step once the monster is active; each state handler may change
        // Status for the next step.
        switch (Status)
        {
            case EPotworStatus.Stanie: PotworStzrlajacyStanie(); break;
            case EPotworStatus.Chodzenie: PotworStzrelajacyChodzenie(); break;
            case EPotworStatus.Atak: PotworStrzlajacyAtak(); break;
        }
    }

    /// <summary>
    /// Standing state: stops the body, then decides whether to walk again or to counterattack.
    /// </summary>
    private void PotworStzrlajacyStanie()
    {
        Vector3 PozGracz = PlayerPosition.position;
        PozGracz.z = 0;
        Cialo.velocity = Vector2.zero;
        // _fear holds the Zamrozenie value; while it is at least 1, BierzacyCzas is set to 500, so
        // the first unfrozen step switches to walking.
        int _fear = (int)Kontroler.Statystyki.Zamrozenie.FixedWartosc;
        int _Sojusznik = (int)Kontroler.Statystyki.PlayerFriendly.FixedWartosc;
        if(_fear >= 1)
        {
            BierzacyCzas = 500;
            Animacja.SetFloat("Predkosc", 0);
            return;
        }

        // Allied monsters never stay standing; they go straight to the walking state, where the
        // friendly handlers run.
        if(_Sojusznik >= 1)
        {
            LosujCzasStania();
            Status = EPotworStatus.Chodzenie;
            BierzacyCzas = 0;
            return;
        }

        // An aggressive monster stands for only one step. If the posture has lasted longer than
        // CzasAgresywny it is dropped and the path is marked finished so a new wander path is
        // requested; either way the state returns to walking.
        if (PostawaAgresywna == true)
        {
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

        // After the stand time the monster walks. Otherwise a direct hit rolls
        // SzansaNaOddanieCiosu to counterattack immediately at the player's current position, and
        // always makes the posture aggressive.
        if (BierzacyCzas > AktualnyCzasStania && PostawaAgresywna == false)
        {
            LosujCzasStania();
            Status = EPotworStatus.Chodzenie;
            BierzacyCzas = 0;
        }
        else if (Dostalem == true)
        {
            bool _Odda = GameHelper.SzansaProcentowa(Kontroler.Statystyki.SzansaNaOddanieCiosu.FixedWartosc);
            if (_Odda == true)
            {
                LosujCzasStania();
                  LosujAtaki();
                Status = EPotworStatus.Atak;
                BierzacyCzas = 0;
                PozycjaStrzalu = PozGracz;
            }
            PostawaAgresywna = true;
            Dostalem = false;
        }
        Animacja.SetFloat("Predkosc", 0);
    }

    /// <summary>
    /// True when the basic pool has at least one skill; the chasers check it before a ranged
    /// attack, although LosujAtaki may still pick from the alternative pool.
    /// </summary>
    bool SkileExist()
    {
        if (SkilePostawowe != null && SkilePostawowe.Length > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    ///  chodzi szybko za targetem i co akcjonalnie jak dostanie rykoszetem to też będę bić
    /// </summary>
    private void PotworChodzacyNormalnie()
    {
        // Dostalem is cleared first, so hits never trigger a separate counterattack roll for the
        // melee chaser.
        Dostalem = false;
        Vector3 PozGracz = PlayerPosition.position;
        PozGracz.z = 0;
        Vector3 PozThis = Pozycja.position;
        PozThis.z = 0;
        float _dystans = Vector3.Distance(PozGracz, PozThis);
        if (_dystans <= DystansAktywacji)
        {
            PostawaAgresywna = true;
        }
        PostawaAgresywna = true;

        // Melee reach, for example PromienKilizji 0.6 gives 0.6 + 0.29 = 0.89 units, or 2.29 with
        // OverriteDystansBicia and the default DystansBiciaBliskie.
        float _Dystansdobicia = PromienKilizji + STALA_GRACZA;
        if(PotworScigajacy == true )
        {
            if(OverriteDystansBicia == true)
            {
                _Dystansdobicia = DystansBiciaBliskie + STALA_GRACZA;
            }
        }

        if (PostawaAgresywna == false)
        {
            ObslugujSCiezke();
            ScigamGracza = true;
        }
        else
        {
            // Out of reach: ScigamGracza makes the movement code follow the path, and a forced
            // direct path to the player is requested only after CzasSzukaniaSciezki seconds (1.1
            // by default) have passed since the last one.
            if (_dystans > _Dystansdobicia)
            {
                float _dystans2 = Vector3.Distance(PozycjaGraczaPrzedSciganiem, PozGracz);
                ScigamGracza = true;

                if(AktualnyCzasSzukaniaSciezki > CzasSzukaniaSciezki)
                {
                    ObslugujSCiezkeNaGracza(true);
                    DystansPrzedSciganiem = _dystans;
                    PozycjaGraczaPrzedSciganiem = PozGracz;
                    AktualnyCzasSzukaniaSciezki = 0;
                }
            }
            // Inside reach the chase stops, so the movement code halts and faces the player; at
            // exactly the reach distance ScigamGracza keeps its previous value.
            if (_dystans < _Dystansdobicia)
            {
                ScigamGracza = false;
            }
            // Unforced call: a new direct path is requested only when the current one is finished,
            // or after a path error.
            ObslugujSCiezkeNaGracza(false);
        }
        if (PostawaAgresywna == true)
        {
            // Melee takes priority: inside reach, and after OdstepBiciaZBliska seconds, a
            // ChodzacySkile strike starts; otherwise, within DystansStrzalu, a ranged attack
            // starts once the aggressive interval has passed.
            if (_dystans <= _Dystansdobicia && CzasStrzalu > OdstepBiciaZBliska)
            {
                SkilBliski = true;
                LosujCzasChodzenia();
                LosujAtakiBliskie();
                Status = EPotworStatus.Atak;
                PozycjaStrzalu = PozGracz;
            }
            else if (_dystans < DystansStrzalu && CzasStrzalu > Kontroler.Statystyki.OdstepAtakuAgresywny.FixedWartosc)
            {
                if (SkileExist() == true)
                {
                    LosujCzasChodzenia();
                    LosujAtaki();
                    Status = EPotworStatus.Atak;
                    PozycjaStrzalu = PozGracz;
                }
            }
        }
    }

    /// <summary>
    /// Melee chaser while allied: same reach and replanning rules as PotworChodzacyNormalnie, but
    /// the target is another monster, kept in PlayerFriendlyTarget while it is not null.
    /// </summary>
    private void PotworChodzacyNormalnieFriendly()
    {
        Dostalem = false;
        Vector3 PozGracz = Pozycja.position;
        PozGracz.z = 0;
        Vector3 PozThis = Pozycja.position;
        PozThis.z = 0;

        bool _Znalzylem = false;
        // An existing target is kept. Otherwise the first non-trigger collider within 9 units on
        // the DestroyableForMonsterFriendly mask that is tagged Potwor or Boss, and is not this
        // monster, becomes the target.
        if(PlayerFriendlyTarget != null)
        {
            _Znalzylem = true;
        }
        else
        {
            GameObject _target = null;
            Collider2D[] hit = Physics2D.OverlapCircleAll(PozThis, 9f, LayerHelper.DestroyableForMonsterFriendly);
            foreach (Collider2D maybeTarget in hit)
            {
                if (maybeTarget.isTrigger == false && maybeTarget.gameObject != this.gameObject)
                {
                    if (maybeTarget.tag == "Potwor" || maybeTarget.tag == "Boss")
                    {
                        _target = maybeTarget.gameObject;
                        break;
                    }
                }
            }        
            if(_target != null)
            {
                PlayerFriendlyTarget = _target.transform;
                _Znalzylem = true;
            }
        }
        // With no target the monster wanders, and ScigamGracza stays set so the movement code
        // follows the wander path.
        if (_Znalzylem == false)
        {
            ObslugujSCiezke();
            ScigamGracza = true;
            return;
        }
        Vector3 PozTarget = PlayerFriendlyTarget.position;
        PozTarget.z = 0;
        float _dystans = Vector3.Distance(PozTarget, PozThis);
        float _Dystansdobicia = PromienKilizji + STALA_GRACZA;
        if (PotworScigajacy == true)
        {
            if (OverriteDystansBicia == true)
            {
                _Dystansdobicia = DystansBiciaBliskie + STALA_GRACZA;
            }
        }

        if (_dystans > _Dystansdobicia)
        {
            float _dystans2 = Vector3.Distance(PozycjaGraczaPrzedSciganiem, PozTarget);
            ScigamGracza = true;
            if (AktualnyCzasSzukaniaSciezki > CzasSzukaniaSciezki)
            {
                ObslugujSCiezkeNaCel(true, PozTarget);
                DystansPrzedSciganiem = _dystans;
                PozycjaGraczaPrzedSciganiem = PozTarget;
                AktualnyCzasSzukaniaSciezki = 0;
            }
        }
        if (_dystans < _Dystansdobicia)
        {
            ScigamGracza = false;
        }
        ObslugujSCiezkeNaCel(false, PozTarget);

        if (_dystans <= _Dystansdobicia && CzasStrzalu > OdstepBiciaZBliska)
        {
            SkilBliski = true;
            LosujCzasChodzenia();
            LosujAtakiBliskie();
            Status = EPotworStatus.Atak;
            PozycjaStrzalu = PozTarget;
        }
        else if (_dystans < DystansStrzalu && CzasStrzalu > Kontroler.Statystyki.OdstepAtakuAgresywny.FixedWartosc)
        {
            if (SkileExist() == true)
            {
                LosujCzasChodzenia();
                LosujAtaki();
                Status = EPotworStatus.Atak;
                PozycjaStrzalu = PozTarget;
            }
        }
        
    }

    /// <summary>
    /// Walking behaviour of the non-chasing monster: it wanders until aggressive, then keeps a
    /// distance band to the player and shoots from within DystansStrzalu.
    /// </summary>
    private void PotwurBezFira()
    {
        Vector3 PozGracz = PlayerPosition.position;
        PozGracz.z = 0;
        Vector3 PozThis = Pozycja.position;
        PozThis.z = 0;
        float _dystans = Vector3.Distance(PozGracz, PozThis);
        // A non-aggressive or Glupi monster only wanders, and Glupi loses any aggressive posture
        // here.
        if (PostawaAgresywna == false || Agresywnosc == EAgresywnosc.Glupi)
        {
            ObslugujSCiezke();
            PostawaAgresywna = false;
        }
        else
        {
            // Hysteresis with the defaults: the chase starts when the player is 9 or more units
            // away and stops at 6 or less, so between 6 and 9 the current mode is kept; both
            // switches mark the old path finished to force a new request.
            if (_dystans >= DystansStrzalu && ScigamGracza == false)
            {
                ScigamGracza = true;
                if (Sciezka != null) BierzacyPunkt = Sciezka.vectorPath.Count;
                ObslugujSCiezkeNaGracza();
                DystansPrzedSciganiem = _dystans;
                PozycjaGraczaPrzedSciganiem = PozGracz;
            }
            else if (_dystans <= DystansZblirzenia && ScigamGracza == true)
            {
                ScigamGracza = false;
                if (Sciezka != null) BierzacyPunkt = Sciezka.vectorPath.Count;
                ObslugujSCiezke();
            }
            else if (ScigamGracza == false)
            {
                ObslugujSCiezke();
            }

            // While chasing, the path is renewed when the player has moved more than
            // DystansZblirzenia - 1 (5 by default) from the point the last chase path aimed at.
            if (ScigamGracza == true)
            {
                float _dystans2 = Vector3.Distance(PozGracz, PozycjaGraczaPrzedSciganiem);
                if (_dystans2 > DystansZblirzenia - 1)
                {
                    if (Sciezka != null) BierzacyPunkt = Sciezka.vectorPath.Count;
                    ObslugujSCiezkeNaGracza();
                    DystansPrzedSciganiem = _dystans;
                    PozycjaGraczaPrzedSciganiem = PozGracz;
                }
                ObslugujSCiezkeNaGracza();
            }
        }
        // Only Agresywny monsters time out of the aggressive posture here, after CzasAgresywny
        // seconds.
        if (Agresywnosc == EAgresywnosc.Agresywny)
        {
            if (PostawaAgresywna == true)
            {
                if (BierzacyCzasAgresywny > CzasAgresywny)
                {
                    PostawaAgresywna = false;
                    if (Sciezka != null) BierzacyPunkt = Sciezka.vectorPath.Count;
                    ObslugujSCiezke();
                }
            }
        }

        if (Sciezka == null)
        {
            return;
        }


        // At the end of the path the monster stops and skips the attack and timer checks for this
        // step.
        if (BierzacyPunkt >= Sciezka.vectorPath.Count)
        {
            Cialo.velocity = Vector2.zero;
            return;
        }
        // Aggressive monsters wait for OdstepAtakuAgresywny and calm ones for OdstepAtaku; a calm
        // Agresywny monster becomes aggressive when it starts shooting.
        if (PostawaAgresywna == true)
        {
            if (_dystans < DystansStrzalu && CzasStrzalu > Kontroler.Statystyki.OdstepAtakuAgresywny.FixedWartosc)
            {
                LosujCzasChodzenia();
                LosujAtaki();
                Status = EPotworStatus.Atak;
                PozycjaStrzalu = PozGracz;
            }
        }
        else
        {
            if (_dystans < DystansStrzalu && CzasStrzalu > Kontroler.Statystyki.OdstepAtaku.FixedWartosc)
            {
                LosujCzasChodzenia();
                LosujAtaki();
                Status = EPotworStatus.Atak;
                PozycjaStrzalu = PozGracz;
                if (Agresywnosc == EAgresywnosc.Agresywny)
                {
                    PostawaAgresywna = true;
                }
            }
        }
        
        // A calm monster goes back to standing after its walking time. Otherwise a direct hit may
        // trigger an immediate counterattack, and it always sets the aggressive posture.
        if (BierzacyCzas > AktualnyCzasChdzenia && PostawaAgresywna == false)
        {
            LosujCzasChodzenia();
            Status = EPotworStatus.Stanie;
            BierzacyCzas = 0;
            Dostalem = false;
        }
        else if (Dostalem == true)
        {

            bool _Odda = GameHelper.SzansaProcentowa(Kontroler.Statystyki.SzansaNaOddanieCiosu.FixedWartosc);
            if (_Odda == true)
            {
                LosujCzasChodzenia();
                LosujAtaki();
                Status = EPotworStatus.Atak;
                PozycjaStrzalu = PozGracz;
            }
            PostawaAgresywna = true;
            Dostalem = false;
        }
    }

    /// <summary>
    /// Ranged behaviour while allied: each call forgets the previous target and takes the first
    /// suitable monster within DystansStrzalu. Once OdstepAtaku has passed, it starts an attack
    /// aimed at that monster's position; the monster keeps wandering either way.
    /// </summary>
    private void PotworFriendly()
    {
        Vector3 PozGracz = PlayerPosition.position;
        PozGracz.z = 0;
        Vector3 PozThis = Pozycja.position;
        PozThis.z = 0;
        float _dystans = Vector3.Distance(PozGracz, PozThis);
        GameObject _target = null;
        PlayerFriendlyTarget = null;
        Collider2D[] hit = Physics2D.OverlapCircleAll(PozThis, DystansStrzalu,LayerHelper.DestroyableForMonsterFriendly);
        foreach (Collider2D maybeTarget in hit)
        {
            if(maybeTarget.isTrigger == false && maybeTarget.gameObject != this.gameObject)
            {
                if (maybeTarget.tag == "Potwor" || maybeTarget.tag == "Boss")
                {
                    _target = maybeTarget.gameObject;
                    break;
                }
            }            
        }
        if(_target != null && CzasStrzalu > Kontroler.Statystyki.OdstepAtaku.FixedWartosc)
        {
            LosujCzasChodzenia();
            Status = EPotworStatus.Atak;
            PozycjaStrzalu = _target.transform.position;
            LosujAtakiPlayerFriendly(PozycjaStrzalu);
            PlayerFriendlyTarget = _target.transform;
        }
        ObslugujSCiezke();


    }

    /// <summary>
    /// status chodzwnie
    /// </summary>
    private void PotworStzrelajacyChodzenie()
    {
        // Walking state: first a behaviour handler, chosen from the status values, updates targets
        // and may start an attack; then the body is steered along Sciezka in the same step.
        Vector3 PozGracz = PlayerPosition.position;
        PozGracz.z = 0;
        Vector3 PozThis = Pozycja.position;
        PozThis.z = 0;
        float _dystans = Vector3.Distance(PozGracz, PozThis);

        int _fear = (int)Kontroler.Statystyki.Fear.FixedWartosc;
        int _freeze = (int)Kontroler.Statystyki.Zamrozenie.FixedWartosc;
        int _Sojusznik = (int)Kontroler.Statystyki.PlayerFriendly.FixedWartosc;
        // Priority order: frozen, then allied, then Fear (which only wanders), then the normal
        // behaviour for the monster's type.
        if(_freeze >= 1)
        {
            LosujCzasChodzenia();
            Status = EPotworStatus.Stanie;
            BierzacyCzas = 0;
            Dostalem = false;
        }
        else if(_Sojusznik >= 1)
        {
            if(PotworScigajacy == false)
            {
                PotworFriendly();
            }
            else
            {
                PotworChodzacyNormalnieFriendly();
            }
        }
        else if (_fear >= 1)
        {
            ObslugujSCiezke();
        }
        else if (PotworScigajacy == false)
        {
            PotwurBezFira();
        }
        else
        {
            PotworChodzacyNormalnie();
        }

       
        if (Sciezka == null)
        {
            return;
        }

        // vectorPath is the list held by the path object, so the insert below changes Sciezka
        // itself.
        List<Vector3> Segmenty = Sciezka.vectorPath;

        if (BierzacyPunkt >= Segmenty.Count)
        {       
            Cialo.velocity = Vector2.zero;
            return;
        }

        // A one-point path gets the current position prepended, so index 1 is the single waypoint
        // and the clamps below keep the monster heading for it.
        if(Segmenty.Count == 1)
        {
            Segmenty.Insert(0, PozThis);
        }

        if(BierzacyPunkt >= Segmenty.Count)
        {
            BierzacyPunkt = Segmenty.Count - 1;
        }

        // Index 0 is the start point near the monster, so steering always begins at index 1 or
        // later.
        if (BierzacyPunkt <= 1)
        {
            BierzacyPunkt = 1;
        }



        // obsluga ruchu i rotacji 

        if (PotworScigajacy == false)
        {
            // Wanderers and range-keepers move at full Predkosc toward the current waypoint and
            // advance to the next one once within PromienKilizji.
            Vector3 ffewf = Sciezka.vectorPath[BierzacyPunkt];
            ffewf.z = 0;
            Vector3 idDZ = (ffewf - PozThis).normalized;
            ObrucPotwora(idDZ);
            idDZ = idDZ * Kontroler.Statystyki.Predkosc.FixedWartosc;
            idDZ.z = 0;
            Cialo.velocity = (Vector2)idDZ;
            float _dys = Vector3.Distance(PozThis, ffewf);
            if (_dys < PromienKilizji)
            {
                BierzacyPunkt += 1;
                StuckCurrentTime = 0f;
            }
           
            Animacja.SetFloat("Predkosc", 1);
            // ImStuck counts the time spent on the same waypoint; reaching a waypoint resets that
            // count.
            ImStuck();
        }
        else
        {
            // Chasers move only while chasing or while under Fear, with their speed scaled by the
            // VelTru ramp.
            if(ScigamGracza == true || _fear >= 1)
            {
                Vector3 ffewf = Sciezka.vectorPath[BierzacyPunkt];
                ffewf.z = 0;
                Vector3 idDZ = (ffewf - PozThis).normalized;
                ObrucPotwora(idDZ);
                idDZ = idDZ * Kontroler.Statystyki.Predkosc.FixedWartosc;
                idDZ.z = 0;
                Cialo.velocity = (Vector2)(idDZ * VelTru);
                float _dys = Vector3.Distance(PozThis, ffewf);
                if (_dys <= PromienKilizji)
                {
                    BierzacyPunkt += 1;
                    StuckCurrentTime = 0f;
                }
                Animacja.SetFloat("Predkosc", 1);
                ImStuck();
            }
            else
            {
                // In reach the chaser stands still, faces the player or its allied target, and
                // restarts the speed ramp by zeroing CuTru.
                Vector3 idDZ = (PozGracz - PozThis).normalized;
                if(_Sojusznik >= 1)
                {
                    if (PlayerFriendlyTarget != null)
                    {
                        Vector3 PozFriend = PlayerFriendlyTarget.position;
                        PozFriend.z = 0;
                        idDZ = (PozFriend - PozThis).normalized;
                        ObrucPotwora(idDZ);
                    }     
                }
                else
                {
                    ObrucPotwora(idDZ);
                }
                Animacja.SetFloat("Predkosc", 0);
                Cialo.velocity = Vector2.zero;
                CuTru = 0;
            }
        }

    }

    /// <summary>
    /// After StuckMaxTime (10 s) without reaching a waypoint, the path is marked finished and a new
    /// wander path is requested, even for a chaser.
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
    /// Attack state, run every physics step until the chosen handler calls ZakonczStrzal. Melee
    /// uses ChodzacySkile; everything else picks the skill by TypSkila and dispatches on
    /// RodzajAtaku.
    /// </summary>
    private void PotworStrzlajacyAtak()
    {
        if (SkilBliski == true)
        {
            if (TypSkila == EMonsterSkillTYpe.BrakAtaku)
            {
                ZakonczStrzal();
                return;
            }
            MonsterChozdacySkil _Skil = null;
            _Skil = ChodzacySkile[IndexAtaku];
            if (_Skil == null)
            {
                ZakonczStrzal();
                return;
            }
            OverrideDzwiekAtaku = _Skil.DzwiekAtaku;
            AtakZBliska(_Skil);
        }
        else
        {
            MonsterSkil _Skil = null;
            Vector3 PozGracz = PlayerPosition.position;
            // While allied, the aim is the stored PozycjaStrzalu, that is the targeted monster,
            // instead of the player; a special skill always aims there.
            int _Friend = (int)Kontroler.Statystyki.PlayerFriendly.FixedWartosc;
            if(_Friend >= 1)
            {
                PozGracz = PozycjaStrzalu;
            }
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
                PozGracz = PozycjaStrzalu;
            }


            // BrakAtaku leaves _Skil null, so the attack ends without a shot.
            if (_Skil == null)
            {
                ZakonczStrzal();
                return;
            }

            OverrideDzwiekAtaku = _Skil.DzwiekAtaku;
            

            switch (_Skil.RodzajAtaku)
            {
                case ERodzajAtakuPotwora.Pojedynczy: AtakPojedynczy(_Skil, PozGracz); break;
                case ERodzajAtakuPotwora.Potrujny: AtakPotrujny(_Skil, PozGracz); break;
                case ERodzajAtakuPotwora.LosowyKierunek: LosowyAtaak(_Skil, PozGracz); break;
                case ERodzajAtakuPotwora.CzteryStrony: CzteryStrony(_Skil, PozGracz); break;
                case ERodzajAtakuPotwora.OsiemStron: OsiemStron(_Skil, PozGracz); break;
            }
        }

    }

    /// <summary>
    /// Fires the Attack trigger unless suppressed, then plays the skill's own sound if it has one,
    /// otherwise a clip from DzwiekiAtaku.
    /// </summary>
    private void PlayAttackAnimation()
    {
        if (IgnorujAnimacjeAtaku == false)
        {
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
    /// atak z bliska bicie
    /// </summary>
    /// <param name="_Skil"></param>
    private void AtakZBliska(MonsterChozdacySkil _Skil)
    {
        // Melee strike: stops and turns toward PozycjaStrzalu. Once the turn is done, in the same
        // step it spawns the effect, applies the damage and ends the attack; until then the state
        // repeats.
        Vector3 PozGracz = PlayerPosition.position;
        int _Friend = (int)Kontroler.Statystyki.PlayerFriendly.FixedWartosc;
        if (_Friend >= 1)
        {
            PozGracz = PozycjaStrzalu;
        }
        PozGracz.z = 0;
        Vector3 PozThis = Pozycja.position;
        PozThis.z = 0;
        Cialo.velocity = Vector2.zero;
        float _dyst = Vector3.Distance(PozGracz, PozThis);
        Vector3 _Kierunek = PozycjaStrzalu - PozThis;
        _Kierunek = _Kierunek.normalized;
        Vector3 _Polozenie = Celownik.position;
        // UzyjNaGraczu places the effect on the target instead of at the Celownik point.
        if (_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
        {
            _Polozenie = PozGracz;
        }
        bool _DoWyjasci = false;
        if (ObrucPotworaDoStrzalu(_Kierunek))
        {
            if(_DoWyjasci == false)
            {
                SpawnujAtak(_Skil, _Polozenie, _Kierunek);
                PozycjaStrzalu = PozGracz;
                PlayAttackAnimation();
                _DoWyjasci = true;
            }
        }

        if (_DoWyjasci == true)
        {
            ZakonczStrzal();
        }
    }

    /// <summary>
    /// The damage does not depend on the spawned effect: it is sent as an OnApplyDamage message to
    /// the player, or while allied to PlayerFriendlyTarget, with BroadcastMessage reaching their
    /// children too.
    /// </summary>
    private void SpawnujAtak(MonsterChozdacySkil _Skil,Vector3 _Pozycja,Vector3 _Kierunek)
    {
        if (_Skil.Spawner != null)
        {
            GameObject NowyPocisk = ObjectPoolManager.CreatePooled(_Skil.Spawner, _Pozycja, Quaternion.identity, EPoolOptions.DontUsePool);
        }
        else
        {
            GameDebug.ThrowException("Minster: Skill z bliska ma efekt NULL");
        }
        // Difficulty-scaled base damage; the ZwiekszenieObrazen share is added, then the
        // ZmniejszenieObrazen share of the increased value is removed, and the result is truncated
        // to int.
        float _DMG = TrudnoscMenager.Instance.ObliczDMGPotwora(_Skil.Obrazenia);
        _DMG = _DMG + GameHelper.WartoscProcentowaZLiczby(_DMG, Kontroler.Statystyki.ZwiekszenieObrazen.FixedWartosc);
        _DMG = _DMG - GameHelper.WartoscProcentowaZLiczby(_DMG, Kontroler.Statystyki.ZmniejszenieObrazen.FixedWartosc);
        Event_ApplyDmg _DMGEvent = new Event_ApplyDmg((int)_DMG, EDamageTYpe.Bezposrednie, EZadajacyObrazenia.Potwor);
        _DMGEvent.ZadajacyObrazenia = gameObject;
        int _fre = (int)Kontroler.Statystyki.PlayerFriendly.FixedWartosc;
        if (_fre >= 1)
        {
            if (PlayerFriendlyTarget != null)
            {
                PlayerFriendlyTarget.BroadcastMessage("OnApplyDamage", _DMGEvent, SendMessageOptions.DontRequireReceiver);
            }
        }
        else
        {
            PlayerControler.Instance.gameObject.BroadcastMessage("OnApplyDamage", _DMGEvent, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Single-shot skills: projectile types fire a burst of AktualnaIloscAtakowDodatkowych shots
    /// spaced by OdstepAtauDodatkowego, each after the body has turned toward PozycjaStrzalu; other
    /// types fire once and end.
    /// </summary>
    private void AtakPojedynczy(MonsterSkil _Skil, Vector3 _Target)
    {
        Vector3 PozGracz = _Target;
        PozGracz.z = 0;
        Vector3 PozThis = Pozycja.position;
        PozThis.z = 0;
        Cialo.velocity = Vector2.zero;
        float _dyst = Vector3.Distance(PozGracz, PozThis);
        BierzacyCzasOdstepuAtakuDodatkowego -= Time.deltaTime;
        Vector3 _Kierunek = PozycjaStrzalu - PozThis;
        _Kierunek = _Kierunek.normalized;
        Vector3 _Polozenie = Celownik.position;
        if (_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
        {
            _Polozenie = PozGracz;
        }
        bool _DoWyjasci = false;
        if (_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
        {
            if (ObrucPotworaDoStrzalu(_Kierunek))
            {
                if (BierzacyCzasOdstepuAtakuDodatkowego <= 0 && _DoWyjasci == false)
                {
                    // If the target is still within 1.5 units of the previous aim point and more
                    // than 4 units away, the shot goes straight toward the target's current
                    // position; PozycjaStrzalu then follows the target for the next shot.
                    float _Dyst2 = Vector3.Distance(PozGracz, PozycjaStrzalu);
                    if (_Dyst2 < 1.5f && _dyst > 4)
                    {
                        _Kierunek = (PozGracz - PozThis).normalized;                 
                    }

                    SpawnujPocisk(_Skil, _Polozenie, _Kierunek, true);
                    PozycjaStrzalu = PozGracz;
                    NumerAtaku += 1;
                    BierzacyCzasOdstepuAtakuDodatkowego = OdstepAtauDodatkowego;
                    PlayAttackAnimation();
                    
                }
            }
        }
        else
        {
            if (ObrucPotworaDoStrzalu(_Kierunek))
            {
                _DoWyjasci = true;
                SpawnujPocisk(_Skil, _Polozenie, _Kierunek, true);
                PlayAttackAnimation();
            }
        }

        // With the defaults, a burst of 3 needs three shots at least 0.6 s apart, so about 1.2 s
        // plus turning time before the attack ends.
        if (NumerAtaku >= AktualnaIloscAtakowDodatkowych || _DoWyjasci == true)
        {
            ZakonczStrzal();
        }
    }

    /// <summary>
    /// Three-way spread: shots at the Celownik angle and 15 degrees to either side, with only the
    /// middle one showing the casting effect; forcing the burst length to 1 makes one volley end
    /// the attack.
    /// </summary>
    private void AtakPotrujny(MonsterSkil _Skil, Vector3 _Target)
    {
        Vector3 PozGracz = _Target;
        PozGracz.z = 0;
        Vector3 PozThis = Pozycja.position;
        PozThis.z = 0;
        Cialo.velocity = Vector2.zero;
        float _dyst = Vector3.Distance(PozGracz, PozThis);
        Vector3 _Kierunek = PozycjaStrzalu - PozThis;
        _Kierunek = _Kierunek.normalized;
        Vector3 _Polozenie = Celownik.position;
        float _Odstep = Celownik.rotation.eulerAngles.z;
        if (_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
        {
            _Polozenie = PozGracz;
        }

        bool _DoWyjasci = false;
        if (_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
        {
            if (ObrucPotworaDoStrzalu(_Kierunek))
            {

                    

                    Vector3 _Tem1 = GameHelper.KierunekZKonta(_Odstep);
                    Vector3 _Tem2 = GameHelper.KierunekZKonta(_Odstep - 15);
                    Vector3 _Tem3 = GameHelper.KierunekZKonta(_Odstep + 15);

                    SpawnujPocisk(_Skil, _Polozenie, _Tem2, false);
                    SpawnujPocisk(_Skil, _Polozenie, _Tem1, true);
                    SpawnujPocisk(_Skil, _Polozenie, _Tem3, false);
                    PlayAttackAnimation();
                    NumerAtaku += 1;
                    AktualnaIloscAtakowDodatkowych = 1;
                }            
        }
        else
        {
            if (ObrucPotworaDoStrzalu(_Kierunek))
            {
                _DoWyjasci = true;
                SpawnujPocisk(_Skil, _Polozenie, _Kierunek, true);
                PlayAttackAnimation();
            }   
        }

        if (NumerAtaku >= AktualnaIloscAtakowDodatkowych || _DoWyjasci == true)
        {
            ZakonczStrzal();
        }
    }

    /// <summary>
    /// Works like AtakPojedynczy, but when a projectile burst completes, one extra shot goes in a
    /// random direction from the same spawn point.
    /// </summary>
    private void LosowyAtaak(MonsterSkil _Skil, Vector3 _Target)
    {
        Vector3 PozGracz = _Target;
        PozGracz.z = 0;
        Vector3 PozThis = Pozycja.position;
        PozThis.z = 0;
        Cialo.velocity = Vector2.zero;
        float _dyst = Vector3.Distance(PozGracz, PozThis);
        BierzacyCzasOdstepuAtakuDodatkowego -= Time.deltaTime;
        Vector3 _Kierunek = PozycjaStrzalu - PozThis;
        _Kierunek = _Kierunek.normalized;
        Vector3 _Polozenie = Celownik.position;
        if (_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
        {
            _Polozenie = PozGracz;
        }
        bool _DoWyjasci = false;
        if (_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
        {
            if (ObrucPotworaDoStrzalu(_Kierunek))
            {
                if (BierzacyCzasOdstepuAtakuDodatkowego <= 0 && _DoWyjasci == false)
                {
                    float _Dyst2 = Vector3.Distance(PozGracz, PozycjaStrzalu);
                    if (_Dyst2 < 1.5f && _dyst > 4)
                    {
                        _Kierunek = (PozGracz - PozThis).normalized;
                    }

                    SpawnujPocisk(_Skil, _Polozenie, _Kierunek, true);
                    PozycjaStrzalu = PozGracz;
                    NumerAtaku += 1;
                    BierzacyCzasOdstepuAtakuDodatkowego = OdstepAtauDodatkowego;
                    PlayAttackAnimation();
                }
            }
        }
        else
        {
            if (ObrucPotworaDoStrzalu(_Kierunek))
            {
                _DoWyjasci = true;
                SpawnujPocisk(_Skil, _Polozenie, _Kierunek, true);
                PlayAttackAnimation();
            }
        }

        if (NumerAtaku >= AktualnaIloscAtakowDodatkowych || _DoWyjasci == true)
        {
            if(_DoWyjasci == false)
            {
                Vector3 _Tem = GameHelper.LosowyKierunek360();
                SpawnujPocisk(_Skil, _Polozenie, _Tem, false);
            }
            ZakonczStrzal();
        }
    }

    /// <summary>
    /// Four projectiles at 90 degree steps from the Celownik angle, each spawned on a ring around
    /// the monster whose radius is the muzzle distance _Dyst; with _Dyst 0.5, each starts 0.5 units
    /// from the monster's centre.
    /// </summary>
    private void CzteryStrony(MonsterSkil _Skil, Vector3 _Target)
    {
        Vector3 PozGracz = _Target;
        PozGracz.z = 0;
        Vector3 PozThis = Pozycja.position;
        PozThis.z = 0;
        Cialo.velocity = Vector2.zero;
        float _dyst = Vector3.Distance(PozGracz, PozThis);
        Vector3 _Kierunek = PozycjaStrzalu - PozThis;
        _Kierunek = _Kierunek.normalized;
        Vector3 _Polozenie = Celownik.position;
        // Measured before UzyjNaGraczu can move _Polozenie, so the ring radius is always the
        // muzzle distance.
        float _Dyst = Vector3.Distance(_Polozenie, PozThis);
        float _Odstep = Celownik.rotation.eulerAngles.z;
        if (_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
        {
            _Polozenie = PozGracz;
        }
        bool _DoWyjasci = false;
        if (_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
        {
            if (ObrucPotworaDoStrzalu(_Kierunek))
            {


                
                    Vector3 _Tem1 = GameHelper.KierunekZKonta(_Odstep);
                    Vector3 _Tem2 = GameHelper.KierunekZKonta(_Odstep + 180);
                    Vector3 _Tem3 = GameHelper.KierunekZKonta(_Odstep - 90);
                    Vector3 _Tem4 = GameHelper.KierunekZKonta(_Odstep + 90);

                    SpawnujPocisk(_Skil, PozThis + (_Dyst * _Tem1), _Tem1, false);
                    SpawnujPocisk(_Skil, PozThis + (_Dyst * _Tem2), _Tem2, false);
                    SpawnujPocisk(_Skil, PozThis + (_Dyst * _Tem3), _Tem3, true);
                    SpawnujPocisk(_Skil, PozThis + (_Dyst * _Tem4), _Tem4, false);
                    PlayAttackAnimation();
                    NumerAtaku += 1;
                    AktualnaIloscAtakowDodatkowych = 1;
                
            }
        }
        else
        {
            if (ObrucPotworaDoStrzalu(_Kierunek))
            {
                _DoWyjasci = true;
                SpawnujPocisk(_Skil, _Polozenie, _Kierunek, true);
                PlayAttackAnimation();
            }

        }

        if (NumerAtaku >= AktualnaIloscAtakowDodatkowych || _DoWyjasci == true)
        {
            ZakonczStrzal();
        }
    }

    /// <summary>
    /// The four directions of CzteryStrony plus the four diagonals at 45 degrees, all on the same
    /// ring; only the -90 degree projectile shows the casting effect.
    /// </summary>
    private void OsiemStron(MonsterSkil _Skil, Vector3 _Target)
    {
        Vector3 PozGracz = _Target;
        PozGracz.z = 0;
        Vector3 PozThis = Pozycja.position;
        PozThis.z = 0;
        Cialo.velocity = Vector2.zero;
        float _dyst = Vector3.Distance(PozGracz, PozThis);
        Vector3 _Kierunek = PozycjaStrzalu - PozThis;
        _Kierunek = _Kierunek.normalized;
        Vector3 _Polozenie = Celownik.position;
        float _Dyst = Vector3.Distance(_Polozenie, PozThis);
        float _Odstep = Celownik.rotation.eulerAngles.z;
        if (_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
        {
            _Polozenie = PozGracz;
        }
        bool _DoWyjasci = false;
        if (_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
        {
            if (ObrucPotworaDoStrzalu(_Kierunek))
            {
                    Vector3 _Tem1 = GameHelper.KierunekZKonta(_Odstep);
                    Vector3 _Tem2 = GameHelper.KierunekZKonta(_Odstep + 180);
                    Vector3 _Tem3 = GameHelper.KierunekZKonta(_Odstep - 90);
                    Vector3 _Tem4 = GameHelper.KierunekZKonta(_Odstep + 90);

                    SpawnujPocisk(_Skil, PozThis + (_Dyst * _Tem1), _Tem1, false);
                    SpawnujPocisk(_Skil, PozThis + (_Dyst * _Tem2), _Tem2, false);
                    SpawnujPocisk(_Skil, PozThis + (_Dyst * _Tem3), _Tem3, true);
                    SpawnujPocisk(_Skil, PozThis + (_Dyst * _Tem4), _Tem4, false);

                    Vector3 _Tem5 = GameHelper.KierunekZKonta(_Odstep + 45);
                    Vector3 _Tem6 = GameHelper.KierunekZKonta(_Odstep + 135);
                    Vector3 _Tem7 = GameHelper.KierunekZKonta(_Odstep - 45);
                    Vector3 _Tem8 = GameHelper.KierunekZKonta(_Odstep - 135);

                    SpawnujPocisk(_Skil, PozThis + (_Dyst * _Tem5), _Tem5, false);
                    SpawnujPocisk(_Skil, PozThis + (_Dyst * _Tem6), _Tem6, false);
                    SpawnujPocisk(_Skil, PozThis + (_Dyst * _Tem7), _Tem7, false);
                    SpawnujPocisk(_Skil, PozThis + (_Dyst * _Tem8), _Tem8, false);
                    PlayAttackAnimation();
                    NumerAtaku += 1;
                    AktualnaIloscAtakowDodatkowych = 1;
                
            }
        }
        else
        {
            if (ObrucPotworaDoStrzalu(_Kierunek))
            {
                _DoWyjasci = true;
                SpawnujPocisk(_Skil, _Polozenie, _Kierunek, true);
                PlayAttackAnimation();
            }

        }

        if (NumerAtaku >= AktualnaIloscAtakowDodatkowych || _DoWyjasci == true)
        {
            ZakonczStrzal();
        }
    }


    /// <summary>
    /// The attack state's exit: restarting CzasStrzalu begins the next cooldown, and the per-attack
    /// overrides and the hit flag are cleared so a finished attack does not affect the next
    /// decision.
    /// </summary>
    private void ZakonczStrzal()
    {
        CzasStrzalu = 0;
        Status = EPotworStatus.Chodzenie;
        BierzacyCzasOdstepuAtakuDodatkowego = 0;
        OverrideDzwiekAtaku = null;
        IgnorujObrutAtaku = false;
        IgnorujAnimacjeAtaku = false;
        SkilBliski = false;
        Dostalem = false;
    }

    /// <summary>
    /// Creates the skill's Spawner object at a random sorting z, passes on direction, owner and
    /// damage according to TypAtaku, and returns the created object.
    /// </summary>
    private GameObject SpawnujPocisk(MonsterSkil _Skil, Vector3 _Pozycja, Vector3 _Kierunek,bool _PokazZucanieCzaru)
    {
        Vector3 Poz = _Pozycja;
        Poz.z = ZMenager.Instance.Z_Random;
        GameObject _zwroc = ObjectPoolManager.CreatePooled(_Skil.Spawner, Poz, Quaternion.identity, EPoolOptions.DontUsePool);
        int _Friend = (int)Kontroler.Statystyki.PlayerFriendly.FixedWartosc;

        // Maximum and minimum damage get the same percentage increase and decrease, and each is
        // then raised to at least 1.
        float _DMG = TrudnoscMenager.Instance.ObliczDMGPotwora(_Skil.Obrazenia);
        float _DMGMin = TrudnoscMenager.Instance.ObliczDMGMinimalnePotwora(_Skil.ObrazeniaMinimalne);
        _DMG += GameHelper.WartoscProcentowaZLiczby(_DMG, Kontroler.Statystyki.ZwiekszenieObrazen.FixedWartosc);
        _DMG -= GameHelper.WartoscProcentowaZLiczby(_DMG, Kontroler.Statystyki.ZmniejszenieObrazen.FixedWartosc);
        _DMGMin += GameHelper.WartoscProcentowaZLiczby(_DMGMin, Kontroler.Statystyki.ZwiekszenieObrazen.FixedWartosc);
        _DMGMin -= GameHelper.WartoscProcentowaZLiczby(_DMGMin, Kontroler.Statystyki.ZmniejszenieObrazen.FixedWartosc);

        if(_DMG < 1)
        {
            _DMG = 1f;
        }
        if(_DMGMin < 1)
        {
            _DMGMin = 1f;
        }
        switch (_Skil.TypAtaku)
        {
            case EPotworTypAtaku.PociskZwykly:
                {
                    MonsterBolt _mb = _zwroc.GetComponent<MonsterBolt>();
                    _mb.Kierunek = _Kierunek;
                    _mb.Spawner = this.gameObject;
                    _mb.Obrazenia = _DMG;
                    if (_Friend >= 1)
                    {
                        _mb.MakePlayerFriendly();
                    }
                }
                break;
            case EPotworTypAtaku.PociskSpecjalny:
                {
                    MonsterBolt _mb = _zwroc.GetComponent<MonsterBolt>();
                    _mb.Kierunek = _Kierunek;
                    _mb.Spawner = this.gameObject;
                    _mb.Obrazenia = _DMG;
                    if (_Friend >= 1)
                    {
                        _mb.MakePlayerFriendly();
                    }
                }
                break;
            case EPotworTypAtaku.AoeZwykle:
                {
                    MonsterAoe _mb = _zwroc.GetComponent<MonsterAoe>();
                    _mb.Spawner = this.gameObject;
                    _mb.Obrazenia = _DMG;
                    _mb.MinimalneObrazenia = _DMGMin;
                    if (_Friend >= 1)
                    {
                        _mb.MakePlayerFriendly();
                    }
                }
                break;
            case EPotworTypAtaku.BombaZwykla:
                {
                    MonsterBomb _mb = _zwroc.GetComponent<MonsterBomb>();
                    _mb.Spawner = this.gameObject;                  
                    _mb.Obrazenia = _DMG;                   
                    _mb.MinimalneObrazenia = _DMGMin;
                    if (_Friend >= 1)
                    {
                        _mb.MakePlayerFriendly();
                    }
                }
                break;
            // SpawnObiektu receives no data from the monster.
            case EPotworTypAtaku.SpawnObiektu:

                break;

            case EPotworTypAtaku.ElementZucany:
                {
                    Enemies.MonsterElementZucany _me = _zwroc.GetComponent<Enemies.MonsterElementZucany>();
                    _me.Kierunek = _Kierunek;
                }
                break;
        }

        // Casting-effect components on the spawned object are pointed at this monster with
        // ZucajNaGraczu turned off.
        if (_PokazZucanieCzaru == true)
        {
            Specjalne.ZucanieCzaru[] _Pocisk = _zwroc.GetComponents<Specjalne.ZucanieCzaru>();
            if (_Pocisk != null && _Pocisk.Length > 0)
            {
                for (int Ua = 0; Ua < _Pocisk.Length; Ua++)
                {
                    _Pocisk[Ua].Obiekt = this.gameObject;
                    _Pocisk[Ua].ZucajNaGraczu = false;
                }
            }
        }

        return _zwroc;
    }

    /// <summary>
    /// Percentage reduction first, then flat armour, then a floor of 1. For example, 100 damage
    /// with a reduction share of 10 and Pancerz 5 gives 100 - 10 - 5 = 85, and any result under 1
    /// becomes 1, so every hit costs at least 1 life.
    /// </summary>
    int RedukujObrazenia(float _Dmg)
    {

        float _DmgRedukcja = _Dmg - GameHelper.WartoscProcentowaZLiczby(_Dmg, Kontroler.Statystyki.RedukcjaObrazen.FixedWartosc);
        float _Dmgpancerz = _DmgRedukcja - Kontroler.Statystyki.Pancerz.FixedWartosc;
        if(_Dmgpancerz < 1)
        {
            _Dmgpancerz = 1;
        }
        return (int)_Dmgpancerz;

    }

    // dostałem obrażenia
    public void OnApplyDamage(Event_ApplyDmg _Dmg)
    {
        // Damage before Start or after death is ignored; otherwise a hit wakes a sleeping monster
        // even beyond the 18 unit activation distance.
        if (Zainicjalizowany == false || IsAlive == false)
        {
            return;
        }
        if(IsActive == false)
        {
            PrepareActive();
        }
        // Only direct damage sets Dostalem, so Czasowe damage does not trigger counterattacks or
        // hit-based bursts.
        if(_Dmg.TypObrazen == EDamageTYpe.Bezposrednie)
        {
            Dostalem = true;
        }
        GameEvents.Broadcast<GameObject, Event_ApplyDmg>("Event_OnEnemyTakeDamage", gameObject, _Dmg);
        int _DMG = (int)_Dmg.Obrazenia;
        // Percentage damage is a share of the current life, not of a maximum.
        if(_Dmg.ObrazeniaProcentowe == true)
        {
            _DMG = (int)GameHelper.WartoscProcentowaZLiczby(Kontroler.Statystyki.WartoscZycia, _Dmg.Obrazenia);
        }
        _DMG = RedukujObrazenia(_DMG);
        Kontroler.Statystyki.WartoscZycia -= _DMG;

        if (_Dmg.IsCritical == false)
        {
            LevelGui.LevelGUI.Instance.WyswietlTextCue(_DMG.ToString(), transform.position, EGuiColorTextCue.ObrazeniaZadane);
        }
        else
        {
            LevelGui.LevelGUI.Instance.WyswietlTextCue(LangMenager.Instance.GetLangString("s_critical") + " " + _DMG.ToString(), 2, transform.position, EGuiColorTextCue.CriticalZadany);
        }

        // On death the object is handed to the pool manager, and if corpse sprites exist, one is
        // spawned tinted mid grey with this monster's bounds, scale and rotation.
        if (Kontroler.Statystyki.WartoscZycia <= 0)
        {
            IsAlive = false;
            ObjectPoolManager.DestroyPooled(this.gameObject,EPoolOptions.DontUsePool);
            if (Zwloki != null && Zwloki.Length > 0)
            {
                int r = UnityEngine.Random.Range(0, Zwloki.Length);
                Color _kol = new Color(0.5f, 0.5f, 0.5f, 1);
                BloodMenager.Instance.SpawnZwlokPotwora(Pozycja.position, Zwloki, ESortingLayer.Zwloki, Render.bounds, Pozycja.localScale.x,Pozycja.rotation.eulerAngles,_kol, NiszczZwloki);
            }
        }
        if(HpbarIsSet == true)
        {
            PasekHp.UpdateBar();
        }
        if (IsAlive == true)
        {
            if (OdstepDzwiekuDostania >= ODS)
            {
                GameSounds.PlaySound(DzwiekiiDostania, Pozycja.position);
                OdstepDzwiekuDostania = 0;
            }
            
            if (KrewDostania != null && KrewDostania.Length > 0)
            {
                int r = UnityEngine.Random.Range(0, KrewDostania.Length);
                Specjalne.TypBrudu _brud = KrewDostania[r];
                // Blood chance: for any damage other than Czasowe the roll uses the BloodValue
                // setting alone. For Czasowe, the chosen blood type's SzansaNaSpawnBrudu is
                // rolled, and re-rolled with BloodValue when BloodValue is not higher, so the
                // effective chance is the smaller of the two.
                bool _brudSpadl = GameHelper.SzansaProcentowa(_brud.SzansaNaSpawnBrudu);
                if(_Dmg.TypObrazen != EDamageTYpe.Czasowe)
                {
                    _brudSpadl = GameHelper.SzansaProcentowa(GameSettingsObiect.Instance.BloodValue);
                }
                else
                {
                    if (GameSettingsObiect.Instance.BloodValue <= _brud.SzansaNaSpawnBrudu)
                    {
                        _brudSpadl = GameHelper.SzansaProcentowa(GameSettingsObiect.Instance.BloodValue);
                    }
                }
                if(_brudSpadl == true)
                {
                    float _Scale = _brud.CalculateScale(Render.bounds.size.x * Pozycja.localScale.x);
                    BloodMenager.Instance.SpawnujBrud(Pozycja.position, _brud.ZestawBrudu, _brud.TypBrudSpawnera, _brud.WarstwaBrudu, _Scale,_brud.NiszPoczasie);
                }
                
            }
        }
        else
        {
            // Death rewards: the dead event, XP, the kill counter and, for a MiniBoss, its own
            // counter, followed by the death sound and a death blood splash.
            GameEvents.Broadcast<GameObject>("Event_OnEnemyDead", gameObject);
            TalentsMenager.Instance.DodajXP();
            AchievementsSystem.Instance.NauczAchievement("licznik_zabicie_potwora", 1);
            if (TypPotwora == Enemies.EEnemySkilType.MiniBoss)
            {
                AchievementsSystem.Instance.NauczAchievement("licznik_zabicia_mini_bosa", 1);
            }
            GameSounds.PlaySound(DzwiekiGiniecia,Pozycja.position);
            if (KrewGiniecia != null && KrewGiniecia.Length > 0)
            {
                int r = UnityEngine.Random.Range(0, KrewGiniecia.Length);
                Specjalne.TypBrudu _brud = KrewGiniecia[r];
                float _Scale = _brud.CalculateScale(Render.bounds.size.x * Pozycja.localScale.x);
                BloodMenager.Instance.SpawnujBrud(Pozycja.position, _brud.ZestawBrudu, _brud.TypBrudSpawnera, _brud.WarstwaBrudu, _Scale, _brud.NiszPoczasie);
                GameSounds.PlaySound(DzwiekiGlobalne.GetSound("monster_blood"), Pozycja.position);
            }
        }
    }
    /// <summary>
    /// Set through MESSAGE_CREATE_MONSTER_SPECIAL; TwurzPotwora reads it once in Start, so a later
    /// change only affects the MiniBoss kill counter.
    /// </summary>
    [System.NonSerialized]
    [HideInInspector]
    public Enemies.EEnemySkilType TypPotwora = Enemies.EEnemySkilType.Normalny; // o jesli to zadnik i tym podobne super potwory
    public bool NiszczZwloki = false;
    /// <summary>
    /// Set only by LosujAtakSpecjalny.
    /// </summary>
    private MonsterSkil SkilSpecjalny;
    /// <summary>
    /// Per-skill attack sound, set just before an attack handler runs and cleared in ZakonczStrzal.
    /// </summary>
    private AudioClip OverrideDzwiekAtaku;

    /// <summary>
    /// Must arrive before Start for the rank setup in TwurzPotwora to use the new type.
    /// </summary>
    public void MESSAGE_CREATE_MONSTER_SPECIAL(Enemies.EEnemySkilType _Typ)
    {
        TypPotwora = _Typ;
    }
   

    /// <summary>
    /// Caches components and child transforms. It expects children named Animacja (with an Animator
    /// and a Cialo child holding the SpriteRenderer) and Celownik, and needs the LevelGenerator and
    /// PlayerControler instances to exist already.
    /// </summary>
    private void Awake()
    {
        AnimacjaTransform = transform.Find("Animacja");
        Cialo = gameObject.GetComponent<Rigidbody2D>();
        Animacja = AnimacjaTransform.gameObject.GetComponent<Animator>();
        Pozycja = transform;
        PathSeeker = gameObject.GetComponent<Seeker>();
        Celownik = transform.Find("Celownik");
        Render = AnimacjaTransform.Find("Cialo").GetComponent<SpriteRenderer>();
        Graf = LevelGenerator.Instance.GrafKolizji;
        PlayerPosition = PlayerControler.Instance.transform;
        GraczKontroler = PlayerControler.Instance;
        // The scale roll also sets PromienKilizji, replacing its inspector value.
        KalkulujSkale();
    }
    /// <summary>
    /// Uniform random scale, with the collision radius following it plus 0.2; for example, collider
    /// radius 0.5 at scale 0.8 gives 0.5 * 0.8 + 0.2 = 0.6.
    /// </summary>
    void KalkulujSkale()
    {
        float _LosowaSkala = UnityEngine.Random.Range(Skala.x, Skala.y);
        CircleCollider2D _Kolider = gameObject.GetComponent<CircleCollider2D>();
        float Promien = _Kolider.radius;
        Vector3 NowaSkala = new Vector3(_LosowaSkala, _LosowaSkala, 1);
        Pozycja.localScale = NowaSkala;
        PromienKilizji = (Promien * _LosowaSkala) + 0.2f;
    }

    void KalkulujTrudnosc()
    {
    }

    /// <summary>
    /// Same roulette selection as SkilPodstawowyZWag, over a list.
    /// </summary>
    private int SkilSpecjalneZWag(List<Enemies.EnemySkillDataBaseCue> lista)
    {
        int SumaWag = 0;
        int LosWagi = 0;
        for (int i = 0; i < lista.Count; i++)
        {
            SumaWag += lista[i].Waga;
        }
        LosWagi = UnityEngine.Random.Range(0, SumaWag);
        int Zwroc = 0;
        SumaWag = 0;
        for (int i = 0; i < lista.Count; i++)
        {
            SumaWag += lista[i].Waga;
            if (SumaWag > LosWagi)
            {
                Zwroc = i;
                break;
            }
        }
        return Zwroc;
    }

    /// <summary>
    /// Applies the monster's rank: map markers for Zadki and BardzoZadki, an HP bar when the
    /// setting asks for one or for a MiniBoss, and for the remaining ranks a robe colour, extra
    /// skill objects and bonus statistics.
    /// </summary>
    void TwurzPotwora()
    {
        if (TypPotwora == Enemies.EEnemySkilType.Zadki)
        {
            Specjalne.ObiektMarker.Addmarker(this.gameObject, null, new Vector3(0,0.7f,0), Specjalne.EmarkerIcon.Potworzadki);
        }
        else if(TypPotwora == Enemies.EEnemySkilType.BardzoZadki)
        {
            Specjalne.ObiektMarker.Addmarker(this.gameObject, null, new Vector3(0, 0.7f, 0), Specjalne.EmarkerIcon.PotworBardzozadki);
        }

        // The bar starts hidden; PrepareActive shows it when the monster wakes.
        if (GameSettingsObiect.Instance.PaskiHpPotworow > 0)
        {
            PasekHp = Enemies.MonsterHpbar.AddHpBar(this.gameObject).GetComponent<Enemies.MonsterHpbar>();
            HpbarIsSet = true;
            PasekHp.CreateBar();
            PasekHp.gameObject.SetActive(false);
        }
        else
        {
            if(TypPotwora == Enemies.EEnemySkilType.MiniBoss)
            {
                PasekHp = Enemies.MonsterHpbar.AddHpBar(this.gameObject).GetComponent<Enemies.MonsterHpbar>();
                HpbarIsSet = true;
                PasekHp.CreateBar();
                PasekHp.gameObject.SetActive(false);
            }
        }


        if (TypPotwora == Enemies.EEnemySkilType.Normalny)
        {
            return;
        }

        if(TypPotwora == Enemies.EEnemySkilType.MiniBoss)
        {
            return;
        }

        Color _kolorSzata = ElementsDataBase.Instance.Skile.GetColor(TypPotwora); // <- kolor szaty
        int _iloscSkili = ElementsDataBase.Instance.Skile.GetSkilsCount(TypPotwora); // <- pobranie ilosci skili
        List<Enemies.EnemySkillDataBaseCue> _Skile = ElementsDataBase.Instance.Skile.GetSkils(); // <- pobranie skili do wybrania z nich

        Itemy.SpawnItemMenager _SpawnMenager = this.gameObject.GetComponent<Itemy.SpawnItemMenager>();
        if(_SpawnMenager != null)
        {
            switch (TypPotwora)
            {
                case Enemies.EEnemySkilType.Zadki: _SpawnMenager.TypLotu = ELootTYpe.PotworZadki; break;
                case Enemies.EEnemySkilType.BardzoZadki: _SpawnMenager.TypLotu = ELootTYpe.PotworBardzoZadki; break;
            }
        }

        Render.color = _kolorSzata;
        // Skills are drawn without replacement: each pick is removed from the list, so no skill is
        // added twice, and the loop stops early when the list runs out.
        for (int i = 0; i < _iloscSkili; i++)
        {
            if (_Skile.Count == 0)
            {
                break;
            }
            int r = UnityEngine.Random.Range(0, _Skile.Count);
            r = SkilSpecjalneZWag(_Skile);
            Enemies.EnemySkillDataBaseCue _ob = _Skile[r];
            _Skile.RemoveAt(r);
            // Skill objects are parented to the monster so they move with it.
            if(_ob.Obiekt != null)
            {
                GameObject _NowyElement = ObjectPoolManager.CreatePooled(_ob.Obiekt,transform.position,Quaternion.identity, EPoolOptions.DontUsePool);
                _NowyElement.transform.parent = transform;
            }
        }

        if (TypPotwora == Enemies.EEnemySkilType.Zadki || TypPotwora == Enemies.EEnemySkilType.BardzoZadki)
        {

            Enemies.MonsterStatisticController _Kontroler = gameObject.GetComponent<Enemies.MonsterStatisticController>();
            if(_Kontroler != null)
            {
                // Rare monsters lock all statistic filters of the Ujemne kind.
                _Kontroler.Filter.BlokujWszytskieFiltry = true;
                _Kontroler.Filter.RodzajBlokowania = Enemies.EEnemyLockStatistic.Ujemne;
            }

            Enemies.EnemyDefaultStats _Haja = null;
            if(TypPotwora == Enemies.EEnemySkilType.Zadki)
            {
                _Haja = ElementsDataBase.Instance.Skile.StatystykiZadki;
            }
            else if(TypPotwora == Enemies.EEnemySkilType.BardzoZadki)
            {
                _Haja = ElementsDataBase.Instance.Skile.StatystykiBardzoZadki;
            }

            // Bonuses are added to StartoweStatystyki and applied with Reset, replacing the values
            // Start set.
            if(_Haja != null)
            {
                StartoweStatystyki.Zycie += _Haja.Zycie;
                StartoweStatystyki.Predkosc += _Haja.Predkosc;
                StartoweStatystyki.OdstepAtaku += _Haja.OdstepAtaku;
                StartoweStatystyki.OdstepAtakuAgresywny += _Haja.OdstepAtakuAgresywny;
                StartoweStatystyki.Pancerz += _Haja.Pancerz;
                StartoweStatystyki.SzansaNaOddanieCiosu += _Haja.SzansaNaOddanieCiosu;

                Kontroler.Statystyki.Reset(StartoweStatystyki);
            }

        }
    }

    // WYKONYWANIE KODU
    private void Start()
    {
        // Order matters: Kontroler and the statistics reset must come before TwurzPotwora, which
        // uses them, and Zainicjalizowany opens OnApplyDamage.
        SzukajSCiezkeRandom();
        LosujCzasStania();
        LosujCzasChodzenia();
        KalkulujTrudnosc();
        Kontroler = gameObject.GetComponent<Enemies.MonsterStatisticController>();
        Kontroler.Statystyki.Reset(StartoweStatystyki);
        Zainicjalizowany = true;
        // The sprite area, bounds width times height, is handed to ZMenager for depth sorting.
        Vector3 _wymiary = Render.bounds.size;
        float _sie = _wymiary.x * _wymiary.y;
        ZMenager.Instance.SortMonster(_sie, this.gameObject);
        TwurzPotwora();
        // Paths start snapped to the nearest graph node but end at the exact requested point.
        PathSeeker.startEndModifier.exactStartPoint = StartEndModifier.Exactness.SnapToNode;
        PathSeeker.startEndModifier.exactEndPoint = StartEndModifier.Exactness.Original;
        
    }

    private void Update()
    {
        if (IsActive == false) // jak jest za bardzo odległy to nie ma sensu aktualizować tego skryptu
        {
            return;
        }
        // Timers advance only while active, so a sleeping monster's cooldowns and stand or walk
        // times stand still.
        CzasStrzalu += Time.deltaTime;
        BierzacyCzas += Time.deltaTime;
        OdstepDzwiekuDostania += Time.deltaTime;


        // The speed ramp and the replanning timer apply only to chasers.
        if (PotworScigajacy == true)
        {
            AktualnyCzasSzukaniaSciezki += Time.deltaTime;
            CuTru += Time.deltaTime;
            VelTru = CuTru / Tru;
            if (VelTru > 1)
            {
                VelTru = 1;
            }
        }

        // Leaving the aggressive posture resets its timer, so each aggressive period is measured
        // from its own start.
        if (PostawaAgresywna == true)
        {
            BierzacyCzasAgresywny += Time.deltaTime;
        }
        else
        {
            BierzacyCzasAgresywny = 0;
        }
    }

    /// <summary>
    /// Runs its body once: later calls return early. A bar whose IsDisable is set stays hidden for
    /// good, because HpbarIsSet is cleared.
    /// </summary>
    void PrepareActive()
    {
        if (IsActive == true)
        {
            return;
        }
        IsActive = true;
        if (HpbarIsSet == true)
        {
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

    void FixedUpdate()
    {
        if(IsActive == false)  // potwor nie jest aktywny
        {          
            // The fixed 18 unit wake distance is measured in 3D and does not depend on
            // DystansAktywacji.
            float _Odstepik = Vector3.Distance(PlayerPosition.position, Pozycja.position); // sprawdzmay czy ma go zaktywować
            if (_Odstepik < 18)
            {
                PrepareActive();
            }
        }
        else
        {
            ALPotworStrzelajacy(); // podstawowe akcje
        }
    }
}

using System;
using System.Collections.Generic;
using UnityEngine;
using Pathfinding;
using Enemies;

public class BossToxyczniak : MonoBehaviour
{
    //****Pomoc w testowaniu************************************************
    public string NazwaBosa = "Lepper";
    //*************************************************************************
#region ustawienia
    public EnemyDefaultStats StartoweStatystyki;

    #region atak
    /// <summary>
    /// Distance with target at to apropriate stop shoting
    /// </summary>
    public float DystansStrzalu = 9.0f;

    /// <summary>
    /// Postawowe skile
    /// </summary>
    public MonsterSkil[] SkilePostawowe;

    /// <summary>
    /// Alterantywne skile
    /// </summary>
    public MonsterSkil[] SkileAlternatywne;

    /// <summary>
    /// Distance with target at to apropriate approach him
    /// </summary>
    public float DystansZblirzenia = 5.0f;

    /// <summary>
    /// Minimal distance with currently node to aprpropriate switch to next
    /// </summary>
    public float PromienKilizji = 0.83f;

    public float SzybkoscObrotu = 0.04f;

    /// <summary>
    /// Speed rotation when monster shoting to player
    /// </summary>
    public float SzybkoscStrzalu = 0.2f;

    /// <summary>
    /// Current time between shots - start point when monster entries to attack stage
    /// </summary>
    float CzasStrzalu = 0.0f;

    /// <summary>
    /// Ile ataków dodatkowych może wykonać potwór zramy 1 stanu ataku (resztą trzeba zarządzać)
    /// </summary>
    public Vector2 IloscAtakowDodatkowych = new Vector2(1, 4);

    /// <summary>
    /// Szansa procentowa w przypadku odrzucenia spowoduje tylko 1 atak w stani Atak
    /// </summary>
    public float SzansaNaAtakDodatkowy = 75;

    /// <summary>
    /// Jeżeli potwór będzie miął mniej niż wartość procentowa to ma prawo skasdować więcej ataków
    /// </summary>
    public float AtakDodatkowyPonizejHp = 70;

    /// <summary>
    /// Stosowane ataki gdy boss jest blisko
    /// </summary>
    public float OdstepAtakuAlternatywnego = 5.0f;

    /// <summary>
    /// Stosowanie do laczienia ataków dodatkowych
    /// </summary>
    public float OdstepAtauDodatkowego = 0.1f;

    /// <summary>
    /// O ile stopni będzie zmieniać swoją pozycję atak Kontowy
    /// </summary>
    public float ZmianaKonta = 25.0f;

    /// <summary>
    /// Szansa na atak kontowy
    /// </summary>
    public float SzansaNaAtakKontowy = 50.0f;

    /// <summary>
    /// Atak kontowy wykorzystywany tylko jeżeli potwór ma HP ponizej % 
    /// </summary>
    public float AtakKontowyPonizejHP = 50.0f;


    [TooltipAttribute("TRUE - wlacza atak z celowym chybieniem kolo gracza pociskow")]
    public bool EnableAtakMieszany = true;

    /// <summary>
    /// Atak kontowy wykorzystywany tylko jeżeli potwór ma HP ponizej % 
    /// </summary>
    [TooltipAttribute("Zycie w procentach poinez kturego nastepuje atak mieszany")]
    public float AtakMieszanyPonizejHP = 60.0f;

    /// <summary>
    /// Ofet bomby
    /// </summary>
    public Vector2 OffestBomby = new Vector2(-1.0f, 1.0f);

    /// <summary>
    /// Odstep zucania bomby
    /// </summary>
    public float OdstepZucaniaBomby = 2.0f;

    #endregion

    #region sounds
    /// <summary>
    /// Dźwięki wydawane podczas ginięcia
    /// </summary>
    public AudioClip[] DziwkiGiniecia;

    /// <summary>
    /// Dźwięki wydawane podczas ataku
    /// </summary>
    public AudioClip[] DzwiekiAtaku;

    /// <summary>
    /// Dźwięki wydawane podczas otrzymywania DMG
    /// </summary>
    public AudioClip[] DziwiekiDostania;
    #endregion

    #region Specjalne efekty

    /// <summary>
    /// Delikatna plamy krwii pozostawione po obrazeniach
    /// </summary>
    public Specjalne.TypBrudu[] KrewDostania;

    /// <summary>
    /// Plamy krwi po śmieci potwora
    /// </summary>
    public Specjalne.TypBrudu[] KrewGiniecia;

    /// <summary>
    /// Loga pzypisane do zwlok
    /// </summary>
    public Sprite[] Zwloki;

    /// <summary>
    /// AOE skill
    /// </summary>
    public MonsterSkil AoeZucane;

    /// <summary>
    /// Bomba skill
    /// </summary>
    public MonsterSkil BombaZucana;
    #endregion

    public GameObject TarczaBuff;

    public GameObject Portal;

#endregion
#region ustawienia wew
    /// <summary>
    /// Statysytki potworka - odnosnik do kontrolera
    /// </summary>
    [NonSerialized]
    public MonsterStatisticController Kontroler;

    /// <summary>
    /// Aktywna tarcza
    /// </summary>
    GameObject AktywnaTarcza;

    /// <summary>
    /// Faza boss-a
    /// 0 - Standardowa
    /// 1 - Tarcza dodaje obrazenia
    /// 2 - Tarcza dodaje obracanie sie o 360 stopni w celu uwalenia graczowiu
    /// </summary>
    int FazaTarczy = 0;

    /// <summary>
    /// Daje informacje bosowi czy aktualnie uzywa skila alternatywnego
    /// </summary>
    bool UzyjSkilaAlternatywnego = false;

    /// <summary>
    /// Opoznia bomby w celu ich sensownego ułozenia na mapie
    /// </summary>
    float BierzacyCzasZucaniaBomby = 0.0f;

    /// <summary>
    /// Pozycja strzalu
    /// </summary>
    Vector3 PozycjaStrzalu = Vector3.zero;

    /// <summary>
    /// Determinuje czy potwór żyje czy go już nie ma
    /// </summary>
    bool IsAlive = true;

    /// <summary>
    /// Aktywny pasek HP - prowizorka
    /// </summary>
    bool AktywnyPasekHP = false;

    /// <summary>
    /// Transfrom animacji potwora
    /// </summary>
    private Transform AnimacjaTransform;

    /// <summary>
    /// Ciało potwora
    /// </summary>
    private Rigidbody2D Cialo;

    /// <summary>
    /// Animacja ciała potwora
    /// </summary>
    private Animator Animacja;

    /// <summary>
    /// Pozycja potwora
    /// </summary>
    private Transform Pozycja;

    /// <summary>
    /// Component szukający ścioek do gracza
    /// </summary>
    private Seeker PathSeeker;

    /// <summary>
    /// Aktualna ścieżka do gracza
    /// </summary>
    private Path Sciezka;

    /// <summary>
    /// Bierzący czas stania
    /// </summary>
    float AktualnyCzasStania = 1.0f;

    /// <summary>
    /// Bierzący czas chodzenia
    /// </summary>
    float AktualnyCzasChdzenia = 1.0f;

    /// <summary>
    /// Fraja wokols gracza w celu celnego strzału
    /// </summary>
    Transform Celownik;

    /// <summary>
    /// Current index next point on way
    /// </summary>
    private int BierzacyPunkt;

    /// <summary>
    /// Determines if filling a path is in progres
    /// </summary>
    private bool SkanujeSciezke;

    /// <summary>
    /// Statu potwora
    /// </summary>
    EPotworStatus Status;
    
    /// <summary>
    /// Ostatni status potwroa
    /// </summary>
    EPotworStatus OstatniStatus;

	/// <summary>
	/// Sprite renderer of monster's body
	/// </summary>
	private SpriteRenderer Render;

    /// <summary>
    /// Odniesienie do grafów poszukiwania drogi potworów
    /// </summary>
    private GridGraph Graf;

    /// <summary>
    /// Pozycja gracza w celu wyliczenia dystanu
    /// </summary>
    private Transform PlayerPosition;

    /// <summary>
    /// Pozycja gracza do śledzenia w celu czy gracz weszedł w inny pokuk, czy nie zmienił pozycji o? itp itd
    /// </summary>
    Vector3 PozycjaGraczaPrzedSciganiem = Vector3.zero;

    /// <summary>
    /// Odniesienie do kontrolera gracza w celu naliczania otrzymanych DMG
    /// </summary>
    private PlayerControler GraczKontroler;

    /// <summary>
    /// Bieżący czas pomocniczy
    /// </summary>
    private float BierzacyCzas;

    /// <summary>
    /// determines if this monster was hited by player
    /// </summary>
    bool Dostalem;

    /// <summary>
    /// Determines if Monster is in agressive pose - is curently attaking on player
    /// </summary>
    private bool PostawaAgresywna;

    /// <summary>
    /// Bierzący czas dla ataku alternatywnego
    /// </summary>
    private float BierzacyCzasAtakuAlternatywnego;

    /// <summary>
    /// determines if moster is actived
    /// if a player going corss to monsyter field of view distance should activate it
    /// Wykorzystywane dla Update i FixedUpdate
    /// </summary>
    bool IsActive = false;

    /// <summary>
    /// Determines if moster is scign a player
    /// </summary>
    bool ScigamGracza = false;

    /// <summary>
    /// minimalny dystans od gracza po odzyskaniu którego potowt wchodzi w stan ataku
    /// </summary>
    float DystansPrzedSciganiem = 0.0f;

    /// <summary>
    /// Numer kolejnego ataku w stanie ataku
    /// </summary>
    int NumerAtaku = 0;

    /// <summary>
    /// Oczekiwnie na przejście do kolejnego ataku w stani Ataku
    /// </summary>
    float BierzacyCzasOdstepuAtakuDodatkowego = 0.0f;

    /// <summary>
    /// Atak na snaczinu kontowo
    /// </summary>
    bool AtakKontowy = false;

    /// <summary>
    /// Zmienana kontowa
    /// </summary>
    float AktualnyKont = 0.0f;

    /// <summary>
    /// Aktualna ilość ataków dodatkwoych w danym ataku
    /// </summary>
    int AktualnaIloscAtakowDodatkowych = 1;

    /// <summary>
    /// Maksymalne HP potowra
    /// </summary>
    int MaxZycia = 0;

    /// <summary>
    /// Odstep pomiedzy dzwiekami otrzymywania DMG
    /// </summary>
    float OdstepDzwiekuDostania = 0.0f;
    float ODS = 1.0f;//odstep dzwieku

#endregion

    #region Funkcje istone dla skanowania sciezki

    public void SzukajSCiezkeRandom()
    {
        const float Width = 10.7f;
        const float Height = 10.7f;

        Vector3 start = Pozycja.position; start.z = 0.0f;
        List<GraphNode> randomNode = Graf.GetWalkableNodesInArea(new Bounds(start,
                                                        new Vector3(Width,  Height, 0.0f)), 1.5f);

        // The search box must hold at least one walkable node: with an empty list Random.Range(0,
        // 0) returns 0 and index 0 is out of range.
        int idx = UnityEngine.Random.Range(0, randomNode.Count);
        Vector3 nodeToDestination = (Vector3)randomNode[idx].position; nodeToDestination.z = 0.0f;

        PathSeeker.StartPath(start, nodeToDestination, OnPathComplete);
    }

    public void SzukajSCiezkenaGracza()
    {
        const float Width = 10.7f;
        const float Height = 10.7f;

        Vector3 start = Pozycja.position; start.z = 0.0f;
        Vector3 end = PlayerPosition.position; end.z = 0.0f;
        List<GraphNode> randomNode = Graf.GetWalkableNodesInArea(new Bounds(end,
                                                        new Vector3(Width, Height, 0.0f)), 2.0f);

        // The goal is a random walkable node inside a 10.7 by 10.7 box around the player, not the
        // player's exact spot, so successive chases end at different places near the player.
        int idx = UnityEngine.Random.Range(0, randomNode.Count);
        end = (Vector3)randomNode[idx].position; end.z = 0.0f;

        PathSeeker.StartPath(start, end, OnPathComplete);
    }  

    public void OnPathComplete(Path p)
    {
        if (!p.error)
        {
            Sciezka = p;
            BierzacyPunkt = 0;

            if (Sciezka.vectorPath.Count == 0)
            {
                GameDebug.Log("Monster: Sciezna zero");
            }
        }
        else 
        {
            GameDebug.Log("Monster: Sciezna Error");
        }
        // Cleared on error as well, so the next call to ObslugujSCiezke or ObslugujSCiezkeNaGracza
        // can start a new search.
        SkanujeSciezke = false;
    }

    public void ObslugujSCiezke()
    {
        // No search starts while Sciezka is null, so Start must request the first random path
        // before the chase can run. A new request goes out only once the current path is used up
        // and no search is pending.
        if (Sciezka != null)
            if (BierzacyPunkt >= Sciezka.vectorPath.Count)
                if (!SkanujeSciezke)
                {
                    SzukajSCiezkeRandom();
                    SkanujeSciezke = true;
                }
    }

    /// <summary>
    /// ściąganie gracza
    /// </summary>
    public void ObslugujSCiezkeNaGracza()
    {
        if (Sciezka != null)
            if (BierzacyPunkt >= Sciezka.vectorPath.Count)
                if (!SkanujeSciezke)
                {
                    SzukajSCiezkenaGracza();
                    SkanujeSciezke = true;
                }
    }

    public void ObrucPotwora(Vector3 dir)
    {
        float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
        // Each call covers SzybkoscObrotu (default 0.04) of the remaining turn, so the body eases
        // toward the walking direction over many physics steps.
        float nextAngle = Quaternion.Slerp(Pozycja.rotation, Quaternion.Euler(0, 0, angle), SzybkoscObrotu).eulerAngles.z;
        Cialo.MoveRotation(nextAngle);
    }

    /// <summary>
    /// Determines if boss HP is under %
    /// </summary>
    public bool HpUnder(float _Procent, float _MaxHp, float _CurrentHP)
    {
        // Worked example: threshold 70, max 200, current 130 gives 65, which is below 70, so true.
        float mhp = 100.0f * _CurrentHP / _MaxHp;
        if (mhp < _Procent)
            return true;//Mozna uzyje dodatku
        return false;
    }


    public void LosujAtaki()
    {
        // Resets the series before each Atak state: one shot by default, no delay before the
        // first.
        NumerAtaku = 0;

        AktualnaIloscAtakowDodatkowych = 1;//jedyny atak dostepny
        BierzacyCzasOdstepuAtakuDodatkowego = 0;

        if (!UzyjSkilaAlternatywnego)
        {
            //Szanse na atak dodatkowy
            bool isEnable = HpUnder(AtakDodatkowyPonizejHp, (int)Kontroler.Statystyki.Zycie.FixedWartosc, Kontroler.Statystyki.WartoscZycia);
            if (isEnable)
            {
                bool szansa = GameHelper.SzansaProcentowa(SzansaNaAtakDodatkowy);
                if (szansa)
                {
                    // The int overload of Random.Range excludes the upper bound, so (1, 4) gives
                    // 1, 2 or 3 shots.
                    AktualnaIloscAtakowDodatkowych = UnityEngine.Random.Range((int)IloscAtakowDodatkowych.x, (int)IloscAtakowDodatkowych.y);
                }
            }

            //SzansaNaAtakKontowy
            if (EnableAtakMieszany)
            {
                isEnable = HpUnder(AtakMieszanyPonizejHP, Kontroler.Statystyki.Zycie.FixedWartosc, Kontroler.Statystyki.WartoscZycia);
                if (isEnable)
                {
                    bool szansa = GameHelper.SzansaProcentowa(SzansaNaAtakKontowy);
                    if (szansa)
                    {
                        AtakKontowy = true;
                        AktualnyKont = 0.0f;//reset

                        // One shot per ZmianaKonta degrees around a full circle, e.g. 360 / 25 =
                        // 14 shots. ZmianaKonta is cast to int before dividing, so it must be at
                        // least 1. This replaces the count rolled above.
                        AktualnaIloscAtakowDodatkowych = 360 / (int)ZmianaKonta; //Only 1 cycle
                    }
                }

            }
        }


    }

    /// <summary>
    /// returns true when is aputurated to player
    /// </summary>
    public bool ObrucPotworaDoStrzalu(Vector3 dir)
    {
        bool IsDone = false;
        Vector3 OldRotation = Pozycja.rotation.eulerAngles;

        float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
        Quaternion endRotation =   Quaternion.Slerp(Pozycja.rotation, 
                                                    Quaternion.Euler(0, 0, angle), SzybkoscStrzalu);

        Vector3 nextAngle = endRotation.eulerAngles;
        Cialo.MoveRotation(nextAngle.z);

        // Aiming counts as done when the whole-degree part of z is the same before and after this
        // step. Example: 10.3 to 10.9 both give 10. Each step covers SzybkoscStrzalu of the
        // remaining turn, so steps shrink until this holds.
        if( (int)nextAngle.z == (int)OldRotation.z)
            IsDone = true;
        
        return IsDone;
    }

    #endregion

    /// <summary>
    /// Potwór - logika obsługa
    /// </summary>
    public void ALPotworStrzelajacy()
    {
        switch(Status)
        {
            case EPotworStatus.Stanie: PotworStzrlajacyStanie(); break;
            case EPotworStatus.Chodzenie: PotworStzrelajacyChodzenie(); break;
            case EPotworStatus.Atak: PotworStrzlajacyAtak(); break;
        }
    }

	private void PotworStzrlajacyStanie()
	{
        Vector3 PlayerPos = PlayerPosition.position; PlayerPos.z = 0.0f;

        Cialo.velocity = Vector2.zero;

        // While the shield stands the boss stays in place and throws a bomb every
        // OdstepZucaniaBomby seconds. Called from FixedUpdate, so Time.deltaTime here is the fixed
        // step.
        if (AktywnaTarcza != null)
        {
            BierzacyCzasZucaniaBomby += Time.deltaTime;

            if (BierzacyCzasZucaniaBomby > OdstepZucaniaBomby)
            {
                Vector3 plrPos = PlayerControler.Instance.transform.position; plrPos.z = 0.0f;
                // Each axis gets its own offset from OffestBomby, so bombs land scattered around
                // the player.
                float x = GameHelper.RandomRange(OffestBomby);
                float y = GameHelper.RandomRange(OffestBomby);

                plrPos.x += x;
                plrPos.y += y;

                SpawnujPocisk(BombaZucana, plrPos, Vector3.zero, true);
                BierzacyCzasZucaniaBomby = 0.0f;
            }
        }

        // The AOE timer is advanced in Update and checked here, so the AOE keeps coming while
        // standing as well as while walking.
        if (BierzacyCzasAtakuAlternatywnego > OdstepAtakuAlternatywnego)
        {
            Vector3 plrPos = PlayerControler.Instance.transform.position; plrPos.z = 0.0f;
            SpawnujPocisk(AoeZucane, plrPos, Vector3.zero, true);
            BierzacyCzasAtakuAlternatywnego = 0.0f;
        }

        // Standing lasts only as long as the shield object exists, and the bomb timer restarts for
        // the next shield.
        if (AktywnaTarcza == null)//dezaktywacja przez gracza
        {
            Status = EPotworStatus.Chodzenie;
            BierzacyCzasZucaniaBomby = 0.0f;
        }

        Animacja.SetFloat("Predkosc", 0);
	}

    private void Aktywujtarcze()
    {
        // At most two shields: the phase only increases when a shield is created. Phase 0 waits
        // for HP below AtakDodatkowyPonizejHp, phase 1 for HP below AtakKontowyPonizejHP.
        if (FazaTarczy >= 2)
            return;

        if (FazaTarczy == 0)//Aktywna od poczatku
        {
            bool ok = HpUnder(AtakDodatkowyPonizejHp, (int)Kontroler.Statystyki.Zycie.FixedWartosc, Kontroler.Statystyki.WartoscZycia);
            if (!ok)
                return;
        }
        else if (FazaTarczy == 1)//Aktywna dodanie isonych filosofi ataku przez boss-a
        {
            bool ok = HpUnder(AtakKontowyPonizejHP, Kontroler.Statystyki.Zycie.FixedWartosc, Kontroler.Statystyki.WartoscZycia);
            if (!ok)
                return;
        }
        
        if (AktywnaTarcza != null)
        {
            GameDebug.LogWarning("BossToxyczny: wciaz jest aktywna tarcza ");
            return;
        }

        GameDebug.Log("tarcza aktywna");
        // Parented to the boss so the shield follows it.
        AktywnaTarcza = ObjectPoolManager.CreatePooled(TarczaBuff, transform.position, Quaternion.identity, EPoolOptions.DontUsePool);
        AktywnaTarcza.transform.parent = transform;
        FazaTarczy++;
    }

    private void PotworStzrelajacyChodzenie()
	{
        Vector3 PlayerPos = PlayerPosition.position; PlayerPos.z = 0.0f;
        Vector3 MyPos = Pozycja.position; MyPos.z = 0.0f;

        //Szukanie drogi gracza
        float distance = Vector3.Distance(PlayerPos, MyPos);
        ObslugujSCiezkeNaGracza();
       
        //Sprawdzanie czy gracz sie przemiescil o 1m - ostatnia pozycja, a nowa
        float LastDistance = Vector3.Distance(PlayerPos, PozycjaGraczaPrzedSciganiem);
        // With the default DystansZblirzenia of 5, a new chase path is forced once the player is
        // more than 4 units from where the last forced chase began.
        if (LastDistance > DystansZblirzenia - 1 && Sciezka != null)
        {
            //Wymuszenie przejscia na nowy tunel w celu przyspieszenia scigania -  symulancja rozpoznawania tunelu ¬_¬
            BierzacyPunkt = Sciezka.vectorPath.Count;
            ObslugujSCiezkeNaGracza();
            PozycjaGraczaPrzedSciganiem = PlayerPos;
        }

        if (Sciezka == null)
            return;

        List<Vector3> SciezkaObiekt = Sciezka.vectorPath;

        if (BierzacyPunkt >= SciezkaObiekt.Count)
        {
            Cialo.velocity = Vector2.zero;
            return;
        }




        //Dystans jest tylko jeżelic jest 1 node
        if (SciezkaObiekt.Count == 1)
        {
            // This inserts into the path's own vectorPath list, so a one-node path becomes start
            // plus target and index 1 is the target.
            SciezkaObiekt.Insert(0, MyPos);//dodanie jako element startowy
        }

        if (BierzacyPunkt >= SciezkaObiekt.Count)
            BierzacyPunkt = SciezkaObiekt.Count - 1;

        //SPECJALNE ZABEZPIECZENIE
        if (BierzacyPunkt <= 1)
        {
            // Index 0 is skipped; walking always heads for index 1 or later.
            BierzacyPunkt = 1;
        }
        
        
        //Szybki clibb
        if (distance < DystansStrzalu && CzasStrzalu > Kontroler.Statystyki.OdstepAtaku.FixedWartosc)
        {
            Status = EPotworStatus.Atak;
            // The first shot of the series aims at where the player stands now.
            PozycjaStrzalu = PlayerPos; //Playerpos aby wykonywac strzały w dterminowaną strone

            UzyjSkilaAlternatywnego = false;//Flaga wykorzystywana
            LosujAtaki();
        }

        Aktywujtarcze();
        // Runs after the attack check, so a shield raised in this step replaces a just-chosen Atak
        // with Stanie.
        if (AktywnaTarcza != null)
            Status = EPotworStatus.Stanie;


        if (BierzacyCzasAtakuAlternatywnego > OdstepAtakuAlternatywnego)
        {
            Vector3 plrPos = PlayerControler.Instance.transform.position; plrPos.z = 0.0f;
            SpawnujPocisk(AoeZucane, plrPos, Vector3.zero, true);
            BierzacyCzasAtakuAlternatywnego = 0.0f;
        }



        if (Dostalem)
        {
            Dostalem = false;
        }
        Vector3 nextPoint = SciezkaObiekt[BierzacyPunkt];
        nextPoint.z = 0.0f;
        // Direction is normalized before scaling by Predkosc, so speed does not depend on the
        // distance to the node.
        Vector3 dir = (nextPoint - MyPos).normalized;
        //obrocenie postawy potwora do przodu
        ObrucPotwora(dir);

        dir *= Kontroler.Statystyki.Predkosc.FixedWartosc;
        dir.z = 0;
        Cialo.velocity = dir;
        
        float dis = Vector3.Distance(MyPos, nextPoint);
        // A node counts as reached within PromienKilizji (0.83) units; then the next one is
        // targeted.
        if (dis < PromienKilizji)
        {
            BierzacyPunkt++;
        }

        Animacja.SetFloat("Predkosc", 1);
	}

	private void PotworStrzlajacyAtak()
	{
        Vector3 PlayerPos = PlayerPosition.position; PlayerPos.z = 0.0f;
        Vector3 MyPos = Pozycja.position; MyPos.z = 0.0f;

        Cialo.velocity = Vector2.zero;

        float distance = Vector3.Distance(PlayerPos, MyPos);//dystans do gracza

        // Counts down the gap between shots of one series (OdstepAtauDodatkowego, 0.1 s by
        // default).
        BierzacyCzasOdstepuAtakuDodatkowego -= Time.deltaTime;

        Vector3 dir = PozycjaStrzalu - MyPos;//Gdzie ma patrzec potwor
        //Lookat the player
        bool rdy = false;
        if (!AtakKontowy)
        {
            rdy = ObrucPotworaDoStrzalu(dir);
        }
        else
        {
            // Angled shots fire without waiting for the body to turn.
            rdy = true; //forded Shot
        }

        //Rordy = determines if chech shot position by rotaion boss
        if (rdy)
        {
            //when shot is ready
            if (BierzacyCzasOdstepuAtakuDodatkowego <= 0.0f)
            {
                dir = dir.normalized;
                Vector3 orginShot = Celownik.position;

                //*****************************************
                bool IsStrzalPodstawowy = true;
                float BonusStrzalu = 0.0f;

                if (distance < 0.4f)
                    BonusStrzalu += 5.0f;
                //*****************************************

                //Osluga specjałów
                bool posiadaSkileAlternatwne = UzyjSkilaAlternatywnego;
                if (posiadaSkileAlternatwne)
                    if (SkileAlternatywne != null && SkileAlternatywne.Length > 0)
                        IsStrzalPodstawowy = false;

                if (SkilePostawowe != null && SkilePostawowe.Length > 0 && IsStrzalPodstawowy)
                {
                    float distatz = Vector3.Distance(PlayerPos, PozycjaStrzalu);//distans wzgledem gracza i miejsca strzelenia
                    // The direction switches to the player's current position only when the player
                    // is within 1.5 units of the last target point and more than 4 units from the
                    // boss.
                    if (distatz < 1.5 && distance > 4.0f)//Znaczy oznacza to ze gracz sie zmienil - zmien nastepny strzał
                        dir = (PlayerPos - MyPos).normalized;

                    int ids = SkilPodstawowyZWag();
                    if (SkilePostawowe[ids].Uzycie == EPotworSkilUse.UzyjNaGraczu)
                        orginShot = PlayerPos;//Gracz!!!

                    if (AtakKontowy)
                    {
                        dir = GameHelper.KierunekZKonta(AktualnyKont);
                        // Angled shots spawn 1.5 units out from the boss rather than on a target,
                        // and the angle advances by ZmianaKonta per shot.
                        orginShot = MyPos + (dir * 1.5f);//strzelaj przed soba - nigdy nie na obiekt - tak jest bezpieczniej
                        AktualnyKont += ZmianaKonta;

                        //Losuj szanse celnnosci
                        float x = UnityEngine.Random.Range(-2f, 2f);
                        float y = UnityEngine.Random.Range(-2f, 2f);

                        Vector3 pt = PlayerPos;
                        pt.x += x;
                        pt.y += y;

                        // The final direction aims at a point up to 2 units off the player on each
                        // axis, spawned 1.5 units out along it.
                        dir = (pt - MyPos).normalized;
                        orginShot = MyPos+( dir * 1.5f);
                    }

                    SpawnujPocisk(SkilePostawowe[ids], orginShot, dir, true);
                }

                if (!IsStrzalPodstawowy)
                {
                    float distatz = Vector3.Distance(PlayerPos, PozycjaStrzalu);//distans wzgledem gracza i miejsca strzelenia
                    if (distatz < 1.5 && distance > 4.0f)//Znaczy oznacza to ze gracz sie zmienil - zmien nastepny strzał
                        dir = (PlayerPos - MyPos).normalized;

                    int ids = SkilAlternatywnyZWag();
                    if (SkileAlternatywne[ids].Uzycie == EPotworSkilUse.UzyjNaGraczu)
                        orginShot = PlayerPos;//Gracz!!!


                    SpawnujPocisk(SkilePostawowe[ids], orginShot, dir, true);
                }

                GameSounds.PlaySound(DzwiekiAtaku, Pozycja.position, false);
                //nadpisanie ost ataku
                PozycjaStrzalu = PlayerPos;//Playerpos aby wykonywac strzały w dterminowaną strone

                NumerAtaku++;

                // Shots of one series are spaced by this gap.
                BierzacyCzasOdstepuAtakuDodatkowego = OdstepAtauDodatkowego;

                Animacja.SetTrigger("Attack");
            }
        }

        // The series ends after the rolled number of shots. Basic attacks then reset the shot
        // timer and the angle state; an alternate one resets only the alternate timer.
        if (NumerAtaku >= AktualnaIloscAtakowDodatkowych)
        {
            Status = EPotworStatus.Chodzenie;
            BierzacyCzasOdstepuAtakuDodatkowego = 0.0f;
            if (UzyjSkilaAlternatywnego)
            {
                BierzacyCzasAtakuAlternatywnego = 0.0f;
            }
            else
            {
                CzasStrzalu = 0.0f;

                AtakKontowy = false;
                AktualnyKont = 0.0f;
            }
        }
	}

    /// <summary>
    /// Główna funkcja spowrna do spawnowania pocisków na boss-a 
    /// </summary>
    /// <param name="_Skil">Skil boss-a</param>
    /// <param name="_Pozycja">Pozycja z której będzie wylatywał pocisk</param>
    /// <param name="_Kierunek">Kierunek lotu pocisku</param>
    /// <param name="_PokazZucanieCzaru">Determinuje czy pokazac zuccanie czaru</param>
    private void SpawnujPocisk(MonsterSkil _Skil, Vector3 _Pozycja, Vector3 _Kierunek, bool _PokazZucanieCzaru)
    {
        GameObject subject = ObjectPoolManager.CreatePooled(_Skil.Spawner, _Pozycja, Quaternion.identity, EPoolOptions.DontUsePool);

        // Damage starts from the difficulty-scaled skill values.
        float dmg = TrudnoscMenager.Instance.ObliczDMGPotwora(_Skil.Obrazenia);
        float dmgmin = TrudnoscMenager.Instance.ObliczDMGMinimalnePotwora(_Skil.ObrazeniaMinimalne);

        #region Obliczanie bonusw potwora
        //zwarzanie bonusów
        dmg += GameHelper.WartoscProcentowaZLiczby(dmg, Kontroler.Statystyki.ZwiekszenieObrazen.FixedWartosc);
        // The reduction is taken from the already increased value, so equal increase and reduction
        // do not cancel.
        dmg -= GameHelper.WartoscProcentowaZLiczby(dmg, Kontroler.Statystyki.ZmniejszenieObrazen.FixedWartosc);

        dmgmin += GameHelper.WartoscProcentowaZLiczby(dmgmin, Kontroler.Statystyki.ZwiekszenieObrazen.FixedWartosc);
        dmgmin -= GameHelper.WartoscProcentowaZLiczby(dmgmin, Kontroler.Statystyki.ZmniejszenieObrazen.FixedWartosc);


        // Both values are floored at 1 so a skill always deals some damage.
        if (dmg < 1) dmg = 1;
        if (dmgmin < 1) dmgmin = 1;
        #endregion


        // Only these four attack types get a spawner and damage; any other type spawns the object
        // without them.
        switch(_Skil.TypAtaku)
        {
            case EPotworTypAtaku.PociskZwykly:
                {
                    MonsterBolt bolt = subject.gameObject.GetComponent<MonsterBolt>();
                    bolt.Kierunek = _Kierunek;
                    bolt.Spawner = gameObject;
                    bolt.Obrazenia = dmg;
                }break;
            case EPotworTypAtaku.PociskSpecjalny:
                {
                    MonsterBolt bolt = subject.gameObject.GetComponent<MonsterBolt>();
                    bolt.Kierunek = _Kierunek;
                    bolt.Spawner = gameObject;
                    bolt.Obrazenia = dmg;
                }break;
            case EPotworTypAtaku.AoeZwykle:
                {
                    MonsterAoe aoe = subject.gameObject.GetComponent<MonsterAoe>();
                    aoe.Spawner = gameObject;
                    aoe.Obrazenia = dmg;
                    aoe.MinimalneObrazenia = dmgmin; 
                }break;
            case EPotworTypAtaku.BombaZwykla:
                {
                    MonsterBomb bomb = subject.gameObject.GetComponent<MonsterBomb>();
                    bomb.Spawner = gameObject;
                    bomb.Obrazenia = dmg;
                    bomb.MinimalneObrazenia = dmgmin;
                }break;

        }



        //Szukanie zuccania czaru
        if (_PokazZucanieCzaru)
        {
            // Each spell-cast effect on the spawned object is pointed at the boss, not the player.
            Specjalne.ZucanieCzaru[] elem = subject.GetComponents<Specjalne.ZucanieCzaru>();
            if (elem != null && elem.Length > 0)
            {
                for (int i = 0; i < elem.Length; i++)
                {
                    elem[i].Obiekt = this.gameObject;
                    elem[i].ZucajNaGraczu = false;
                }
            }
        }
    }

    /// <summary>
    /// Funkcja jest wołana przed właściwym odłączeniem obiektu od światu
    /// </summary>
    private void OnPrepareDestroy()
    {
        // Tells listeners the boss died and removes the listener added in Awake.
        GameEvents.Broadcast<GameObject>("Event_OnBossDead", gameObject);
        GameEvents.RemoveListener<Event_BossOnMap>("Event_IsBossOnMap", Event_IsBossOnMap);
    }

    /// <summary>
    /// Zwraca SkilaPrimarnego (polecam lekture!!) biorac pod uwage wagi (jezeli poziom wagi jest 0 skil bedzi uzywany zawsze). 
    /// </summary>
    private int SkilPodstawowyZWag()
    {
        // Weighted pick. Example: weights 2, 0, 3 give a sum of 5 and a roll of 0..4. Rolls 0-1
        // pick index 0, rolls 2-4 pick index 2. A weight-0 entry is never picked. If all weights
        // are 0, index 0 is returned.
        int SUMA = 0;
        int LosowyRezultat = 0;

        for(int i=0;i<SkilePostawowe.Length;i++)//Suma max jest losowa
        {
            SUMA += SkilePostawowe[i].Waga;
        }

        LosowyRezultat = UnityEngine.Random.Range(0, SUMA);
        int Podstaw = 0;
        SUMA = 0;
        for (int i = 0; i < SkilePostawowe.Length; i++)
        {
            SUMA += SkilePostawowe[i].Waga;
            if (SUMA > LosowyRezultat)
            {
                Podstaw = i;
                break;
            }
        }

        return Podstaw;
    }

    /// <summary>
    /// Zwraca SkilaAlternatywnego (polecam lekture!!) biorac pod uwage wagi (jezeli poziom wagi jest 0 skil bedzi uzywany zawsze). 
    /// </summary>
    private int SkilAlternatywnyZWag()
    {
        // Same weighted pick as SkilPodstawowyZWag, over SkileAlternatywne.
        int SUMA = 0;
        int LosowyRezultat = 0;

        for (int i = 0; i < SkileAlternatywne.Length; i++)//Suma max jest losowa
        {
            SUMA += SkileAlternatywne[i].Waga;
        }

        LosowyRezultat = UnityEngine.Random.Range(0, SUMA);
        int Podstaw = 0;
        SUMA = 0;
        for (int i = 0; i < SkileAlternatywne.Length; i++)
        {
            SUMA += SkileAlternatywne[i].Waga;
            if (SUMA > LosowyRezultat)
            {
                Podstaw = i;
                break;
            }
        }

        return Podstaw;
    }

    private int RedukujObrazenia(float _Dmg)
    {
        // Percent reduction first, then flat armour. Example: 50 damage, 20% reduction gives 40,
        // minus armour 5 gives 35. A negative result becomes 1. The cast to int drops the
        // fraction.
        float dmg = _Dmg - GameHelper.WartoscProcentowaZLiczby(_Dmg, Kontroler.Statystyki.RedukcjaObrazen.FixedWartosc);
        dmg -= Kontroler.Statystyki.Pancerz.FixedWartosc;
        if (dmg < 0)
            dmg = 1;

        return (int)dmg;
    }

    public void OnApplyDamage(Event_ApplyDmg _Dmg)
    {
        if(IsAlive == false) return;
        if(IsActive == false)
        {
            // Any hit wakes the boss, even outside the 8-unit activation range.
            AutoActivate();
        }
        if(_Dmg.TypObrazen == EDamageTYpe.Bezposrednie)
            Dostalem = true;

        //Event wyslany na odbior DMG
        GameEvents.Broadcast<GameObject, Event_ApplyDmg>("Event_OnEnemyTakeDamage", gameObject, _Dmg);

        //Redukowanie obrazen
        int newDmg = (int) _Dmg.Obrazenia;
        if (_Dmg.ObrazeniaProcentowe)
        {
            // Percent damage is taken from current HP, not max HP. Example: 400 HP left and 10
            // gives 40 before reduction.
            newDmg = (int)GameHelper.WartoscProcentowaZLiczby(Kontroler.Statystyki.WartoscZycia, _Dmg.Obrazenia);
        }

        newDmg =  RedukujObrazenia(newDmg);
        //odnimowanie obrazen
        Kontroler.Statystyki.WartoscZycia = Kontroler.Statystyki.WartoscZycia - newDmg;

        if (_Dmg.IsCritical)
        {
			LevelGui.LevelGUI.Instance.WyswietlTextCue(LangMenager.Instance.GetLangString("s_critical") + " " + newDmg.ToString(), 2, transform.position, EGuiColorTextCue.CriticalZadany);
        }
        else
        {
			LevelGui.LevelGUI.Instance.WyswietlTextCue(newDmg.ToString(), transform.position, EGuiColorTextCue.ObrazeniaZadane);
        }

        if (Kontroler.Statystyki.WartoscZycia <= 0)
        {
            IsAlive = false;
            // IsAlive is set first so later hits return at once.
            ObjectPoolManager.DestroyPooled(gameObject, EPoolOptions.DontUsePool);

            //Spawnowanie zwłok
            if (Zwloki != null && Zwloki.Length > 0)
            {
                int Losowy = UnityEngine.Random.Range(0, Zwloki.Length);
                Color KolorZwlokPotworka = new Color(0.5f, 0.5f, 0.5f, 1.0f);

                BloodMenager.Instance.SpawnZwlokPotwora(Pozycja.position, Zwloki, ESortingLayer.Zwloki, Render.bounds, Pozycja.localScale.x, Pozycja.rotation.eulerAngles, KolorZwlokPotworka, false);
            }
        }

        if (IsAlive)
        {
            // Periodic damage plays the hurt sound at most once per ODS seconds; direct and bomb
            // hits play it every time.
            if (OdstepDzwiekuDostania >= ODS && _Dmg.TypObrazen == EDamageTYpe.Czasowe)
            {
                GameSounds.PlaySound(DziwiekiDostania, Pozycja.position, false);
                OdstepDzwiekuDostania = 0.0f;
            }
            else if(_Dmg.TypObrazen == EDamageTYpe.Bezposrednie || _Dmg.TypObrazen == EDamageTYpe.Bomba)
                GameSounds.PlaySound(DziwiekiDostania, Pozycja.position, false);

            


            //Brudzenie obiektu krwią
            if (KrewDostania != null && KrewDostania.Length > 0)
            {
                int Losowy = UnityEngine.Random.Range(0, KrewDostania.Length);
                Specjalne.TypBrudu KrewTmpx = KrewDostania[Losowy];

                bool IsTrud = GameHelper.SzansaProcentowa(KrewTmpx.SzansaNaSpawnBrudu);

                // Periodic damage never leaves blood.
                if (_Dmg.TypObrazen == EDamageTYpe.Czasowe)
                    IsTrud = false;

                if (IsTrud)
                {
                    float finalScale = KrewTmpx.CalculateScale(Render.bounds.size.x * Pozycja.localScale.x);
                    BloodMenager.Instance.SpawnujBrud(Pozycja.position, KrewTmpx.ZestawBrudu, KrewTmpx.TypBrudSpawnera, KrewTmpx.WarstwaBrudu, finalScale);
                }
            }//Sprite krwi
        }
        else //DEad
        {

            GameSounds.PlaySound(DziwkiGiniecia , Pozycja.position, false);
            SpawnujPortal();
            //Spawnowanie plamek krwii
            if (KrewGiniecia != null && KrewGiniecia.Length > 0)
            {
                int Losowy = UnityEngine.Random.Range(0, KrewGiniecia.Length);
                Specjalne.TypBrudu KrewTmpx = KrewGiniecia[Losowy];

                float finalScale = KrewTmpx.CalculateScale(Render.bounds.size.x * Pozycja.localScale.x);
                BloodMenager.Instance.SpawnujBrud(Pozycja.position, KrewTmpx.ZestawBrudu, KrewTmpx.TypBrudSpawnera, KrewTmpx.WarstwaBrudu, finalScale);
            }

            // Ends the boss fight: the HP bar goes, the player may leave the room, and the kill
            // counts for achievements.
            PlayerControler.Instance.IsBossFight = false;
            AktywnyPasekHP = false;
            //Zezwolenie na wyjscie z pokoju bossa - wyslanie info do gracza
            LevelGui.LevelNewGUIControler.Instance.DestroyPasekHpBosa();
            PlayerControler.Instance.BossWinner = true;
            AchievementsSystem.Instance.NauczAchievement("licznik_zabicia_bosa", 1);
            AchievementsSystem.Instance.NauczAchievement("bos_toxyczny_smierc", 1);
        }
    }

    private void SpawnujPortal()
    {
        if (Portal == null)
            return;

        LevelRoom br = LevelGenerator.Instance.GameMap.PobierzBossFightRoom();

        // The portal appears at the centre of the boss fight room. The room rectangle is in
        // pixels, so it is converted to units.
        Vector3 pos = (Vector3)br.RoomRect.Center;
        pos = GameHelper.PixelToUnit(pos);
        pos.z = ZMenager.Instance.Z_2;

        GameObject gg = ObjectPoolManager.CreatePooled(Portal, pos, Quaternion.identity, EPoolOptions.DontUsePool);
    }

    private void KalkulujTrudnosc()
    {
        TrudnoscOpis wo = TrudnoscMenager.Instance.BierzacyPoziom;
    }

    private void TrudnoscDmg(MonsterSkil[] _Sk, TrudnoscOpis _t)
    {
        if (_Sk != null)
        {
            for (int i = 0; i < _Sk.Length; i++)
            {
                MonsterSkil skil = _Sk[i];
                skil.Obrazenia = TrudnoscMenager.Instance.ObliczDMGPotwora(skil.Obrazenia);
                skil.ObrazeniaMinimalne = TrudnoscMenager.Instance.ObliczDMGMinimalnePotwora(skil.ObrazeniaMinimalne);
            }
        }
    }

    private void TrudnoscSkila(MonsterSkil _s)
    {
        if (_s == null)
            return;

        _s.Obrazenia = TrudnoscMenager.Instance.ObliczDMGPotwora(_s.Obrazenia);
        _s.ObrazeniaMinimalne = TrudnoscMenager.Instance.ObliczDMGMinimalnePotwora(_s.ObrazeniaMinimalne);
    }

    private void Event_IsBossOnMap(Event_BossOnMap _Value)
    {
        // Answers the query by putting this boss into the event object.
        _Value.Boss = gameObject;
    }

    private void AutoActivate()
    {
        IsActive = true;
        MusicPlayer plyr = GameObject.FindObjectOfType<MusicPlayer>();
        if (plyr != null)
            plyr.PlayeBossMusic();
    }

    // Use this for initialization
    void Awake ()
    {

        // NazwaBosa holds a language key in the inspector and is replaced with the translated name
        // here; the HP bar shows it.
        NazwaBosa = LangMenager.Instance.GetLangString(NazwaBosa);

        // Removed again in OnPrepareDestroy.
        GameEvents.AddListener<Event_BossOnMap>("Event_IsBossOnMap", Event_IsBossOnMap);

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

        KalkulujTrudnosc();
        Status = EPotworStatus.Stanie;
    }

	// Use this for initialization
	void Start ()
	{
        // The first path is random; the chase path is requested only once this one is used up.
        SzukajSCiezkeRandom();

        //Odniesienie do kontrlera
        Kontroler = gameObject.GetComponent<MonsterStatisticController>();
        //Reset kontrolera na wartości startowe z obiektu
        Kontroler.Statystyki.Reset(StartoweStatystyki);
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Timers run every frame, even before activation, so the first shot and AOE can be ready
        // as soon as the boss wakes.
        CzasStrzalu += Time.deltaTime;
        BierzacyCzas += Time.deltaTime;
        OdstepDzwiekuDostania += Time.deltaTime;

        BierzacyCzasAtakuAlternatywnego += Time.deltaTime;
	}

    void FixedUpdate()
    {
        // All boss logic and activation wait for the player's boss-fight flag.
        if (GraczKontroler.IsBossFight)
        {
            if (IsActive)
            {
                ALPotworStrzelajacy();

                //Rozpoczecie rejstracji Paska HP bossa
                if(AktywnyPasekHP == false)
                {
                    AktywnyPasekHP = true;
                    LevelGui.LevelNewGUIControler.Instance.UtwurzPasekHpBosa(NazwaBosa, (int)Kontroler.Statystyki.Zycie.FixedWartosc, Kontroler.Statystyki.WartoscZycia);
                }

                //Update info o pasku hp
                if (AktywnyPasekHP)
                {
                    LevelGui.LevelNewGUIControler.Instance.UpdatePasekHpBosa(Kontroler.Statystyki.WartoscZycia);
                }
                   
            }
            else//aktywacja bossa jezeli wyceliusz mu palcem w strone go :)
            {
                 Vector3 plr = PlayerPosition.position; plr.z = 0.0f;
                 Vector3 MyPos = Pozycja.position; MyPos.z = 0.0f;
                float dr = Vector3.Distance(plr, MyPos);
                // Activation by proximity: the player within 8 units, measured in the XY plane.
                if (dr < 8.0f)
                {
                    IsActive = true;
                    MusicPlayer plyr = GameObject.FindObjectOfType<MusicPlayer>();
                    if (plyr != null)
                        plyr.PlayeBossMusic();
                }

            }

        }

    }
}

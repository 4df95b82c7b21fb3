using UnityEngine;
using System.Collections.Generic;
using System;
using Enemies;

namespace Enemies
{
    public class BossBaseClass : MonoBehaviour
    {
        // Sta³e
        private const float STALA_GRACZA = 0.29f;

        public string NazwaBosa = "Lepper"; 
        public EAgresywnosc Agresywnosc; // Czy boss jest agresywny
        public EnemyDefaultStats StartoweStatystyki; // Startowe statystyki bosa
        public MonsterStatisticController Kontroler; // Kontroler statystyk wroga
        public Transform AnimacjaTransform; // Transform animacji
        public Rigidbody2D Cialo; // Cia³o wroga
        public Animator Animacja; // Animacja wroga
        public Seeker PathSeeker; // Wez( do szukania œcie¿ki
        public Transform Celownik; // Celownik wroga
        public SpriteRenderer Render; // Render animacji
        public GameObject Portal; // Obiekt portalu

        [Tooltip("TRUE - boss czaly zcas chodzi i nie stoi")]
        public bool BossTylkoChodzi; // Boss tylko chodzi

        [Tooltip("TRUE - boss czaly czas stoi i sie nei rusza")]
        public bool BossTylkoStoi; // Boss tylko stoi

        [Tooltip("TRUE - boss nie atakuje gdy dostaje")]
        public bool BossTylkoStoiIgnoreDostania; // Boss nie oddaje ciosu

        [Tooltip("TRUE - boss ignoruje ataki garcza")]
        public bool IgnorujAtakiGracza; // Boss ignoruje ataki gracza

        [Tooltip("Kont startowy z jakim zaczyna boss")]
        public ElementKont KontStartowy; // Kont startowy bosa

        public Vector2 CzasStania = new Vector2(2f, 3f); // Czas stania wroga

        public Vector2 CzasChodzenia = new Vector2(8f, 15f); // Czas chodzenia wroga

        public float DystansAktywacji = 15f; // Dystans aktywacji wroga, jeœli w tej odleg³oœci jest gracz, to wróg zaczyna siê ruszaæ

        public float DystansStrzalu = 9f; // Dystans strza³u wroga

        public float DystansZblirzenia = 6f; // Dystans zbli¿ania wroga

        public float DystansKontrataku = 4f; // Dystans kontrataku wroga

        public float PromienKilizji = 0.43f; // Promieñ kolizji wroga

        public float SzybkoscObrotu = 0.04f; // Szybkoœæ obrotu wroga

        public float SzybkoscStrzalu = 0.2f; // Szybkoœæ strza³u wroga

        public float SznsaNaOddanieCiosu = 50f; // Szansa na oddanie ciosu

        public float SzansaNaAtakAlternatywny = 20f; // Szansa na u¿ycie skila alternatywnego

        public float SzansaNaKilkaAtakow = 30f; // Szansa na u¿ycie skila alternatywnego

        public float SzansaNaKilkaAtakowOminiecie = 20f; // Szansa na u¿ycie skila alternatywnego

        public Vector2 IloscAtakowDodatkowych = new Vector2(2f, 5f); // Ilosc ataków dodatkowych

        public float CzasAgresywny = 25f; // Czas agresywny, po czeym wróg nie bêdzie agresywny

        [Tooltip("Fazy Hp tego bosa")]
        public BossHpPhase FazyHP;

        public MonsterSkil[] SkilePostawowe; // Skile podstawowe bosa
        public MonsterSkil[] SkileAlternatywne; // Skile alternatywne bosa

        private float AktualnyCzasStania = 1f; // Aktualny czas stania
        private float AktualnyCzasChdzenia = 1f; // Aktualny czas chodzenia
        private List<GameObject> ObiektyWyspawnowane = new List<GameObject>(); // Obekty które boss wyspawna³ podczas walki
        private bool IsAlive = true; // Czy wróg jest ¿ywy
        private Vector3 PozycjaStrzalu = new Vector3(0f, 0f, 0f); // Pozycja strza³u wroga
        private Vector3 PozycjaGraczaPrzedSciganiem = new Vector3(0f, 0f, 0f); // Pozycja gracza przed œcigniêciem
        private int AktualnaIloscAtakowDodatkowych = 1; // Aktualna iloœæ ataków dodatkowych
        private float OdstepAtauDodatkowego = 0.3f; // Odstêp ataku dodatkowego
        private float ODS = 1f; // Odstêp dŸwiêku dostania

        // Dzwieki
        public AudioClip[] DzwiekiGiniecia; // Dzwiêki gini?cia 
        public AudioClip[] DzwiekiAtaku; // Dzwiêki ataku 
        private float SzansanadzwiekAtaku = 50f; // ?a?ne dzwiêki ataku 
        public AudioClip[] DzwiekiiDostania; // Dzwiêki dostania 

        public Specjalne.TypBrudu[] KrewDostania; // Typ krwi

        public Specjalne.TypBrudu[] KrewGiniecia; // Typ krwi

        public Sprite[] Zwloki; // Zwloki

        public bool OminDostanie;

        public bool UzyjAlternatywnychSkili; // Czy boss u¿ywa skili alternatywnych


        // Timery stanu

        private float StuckMaxTime = 10f;  // Czas st?pania we wst?pnych krokach
        private float StuckCurrentTime; // Choduj¹cy czas stania przy idzie do celu
        private float PathErrorTime = 5f;  // Czas szykania ozywania
        private bool PathError; // Czy jest b³¹d rozwania (w wadze czy nie udalo nim szukac sciezki - jeœli true)
        private float PathErrorCurrentTIme; // Aktualny czas szukania b³êdu

        public float OdstepBiciaZBliska = 1.2f;
        private bool SkilBliski;


        private float BierzacyCzas = 0f; // Bierz¹cy czas prosoju
        private float CzasStrzalu = 0f; // Czas strza³u
        private float BierzacyCzasAgresywny = 0f;  // Czas agresywny

        private float BierzacyCzasOdstepuAtakuDodatkowego = 0f; // Bierz¹cy czas odstêpu ataku dodatkowego
        private Pathfinding.GridGraph Graf; // Graf siatki 
        private Pathfinding.Path Sciezka; // Scie¿ka do celu
        private Transform PlayerPosition; // Pozcyja gracza
        private PlayerControler GraczKontroler; // Kontroler gracza
        private Transform Pozycja; // Pozycja wroga
        private int BierzacyPunkt = 0; // Bierz¹cy punkt scie¿ki
        private bool SkanujeSciezke = false; // Czy jest sczyt scie¿ki
        private EPotworStatus Status = global::EPotworStatus.Stanie; // Status wroga
        private EPotworStatus OstatniStatus = global::EPotworStatus.Stanie; // Ostatni robity status
        private bool IsActive = false; // Czy wróg jest ustwiony na aktys czy jeszze czeka na gracza
        private bool Dostalem = false; // Czy wróg dosta³
        private bool PostawaAgresywna = false; // Czy wróg jest agresywny 
        private bool ScigamGracza = false; // CZy scigam gracza
        private float DystansPrzedSciganiem = 0f; // Dystans przed œcigniêciem gracza
        private int NumerAtaku = 0; // Numer ataku
        private EMonsterSkillTYpe TypSkila = EMonsterSkillTYpe.Podstawowy; // Typ skila
        private int IndexAtaku = 0; // Index ataku
        private float OdstepDzwiekuDostania = 0f; // Odstêp dzwiêku dostania

        private Transform PlayerFriendlyTarget; // Pozycja towarzysz¹ca graczu kumpel
        private bool Zainicjalizowany = false; // Czy zainicjalizowano bosa

        private int MaxZycia = 0; // Max ¿ycia
        private bool AktywnyPasekHP = false; // Czy wywietlany jest pasek hp

        private MonsterSkil SkilSpecjalny; // Skil specjalny

        // Animacje
        private float Animacja_Atak = 0.008f; // Animacja ataku
        private float Animacja_Bieg = 1f; // Animacja biegu
        private float Animacja_Stanie = 0f; // Animacja stania

        // Dzwiekai
        private AudioClip OverrideDzwiekAtaku; // Override dŸwiêk ataku

        // Flagi
        private bool IgnorujObrutAtaku = false; // Czy ignorowaæ obrót ataku
        private bool IgnorujAnimacjeAtaku = false; // Czy ignorowaæ animacjê ataku

        private LevelRoom PokujBosa; // Pokój bosa
        private int FazaBosa; // Faza bosa
        #region EXTRA
        public MonsterChozdacySkil[] ChodzacySkile; // Skile chodz¹cego bosa

        public bool PotworScigajacy; // Potwor œciga gracza nonstop
        private float AktualnyCzasSzukaniaSciezki = 0f; // Aktualny czas szukania œcie¿ki
        private float CzasSzukaniaSciezki = 1.1f; // Czas szukania œcie¿ki

        private float CuTru = 0f; // Czas stopowania
        private float Tru = 0.5f;  // Czas stopowania
        private float VelTru = 0f; // Velocity stopowania
        #endregion

        #region Ruch
        // Oblicza scie¿kê do konktretej pozycji
        public void SzukajSCiezkeRandom()
        {
            // Szuka Ÿradowiska do wln¹du Losowe szukaj przy³adowego punktu na œcie¿ce
            Vector3 Start = Pozycja.position;
            Start.z = 0f;
            PathSeeker.StartPath(Start, 10, OnPathComplete, -1);
        }

        // Oblicza scie¿kê do gracza
        public void SzukajSCiezkenaGracza()
        {
            // znajduje punk w zakresie 1m od losowsgo konta do którego ma siê udaæ potrotw mo¿e troche wolno ale mua te¿ nei jest najszybszy
            float componenetZakresuX = 10.7f;
            float componenetZakresuY = 10.7f;
            
            // znajdowanei sciezki do gracz i wsyzstkoego do tgeo punkty

            Vector3 Start  = Pozycja.position;
            Start.z = 0f;
            Vector3 Target = PlayerPosition.position;;
            Target.z = 0f;

            List<Pathfinding.GraphNode> TestowePunkty = Graf.GetWalkableNodesInArea( new Bounds( Target, new Vector3(componenetZakresuX, componenetZakresuY, 0) ), 0f );

            int k = UnityEngine.Random.Range(0, TestowePunkty.Count);
            
            Target = (Vector3)TestowePunkty[k].position;
            Target.z = 0f;

            PathSeeker.StartPath(Start, Target, OnPathComplete);
        }

        // Oblcia scieko do bezpoiesdniej pozycji gacza
        public void SzukajSCiezkenaBezposredniejNaGracza()
        {
            // Obliczanei szeroko?ci i dlguoœci od œrodka ca³ego script aby by³a range do szukancia pozcji na konkretnym stecje graph
            float componenetZakresuX = PromienKilizji + STALA_GRACZA; ;
            float componenetZakresuY = PromienKilizji + STALA_GRACZA;

            Vector3 Start = Pozycja.position;
            Start.z = 0f;
            Vector3 Target = PlayerPosition.position;;
            Target.z = 0f;

            Target.z = 0f;
            PathSeeker.StartPath(Start, Target, OnPathComplete);
        }

        // Po obliczeniu PATH dostaje odwo³anie i przywraca je pod zmienn¹ Sciezka w ktrórej jest zawrte  i rozpoczyna algorytm ogoszenie postoju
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
            else
            {
                PathError = false;
            }

            if (Sciezka != null)
            {
                Sciezka.Release(this);
            }

            Sciezka = p;

            BierzacyPunkt = 0;
            SkanujeSciezke = false;
        }

        // Logika po dojœciu do punktu
        public void ObslugujSCiezke()
        {
            if (Sciezka != null && !PathError)
            {
                // Czy przeszed³ naszystkie punkty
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

        // Logika po dojœciu do gracza
        public void ObslugujSCiezkeNaGracza()
        {
            if (Sciezka != null && !PathError)
            {
                // Czy przeszed³ naszystkie punkty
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

        public void ObslugujSCiezkeNaGracza(bool _wymus)
        {
            if (Sciezka != null && !PathError)
            {
                // Czy przeszed³ naszystkie punkty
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

        public void ObrucPotwora(Vector3 dir)
        {
            // Oblicz k¹t obrotu na podstawie wektora kierunku
            float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;

            // P³ynny obrót wroga
            float yrotacja = Quaternion.Slerp(Pozycja.rotation, Quaternion.Euler(0, 0, angle), SzybkoscObrotu).eulerAngles.z;

            // Ustaw rotacjê obiektu
            Cialo.MoveRotation(yrotacja);

        }

        public bool ObrucPotworaDoStrzalu(Vector3 dir)
        {

            // Flaga dla ignorowania obracania potowora
            if (IgnorujObrutAtaku)
            {
                return true;
            }


            bool OK = false;

            Vector3 PierwszyKierunek = Pozycja.rotation.eulerAngles;
            // Oblicz k¹t obrotu na podstawie wektora kierunku
            float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;

            // P³ynny obrót wroga
            Quaternion DokNaZwrot = Quaternion.Slerp(Pozycja.rotation, Quaternion.Euler(0, 0, angle), SzybkoscStrzalu);
            Vector3 Zwrot = DokNaZwrot.eulerAngles;

            // Ustaw rotacjê obiektu
            Cialo.MoveRotation(Zwrot.z);

            // Je¿eli k¹ty s¹ mniej wiêcej równe to robimy strza³
            int k1 = (int)Zwrot.z;
            int k2 = (int)PierwszyKierunek.z;
            if (k1 == k2)
            {
                OK = true;
            }

            return OK;
        }
        #endregion
        #region LOSOWNAIE MECHANIZMÓW
        // Losuje skila jaki bedzie serwowana graczowi
        public void LosujAtaki()
        {

            Vector3 GraczPozycja = PlayerPosition.position;
            GraczPozycja.z = 0f;
            Vector3 MyPosition = Pozycja.position;
            MyPosition.z = 0f;

            float valueTry = Vector3.Distance(GraczPozycja, MyPosition);

            // Zerujemy typ skila
            TypSkila = EMonsterSkillTYpe.Podstawowy;


            // Sprawdzamy dystans aby podbic ewentualna szanse ataku innego
            float boost = 0f;
            if (valueTry < 0.4f)
            {
                boost += 5f;
            }

            bool Do = GameHelper.SzansaProcentowa(SzansaNaAtakAlternatywny + boost);

            // Je¿eli wy³¹czone alternatywe skile to na 100% poprostu wy³¹czamy szanse
            if (!UzyjAlternatywnychSkili)
            {
                Do = false;
            }

            // Sprawdzenie szansy na u¿ycie skila alternatywnego
            if (Do && SkileAlternatywne != null && SkileAlternatywne.Length > 0)
            {
                TypSkila = EMonsterSkillTYpe.Alternatywny;
            }

            // Losuj skial podstwoawy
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
            // Losowanei skila alternatywenego
            else if (TypSkila == EMonsterSkillTYpe.Alternatywny)
            {
                IndexAtaku = SkilAlternatywnyZWag();
            }

            // Sprawdzenei szansy na serie atakow dodatkowych
            bool szansaNaAtakaDodatkowego = false;

            // Sprawdzenei szansy na ataki wielokrotnie w za³lenoœci od tygo czy 
            // gracz by³ w pozycji sztywnej lub nei
            if (OminDostanie)
            {
                // Gracz nie by³ w pozycji sztywnej
                if (Dostalem == false)
                {
                    // Uruchamiamy szanse na strzelanie wielokrotnie boss ignoruje
                    // mechanizm ostrzelania jak dostanei 
                    szansaNaAtakaDodatkowego = GameHelper.SzansaProcentowa(SzansaNaKilkaAtakowOminiecie);
                }
                else
                {
                    // Gracz nie by³ w pozycji sztywnej to uruchamiimay szanse
                    szansaNaAtakaDodatkowego = GameHelper.SzansaProcentowa(SzansaNaKilkaAtakow);
                }

            }
            else
            {
                szansaNaAtakaDodatkowego = GameHelper.SzansaProcentowa(SzansaNaKilkaAtakow);
            }

            // Warunek dzia³ania atakó podwójnych
            bool PrzynajmniejJednoTrafienie = Dostalem; // Czy strzeli³ raz

            // Ignorownaie mechanizmu oszczêdzaia strza³ów
            if (OminDostanie)
            {
                PrzynajmniejJednoTrafienie = true;
            }


            // Wykonaj jeœli wszystki smpe³nione
            if (szansaNaAtakaDodatkowego && PrzynajmniejJednoTrafienie)
            {
                // Losuje iloœæ ataków dodatkowych
                int IloscAtakow = UnityEngine.Random.Range((int)IloscAtakowDodatkowych.x, (int)IloscAtakowDodatkowych.y);

                // Resetujemy liczniki
                NumerAtaku = 0;
                AktualnaIloscAtakowDodatkowych = IloscAtakow;
            }
            else
            {
                // Resetujemy liczniki
                NumerAtaku = 0;
                AktualnaIloscAtakowDodatkowych = 1;
            }

            BierzacyCzasOdstepuAtakuDodatkowego = 0f;
        }



        // Losuje skil specalny bosa
        public void LosujAtakSpecjalny(MonsterSkil _Skil, int _IloscAtakow)
        {
            // Losowanie skila specjalnego
            TypSkila = EMonsterSkillTYpe.SkilSpecjalny;
            // Zabazpieczenia przed brakiem spawnera
            if (_Skil.Spawner == null)
            {
                TypSkila = EMonsterSkillTYpe.BrakAtaku;
            }

            SkilSpecjalny = _Skil;

            NumerAtaku = 0;
            AktualnaIloscAtakowDodatkowych = _IloscAtakow;

            BierzacyCzasOdstepuAtakuDodatkowego = 0f;
        }

        // Losuje atak bliski
        public void LosujAtakiBliskie()
        {

            Vector3 GraczPozycja = PlayerPosition.position;
            GraczPozycja.z = 0f;
            Vector3 MyPosition = Pozycja.position;
            MyPosition.z = 0f;

           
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

        // Losuje skile podstawowe waga i liczy max wagê tablicy
        private int SkilPodstawowyZWag()
        {
            int MaxWaga = 0;

            int dl = SkilePostawowe.Length;
            int k = 0;

            for (int i = 0; i < dl; i++)
            {
                MaxWaga += SkilePostawowe[i].Waga;
            }

            k = UnityEngine.Random.Range(0, MaxWaga);
            int RandomWybor = 0;
            MaxWaga = 0;

            for (int i = 0; i < dl; i++)
            {
                MaxWaga += SkilePostawowe[i].Waga;
                if (MaxWaga > k)
                {
                    RandomWybor = i;
                    break;
                }
            }


            return RandomWybor;
        }

        // Losuje skile alternatynwe waga i liczy max wagê tablicy
        private int SkilAlternatywnyZWag()
        {
            int MaxWaga = 0;

            int dl = SkileAlternatywne.Length;
            int k = 0;

            for (int i = 0; i < dl; i++)
            {
                MaxWaga += SkileAlternatywne[i].Waga;
            }

            k = UnityEngine.Random.Range(0, MaxWaga);
            int RandomWybor = 0;
            MaxWaga = 0;

            for (int i = 0; i < dl; i++)
            {
                MaxWaga += SkileAlternatywne[i].Waga;
                if (MaxWaga > k)
                {
                    RandomWybor = i;
                    break;
                }
            }


            return RandomWybor;
        }

        private int SkilChodzacyZWag()
        {
            int MaxWaga = 0;

            int dl = ChodzacySkile.Length;
            int k = 0;

            for (int i = 0; i < dl; i++)
            {
                MaxWaga += ChodzacySkile[i].Waga;
            }

            k = UnityEngine.Random.Range(0, MaxWaga);
            int RandomWybor = 0;
            MaxWaga = 0;

            for (int i = 0; i < dl; i++)
            {
                MaxWaga += ChodzacySkile[i].Waga;
                if (MaxWaga > k)
                {
                    RandomWybor = i;
                    break;
                }
            }


            return RandomWybor;
        }

        private void LosujCzasStania()
        {
            AktualnyCzasStania = UnityEngine.Random.Range(CzasStania.x, CzasStania.y);
        }

        private void LosujCzasChodzenia()
        {
            AktualnyCzasChdzenia = UnityEngine.Random.Range(CzasChodzenia.x, CzasChodzenia.y);
        }

        private void SpawnujPortal()
        {
            // jesli nie ma portala to nie ma sensu go spawnowaæ
            if (Portal == null)
            {
                return;
            }

            // Najpierw szukamy bosa pokoju
            LevelRoom BossFightRoom = LevelGenerator.Instance.GameMap.PobierzBossFightRoom();

            Vector3 FojkePozycja = (Vector3)BossFightRoom.RoomRect.Center;
            FojkePozycja = GameHelper.PixelToUnit(FojkePozycja);
            FojkePozycja.z = ZMenager.Instance.Z_2;
            GameObject SpawnPortal = ObjectPoolManager.CreatePooled(Portal, FojkePozycja, Quaternion.identity, EPoolOptions.DontUsePool);
        }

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
            float pro = (100f) * _CurrentHP / _MaxHp;

            if (pro < _Procent)
            {
                return true;
            }

            return false;
        }

        public Transform RandomFromList( List<Transform> _Lista)
        {

            if (_Lista == null)
            {
                return null;
            }

            if (_Lista.Count == 0)
            {
                return null;
            }

            int k = UnityEngine.Random.Range ( 0, _Lista.Count );

            return _Lista[k];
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

            int k = UnityEngine.Random.Range(0, _Lista.Count);

            return _Lista[k];
        }

        public void GetLPK( out Vector3 _Pozycja, out Vector3 _Kierunek)
        {
            Vector3 nasPoz = Pozycja.position;
            nasPoz.z = 0f;
            Vector3 celPoz = Celownik.position;
            celPoz.z = 0f;

            float dystans = Vector3.Distance(celPoz, nasPoz);

            Vector3 Kierunek = (Vector3)GameHelper.LosowyKierunek360();

            Vector3 PozZLPK = nasPoz + dystans * Kierunek;

            _Pozycja = PozZLPK;
            _Kierunek = Kierunek;
        }

        
        #endregion
        #region SKILE_WROGA
        // Sterowanei fazami bosa
        private void SterujFazomBosa()
        {
            int loop = FazyHP.FazyHp.Count;
            float hpProcent = 80f;
            bool K = false;


            for (int i = 0; i < loop; i++)
            {
                 hpProcent = FazyHP.FazyHp[i];

                 K = HpUnder( hpProcent, (int)Kontroler.Statystyki.Zycie.FixedWartosc, Kontroler.Statystyki.WartoscZycia);
                if (K)
                {
                    if (i + 1 > FazaBosa)
                    {
                        FazaBosa = i + 1;
                    }
                }
            }

            
        }
        #region STATUSY
        // Sterowanie botem strzlajacym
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

        // Potowr Strzlaj¹cy : Stanie
        private void PotworStzrlajacyStanie()
        {
            // Obiczanie paramterów 

            Vector3 GraczPozycja = PlayerPosition.position;
            GraczPozycja.z = 0f;

            Cialo.velocity = Vector2.zero;
            // Je¿eli wy³¹czone czas stania
            if (PostawaAgresywna && !BossTylkoStoi)
            {
                if (BierzacyCzasAgresywny > CzasAgresywny)
                {
                    PostawaAgresywna = false;
                    BierzacyPunkt = Sciezka != null ? Sciezka.vectorPath.Count : 0;
                    ObslugujSCiezke();
                }

                // Stelna zmiana Statusu
                LosujCzasStania();
                Status = EPotworStatus.Chodzenie;

                // Zerowanie pozycji
                BierzacyCzas = 0f;
            }

            if (BierzacyCzas > AktualnyCzasStania && !PostawaAgresywna && !BossTylkoStoi)
            {
                // Stelna zmiana Statusu
                LosujCzasStania();
                Status = EPotworStatus.Chodzenie;

                // Zerowanie pozycji
                BierzacyCzas = 0f;


            }
            // Sterowanie stanem wrgoa bez os³uchy
            else if (Dostalem && !BossTylkoStoiIgnoreDostania)
            {
                LosujCzasStania();
                LosujAtaki();

                // Zerowanie dostania
                Status = EPotworStatus.Atak;
                PostawaAgresywna = true;
                Dostalem = false;
                BierzacyCzas = 0f;

                PozycjaStrzalu = GraczPozycja;
            }
            else
            {
                Dostalem = false;
            }

            // Napad animacji
            Animacja.SetFloat("AnStanie", Animacja_Stanie);
            Animacja.SetFloat("Predkosc", 0f);
        }

        // Potowr Strzlaj¹cy : Chodzenie
        private void NormalneChodzenie()
        {
            // Ca³a logika chodzenia
            Vector3 GraczPozycja = PlayerPosition.position;
            GraczPozycja.z = 0f;
            Vector3 MyPosition = Pozycja.position;
            MyPosition.z = 0f;

            float value = Vector3.Distance(GraczPozycja, MyPosition);
            // Liczenei dystansu

            // Sciganie gracza
            if (PostawaAgresywna == false || Agresywnosc == EAgresywnosc.Glupi)
            {
                ObslugujSCiezke();
                PostawaAgresywna = false;
            }
            else
            {
                // Sciganie gracza czy my w pozycji wybitnie agresywnej toi sciganei caly czas
                // dystnas powrotu 1m nizej


                // Sprawdzany dystans i jesli jest wiêkszy to œcigamy gracza
                if (value >= DystansStrzalu && !ScigamGracza)
                {
                    ScigamGracza = true;
                    BierzacyPunkt = Sciezka != null ? Sciezka.vectorPath.Count : 0;
                    ObslugujSCiezkeNaGracza();

                    // Dystans przed scigniêciem
                    DystansPrzedSciganiem = value;
                    PozycjaGraczaPrzedSciganiem = GraczPozycja;
                }
                else if (value <= DystansZblirzenia && ScigamGracza)
                {
                    ScigamGracza = false;
                    BierzacyPunkt = Sciezka != null ? Sciezka.vectorPath.Count : 0;

                    ObslugujSCiezke();
                }
                // Nalezy obs³u¿yc mechanizm wbiegania
                else if (!ScigamGracza)
                {
                    ObslugujSCiezke();
                }
                if (ScigamGracza)
                {
                    float dist = Vector3.Distance(GraczPozycja, PozycjaGraczaPrzedSciganiem);

                    // D³ugi stan skana
                    if (dist > DystansZblirzenia - 1f)
                    {
                        BierzacyPunkt = Sciezka != null ? Sciezka.vectorPath.Count : 0;
                        ObslugujSCiezkeNaGracza();

                        // Dystans przed scigniêciem
                        DystansPrzedSciganiem = value;
                        PozycjaGraczaPrzedSciganiem = GraczPozycja;
                    }

                    ObslugujSCiezkeNaGracza();
                }

            }

            // Stateczne wymuszenie bez agresjii dloguie czasy
            if (Agresywnosc == EAgresywnosc.Passywny)
            {
                if (PostawaAgresywna)
                {
                    // Powrot po czasie
                    if (BierzacyCzasAgresywny > CzasAgresywny)
                    {
                        PostawaAgresywna = false;
                        BierzacyPunkt = Sciezka != null ? Sciezka.vectorPath.Count : 0;
                        ObslugujSCiezke();
                    }
                }
            }

            if (Sciezka == null)
            {
	            return;
            }

            // Je¿eli jest inne bo doszlimy do koñcowego punktu i wyjdziem z pêtli
            if (BierzacyPunkt >= Sciezka.vectorPath.Count)
            {
                Cialo.velocity = Vector2.zero;
                return;
            }
            // Pêtla ataków
            if (PostawaAgresywna)
            {
                if (value < DystansStrzalu && CzasStrzalu > Kontroler.Statystyki.OdstepAtakuAgresywny.FixedWartosc)
                {
                    // Stelna zmiana Statusu
                    LosujCzasChodzenia();
                    LosujAtaki();
                    Status = EPotworStatus.Atak;

                    PozycjaStrzalu = GraczPozycja;
                }
            }
            else
            {
                // Stelna zmiana Statusu
                if (value < DystansStrzalu && CzasStrzalu > Kontroler.Statystyki.OdstepAtaku.FixedWartosc)
                {
                    // Stelna zmiana Statusu
                    LosujCzasChodzenia();
                    LosujAtaki();
                    Status = EPotworStatus.Atak;

                    PozycjaStrzalu = GraczPozycja;

                    if (Agresywnosc == EAgresywnosc.Agresywny)
                    {
                        PostawaAgresywna = true;
                    }
                }
            }

            // Je¿eli up³ynê³³ ju¿ czas to przechodzimy na stan stania
            if (BierzacyCzas > AktualnyCzasChdzenia && !PostawaAgresywna && !BossTylkoChodzi)
            {
                // Stelna zmiana Statusu
                LosujCzasChodzenia();
                Status = EPotworStatus.Stanie;

                // Zerowanie pozycji
                BierzacyCzas = 0f;
                Dostalem = false;



            }
            // Sterowanie stanem wrgoa bez os³uchy
            else if (Dostalem)
            {
                bool posolne = GameHelper.SzansaProcentowa(Kontroler.Statystyki.SzansaNaOddanieCiosu.FixedWartosc);
                // Oddajemy cios

                if (posolne)
                {
                    LosujCzasChodzenia();
                    LosujAtaki();
                    Status = EPotworStatus.Atak;
                    PozycjaStrzalu = GraczPozycja;
                }

                PostawaAgresywna = true; ;
                Dostalem = false;
            }

        }

        // Potowr Strzlaj¹cy : Chodzenie
        private void PotworChodzacyNormalnie()
        {
            // Ca³a logika chodzenia
            Vector3 GraczPozycja = PlayerPosition.position;
            GraczPozycja.z = 0f;
            Vector3 MyPosition = Pozycja.position;
            MyPosition.z = 0f;

            float value = Vector3.Distance(GraczPozycja, MyPosition);

            // Skanowanie pozycji gracza
            if (value <= DystansAktywacji)
            {
                PostawaAgresywna = true;
            }

            // Zawze boss jest agresywny bo tutaj strzela
            PostawaAgresywna = true;

            // Sciganie gracza
            float maxKolizja = PromienKilizji + STALA_GRACZA;
            
            if (PostawaAgresywna == false )
            {
                ObslugujSCiezke();
                ScigamGracza = true;
            }
            else
            {
                // Sciganie gracza czy my w pozycji wybitnie agresywnej toi sciganei caly czas
                // dystnas powrotu 1m nizej

                // Sprawdzany dystans i jesli jest wiêkszy to œcigamy gracza
                if (value > maxKolizja)
                {
                    float d = Vector3.Distance(PozycjaGraczaPrzedSciganiem, GraczPozycja);

                    // Sciganie gracza
                    ScigamGracza = true;

                        if (AktualnyCzasSzukaniaSciezki > CzasSzukaniaSciezki)
                        {
                            
                            ObslugujSCiezkeNaGracza(true);

                            // Dystans przed scigniêciem
                            DystansPrzedSciganiem = value;
                            PozycjaGraczaPrzedSciganiem = GraczPozycja;

                            AktualnyCzasSzukaniaSciezki = 0f;
                        }
                }

                // Zatrzymanie sciganai jes dystnas zblizajacy jest maly
                if (value < maxKolizja)
                {
                    ScigamGracza = false;
                }

                // Uppdate scierzki
                ObslugujSCiezkeNaGracza(false);
            }



            // Pêtla ataków
            if (PostawaAgresywna)
            {
                if (value <= maxKolizja && CzasStrzalu > OdstepBiciaZBliska)
                {
                    // Stelna zmiana Statusu
                    SkilBliski = true;
                    LosujCzasChodzenia();
                    LosujAtakiBliskie();
                    Status = EPotworStatus.Atak;

                    PozycjaStrzalu = GraczPozycja;
                }
                else if (value < DystansStrzalu && CzasStrzalu > Kontroler.Statystyki.OdstepAtakuAgresywny.FixedWartosc)
                {
                    // Stelna zmiana Statusu
                    LosujCzasChodzenia();
                    LosujAtaki();
                    Status = EPotworStatus.Atak;

                    PozycjaStrzalu = GraczPozycja;
                }
            }
        }



        // Potowr Strzlaj¹cy : Chodzenie
        private void PotworStzrelajacyChodzenie()
        {
            // Obiczanie paramterów 

            // Ca³a logika chodzenia
            Vector3 GraczPozycja = PlayerPosition.position;
            GraczPozycja.z = 0f;
            Vector3 MyPosition = Pozycja.position;
            MyPosition.z = 0f;
            
            float value = Vector3.Distance(GraczPozycja, MyPosition);

            if (!PotworScigajacy)
            {
                NormalneChodzenie();
            }
            else
            {
                PotworChodzacyNormalnie();
            }


            // Wychodzenie je¿eli sciezka jest pusta
            if (Sciezka == null)
            {
                return;
            }

            // Ciagniemiey kozd¹e sciezkêe
            List<Vector3> vectorSciezki = Sciezka.vectorPath;

            // Je¿eli jest inne bo doszlimy do koñcowego punktu i wyjdziem 
            if (BierzacyPunkt >= vectorSciezki.Count)
            {
                Cialo.velocity = Vector2.zero;
                return;
            }

            if (vectorSciezki.Count == 1)
            {
                vectorSciezki.Insert(0, MyPosition);
            }

            if (BierzacyPunkt >= vectorSciezki.Count)
            {
                BierzacyPunkt = vectorSciezki.Count - 1;
            }

            if (BierzacyPunkt <= 1)
            {
                BierzacyPunkt = 1;
            }


            // Warunek normalneg o chodzeia
            if (!PotworScigajacy)
            {
                // Przemieszczanei
                Vector3 target = Sciezka.vectorPath[BierzacyPunkt];
                target.z = 0f;


                #region movementnormalne

                Vector3 dir = (target - MyPosition).normalized;
                ObrucPotwora(dir);


                // Pozniej zmieni na predkosc zza sktatystyk
                dir = dir * Kontroler.Statystyki.Predkosc.FixedWartosc;
                // Off z
                dir.z = 0f;
                Cialo.velocity = dir;

                // Przejœie scie¿ki
                float dist = Vector3.Distance(MyPosition, target);

                if (dist < PromienKilizji)
                {
                    BierzacyPunkt++;
                    StuckCurrentTime = 0f;
                }

                // Animacja stnaie i koñæ movementu
                Animacja.SetFloat("AnBieg", Animacja_Bieg);
                Animacja.SetFloat("Predkosc", 1f);
                ImStuck();
                #endregion
            }
            // Sciganie gracz
            else
            {
                #region movementnagracza


                if (ScigamGracza)
                {
                    // Przemieszczanei
                    Vector3 target = Sciezka.vectorPath[BierzacyPunkt];
                    target.z = 0f;
                    Vector3 dir = (target - MyPosition).normalized;
                    ObrucPotwora(dir);


                    // Pozniej zmieni na predkosc zza sktatystyk
                    dir = dir * Kontroler.Statystyki.Predkosc.FixedWartosc;
                    // Off z
                    dir.z = 0f;

                    float dist = Vector3.Distance(MyPosition, target);

                    // FImi tr
                    Cialo.velocity = (dir * VelTru);

                    // Przejœie scie¿ki
                    if (dist <= PromienKilizji)
                    {
                        BierzacyPunkt++;
                        StuckCurrentTime = 0f;
                    }

                    // Animacja stnaie i koñæ movementu
                    Animacja.SetFloat("Predkosc", 1f);
                    ImStuck();
                }
                // Robienie nustrza³u i czekanie na gracza

                // Stanie jesli bossowi sie znudzi ganiac gracza i chce strzelic w miejscu
                // Oppónienie rotacji i poprzedzene do gracza
                else
                {
                    Animacja.SetFloat("Predkosc", 0f);

                    Vector3 dir = (GraczPozycja - MyPosition).normalized;
                    ObrucPotwora(dir);

                    // Fikcjne zatrzyamnei
                    Cialo.velocity = Vector2.zero;

                    CuTru = 0f;


                }

                #endregion

            }


        }

        // Zatrzyamnei jesli sie wkleisz w jakis obsiek bo A-star jest buggowy na kolzizjach
        private void ImStuck()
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

        // Potowr Strzlaj¹cy : Atak
        private void PotworStrzlajacyAtak()
        {
            if (SkilBliski)
            {
                // Nie ma ataków zerujemy status
                if (TypSkila == EMonsterSkillTYpe.BrakAtaku)
                {
                    // zmiana statusu i resetowanei
                    ZakonczStrzal();
                    return;
                }
                
                // Pobranie skila aky potwór bedzei uzyta w³aœæiwy
                MonsterChozdacySkil Skil = null;

                Skil = ChodzacySkile[IndexAtaku];
                // nei znaleniono skila
                if (Skil == null)
                {
                    // zmiana statusu i resetowanei
                    ZakonczStrzal();
                    return;
                }

                OverrideDzwiekAtaku = Skil.DzwiekAtaku;
                AtakZBliska(Skil);
            }
            else
            {
                // Pobranie skila aky potwór bedzei uzyta w³aœæiwy
                MonsterSkil Skil = null;
                Vector3 Target = PlayerPosition.position;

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
                    Target = PozycjaStrzalu;
                }


                // nei znaleniono skila
                if (Skil == null)
                {
                    // zmiana statusu i resetowanei
                    ZakonczStrzal();
                    return;
                }

                OverrideDzwiekAtaku = Skil.DzwiekAtaku;

                #region ataki
                switch (Skil.RodzajAtaku)
                {
                    case ERodzajAtakuPotwora.Pojedynczy:
                        AtakPojedynczy(Skil, Target);
                        break;
                    case ERodzajAtakuPotwora.Potrujny:
                        AtakPotrujny(Skil, Target);
                        break;
                    case ERodzajAtakuPotwora.LosowyKierunek:
                        LosowyAtaak(Skil, Target);
                        break;
                    case ERodzajAtakuPotwora.CzteryStrony:
                        CzteryStrony(Skil, Target);
                        break;
                    case ERodzajAtakuPotwora.OsiemStron:
                        OsiemStron(Skil, Target);
                        break;
                }
                #endregion
            }

        }

        // Animacja i dŸwiêk ataku
        private void PlayAttackAnimation()
        {
            // Uruchamiamy animacjê je¿eli nie jest ca³kowice zblokowana	
            if (!IgnorujAnimacjeAtaku)
            {
                Animacja.SetFloat("AnAtak", Animacja_Atak);
                Animacja.SetTrigger("Attack");
            }

            // Je¿eli nie nadpisujemy dzwiêktu jakimœ spechialnym dzwiêkie mody³u to bierze domyœlne dzwiêki przypisanre do w³asnoœci "Dzwiêk ataku"
            // Je¿eli natomiast OverrideDZWIEK nie jest nullem to u¿ywamy overrista aby puœciæ tylko u tego jednego moudu³u dzwiêk - u innych poprostu dzia³ja siê domyœlenei
            if (OverrideDzwiekAtaku != null)
            {
                GameSounds.PlaySound(OverrideDzwiekAtaku, Pozycja.position, false);
            }
            else
            {
                GameSounds.PlaySound(DzwiekiAtaku, Pozycja.position, false);
            }
        }

        #region Rozne rodzaje ataków
        // Podanie wyliczonych wartoœci
        private void AtakZBliska(MonsterChozdacySkil _Skil)
        {
            
            // Stare Wartoœci
            Vector3 GraczPozycja = PlayerPosition.position;
            GraczPozycja.z = 0f;
            Vector3 MyPosition = Pozycja.position;
            MyPosition.z = 0f;

            Cialo.velocity = Vector2.zero;
            float value = Vector3.Distance(GraczPozycja, MyPosition);

            Vector3 dir = PozycjaStrzalu - MyPosition;
            dir = dir.normalized;
            Vector3 GunPosition = Celownik.position;

            // Ustawiamy wartoœci do poza gracza
            if (_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
            {
                GunPosition = GraczPozycja;
            }


            // Czy strza³ zosta³ oddany
            bool Ok = false;
            // Jeœli obruci siê odpowednio to strza³
            if (ObrucPotworaDoStrzalu(dir) && Ok == false)
            {
                // spawnowei zaklêcia
                SpawnujAtak(_Skil, GunPosition, dir);

                // Przepisanie danych
                PozycjaStrzalu = GraczPozycja;

                // Pokazujemy animacje ataku
                PlayAttackAnimation();

                Ok = true;
            }

            // Zakoñczenie strza³u
            if (Ok)
            {
                ZakonczStrzal();
            }
        }

        // Podanie wyliczonych wartoœci
        private void SpawnujAtak(MonsterChozdacySkil _Skil, Vector3 _Pozycja, Vector3 _Kierunek)
        {
            // SPAWNOWANIE PRZERZUCANEGO ZAKLECIA
            GameObject Pocsik = ObjectPoolManager.CreatePooled(_Skil.Spawner, _Pozycja, Quaternion.identity, EPoolOptions.DontUsePool);

            float valueDmg = TrudnoscMenager.Instance.ObliczDMGPotwora(_Skil.Obrazenia);

            valueDmg += GameHelper.WartoscProcentowaZLiczby(valueDmg, Kontroler.Statystyki.ZwiekszenieObrazen.FixedWartosc);
            valueDmg -= GameHelper.WartoscProcentowaZLiczby(valueDmg, Kontroler.Statystyki.ZmniejszenieObrazen.FixedWartosc);

            // Wysy³anie bezpoœredniej wiadomoœci o ataku
            Event_ApplyDmg NewMsg = new Event_ApplyDmg( (int)valueDmg, EDamageTYpe.Bezposrednie, EZadajacyObrazenia.Potwor);
            NewMsg.ZadajacyObrazenia = gameObject;

            PlayerControler.Instance.gameObject.BroadcastMessage("OnApplyDamage", NewMsg, SendMessageOptions.DontRequireReceiver);
        }
        // Strza³ lewo prawo losowe

        // Podanie wyliczonych wartoœci
        private void AtakPojedynczy(MonsterSkil _Skil, Vector3 _Target)
        {


            // Stare Wartoœci
            Vector3 GraczPozycja = _Target;
            GraczPozycja.z = 0f;
            Vector3 MyPosition = Pozycja.position;
            MyPosition.z = 0f;

            Cialo.velocity = Vector2.zero;
            float value = Vector3.Distance(GraczPozycja, MyPosition);

            BierzacyCzasOdstepuAtakuDodatkowego -= Time.deltaTime;


            Vector3 dir = PozycjaStrzalu - MyPosition;
            dir = dir.normalized;
            Vector3 GunPosition = Celownik.position;

            // Ustawiamy wartoœci do poza gracza
            if (_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
            {
                GunPosition = GraczPozycja;
            }


            // Czy strza³ zosta³ oddany
            bool Ok = false;

            if (_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
            {
                // Jeœli obruci siê odpowednio to strza³
                if (ObrucPotworaDoStrzalu(dir) && BierzacyCzasOdstepuAtakuDodatkowego <= 0f && Ok == false)
                {
                    // Decyduje o odwo³aniu ataku
                    float OdwolajStrzalVal = Vector3.Distance(GraczPozycja, PozycjaStrzalu);



                    // Zabawka w jakiej sytuacji mo¿e on pomyliæ - gracz zmusza go do tego - niestety to wyst¹pi ju¿ bardzo rzadko ale wiadomo - My MiusMY SBUG
                    if (OdwolajStrzalVal < 1.5f && value > 4f)
                    {
                        // Skorygowanie kierunku 
                        dir = (GraczPozycja - MyPosition).normalized;
                    }

                    // Skorygowanie celu - mo¿na je ustaiwac jesli by³ odwo³any jakos

                    // Spawnowanie zaklêcia
                    SpawnujPocisk(_Skil, GunPosition, dir, true);

                    // Przepisanie danych
                    PozycjaStrzalu = GraczPozycja;
                    NumerAtaku++;

                    // Bonus odstepu
                    BierzacyCzasOdstepuAtakuDodatkowego = OdstepAtauDodatkowego;

                    // Pokazujemy animacje ataku
                    PlayAttackAnimation();
                }

            }
            else
            {
                // Jeœli obruci siê odpowednio to strza³
                // Jeœli obruci siê odpowednio to strza³
                if (ObrucPotworaDoStrzalu(dir))
                {
                    Ok = true;

                    SpawnujPocisk(_Skil, GunPosition, dir, true);

                    // Pokazujemy animacje ataku
                    PlayAttackAnimation();

                }
            }

            // Zakoñczenie strza³u
            if (NumerAtaku >= AktualnaIloscAtakowDodatkowych || Ok)
            {
                ZakonczStrzal();
            }
        }

        // Podanie wyliczonych wartoœci
        private void AtakPotrujny(MonsterSkil _Skil, Vector3 _Target)
        {

            // Stare Wartoœci
            Vector3 GraczPozycja = _Target;
            GraczPozycja.z = 0f;
            Vector3 MyPosition = Pozycja.position;
            MyPosition.z = 0f;

            Cialo.velocity = Vector2.zero;
            float value = Vector3.Distance(GraczPozycja, MyPosition);

            Vector3 dir = PozycjaStrzalu - MyPosition;
            dir = dir.normalized;
            Vector3 GunPosition = Celownik.position;

            float currentangle = Celownik.rotation.eulerAngles.z;

            // Ustawiamy wartoœci do poza gracza
            if (_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
            {
                GunPosition = GraczPozycja;
            }

            // Czy strza³ zosta³ oddany
            bool Ok = false;

            if (_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
            {
                // Jeœli obruci siê odpowednio to strza³
                if (ObrucPotworaDoStrzalu(dir) && Ok == false)
                {

                    Vector3 Kierunek1 = (Vector3)GameHelper.KierunekZKonta(currentangle);
                    Vector3 Kierunek2 = (Vector3)GameHelper.KierunekZKonta(currentangle - 15f);
                    Vector3 Kierunek3 = (Vector3)GameHelper.KierunekZKonta(currentangle + 15f);

                    // Spawnownaie zaklecia
                    SpawnujPocisk(_Skil, GunPosition, Kierunek2, false);
                    SpawnujPocisk(_Skil, GunPosition, Kierunek1, true);
                    SpawnujPocisk(_Skil, GunPosition, Kierunek3, false);


                    // Pokazujemy animacje ataku
                    PlayAttackAnimation();
                    // Przepisanie danych
                    NumerAtaku++;
                    AktualnaIloscAtakowDodatkowych = 1;
                }
            }
            else
            {
                // Jeœli obruci siê odpowednio to strza³
                if (ObrucPotworaDoStrzalu(dir))
                {
                    Ok = true;

                    SpawnujPocisk(_Skil, GunPosition, dir, true);

                    // Pokazujemy animacje ataku
                    PlayAttackAnimation();

                }
            }

            // Zakoñczenie strza³u
            if (NumerAtaku >= AktualnaIloscAtakowDodatkowych || Ok)
            {
                ZakonczStrzal();
            }
        }

        private void LosowyAtaak(MonsterSkil _Skil, Vector3 _Target)
        {
            // Stare Wartoœci
            Vector3 GraczPozycja = _Target;
            GraczPozycja.z = 0f;
            Vector3 MyPosition = Pozycja.position;
            MyPosition.z = 0f;

            Cialo.velocity = Vector2.zero;
            float value = Vector3.Distance(GraczPozycja, MyPosition);

            BierzacyCzasOdstepuAtakuDodatkowego -= Time.deltaTime;


            Vector3 dir = PozycjaStrzalu - MyPosition;
            dir = dir.normalized;
            Vector3 GunPosition = Celownik.position;

            // Ustawiamy wartoœci do poza gracza
            if (_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
            {
                GunPosition = GraczPozycja;
            }


            // Czy strza³ zosta³ oddany
            bool Ok = false;

            if (_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
            {
                // Jeœli obruci siê odpowednio to strza³
                if (ObrucPotworaDoStrzalu(dir) && BierzacyCzasOdstepuAtakuDodatkowego <= 0f && Ok == false)
                {
                    // Decyduje o odwo³aniu ataku
                    float OdwolajStrzalVal = Vector3.Distance(GraczPozycja, PozycjaStrzalu);

                    // Zabawka w jakiej sytuacji mo¿e on pomyliæ - gracz zmusza go do tego - niestety to wyst¹pi ju¿ bardzo rzadko ale wiadomo - My MiusMY SBUG
                    if (OdwolajStrzalVal < 1.5f && value > 4f)
                    {
                        // Skorygowanie kierunku 
                        dir = (GraczPozycja - MyPosition).normalized;
                    }

                    // Skorygowanie celu - mo¿na je ustaiwac jesli by³ odwo³any jakos

                    SpawnujPocisk(_Skil, GunPosition, dir, true);

                    // Przepisanie danych
                    PozycjaStrzalu = GraczPozycja;
                    NumerAtaku++;

                    // Bonus odstepu
                    BierzacyCzasOdstepuAtakuDodatkowego = OdstepAtauDodatkowego;

                    // Pokazujemy animacje ataku
                    PlayAttackAnimation();
                }

            }
            else
            {
                // Jeœli obruci siê odpowednio to strza³
                if (ObrucPotworaDoStrzalu(dir))
                {
                    Ok = true;
                    SpawnujPocisk(_Skil, GunPosition, dir, true);

                    // Pokazujemy animacje ataku
                    PlayAttackAnimation();
                }
            }

            // Zakoñczenie strza³u
            if (NumerAtaku >= AktualnaIloscAtakowDodatkowych || Ok)
            {
                if (!Ok)
                {
                    Vector3 SzukajKierunku = (Vector3)GameHelper.LosowyKierunek360();
                    SpawnujPocisk(_Skil, GunPosition, SzukajKierunku, false);
                }

                ZakonczStrzal();
            }
        }

        private void CzteryStrony(MonsterSkil _Skil, Vector3 _Target)
        {
            // Stare Wartoœci
            Vector3 GraczPozycja = _Target;
            GraczPozycja.z = 0f;
            Vector3 MyPosition = Pozycja.position;
            MyPosition.z = 0f;

            Cialo.velocity = Vector2.zero;
            float value = Vector3.Distance(GraczPozycja, MyPosition);

            Vector3 dir = PozycjaStrzalu - MyPosition;
            dir = dir.normalized;
            Vector3 GunPosition = Celownik.position;

            // Dystans Celowanei
            float GunPositionDist = Vector3.Distance(GunPosition, MyPosition);
            float currentangle = Celownik.rotation.eulerAngles.z;

            // Ustawiamy wartoœci do poza gracza
            if (_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
            {
                GunPosition = GraczPozycja;
            }


            // Czy strza³ zosta³ oddany
            bool Ok = false;


            if (_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
            {
                if (ObrucPotworaDoStrzalu(dir) && Ok == false)
                {

                    Vector3 Kierunek1 = (Vector3)GameHelper.KierunekZKonta(currentangle);
                    Vector3 Kierunek2 = (Vector3)GameHelper.KierunekZKonta(currentangle + 180f);
                    Vector3 Kierunek3 = (Vector3)GameHelper.KierunekZKonta(currentangle - 90f);
                    Vector3 Kierunek4 = (Vector3)GameHelper.KierunekZKonta(currentangle + 90f);

                    SpawnujPocisk(_Skil, MyPosition + (GunPositionDist * Kierunek1), Kierunek1, false);
                    SpawnujPocisk(_Skil, MyPosition + (GunPositionDist * Kierunek2), Kierunek2, false);
                    SpawnujPocisk(_Skil, MyPosition + (GunPositionDist * Kierunek3), Kierunek3, true);
                    SpawnujPocisk(_Skil, MyPosition + (GunPositionDist * Kierunek4), Kierunek4, false);

                    // Pokazujemy animacje ataku
                    PlayAttackAnimation();
                    NumerAtaku++;
                    AktualnaIloscAtakowDodatkowych = 1;
                }
            }
            else
            {
                // Jeœli obruci siê odpowednio to strza³
                if (ObrucPotworaDoStrzalu(dir))
                {
                    Ok = true;
                    SpawnujPocisk(_Skil, GunPosition, dir, true);

                    // Pokazujemy animacje ataku
                    PlayAttackAnimation();

                }
            }

            // Zakoñczenie strza³u
            if (NumerAtaku >= AktualnaIloscAtakowDodatkowych || Ok)
            {
                ZakonczStrzal();
            }
        }
        private void OsiemStron(MonsterSkil _Skil, Vector3 _Target)
        {
            // Stare Wartoœci
            Vector3 GraczPozycja = _Target;
            GraczPozycja.z = 0f;
            Vector3 MyPosition = Pozycja.position;
            MyPosition.z = 0f;

            Cialo.velocity = Vector2.zero;
            float value = Vector3.Distance(GraczPozycja, MyPosition);

            Vector3 dir = PozycjaStrzalu - MyPosition;
            dir = dir.normalized;
            Vector3 GunPosition = Celownik.position;

            // Dystans Celowanei
            float GunPositionDist = Vector3.Distance(GunPosition, MyPosition);
            float currentangle = Celownik.rotation.eulerAngles.z;

            // Ustawiamy wartoœci do poza gracza
            if (_Skil.Uzycie == EPotworSkilUse.UzyjNaGraczu)
            {
                GunPosition = GraczPozycja;
            }


            // Czy strza³ zosta³ oddany
            bool Ok = false;

            if (_Skil.TypAtaku == EPotworTypAtaku.PociskZwykly || _Skil.TypAtaku == EPotworTypAtaku.PociskSpecjalny)
            {
                // Jeœli obruci siê odpowednio to strza³
                if (ObrucPotworaDoStrzalu(dir) && Ok == false)
                {

                    Vector3 Kierunek1 = (Vector3)GameHelper.KierunekZKonta(currentangle);
                    Vector3 Kierunek2 = (Vector3)GameHelper.KierunekZKonta(currentangle + 180f);
                    Vector3 Kierunek3 = (Vector3)GameHelper.KierunekZKonta(currentangle - 90f);
                    Vector3 Kierunek4 = (Vector3)GameHelper.KierunekZKonta(currentangle + 90f);
                    Vector3 Kierunek5 = (Vector3)GameHelper.KierunekZKonta(currentangle + 45f);
                    Vector3 Kierunek6 = (Vector3)GameHelper.KierunekZKonta(currentangle + 135f);
                    Vector3 Kierunek7 = (Vector3)GameHelper.KierunekZKonta(currentangle - 45f);
                    Vector3 Kierunek8 = (Vector3)GameHelper.KierunekZKonta(currentangle - 135f);

                    SpawnujPocisk(_Skil, MyPosition + (GunPositionDist * Kierunek1), Kierunek1, false);
                    SpawnujPocisk(_Skil, MyPosition + (GunPositionDist * Kierunek2), Kierunek2, false);
                    SpawnujPocisk(_Skil, MyPosition + (GunPositionDist * Kierunek3), Kierunek3, true);
                    SpawnujPocisk(_Skil, MyPosition + (GunPositionDist * Kierunek4), Kierunek4, false);

                    SpawnujPocisk(_Skil, MyPosition + (GunPositionDist * Kierunek5), Kierunek5, false);
                    SpawnujPocisk(_Skil, MyPosition + (GunPositionDist * Kierunek6), Kierunek6, false);
                    SpawnujPocisk(_Skil, MyPosition + (GunPositionDist * Kierunek7), Kierunek7, false);
                    SpawnujPocisk(_Skil, MyPosition + (GunPositionDist * Kierunek8), Kierunek8, false);

                    // Pokazujemy animacje ataku
                    PlayAttackAnimation();
                    NumerAtaku++;
                    AktualnaIloscAtakowDodatkowych = 1;
                }
            }
            else
            {
                // Jeœli obruci siê odpowednio to strza³
                if (ObrucPotworaDoStrzalu(dir))
                {
                    Ok = true;
                    SpawnujPocisk(_Skil, GunPosition, dir, true);

                    // Pokazujemy animacje ataku
                    PlayAttackAnimation();

                }
            }

            // Zakoñczenie strza³u
            if (NumerAtaku >= AktualnaIloscAtakowDodatkowych || Ok)
            {
                ZakonczStrzal();
            }
        }

        #endregion

        // Zakoñczenie potocznugo szeregu funkcji strza³u (ale nie tylo) sterowanie wszystkmi rodzajami ataków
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

            // Flagi
            IgnorujObrutAtaku = false;
            IgnorujAnimacjeAtaku = false;
            
            SkilBliski = false;
        }
        #endregion
        #endregion
        #region SPAWNOWANIE_ZACLEC

        // Podanie wyliczonych wartoœci
        private GameObject SpawnujPocisk(MonsterSkil _Skil, Vector3 _Pozycja, Vector3 _Kierunek, bool _PokazZucanieCzaru)
        {

            Vector3 NewPosition = _Pozycja;
            NewPosition.z = ZMenager.Instance.Z_Random; 

            // SPAWNOWANIE PRZERZUCANEGO ZAKLECIA
            GameObject Pocsik = ObjectPoolManager.CreatePooled(_Skil.Spawner, NewPosition, Quaternion.identity, EPoolOptions.DontUsePool);

            float valueDmg = TrudnoscMenager.Instance.ObliczDMGPotwora(_Skil.Obrazenia);
            float valueDmgMin = TrudnoscMenager.Instance.ObliczDMGMinimalnePotwora(_Skil.ObrazeniaMinimalne);

            valueDmg += GameHelper.WartoscProcentowaZLiczby(valueDmg, Kontroler.Statystyki.ZwiekszenieObrazen.FixedWartosc);
            valueDmg -= GameHelper.WartoscProcentowaZLiczby(valueDmg, Kontroler.Statystyki.ZmniejszenieObrazen.FixedWartosc);

            valueDmgMin += GameHelper.WartoscProcentowaZLiczby(valueDmgMin, Kontroler.Statystyki.ZwiekszenieObrazen.FixedWartosc);
            valueDmgMin -= GameHelper.WartoscProcentowaZLiczby(valueDmgMin, Kontroler.Statystyki.ZmniejszenieObrazen.FixedWartosc);

            if (valueDmg < 1f)
            {
                valueDmg = 1f;
            }

            if (valueDmgMin < 1f)
            {
                valueDmgMin = 1f;
            }

            // Ustawienie kierunku i dmg zaklecia itd.
            #region ZACLECIA

            switch (_Skil.TypAtaku)
            {
                case EPotworTypAtaku.PociskZwykly:
                    MonsterBolt bolt = Pocsik.GetComponent<MonsterBolt>();
                    bolt.Kierunek = _Kierunek;
                    bolt.Spawner = gameObject;
                    bolt.Obrazenia = valueDmg;
                    break;

                case EPotworTypAtaku.PociskSpecjalny:
                    MonsterBolt boltSpecjal = Pocsik.GetComponent<MonsterBolt>();
                    boltSpecjal.Kierunek = _Kierunek;
                    boltSpecjal.Spawner = gameObject;
                    boltSpecjal.Obrazenia = valueDmg;
                    break;

                case EPotworTypAtaku.AoeZwykle:
                    MonsterAoe aoe = Pocsik.GetComponent<MonsterAoe>();
                    aoe.Spawner = gameObject;
                    aoe.Obrazenia = valueDmg;
                    aoe.MinimalneObrazenia = valueDmgMin;
                    break;

                case EPotworTypAtaku.BombaZwykla:
                    MonsterBomb bomb = Pocsik.GetComponent<MonsterBomb>();
                    bomb.Spawner = gameObject;
                    bomb.Obrazenia = valueDmg;
                    bomb.MinimalneObrazenia = valueDmgMin;
                    break;

                case EPotworTypAtaku.SpawnObiektu:
                    break;

                case EPotworTypAtaku.ElementZucany:
                    MonsterElementZucany elementZucany = Pocsik.GetComponent<MonsterElementZucany>();
                    elementZucany.Kierunek = _Kierunek;
                    break;
            }
            #endregion

            // Je¿eli aktywna flaga pokazywania zucania czaru
            if (_PokazZucanieCzaru )
            {
                Specjalne.ZucanieCzaru[] Skaner = Pocsik.GetComponents<Specjalne.ZucanieCzaru>();
                if (Skaner != null && Skaner.Length > 0)
                {
                    for (int i = 0; i < Skaner.Length; i++)
                    {
                        Skaner[i].Obiekt = gameObject;
                        Skaner[i].ZucajNaGraczu = false;
                    }
                }
            }



            return Pocsik;
        }

        // Redukcja obra¿eñ u¿ywana przy imopcie dmg ¿e strony moba i obliczenie im finalnych obra¿en na podai³awie reduckji i parncerza
        private int RedukujObrazenia(float _Dmg)
        {
            // Obliczanei redukuji obra¿en
            float DmgRed = _Dmg - GameHelper.WartoscProcentowaZLiczby(_Dmg, Kontroler.Statystyki.RedukcjaObrazen.FixedWartosc);
            
            // Obliczeni epanrecerza od dmg po reduckji
            float DmgFinal = DmgRed - Kontroler.Statystyki.Pancerz.FixedWartosc;

            // Jeœli coœpójdzie ni etak to ustawiamy na domyœlne ziutki z wolnej stopy
            if (DmgFinal < 0f)
            {
                DmgFinal = 1f;
            }

            return (int)DmgFinal;
        }

        #endregion
        #region WiadomoœciWroga
        // Aplikowanie attack - Otrzymywanei ataków
        public void OnApplyDamage(Event_ApplyDmg _Dmg)
        {
            if (!IsAlive) return;
            // Je¿eli wróg by³ nie aktywny aktywujemy automatycznie - u tego mob odwrtonie do innych jest aktywowny w temu
            if (IsActive == false)
            {
                AutoActivate();
            }

            // Je¿eli boss ignoruej obra¿enai od gracza nie czytamy dalej
            if (IgnorujAtakiGracza && _Dmg.KtoZadaalObrazenia == EZadajacyObrazenia.Gracz)
            {
                return;
            }

            if (_Dmg.TypObrazen == EDamageTYpe.Bezposrednie)
            {
                Dostalem = true;
            }

            // Wys³anie wiadomoœci miêdzy innymi do MapElements1_Controler.cs
            GameEvents.Broadcast<GameObject, Event_ApplyDmg>("Event_OnEnemyTakeDamage", gameObject, _Dmg);




            // Je¿eli obra¿enai s¹ aboslutne to biera s¹ bezpoœrednio je¿eli nien to obliczmay procentowo
            int FinalDMg = (int)_Dmg.Obrazenia;
            if (_Dmg.ObrazeniaProcentowe)
            {
                FinalDMg = (int)GameHelper.WartoscProcentowaZLiczby(Kontroler.Statystyki.WartoscZycia, _Dmg.Obrazenia);
            }

            // Obliczenei finalnej wartoœci obra¿en uwzldêniaj¹c jego tez parcerz i taouzanie obra¿en
            FinalDMg = RedukujObrazenia(FinalDMg);


            // Aplikowanie danych obra¿en na finalnie obliczone obra¿enai z ³upeiê¿em 
            Kontroler.Statystyki.WartoscZycia -= FinalDMg;



            // Spawnowneai napisów z wyœwietlani Jak OdbPilIMwsoceœi obra¿enai wróg i z wyœwietlaniem flag czy ea to critical czy normanly dmg
            if (_Dmg.IsCritical)
            {

                LevelGui.LevelGUI.Instance.WyswietlTextCue(LangMenager.Instance.GetLangString("s_critical") + ' ' + FinalDMg, 2, transform.position, EGuiColorTextCue.CriticalZadany);
            }
            else
            {
                LevelGui.LevelGUI.Instance.WyswietlTextCue(FinalDMg.ToString(), transform.position, EGuiColorTextCue.ObrazeniaZadane);
            }

            if (Kontroler.Statystyki.WartoscZycia <= 0)
            {
                IsAlive = false;

                // Niszczy potwora
                ObjectPoolManager.DestroyPooled(gameObject, EPoolOptions.DontUsePool);

                if (Zwloki != null && Zwloki.Length > 0)
                {
                    int k = UnityEngine.Random.Range(0, Zwloki.Length);
                    Color c = new Color(0.5f, 0.5f, 0.5f, 1f);

                    BloodMenager.Instance.SpawnZwlokPotwora(Pozycja.position, Zwloki,  ESortingLayer.Zwloki, Render.bounds, Pozycja.localScale.x, Pozycja.rotation.eulerAngles, c, false);
                }



            }

            // Je¿eli wróg ¿yje to puszczamy dzwiêki itd 
            if (IsAlive)
            {
                // Dzwiêki dostania wróg - ale jeszcze ¿yje
                if (OdstepDzwiekuDostania >= ODS)
                {
                    GameSounds.PlaySound(DzwiekiiDostania, Pozycja.position, false);
                    OdstepDzwiekuDostania = 0f;
                }


                // Pokazywanei efektów od dostania 
                if (KrewDostania != null && KrewDostania.Length > 0)
                {
                    int k = UnityEngine.Random.Range(0, KrewDostania.Length);

                    Specjalne.TypBrudu KrewBrud = KrewDostania[k];

                    bool psolne = GameHelper.SzansaProcentowa(KrewBrud.SzansaNaSpawnBrudu);

                    // Jak wróg jest debufowany to nie pokazywaæ krwi
                    if (_Dmg.TypObrazen == EDamageTYpe.Czasowe)
                    {
                        psolne = false;
                    }

                    // Pokzuemy krew jeœli jest spe³niona szansa
                    if (psolne)
                    {
                        // Dodatkowe informacje od brudu
                        float scale = KrewBrud.CalculateScale(Mathf.Max(Render.bounds.size.x * Pozycja.localScale.x));

                        BloodMenager.Instance.SpawnujBrud(Pozycja.position, KrewBrud.ZestawBrudu, KrewBrud.TypBrudSpawnera, KrewBrud.WarstwaBrudu, scale, KrewBrud.NiszPoczasie);
                    }
                }

            }
            // Je¿eli wróg nei ¿yje
            else
            {
                // Dzwiêki umierania wroga - ale s¹ bez ograncizeñ czasu
                GameSounds.PlaySound(DzwiekiGiniecia, Pozycja.position, false);

                // Szukanie Bosa na pokoju i stawianie nowego portala - najpierw musimy szukaæ sobie ¿ywego bosa
                SpawnujPortal();

                // Pokazywanei efektów od giniecia
                if (KrewGiniecia != null && KrewGiniecia.Length > 0)
                {
                    int k = UnityEngine.Random.Range(0, KrewGiniecia.Length);

                    Specjalne.TypBrudu KrewBrud = KrewGiniecia[k];

                    // Dodatkowe informacje od brudu
                    float scale = KrewBrud.CalculateScale(Mathf.Max(Render.bounds.size.x * Pozycja.localScale.x));

                    BloodMenager.Instance.SpawnujBrud(Pozycja.position, KrewBrud.ZestawBrudu, KrewBrud.TypBrudSpawnera, KrewBrud.WarstwaBrudu, scale);
                }

                PlayerControler.Instance.IsBossFight = false;

                AktywnyPasekHP = false;
                // Usuwanie paska skoro boss zgin¹³
                LevelGui.LevelNewGUIControler.Instance.DestroyPasekHpBosa();
                PlayerControler.Instance.BossWinner = true;
                AchievementsSystem.Instance.NauczAchievement("licznik_zabicia_bosa", 1);
            }


        }


        // Reakcja metoda ta jest wywo³ywana z niszczenie wroga
        private void OnPrepareDestroy()
        {
            // wys³anie wiadomoœci do konwertera generator w których jest informacja czy buill zgin¹³
            GameEvents.Broadcast<GameObject>("Event_OnBossDead", gameObject);
            // Usuwanei slucahcza
            GameEvents.RemoveListener<Event_BossOnMap>("Event_IsBossOnMap", Event_IsBossOnMap);

            // Usuwanei spwaniowanychc obieók
            for (int i = 0; i < ObiektyWyspawnowane.Count; i++)
            {
                if (ObiektyWyspawnowane[i] != null)
                {
                    ObjectPoolManager.DestroyPooled(ObiektyWyspawnowane[i] , EPoolOptions.DontUsePool);
                }

            }
        }

        // Metoda która wysy³a info czy ten bos ¿yje czy gin¹³
        private void Event_IsBossOnMap(Event_BossOnMap _Value)
        {
            _Value.Boss = this.gameObject;
        }


        #endregion
        #region Unity Mechanizm 

        // Kalkuluje skalê potwora
        private void KalkulujSkale()
        {
              // Obliaczanie skali
            CircleCollider2D kolider = gameObject.GetComponent<CircleCollider2D>();
            float radius = kolider.radius;
            Vector3 scale = Pozycja.localScale;

            PromienKilizji = (radius * scale.x) + 0.2f;
        }

        private void AutoActivate()
        {
            IsActive = true;
              
            // To samo przemieszczenei co w active !!

            // Oddaemy od razu gracz i nie czekamy co nie
            if (BossTylkoStoi)
            {
                Status = global::EPotworStatus.Stanie;
            }
            else
            {
                Status = global::EPotworStatus.Chodzenie;
            }

            MusicPlayer Player = MusicPlayer.FindObjectOfType<MusicPlayer>();

            if (Player != null)
            {
                Player.PlayeBossMusic();
            }

        }

        private void Awake()
        {
            // Nie ma nulla wiec nei ma z czym miec to baadz tworzymy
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


            // Kalkulujemy skale w celu osi¹gniêcia lepszych rezulatów
            KalkulujSkale();

            Status = global::EPotworStatus.Stanie;
            // Resetujemy licznikki 
            GameGlobal.ResetLicznikow();
        }

        private void Start()
        {
            // Ustawiamy pokój bossa
            PokujBosa = GameMapHelper.FindRoom( LevelGenerator.Instance.GameMap, transform.position );

            // Szukanie scie¿ki
            SzukajSCiezkeRandom();
        
            // Obiczanie strtowych wartoœci
            Kontroler.Statystyki.Reset(StartoweStatystyki);

            LosujCzasStania();
            LosujCzasChodzenia();

            // Ustawiamy startujêcy kont 
            KontStartowy.UstawKont(this.transform);
        }

        private void Update()
        {
              // Je¿eli mimo wszystko wróg nie jest aktywny, to skanujemy odleg³oœæ gracza od niego
            if (IsActive == false)
            {
               return;
            }
            // Doliczanie TImerów 
            CzasStrzalu += Time.deltaTime;
            BierzacyCzas += Time.deltaTime;
            OdstepDzwiekuDostania += Time.deltaTime;

            // TImery bosow goniacych gracza wiecznie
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


            // Agresywny czas - oznacza czas po którym zawsze jest powrót w tryb normalny i nie od menia czy jest pojedynczy czy wielokrotny
            if (PostawaAgresywna)
            {
                BierzacyCzasAgresywny += Time.deltaTime;
            }
            else
            {
                BierzacyCzasAgresywny = 0f;
            }
        
        }
        
        
        // Funckja metaoda która steruje robieniem sie przez bota i umo¿liwia zabicie go 
        private void FixedUpdate()
        {
            if (GraczKontroler.IsBossFight)
            {
                // Sterownaie ruchem wroga
                if (IsActive)
                {
                    ALPotworStrzelajacy();

                    // Wyœwietlanie paska zdrowia

                    if (!AktywnyPasekHP)
                    {
                        AktywnyPasekHP = true;
                        LevelGui.LevelNewGUIControler.Instance.UtwurzPasekHpBosa( NazwaBosa, (int)Kontroler.Statystyki.Zycie.FixedWartosc ,Kontroler.Statystyki.WartoscZycia );
                    }

                    if (AktywnyPasekHP)
                    {
                        LevelGui.LevelNewGUIControler.Instance.UpdatePasekHpBosa(Kontroler.Statystyki.WartoscZycia);
                    }
                    
                        
                }
                else
                {
                    // Liczenie dyustansu od gracza
                    Vector3 GraczPozcyja = PlayerPosition.position;
                    GraczPozcyja.z = 0f;

                    Vector3 MojaPozcyja = Pozycja.position;
                    MojaPozcyja.z = 0f;

                    float dis = Vector3.Distance(GraczPozcyja, MojaPozcyja);
                    if (dis < 8f)
                    {
                        // Aktywujemy bota
                        IsActive = true;

                        if (BossTylkoStoi)
                        {
                            Status = global::EPotworStatus.Stanie;
                        }
                        else
                        {
                            Status = global::EPotworStatus.Chodzenie;
                        }


                        MusicPlayer Player = MusicPlayer.FindObjectOfType<MusicPlayer>();

                        if (Player != null)
                        {
                            Player.PlayeBossMusic();
                        }
                    }
                }
            }

        }
        #endregion
    }
}

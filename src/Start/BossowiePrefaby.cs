using System.Collections.Generic;
using System.Reflection;
using Enemies;
using Itemy;
using Pathfinding;
using Specjalne;
using UnityEngine;
using Skile = Start.BossowieSkile;

namespace Start
{
    /// <summary>
    /// Prefaby bossow ("Bossowie/NAZWA"), po jednym na skrypt bossa: cialo (Rigidbody2D, kolider, Seeker, statystyki) z tagiem
    /// Boss na warstwie potworow, dzieci Animacja/Cialo i Celownik, statystyki, fazy zycia, skile ze swoimi licznikami,
    /// dzwieki, krew, zwloki i portal na kolejny poziom. Skrypty bossow to osobne kopie jednego wzoru (bez wspolnej klasy):
    /// wspolne pola wzoru ustawia Wspolne po nazwie, jak inspektor.
    /// </summary>
    public static class BossowiePrefaby
    {
        /// <summary>Potwor przywolywany przez bossow (Drzewiec, Golem, Armagedon, Razenroth): scigajacy potwor, ktory znika ze smiercia bossa.</summary>
        public const string Przywolany = "Bossowie/Przywolany";

        /// <summary>Progi faz bossa (procent zycia): faza 1 ponizej 75 %, 2 ponizej 50 %, 3 ponizej 25 %.</summary>
        static readonly int[] Fazy = { 75, 50, 25 };

        public static void Zarejestruj()
        {
            Rejestruj("Lepper", Lepper);
            Rejestruj("Wiatrak", Wiatrak);
            Rejestruj("KamiennyGolem", Golem);
            Rejestruj("Drzewiec", Drzewiec);
            Rejestruj("Jajko", Jajko);
            Rejestruj("Wybuchacz", Wybuchacz);
            Rejestruj("Toxyczniak", Toxyczniak);
            Rejestruj("Armagedon", Armagedon);
            Rejestruj("BombelMan", BombelMan);
            Rejestruj("FinalRazenroth", FinalRazenroth);
            Rejestruj("CienRazenrotha", CienRazenrotha);
            Rejestruj("Razenroth", Razenroth);
            Engine.RegisterPrefab(Przywolany, () =>
            {
                GameObject potwor = Object.Instantiate(PotworyPoziomu.Prefab(PotworyPoziomu.Ogar));
                potwor.name = "Przywolany";
                potwor.AddComponent<DestroyOnBossDead>();
                return potwor;
            });
        }

        static void Rejestruj(string nazwa, System.Func<GameObject> budowa)
        {
            Engine.RegisterPrefab("Bossowie/" + nazwa, budowa);
        }

        // ---------------------------------------------------------------- bossowie

        /// <summary>Wzor bossa (BossBaseClass, "Lepper"): strzela, kontratakuje, bez skili wlasnych.</summary>
        static GameObject Lepper()
        {
            return Boss<BossBaseClass>("Lepper", "Lepper", 600, 0.5f).gameObject;
        }

        /// <summary>Tytan Wiatru: wiry co kilka sekund, od fazy 2 wiry scigajace; trafiony od fazy 1 moze zeslac piorun.</summary>
        static GameObject Wiatrak()
        {
            BossWiatrak boss = Boss<BossWiatrak>("Wiatrak", "WindmillBoss", 1200, 0.6f);
            boss.WirGlupi = Skile.Skil("Wir", EPotworTypAtaku.PociskSpecjalny, 10);
            boss.LicznikWirGlupi = new Licznik(4);
            boss.WirScigajacy = Skile.Skil("WirScigajacy", EPotworTypAtaku.PociskSpecjalny, 12);
            boss.LicznikWirScigajacy = new Licznik(6);
            boss.UderzeniePioruna = Skile.Skil("Piorun", EPotworTypAtaku.BombaZwykla, 12, ERodzajAtakuPotwora.Pojedynczy, EPotworSkilUse.UzyjNaGraczu);
            return boss.gameObject;
        }

        /// <summary>Rognar: rzuca kamienie, ktore go chronia (do 5), od fazy 1 zrzuca kamien na gracza, od fazy 2 rzuca potworem.</summary>
        static GameObject Golem()
        {
            BossKamiennyGolem boss = Boss<BossKamiennyGolem>("KamiennyGolem", "g_sta_best_boss_rognar", 800, 0.6f);
            boss.KamienZucany = Skile.Skil("RzucanyKamienBufujacy", EPotworTypAtaku.ElementZucany, 0);
            boss.LicznikKamienia = new Licznik(4);
            boss.KontrAtak = Skile.Skil("Pocisk", EPotworTypAtaku.PociskZwykly, 6, ERodzajAtakuPotwora.OsiemStron);
            boss.KamienSpadajacy = Skile.Skil("Wybuch", EPotworTypAtaku.BombaZwykla, 15, ERodzajAtakuPotwora.Pojedynczy, EPotworSkilUse.UzyjNaGraczu);
            boss.LicznikKamienSpadajacy = new Licznik(6);
            boss.PotworZucany = Skile.Skil("RzucanyPotwor", EPotworTypAtaku.ElementZucany, 0);
            boss.LicznikPotworZucany = new Licznik(10);
            return boss.gameObject;
        }

        /// <summary>Zly Drzewiec: stoi i oddaje trafienia; przywoluje potwory, sadzi kolce (za kazdy zniszczony przychodza potwory), od fazy 1 ogien na gracza.</summary>
        static GameObject Drzewiec()
        {
            BossDrzewiec boss = Boss<BossDrzewiec>("Drzewiec", "g_sta_best_boss_evil_tree", 500, 0.7f);
            boss.BossTylkoStoi = true;
            // oddaje kazde trafienie: pojedynczym pociskiem
            boss.SkilePostawowe = new[] { Skile.Skil("Pocisk", EPotworTypAtaku.PociskZwykly, 5) };
            boss.UzyjAlternatywnychSkili = false;
            boss.PozycjeSpwanuPotworow = new List<Transform>();
            foreach (Vector3 p in new[] { new Vector3(2, 0, 0), new Vector3(-2, 0, 0), new Vector3(0, 2, 0), new Vector3(0, -2, 0) })
            {
                Transform miejsce = Definicje.Obiekt("MiejscePotwora", boss.transform).transform;
                miejsce.localPosition = p;
                boss.PozycjeSpwanuPotworow.Add(miejsce);
            }
            boss.PotworSpawnowany = Skile.Skil("Potwor", EPotworTypAtaku.SpawnObiektu, 0);
            boss.LicznikSpawnuPotwora = new Licznik(15);
            boss.SpikeSpawnowany = Skile.Skil("KolecDrzewca", EPotworTypAtaku.SpawnObiektu, 0);
            boss.LicznikSpawnuSpika = new Licznik(4);
            boss.AoeNaGracza = Skile.Skil("Ogien", EPotworTypAtaku.AoeZwykle, 3, ERodzajAtakuPotwora.Pojedynczy, EPotworSkilUse.UzyjNaGraczu);
            boss.LicznikAoe = new Licznik(8);
            boss.BombaPrzyDostaniu = Skile.Skil("Wybuch", EPotworTypAtaku.BombaZwykla, 12, ERodzajAtakuPotwora.Pojedynczy, EPotworSkilUse.UzyjNaGraczu);
            return boss.gameObject;
        }

        /// <summary>Szaman: sklada jajka, rzuca pajeczyny, od fazy 1 rzuca jajka; trafiony od fazy 2 pajeczyny, od fazy 3 plamy.</summary>
        static GameObject Jajko()
        {
            BossJajko boss = Boss<BossJajko>("Jajko", "g_sta_best_boss_shaman", 1000, 0.5f);
            boss.JajkoBosa = Skile.Skil("Jajko", EPotworTypAtaku.SpawnObiektu, 0);
            boss.LicznikJajka = new Licznik(4);
            boss.DodatkoweJajka = Skile.Skil("RzucanyJajko", EPotworTypAtaku.ElementZucany, 0);
            boss.LicznikDodatkowejajka = new Licznik(8);
            boss.PajeczynaZucana = Skile.Skil("RzucanyPajeczyna", EPotworTypAtaku.ElementZucany, 0);
            boss.LicznikPajeczyny = new Licznik(5);
            boss.SpowolnienieZucane = Skile.Skil("RzucanyPlama", EPotworTypAtaku.ElementZucany, 0);
            return boss.gameObject;
        }

        /// <summary>Goblin Saper: rozrzuca kolce ognia (2-4) i spowolnienia (1-3).</summary>
        static GameObject Wybuchacz()
        {
            BossWybuchacz boss = Boss<BossWybuchacz>("Wybuchacz", "g_sta_best_boss_goblin_sapper", 800, 0.5f);
            boss.SpikePodpalenia = Skile.Skil("RzucanyOgien", EPotworTypAtaku.ElementZucany, 0);
            boss.LicznikSpikePodpalenia = new Licznik(4);
            boss.SpikeSpowolnienia = Skile.Skil("RzucanyPlama", EPotworTypAtaku.ElementZucany, 0);
            boss.LicznikSpikeSpowolnienia = new Licznik(6);
            return boss.gameObject;
        }

        /// <summary>Blotny Potwor: goni gracza, co 5 s trucizna na gracza; przy 70 % i 50 % tarcza, za ktora stoi i rzuca bomby.</summary>
        static GameObject Toxyczniak()
        {
            BossToxyczniak boss = Boss<BossToxyczniak>("Toxyczniak", "g_sta_best_boss_mud_monster", 600, 0.6f);
            boss.AoeZucane = Skile.Skil("Trucizna", EPotworTypAtaku.AoeZwykle, 5, ERodzajAtakuPotwora.Pojedynczy, EPotworSkilUse.UzyjNaGraczu);
            boss.BombaZucana = Skile.Skil("Wybuch", EPotworTypAtaku.BombaZwykla, 10);
            boss.TarczaBuff = Skile.Skil("Tarcza");
            return boss.gameObject;
        }

        /// <summary>Plomienny Szpon: od fazy 1 przywoluje potwory (trafiony podpala ziemie), od 2 armagedon, od 3 podpala ziemie sam.</summary>
        static GameObject Armagedon()
        {
            BossArmagedon boss = Boss<BossArmagedon>("Armagedon", "g_sta_best_boss_flameclaw", 1200, 0.6f);
            boss.Armagedon = Skile.Skil("Armagedon", EPotworTypAtaku.AoeZwykle, 5);
            boss.LicznikArmagedon = new Licznik(10);
            boss.PodpalenieZiemi = Skile.Skil("RzucanyOgien", EPotworTypAtaku.ElementZucany, 0);
            boss.LicznikPodpaleniaZiemi = new Licznik(4);
            boss.PotworSpawnowany = Skile.Skil("RzucanyPotwor", EPotworTypAtaku.ElementZucany, 0);
            boss.LicznikPotworSpawnowany = new Licznik(8);
            return boss.gameObject;
        }

        /// <summary>Bagienny Stwor: rzuca bable (do 5), ktore pekajac od pociskow gracza ranią jego; trafiony zostawia plamy.</summary>
        static GameObject BombelMan()
        {
            BossBombelMan boss = Boss<BossBombelMan>("BombelMan", "g_sta_best_boss_swamp_thing", 1000, 0.6f);
            boss.BombelZucany = Skile.Skil("RzucanyBombel", EPotworTypAtaku.ElementZucany, 0);
            boss.LicznikBombla = new Licznik(4);
            boss.PlamaSpolajniajaca = Skile.Skil("RzucanyPlama", EPotworTypAtaku.ElementZucany, 0);
            return boss.gameObject;
        }

        /// <summary>Razenroth: goni i bije z bliska; od fazy 1 laser wokol siebie i potwory, od fazy 2 kolce leczace (do 4).</summary>
        static GameObject FinalRazenroth()
        {
            BossFinalRazenroth boss = Boss<BossFinalRazenroth>("FinalRazenroth", "g_sta_best_boss_razenroth", 1600, 0.6f);
            boss.PotworScigajacy = true;
            boss.ChodzacySkile = new[] { new MonsterChozdacySkil { Spawner = Skile.Skil("Uderzenie"), Obrazenia = 12, Uzycie = EPotworSkilUse.UzyjNaGraczu } };
            GameObject laser = Definicje.Obiekt("Laser", boss.transform, typeof(Elementy.Laser));
            Elementy.Laser skrypt = laser.GetComponent<Elementy.Laser>();
            skrypt.ObiektLasera = laser.transform;
            skrypt.PromienLasera = 5;
            skrypt.Obrazenia = 4;
            skrypt.OgraniczCzasowowBicie = false;
            skrypt.OdstepObrazen = new Licznik(0.5f);
            laser.SetActive(false);
            boss.MoveKomponent = laser;
            boss.SpajkiLeczenia = Skile.Skil("RzucanyKolecLeczacy", EPotworTypAtaku.ElementZucany, 0);
            boss.LicznikSpajkiLeczenia = new Licznik(6);
            boss.Armagedon = Skile.Skil("Armagedon", EPotworTypAtaku.AoeZwykle, 5);
            boss.PotworSpawnowany = Skile.Skil("Potwor", EPotworTypAtaku.SpawnObiektu, 0);
            boss.LicznikSpawnuPotwora = new Licznik(10);
            return boss.gameObject;
        }

        /// <summary>
        /// Cien Razenrotha (BossRazenroth): kopia bohatera - z bliska przybiera jego wyglad, animacje i czary (maly i duzy);
        /// ma pasek zycia potworow, bez portalu. Budowa jak bohater: warstwy grafiki pod cialem i pod Animacja.
        /// </summary>
        static GameObject CienRazenrotha()
        {
            BossRazenroth boss = Boss<BossRazenroth>("CienRazenrotha", "", 500, 0.3f);
            boss.AnimacjaGlobalna = boss.gameObject.AddComponent<Animator>();
            Transform animacja = boss.AnimacjaTransform;
            boss.SpriteCien = Warstwa("Cien", boss.transform);
            boss.SpriteNogi = Warstwa("Nogi", boss.transform);
            boss.SpritePeleryna = Warstwa("Peleryna", animacja);
            boss.SpriteZbroja = boss.Render;
            boss.SpriteNaramienniki = Warstwa("Naramienniki", animacja);
            boss.AnimacjaNaramow = boss.SpriteNaramienniki.gameObject.AddComponent<Animator>();
            boss.SpriteGlowa = Warstwa("Glowa", animacja);
            boss.AnimacjaGlowy = boss.SpriteGlowa.gameObject.AddComponent<Animator>();
            boss.SpriteCzapka = Warstwa("Czapka", animacja);
            // czary bohatera (podmienia je klonowanie): maly i duzy
            boss.SkilePostawowe = new[] { Skile.Skil("Pocisk", EPotworTypAtaku.PociskZwykly, 6), Skile.Skil("PociskObszarowy", EPotworTypAtaku.PociskZwykly, 15) };
            boss.SkileAlternatywne = new MonsterSkil[0];
            boss.DystansAktywacji = 18;
            return boss.gameObject;
        }

        /// <summary>Pokoj Razenrotha: on sam na srodku i jego cien obok (generator stawia jeden element bossa).</summary>
        static GameObject Razenroth()
        {
            GameObject para = Definicje.Obiekt("Razenroth", null);
            FinalRazenroth().transform.SetParent(para.transform, false);
            CienRazenrotha().transform.SetParent(para.transform, false);
            para.transform.Find("BossRazenroth").localPosition = new Vector3(0, 2.5f, 0);
            return para;
        }

        // ---------------------------------------------------------------- budowa

        /// <summary>
        /// Cialo bossa z dziecmi Animacja/Cialo i Celownik (przed koliderem) i wspolne pola wzoru: nazwa (klucz jezyka),
        /// statystyki, fazy, strzaly (potrojny i pojedynczy, alternatywnie pociski obszarowe na osiem stron), dzwieki, krew,
        /// zwloki, portal.
        /// </summary>
        static T Boss<T>(string nazwa, string klucz, float zycie, float promien) where T : MonoBehaviour
        {
            GameObject boss = Definicje.Obiekt(typeof(T).Name, null, typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(Seeker), typeof(MonsterStatisticController));
            boss.tag = "Boss";
            boss.layer = (int)EPhisycLayer.Potwory;
            Rigidbody2D cialo = boss.GetComponent<Rigidbody2D>();
            cialo.mass = 50;
            boss.GetComponent<CircleCollider2D>().radius = promien;
            GameObject animacja = Definicje.Obiekt("Animacja", boss.transform, typeof(Animator));
            SpriteRenderer render = Warstwa("Cialo", animacja.transform);
            render.sprite = Definicje.Sprite("Grafika/Bossowie/" + nazwa);
            Transform celownik = Definicje.Obiekt("Celownik", boss.transform).transform;
            celownik.localPosition = new Vector3(promien + 0.5f, 0, 0);
            T skrypt = boss.AddComponent<T>();
            if (typeof(T) != typeof(BossRazenroth))
            {
                // waluta bossa i loot bossa; cien Razenrotha nie zostawia ani jednego, ani drugiego
                boss.AddComponent<SpawnBossWalutaOnDestroy>();
                boss.AddComponent<SpawnItemMenager>().TypLotu = ELootTYpe.BossPodstawowy;
            }

            EnemyDefaultStats staty = new EnemyDefaultStats();
            staty.Zycie = new Vector3(zycie, 0, 20000);
            staty.OdstepAtaku = new Vector3(3, 1, 12);
            staty.OdstepAtakuAgresywny = new Vector3(1.5f, 0.5f, 12);
            staty.SzansaNaOddanieCiosu = new Vector3(50, 0, 100);
            BossHpPhase fazy = new BossHpPhase();
            fazy.FazyHp.AddRange(Fazy);
            TypBrudu krew = new TypBrudu { SzansaNaSpawnBrudu = 50, WarstwaBrudu = ESortingLayer.Krew };
            Wspolne(skrypt, new Dictionary<string, object>
            {
                { "NazwaBosa", klucz }, { "Agresywnosc", EAgresywnosc.Agresywny }, { "StartoweStatystyki", staty },
                { "Kontroler", boss.GetComponent<MonsterStatisticController>() }, { "AnimacjaTransform", animacja.transform },
                { "Cialo", cialo }, { "Animacja", animacja.GetComponent<Animator>() }, { "PathSeeker", boss.GetComponent<Seeker>() },
                { "Celownik", celownik }, { "Render", render }, { "Portal", Resources.Load<GameObject>(BossowiePoziomu.PortalNaKolejnyPoziom) },
                { "FazyHP", fazy }, { "UzyjAlternatywnychSkili", true },
                { "SkilePostawowe", new[] {
                    Skile.Skil("Pocisk", EPotworTypAtaku.PociskZwykly, 5, ERodzajAtakuPotwora.Potrujny),
                    Skile.Skil("Pocisk", EPotworTypAtaku.PociskZwykly, 6) } },
                { "SkileAlternatywne", new[] { Skile.Skil("PociskObszarowy", EPotworTypAtaku.PociskSpecjalny, 8, ERodzajAtakuPotwora.OsiemStron) } },
                { "DzwiekiGiniecia", Dzwieki("boss_smierc") }, { "DziwkiGiniecia", Dzwieki("boss_smierc") },
                { "DzwiekiAtaku", Dzwieki("boss_atak") },
                { "DzwiekiiDostania", Dzwieki("boss_dostal") }, { "DziwiekiDostania", Dzwieki("boss_dostal") },
                { "KrewDostania", new[] { krew } }, { "KrewGiniecia", new[] { new TypBrudu { WarstwaBrudu = ESortingLayer.Krew, Skala = 2 } } },
                { "Zwloki", new[] { Definicje.Sprite("Grafika/Bossowie/" + nazwa + "_Zwloki") } },
            });
            return skrypt;
        }

        /// <summary>Pola wzoru bossa po nazwie; pol, ktorych kopia nie ma, nie ustawia.</summary>
        static void Wspolne(MonoBehaviour skrypt, Dictionary<string, object> pola)
        {
            foreach (KeyValuePair<string, object> pole in pola)
            {
                FieldInfo f = skrypt.GetType().GetField(pole.Key);
                if (f != null)
                {
                    f.SetValue(skrypt, pole.Value);
                }
            }
        }

        static SpriteRenderer Warstwa(string nazwa, Transform rodzic)
        {
            SpriteRenderer sprite = Definicje.Obiekt(nazwa, rodzic, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
            sprite.sortingLayerName = LayerHelper.SortLayerToString(ESortingLayer.PotworyChodzace);
            return sprite;
        }

        static AudioClip[] Dzwieki(string nazwa)
        {
            return new[] { Resources.Load<AudioClip>("Dzwieki/" + nazwa) };
        }
    }
}

/*
 * Defines monsters, their attacks and debuffs, elite skills, the monster HP bar and corpses as
 * prefabs built in code, and hooks them into level generation. Zarejestruj first changes the
 * global 2D collision matrix, then registers each builder under a path string. Builders refer to
 * other prefabs only through these path strings, loaded with Prefab, so a registered name must
 * match the strings used by SkilPotwora, Skil, Pocisk and the others. Monster builders share one
 * scaffold (Cialo, Statystyki, Wyglad) and differ in stats and skill lists. DodatkiSceny, handed
 * to PrefabyPoziomu, later patches objects already in the scene: the level generator's secrets,
 * the elite skill base and the blood manager's corpse prefab.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Enemies;
using Itemy;
using Specjalne;
using UnityEngine;
using UnityEngine.UI;

namespace Start
{
    /// <summary>
    /// Potwory poziomu ("Potwory/NAZWA"): strzelajacy Monster (wzory strzalow pojedynczy, potrojny, losowy, 4 i 8 stron),
    /// szaman (pole, bomba, rzucany element i pocisk obszarowy na gracza), scigajacy Monster bijacy z bliska, chodzacy
    /// MonsterChodzacy (cios i rzut co kilka sekund) i herszt (mini-boss sekretow). Ich ataki ("Potwory/Ataki/NAZWA")
    /// bija gracza i kladą na niego swoje debufy ("Potwory/Debufy/NAZWA"). Baza skili elit (EnemySkilsDataBase): aury
    /// (EnemyDebuffStatystyka) i czary na czas (EnemySkilOnTime); pasek zycia "Globalne/PasekHP" i zwloki potworow.
    /// Generator stawia potwory z grupy Potwory, elity z UstawieniaGeneratora, herszta w sekretach (tag miniboss).
    /// </summary>
    public static class PotworyPoziomu
    {
        /// <summary>
        /// Element strips the part before the first slash from these paths to get the map element
        /// name, e.g. "Potwory/Herszt" gives "herszt".
        /// </summary>
        public const string Strzelec = "Potwory/Strzelec";
        public const string Szaman = "Potwory/Szaman";
        public const string Ogar = "Potwory/Ogar";
        public const string Truposz = "Potwory/Truposz";
        public const string Herszt = "Potwory/Herszt";
        public const string PasekHP = "Globalne/PasekHP";

        public static void Zarejestruj()
        {
            // Kolizje runs first because IgnoreLayerCollision changes the project-wide layer
            // matrix before any monster or projectile exists.
            Kolizje();
            Engine.RegisterPrefab(PasekHP, PasekZycia);
            Engine.RegisterPrefab(Strzelec, Strzelajacy);
            Engine.RegisterPrefab(Szaman, Czarujacy);
            Engine.RegisterPrefab(Ogar, Scigajacy);
            Engine.RegisterPrefab(Truposz, Chodzacy);
            Engine.RegisterPrefab(Herszt, MiniBoss);

            // Speed 7, range 9, not a bomb; a hit player gets the Spowolnienie debuf registered
            // below under Potwory/Debufy.
            Atak("Pocisk", () => Pocisk("Pocisk", 7, 9, false, "Spowolnienie"));
            // The area variant is slower (5) and shorter (7), and it is flagged as a bomb, so it
            // hits in a radius and applies Oslabienie.
            Atak("PociskObszarowy", () => Pocisk("PociskObszarowy", 5, 7, true, "Oslabienie"));
            // Poison field: radius 1.3, lives 5 s, hits every 1 s for 4, and lowers energy
            // regeneration by 5 while the player stands in it. Fire: radius 1, 3 s, every 0.5 s
            // for 3, critical damage -25.
            Atak("Trucizna", () => Pole("Trucizna", 1.3f, 5, 1, 4, "Zatrucie", EStatystykaGraczaTyp.RegeneracjaEnergi, -5));
            Atak("Ogien", () => Pole("Ogien", 1, 3, 0.5f, 3, "Poparzenie", EStatystykaGraczaTyp.ObrazeniaKrytyczne, -25));
            Atak("Wybuch", Wybuch);
            Atak("Kamien", Kamien);
            // It uses the same bolt setup as Pocisk, but its own name gives it its own sprite and
            // attack sound path.
            Atak("KamienLecacy", () => Pocisk("KamienLecacy", 7, 9, false, "Spowolnienie"));
            Atak("Uderzenie", () => Efekt("Uderzenie", 0.3f));
            // Debuf arguments are the statistic, its change and the lifetime in seconds: speed -1
            // for 3 s, small projectile range -2 for 4 s.
            Debuf("Spowolnienie", EStatystykaGraczaTyp.Szybkosc, -1, 3);
            Debuf("Oslabienie", EStatystykaGraczaTyp.DystansPociskMaly, -2, 4);

            // Aura values are added to the host monster's statistic: armor +5, speed +1, damage
            // increase +50.
            Engine.RegisterPrefab("Potwory/Elity/AuraPancerza", () => Aura("AuraPancerza", EEnemyStatistic.Pancerz, 5));
            Engine.RegisterPrefab("Potwory/Elity/AuraSzybkosci", () => Aura("AuraSzybkosci", EEnemyStatistic.Predkosc, 1));
            Engine.RegisterPrefab("Potwory/Elity/Szal", () => Aura("Szal", EEnemyStatistic.ZwiekszenieObrazen, 50));
            // Each timed spell spawns an existing prefab; SzalPotworow spawns the Szal aura onto
            // monsters rather than an attack at the player.
            Engine.RegisterPrefab("Potwory/Elity/BombaNaGraczu", () => CzarNaCzas("BombaNaGraczu", ESkilEnemySpawnMode.SpawnujNaPozycjiGracza, "Potwory/Ataki/Wybuch"));
            Engine.RegisterPrefab("Potwory/Elity/TruciznaKoloGracza", () => CzarNaCzas("TruciznaKoloGracza", ESkilEnemySpawnMode.SpawnujLosowoKoloGracza, "Potwory/Ataki/Trucizna"));
            Engine.RegisterPrefab("Potwory/Elity/SzalPotworow", () => CzarNaCzas("SzalPotworow", ESkilEnemySpawnMode.BufynaPotwory, "Potwory/Elity/Szal"));

            foreach (string nazwa in new[] { Strzelec, Szaman, Ogar, Truposz })
            {
                // The loop variable is copied into n, and the builder lambda captures this
                // per-iteration copy.
                string n = nazwa;
                // Only Strzelec's entry carries the Limity function; the other three pass null.
                PrefabyPoziomu.DodajElement(EElementGroup.Potwory, () => Element(n, EElementType.PotworZwykly, ""), n == Strzelec ? (Func<LevelGeneratorElementsInfo>)Limity : null);
            }
            // The herszt is added to the mini-boss group with the miniboss tag, so it does not
            // share the regular monster group.
            PrefabyPoziomu.DodajElement(EElementGroup.MiniBosowie, () => Element(Herszt, EElementType.MiniBoss, "miniboss"));
            Engine.RegisterPrefab("Potwory/Zwloki", Zwloki);
            PrefabyPoziomu.DodajDoSceny(DodatkiSceny);
            // Registering traps and quests from here makes this method the single entry point for
            // all three modules.
            PulapkiPoziomu.Zarejestruj();
            QuestyPoziomu.Zarejestruj();
        }

        static void Atak(string nazwa, Func<GameObject> budowa)
        {
            Engine.RegisterPrefab("Potwory/Ataki/" + nazwa, budowa);
        }

        public static GameObject Prefab(string sciezka)
        {
            // Resources.Load returns null when no asset exists at the path, so a misspelled path
            // produces a null reference instead of an error here.
            return Resources.Load<GameObject>(sciezka);
        }

        /// <summary>Macierz kolizji projektu dla potworow: pociski potworow przelatuja przez potwory i inne pociski, zwloki nie zatrzymuja pociskow.</summary>
        static void Kolizje()
        {
            // Only the listed pairs are changed; every other pair, such as monster projectiles
            // against the player, keeps the project's setting.
            int pociskPotwora = (int)EPhisycLayer.PociskPotwora, zwloki = (int)EPhisycLayer.Zwloki;
            Physics2D.IgnoreLayerCollision(pociskPotwora, (int)EPhisycLayer.Potwory);
            Physics2D.IgnoreLayerCollision(pociskPotwora, pociskPotwora);
            Physics2D.IgnoreLayerCollision(pociskPotwora, (int)EPhisycLayer.PociskGracza);
            Physics2D.IgnoreLayerCollision(pociskPotwora, (int)EPhisycLayer.Itemy);
            Physics2D.IgnoreLayerCollision(pociskPotwora, zwloki);
            Physics2D.IgnoreLayerCollision((int)EPhisycLayer.PociskGracza, zwloki);
        }

        // ---------------------------------------------------------------- generator

        /// <summary>Potwory w pokojach: 1-3 na pokoj (poza startowym), 6-10 na poziom.</summary>
        static LevelGeneratorElementsInfo Limity()
        {
            // Vector2 values serve as ranges: 1 to 3 monsters per room and 6 to 10 per level.
            return new LevelGeneratorElementsInfo
            {
                Nazwa = "Potwory", Grupa = EElementGroup.Potwory, ProcentowaIloscLosowan = 100, SzansaNaWystapienie = 100,
                OgraniczIloscWystapienPokoj = true, IloscWystapienwPokoj = new Vector2(1, 3),
                OgraniczIloscWystapienPoziom = true, IloscWystapienPoziom = new Vector2(6, 10),
            };
        }

        static MapElement Element(string prefab, EElementType typ, string tagi)
        {
            // Example: "Potwory/Strzelec" has its slash at index 7, Substring(8) gives "Strzelec",
            // lowercased to "strzelec". A path without a slash gives IndexOf -1 + 1 = 0, so the
            // whole string is used.
            return PrefabyPoziomu.ElementMapy(prefab.Substring(prefab.IndexOf('/') + 1).ToLower(), prefab, typ, 10, tagi);
        }

        /// <summary>
        /// Dodatek sceny poziomu: sekret z arena mini-bosow dla generatora, baza skili elit w globalnych kontenerach
        /// bazy elementow i zwloki potworow (kawalki z cialem, ktore po 15 s traca fizyke) w BloodMenagerze.
        /// </summary>
        static void DodatkiSceny()
        {
            // The scene needs a LevelGenerator, an ElementsDataBase and a BloodMenager; if one is
            // missing, FindObjectOfType returns null and the member access that follows throws.
            LevelGenerator generator = UnityEngine.Object.FindObjectOfType<LevelGenerator>();
            // Each call appends another mini-boss arena entry with weight 2 to the generator's
            // secret list.
            generator.UstawieniaSekretow.Sekrety.Add(new GeneratorSekretType { TypSekretu = RodzajSekretu.ArenaMiniBosow, Waga = 2 });
            ElementsDataBase baza = UnityEngine.Object.FindObjectOfType<ElementsDataBase>();
            SkileElit(baza.GlobalneKontenery.GetComponent<EnemySkilsDataBase>());
            // The corpse prefab is fetched by the same path under which Zwloki is registered.
            UnityEngine.Object.FindObjectOfType<BloodMenager>().ZwlokiPotwora = Prefab("Potwory/Zwloki");
        }

        /// <summary>Kawalek zwlok: BloodMenager dodaje mu kolider i pcha go cialem; MonsterCorpseRemover zdejmuje fizyke po 15 s.</summary>
        static GameObject Zwloki()
        {
            GameObject zwloki = Definicje.Obiekt("ZwlokiPotwora", null, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(MonsterCorpseRemover));
            // On the Zwloki layer, Kolizje lets both player and monster projectiles pass through
            // corpse pieces.
            zwloki.layer = (int)EPhisycLayer.Zwloki;
            Rigidbody2D cialo = zwloki.GetComponent<Rigidbody2D>();
            // A high drag of 4 with mass 0.5 makes a pushed piece slide briefly and stop.
            cialo.drag = 4;
            cialo.mass = 0.5f;
            return zwloki;
        }

        /// <summary>Elity: kolory szat, ilosci skili, premie statystyk i skile (aury i czary) do losowania.</summary>
        public static void SkileElit(EnemySkilsDataBase skile)
        {
            // Rare elites get a blue tint and very rare elites a gold tint.
            skile.EnemyZadki = new Color(0.4f, 0.6f, 1f);
            skile.EnemyBardzoZadki = new Color(1f, 0.8f, 0.2f);
            // Rare elites draw 1 to 2 skills and very rare elites 2 to 3.
            skile.IloscSkiliZadki = new Vector2(1, 2);
            skile.IloscSkiliBardzozadki = new Vector2(2, 3);
            // Rare bonus: +50 life, +0.3 speed, +2 armor. Very rare: +120, +0.6, +5. Only the
            // first component is set; the min and max offsets are 0.
            skile.StatystykiZadki = Premia(new Vector3(50, 0, 0), new Vector3(0.3f, 0, 0), new Vector3(2, 0, 0));
            skile.StatystykiBardzoZadki = Premia(new Vector3(120, 0, 0), new Vector3(0.6f, 0, 0), new Vector3(5, 0, 0));
            skile.Skile = new List<EnemySkillDataBaseGroup>
            {
                new EnemySkillDataBaseGroup
                {
                    // At most one aura and two spells per elite. Within the spell group the
                    // weights are 4:4:2, so the monster frenzy is the least weighted.
                    Nazwa = "Aury", MaxSkili = 1,
                    Skile = { Skil("AuraPancerza", 5), Skil("AuraSzybkosci", 5) },
                },
                new EnemySkillDataBaseGroup
                {
                    Nazwa = "Czary", MaxSkili = 2,
                    Skile = { Skil("BombaNaGraczu", 4), Skil("TruciznaKoloGracza", 4), Skil("SzalPotworow", 2) },
                },
            };
        }

        static EnemySkillDataBaseCue Skil(string nazwa, int waga)
        {
            // The name must match an Elity path registered in Zarejestruj, or Prefab returns null
            // for Obiekt.
            return new EnemySkillDataBaseCue { Nazwa = nazwa, Obiekt = Prefab("Potwory/Elity/" + nazwa), Waga = waga };
        }

        /// <summary>Premia elity: dodawana do statystyk startowych (wartosc, min, max) zycie, predkosc i pancerz, reszta zero.</summary>
        static EnemyDefaultStats Premia(Vector3 zycie, Vector3 predkosc, Vector3 pancerz)
        {
            EnemyDefaultStats premia = new EnemyDefaultStats();
            // Every other statistic is explicitly zeroed, so adding this bonus changes only life,
            // speed and armor.
            premia.SzansaNaOddanieCiosu = premia.OdstepAtaku = premia.OdstepAtakuAgresywny = Vector3.zero;
            premia.RedukcjaObrazen = premia.ZwiekszenieObrazen = premia.Zamrozenie = premia.Fear = Vector3.zero;
            premia.PlayerFriendly = premia.ZmniejszenieObrazen = Vector3.zero;
            premia.Zycie = zycie;
            premia.Predkosc = predkosc;
            premia.Pancerz = pancerz;
            return premia;
        }

        // ---------------------------------------------------------------- potwory

        /// <summary>
        /// Cialo potwora: korzen z tagiem Potwor na warstwie Potwory (Rigidbody2D, kolider, Seeker, statystyki, loot,
        /// skrypt), dziecko Animacja (Animator) z Cialem (SpriteRenderer) i Celownik przed nim.
        /// </summary>
        static GameObject Cialo(string nazwa, float promien, Type skrypt)
        {
            // The monster script type is passed in, so Monster and MonsterChodzacy share the same
            // body, physics and loot components.
            GameObject potwor = Definicje.Obiekt(nazwa, null, typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(Seeker),
                typeof(MonsterStatisticController), typeof(SpawnItemMenager), skrypt);
            potwor.tag = "Potwor";
            potwor.layer = (int)EPhisycLayer.Potwory;
            potwor.GetComponent<Rigidbody2D>().mass = 2;
            potwor.GetComponent<CircleCollider2D>().radius = promien;
            // Regular loot type by default; MiniBoss overrides it after building.
            potwor.GetComponent<SpawnItemMenager>().TypLotu = ELootTYpe.PotworZwykly;
            GameObject animacja = Definicje.Obiekt("Animacja", potwor.transform, typeof(Animator));
            SpriteRenderer cialo = Definicje.Obiekt("Cialo", animacja.transform, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
            // The body sprite is loaded by monster name, so each monster needs a matching sprite
            // under Grafika/Potwory.
            cialo.sprite = Definicje.Sprite("Grafika/Potwory/" + nazwa);
            cialo.sortingLayerName = LayerHelper.SortLayerToString(ESortingLayer.PotworyChodzace);
            // The aim point sits 0.25 past the collider edge on local x, e.g. radius 0.4 puts it
            // at 0.65.
            Definicje.Obiekt("Celownik", potwor.transform).transform.localPosition = new Vector3(promien + 0.25f, 0, 0);
            return potwor;
        }

        static EnemyDefaultStats Statystyki(float zycie, float predkosc, float pancerz, float oddanie, float odstep, float odstepAgresywny)
        {
            EnemyDefaultStats s = new EnemyDefaultStats();
            // Each Vector3 is (start, min, max): life clamps to 1..20000, speed 0..6, armor
            // 0..1000, counter chance 0..100, and both attack intervals 0.5..12 s.
            s.Zycie = new Vector3(zycie, 1, 20000);
            s.Predkosc = new Vector3(predkosc, 0, 6);
            s.Pancerz = new Vector3(pancerz, 0, 1000);
            s.SzansaNaOddanieCiosu = new Vector3(oddanie, 0, 100);
            s.OdstepAtaku = new Vector3(odstep, 0.5f, 12);
            s.OdstepAtakuAgresywny = new Vector3(odstepAgresywny, 0.5f, 12);
            return s;
        }

        /// <summary>Dzwieki, krew (zestaw 0 BloodMenagera) i zwloki potwora.</summary>
        static void Wyglad(string nazwa, out AudioClip[] giniecie, out AudioClip[] atak, out AudioClip[] dostanie, out TypBrudu[] krewDostania, out TypBrudu[] krewGiniecia, out Sprite[] zwloki)
        {
            giniecie = new[] { Resources.Load<AudioClip>("Dzwieki/potwor_smierc") };
            atak = new[] { Resources.Load<AudioClip>("Dzwieki/potwor_atak") };
            dostanie = new[] { Resources.Load<AudioClip>("Dzwieki/potwor_dostal") };
            // Hits leave blood 30 percent of the time at scale 0.8; death always leaves blood at
            // scale 1.2.
            krewDostania = new[] { new TypBrudu { SzansaNaSpawnBrudu = 30, Skala = 0.8f } };
            krewGiniecia = new[] { new TypBrudu { SzansaNaSpawnBrudu = 100, Skala = 1.2f } };
            // Three corpse sprites per monster, named after it with the suffixes _Zwloki_1 to
            // _Zwloki_3.
            zwloki = new[] { Definicje.Sprite("Grafika/Potwory/" + nazwa + "_Zwloki_1"), Definicje.Sprite("Grafika/Potwory/" + nazwa + "_Zwloki_2"), Definicje.Sprite("Grafika/Potwory/" + nazwa + "_Zwloki_3") };
        }

        static Monster NowyMonster(string nazwa, float promien, EnemyDefaultStats statystyki)
        {
            Monster m = Cialo(nazwa, promien, typeof(Monster)).GetComponent<Monster>();
            m.StartoweStatystyki = statystyki;
            // The out arguments are the Monster's own fields, so Wyglad assigns them directly.
            Wyglad(nazwa, out m.DzwiekiGiniecia, out m.DzwiekiAtaku, out m.DzwiekiiDostania, out m.KrewDostania, out m.KrewGiniecia, out m.Zwloki);
            return m;
        }

        public static MonsterSkil SkilPotwora(string atak, EPotworTypAtaku typ, ERodzajAtakuPotwora rodzaj, EPotworSkilUse uzycie, float obrazenia, int waga)
        {
            return new MonsterSkil
            {
                Spawner = Prefab("Potwory/Ataki/" + atak), TypAtaku = typ, RodzajAtaku = rodzaj, Uzycie = uzycie,
                Obrazenia = obrazenia, ObrazeniaMinimalne = obrazenia / 2, Waga = waga,
                DzwiekAtaku = Resources.Load<AudioClip>("Dzwieki/atak_" + atak),
            };
        }

        static MonsterChozdacySkil Cios(float obrazenia)
        {
            return new MonsterChozdacySkil
            {
                Uzycie = EPotworSkilUse.UzyjNaGraczu, Waga = 10, Obrazenia = obrazenia, Spawner = Prefab("Potwory/Ataki/Uderzenie"),
                DzwiekAtaku = Resources.Load<AudioClip>("Dzwieki/atak_cios"),
            };
        }

        /// <summary>Strzelec: wedruje, budzi sie przy graczu, strzela pociskami pojedynczo i po trzy, czasem w 4, 8 stron i losowo.</summary>
        static GameObject Strzelajacy()
        {
            // Strzelec: 60 life, speed 2, 40 counter chance, attacks every 3.5 s, or every 2.2 s
            // when aggressive.
            Monster m = NowyMonster("Strzelec", 0.4f, Statystyki(60, 2, 0, 40, 3.5f, 2.2f));
            m.Agresywnosc = EAgresywnosc.Agresywny;
            // This switch enables the second skill list below alongside the base one.
            m.UzyjAlternatywnychSkili = true;
            // Single shots have weight 10 and triple shots weight 5.
            m.SkilePostawowe = new[]
            {
                SkilPotwora("Pocisk", EPotworTypAtaku.PociskZwykly, ERodzajAtakuPotwora.Pojedynczy, EPotworSkilUse.UzyjNaCelowniku, 8, 10),
                SkilPotwora("Pocisk", EPotworTypAtaku.PociskZwykly, ERodzajAtakuPotwora.Potrujny, EPotworSkilUse.UzyjNaCelowniku, 6, 5),
            };
            m.SkileAlternatywne = new[]
            {
                SkilPotwora("Pocisk", EPotworTypAtaku.PociskZwykly, ERodzajAtakuPotwora.CzteryStrony, EPotworSkilUse.UzyjNaCelowniku, 6, 5),
                SkilPotwora("Pocisk", EPotworTypAtaku.PociskZwykly, ERodzajAtakuPotwora.OsiemStron, EPotworSkilUse.UzyjNaCelowniku, 5, 3),
                SkilPotwora("Pocisk", EPotworTypAtaku.PociskZwykly, ERodzajAtakuPotwora.LosowyKierunek, EPotworSkilUse.UzyjNaCelowniku, 6, 5),
            };
            return m.gameObject;
        }

        /// <summary>Szaman: glupi (wedruje, nie goni), rzuca na gracza pole trucizny, bombe, kamien i pocisk obszarowy.</summary>
        static GameObject Czarujacy()
        {
            Monster m = NowyMonster("Szaman", 0.4f, Statystyki(50, 1.6f, 0, 60, 4, 3));
            // Glupi aggression wanders without chasing, so the 6-unit shot distance sets how close
            // the player must come.
            m.Agresywnosc = EAgresywnosc.Glupi;
            m.DystansStrzalu = 6;
            m.SkilePostawowe = new[]
            {
                SkilPotwora("Trucizna", EPotworTypAtaku.AoeZwykle, ERodzajAtakuPotwora.Pojedynczy, EPotworSkilUse.UzyjNaGraczu, 4, 10),
                SkilPotwora("Wybuch", EPotworTypAtaku.BombaZwykla, ERodzajAtakuPotwora.Pojedynczy, EPotworSkilUse.UzyjNaGraczu, 12, 10),
                SkilPotwora("Kamien", EPotworTypAtaku.ElementZucany, ERodzajAtakuPotwora.Pojedynczy, EPotworSkilUse.UzyjNaCelowniku, 10, 10),
                SkilPotwora("PociskObszarowy", EPotworTypAtaku.PociskSpecjalny, ERodzajAtakuPotwora.Pojedynczy, EPotworSkilUse.UzyjNaCelowniku, 10, 10),
            };
            return m.gameObject;
        }

        /// <summary>Ogar: Monster scigajacy, biegnie do gracza po sciezce A* i bije z bliska.</summary>
        static GameObject Scigajacy()
        {
            Monster m = NowyMonster("Ogar", 0.35f, Statystyki(45, 3, 0, 20, 3, 1.5f));
            // The chase flag and a 1.2 melee interval make this Monster fight with ChodzacySkile,
            // a single 7-damage blow.
            m.PotworScigajacy = true;
            m.OdstepBiciaZBliska = 1.2f;
            m.ChodzacySkile = new[] { Cios(7) };
            return m.gameObject;
        }

        /// <summary>Truposz: MonsterChodzacy, idzie do gracza i bije z bliska, co 5-10 s rzuca kamieniem.</summary>
        static GameObject Chodzacy()
        {
            // MonsterChodzacy is not a Monster, so Cialo and Wyglad are called directly here
            // instead of through NowyMonster.
            MonsterChodzacy m = Cialo("Truposz", 0.4f, typeof(MonsterChodzacy)).GetComponent<MonsterChodzacy>();
            m.StartoweStatystyki = Statystyki(80, 1.8f, 2, 0, 1.2f, 1.2f);
            // The code sets the ranged attack interval to 3 to 6 s.
            m.OdstepAtakuOdleglosciowego = new Vector2(3, 6);
            Wyglad("Truposz", out m.DzwiekiGiniecia, out m.DzwiekiAtaku, out m.DzwiekiiDostania, out m.KrewDostania, out m.KrewGiniecia, out m.Zwloki);
            m.SkilePostawowe = new[] { Cios(9) };
            m.SkileNaOdlegosc = new[] { SkilPotwora("KamienLecacy", EPotworTypAtaku.PociskZwykly, ERodzajAtakuPotwora.Pojedynczy, EPotworSkilUse.UzyjNaCelowniku, 10, 10) };
            // The thrown stone is used within 8 units; close up it strikes for 9.
            m.DystansSkilaOdleglosciowego = 8;
            return m.gameObject;
        }

        /// <summary>Herszt: duzy strzelec sekretow (mini-boss: zawsze z paskiem zycia).</summary>
        static GameObject MiniBoss()
        {
            Monster m = NowyMonster("Herszt", 0.6f, Statystyki(400, 1.8f, 3, 60, 2.5f, 1.6f));
            m.Agresywnosc = EAgresywnosc.Agresywny;
            // Scale (1, 1.2) sets the mini-boss size on top of its larger 0.6 collider.
            m.Skala = new Vector2(1, 1.2f);
            m.SkilePostawowe = new[]
            {
                SkilPotwora("Pocisk", EPotworTypAtaku.PociskZwykly, ERodzajAtakuPotwora.Potrujny, EPotworSkilUse.UzyjNaCelowniku, 10, 10),
                SkilPotwora("PociskObszarowy", EPotworTypAtaku.PociskSpecjalny, ERodzajAtakuPotwora.OsiemStron, EPotworSkilUse.UzyjNaCelowniku, 8, 5),
                SkilPotwora("Wybuch", EPotworTypAtaku.BombaZwykla, ERodzajAtakuPotwora.Pojedynczy, EPotworSkilUse.UzyjNaGraczu, 15, 5),
            };
            // It overrides the regular loot type set in Cialo and adds a component for mini-boss
            // currency on destroy.
            m.GetComponent<SpawnItemMenager>().TypLotu = ELootTYpe.MiniBosowie;
            m.gameObject.AddComponent<SpawnBossWalutaOnDestroy>().WalutaMiniBosa = true;
            return m.gameObject;
        }

        // ---------------------------------------------------------------- ataki

        static GameObject Obiekt(string nazwa, ESortingLayer warstwa, params Type[] komponenty)
        {
            GameObject obiekt = Definicje.Obiekt(nazwa, null, komponenty);
            SpriteRenderer sprite = obiekt.AddComponent<SpriteRenderer>();
            // The attack sprite is loaded by attack name, like monster bodies in Cialo.
            sprite.sprite = Definicje.Sprite("Grafika/Potwory/" + nazwa);
            sprite.sortingLayerName = LayerHelper.SortLayerToString(warstwa);
            return obiekt;
        }

        /// <summary>Leci swoja predkoscia (cialo kinematyczne) z triggerem na warstwie pociskow potworow.</summary>
        static void Lecacy(GameObject obiekt, float promien)
        {
            obiekt.layer = (int)EPhisycLayer.PociskPotwora;
            // A kinematic body is not pushed by physics, and a trigger collider reports overlaps
            // instead of bouncing.
            obiekt.AddComponent<Rigidbody2D>().isKinematic = true;
            CircleCollider2D kolider = obiekt.AddComponent<CircleCollider2D>();
            kolider.radius = promien;
            kolider.isTrigger = true;
        }

        /// <summary>Pocisk (prosty albo obszarowy: bije w promieniu przy trafieniu i na koncu zasiegu); trafiony gracz dostaje debuf.</summary>
        static GameObject Pocisk(string nazwa, float predkosc, float zasieg, bool bomba, string debuf)
        {
            GameObject pocisk = Obiekt(nazwa, ESortingLayer.PociskiSpele, typeof(MonsterBolt), typeof(PlayerDebuffPuter));
            Lecacy(pocisk, 0.15f);
            MonsterBolt bolt = pocisk.GetComponent<MonsterBolt>();
            bolt.Predkosc = predkosc;
            bolt.ZasiegPocisku = zasieg;
            bolt.PociskBomba = bomba;
            // The 1.5 radius only changes area bolts: the bomb flag makes them hit in this radius
            // on impact and at the end of their range.
            bolt.PromienObrazen = 1.5f;
            // The attack type follows the bomb flag, matching what Szaman and Herszt pass to
            // SkilPotwora for these attacks.
            bolt.TypAtaku = bomba ? EPotworTypAtaku.PociskSpecjalny : EPotworTypAtaku.PociskZwykly;
            // The debuf path must match a name registered by Debuf.
            pocisk.GetComponent<PlayerDebuffPuter>().Debufy = new List<GameObject> { Prefab("Potwory/Debufy/" + debuf) };
            return pocisk;
        }

        /// <summary>Pole na ziemi: co odstep bije gracza w promieniu (obrazenia daje skil potwora albo trudnosc), a gdy w nim stoi - debuf statystyki.</summary>
        static GameObject Pole(string nazwa, float promien, float czas, float odstep, float obrazenia, string debuf, EStatystykaGraczaTyp typ, float wartosc)
        {
            GameObject pole = Obiekt(nazwa, ESortingLayer.EfektyPodGraczem, typeof(MonsterAoe), typeof(DebuffFieldOnPlayer));
            MonsterAoe aoe = pole.GetComponent<MonsterAoe>();
            aoe.PromienObrazen = promien;
            aoe.CzasZycia = czas;
            aoe.OdstepAplikacjiObrazen = odstep;
            // Damage stops when the field's lifetime ends; minimum damage is half, e.g. 4 gives 2.
            aoe.ZakonczBiciePoCzasieZycia = true;
            aoe.Obrazenia = obrazenia;
            aoe.MinimalneObrazenia = obrazenia / 2;
            aoe.DzwiekPojawienia = Resources.Load<AudioClip>("Dzwieki/atak_" + nazwa);
            DebuffFieldOnPlayer pola = pole.GetComponent<DebuffFieldOnPlayer>();
            // The debuff radius matches the damage radius, so standing in the damage area is
            // exactly what applies the statistic change.
            pola.Promien = promien;
            pola.OdstepBufowania = new Licznik(0.25f);
            pola.Debufy = new List<TypDebufu> { new TypDebufu { Opis = debuf, Statystyka = StatystykaGracza(typ, wartosc) } };
            return pole;
        }

        /// <summary>Bomba: wybucha po 1,2 s w promieniu, zostawia ogien.</summary>
        static GameObject Wybuch()
        {
            GameObject bomba = Obiekt("Wybuch", ESortingLayer.EfektyNadGraczem, typeof(MonsterBomb));
            MonsterBomb skrypt = bomba.GetComponent<MonsterBomb>();
            skrypt.AktywacjaObrazen = 1.2f;
            skrypt.PromienObrazen = 1.4f;
            // The fire part spawns at 1.2 s, the same moment damage activates, so flames appear
            // with the blast.
            skrypt.CzesciBomby = new[] { new MosterBombPartSpawner { CzasSpawnu = 1.2f, ObiektSpawnu = Prefab("Potwory/Ataki/Ogien"), KlipDzwiekowy = Resources.Load<AudioClip>("Dzwieki/wybuch") } };
            return bomba;
        }

        /// <summary>Rzucany kamien: leci 3-6 jednostek i rozbija sie w ogien (liczacy obrazenia z trudnosci).</summary>
        static GameObject Kamien()
        {
            GameObject kamien = Obiekt("Kamien", ESortingLayer.PociskiSpeleWysokie, typeof(MonsterElementZucany));
            Lecacy(kamien, 0.2f);
            MonsterElementZucany skrypt = kamien.GetComponent<MonsterElementZucany>();
            // Each throw picks a range of 3 to 6 and a speed of 6 to 9; on landing it spawns the
            // Ogien field.
            skrypt.Zasieg = new Vector2(3, 6);
            skrypt.Predkosc = new Vector2(6, 9);
            skrypt.KalkulujDMGPotwora = true;
            skrypt.ObiektySpawnowane.Add(Prefab("Potwory/Ataki/Ogien"));
            return kamien;
        }

        /// <summary>Efekt (czasteczki), ktory znika, gdy sie skonczy.</summary>
        static GameObject Efekt(string nazwa, float czas)
        {
            GameObject efekt = Obiekt(nazwa, ESortingLayer.EfektyNadGraczem, typeof(ParticleSystem), typeof(DestroyAfterParticlesEnd));
            // Particle duration sets how long the effect lasts before DestroyAfterParticlesEnd
            // removes it.
            efekt.GetComponent<ParticleSystem>().duration = czas;
            return efekt;
        }

        public static TypStatystyki StatystykaGracza(EStatystykaGraczaTyp typ, float wartosc)
        {
            // GetUninitializedObject creates the instance without running any constructor or field
            // initializer, so fields not set below keep their default zero or null.
            TypStatystyki s = (TypStatystyki)RuntimeHelpers.GetUninitializedObject(typeof(TypStatystyki)); // jak z inspektora
            s.Typ = typ;
            s.Rozaj = EstatystykaGraczaRodzaj.BufyAktywne;
            s.Wartosc = wartosc;
            return s;
        }

        public static EnemyTypStatystyki StatystykaPotwora(EEnemyStatistic typ, float wartosc)
        {
            EnemyTypStatystyki s = (EnemyTypStatystyki)RuntimeHelpers.GetUninitializedObject(typeof(EnemyTypStatystyki)); // jak z inspektora
            s.Typ = typ;
            s.Rozaj = EstatystykaGraczaRodzaj.BufyAktywne;
            s.Wartosc = wartosc;
            return s;
        }

        /// <summary>Debuf na graczu (dziecko gracza): trwa tyle, co jego czasteczki.</summary>
        static void Debuf(string nazwa, EStatystykaGraczaTyp typ, float wartosc, float czas)
        {
            Engine.RegisterPrefab("Potwory/Debufy/" + nazwa, () =>
            {
                // Reusing Efekt ties the debuf's lifetime to its particle duration, e.g. 3 s for
                // Spowolnienie.
                GameObject debuf = Efekt(nazwa, czas);
                debuf.AddComponent<PlayerDebuffStatystyka>().Debufy = new List<TypDebufu> { new TypDebufu { Opis = nazwa, Statystyka = StatystykaGracza(typ, wartosc) } };
                return debuf;
            });
        }

        // ---------------------------------------------------------------- elity

        /// <summary>Aura (dziecko potwora): bufuje statystyke rodzica, poki istnieje.</summary>
        static GameObject Aura(string nazwa, EEnemyStatistic typ, float wartosc)
        {
            GameObject aura = Obiekt(nazwa, ESortingLayer.EfektyPodGraczem, typeof(EnemyDebuffStatystyka));
            // The aura holds one statistic bonus for its monster.
            aura.GetComponent<EnemyDebuffStatystyka>().Debufy = new List<EnemyTypStatystyki> { StatystykaPotwora(typ, wartosc) };
            return aura;
        }

        /// <summary>Czar elity co 3-6 s, gdy gracz jest blisko: atak na gracza, kolo gracza albo szal pobliskich potworow.</summary>
        static GameObject CzarNaCzas(string nazwa, ESkilEnemySpawnMode tryb, string prefab)
        {
            GameObject czar = Definicje.Obiekt(nazwa, null, typeof(EnemySkilOnTime));
            EnemySkilOnTime skrypt = czar.GetComponent<EnemySkilOnTime>();
            skrypt.TrybSpawnu = tryb;
            skrypt.Spawners.Add(Prefab(prefab));
            // A spell fires every 3 to 6 s while the player is within 9 units, spawning up to 6
            // away.
            skrypt.LosowyCzasSpawnu = new Vector2(3, 6);
            skrypt.DystansAktywnosci = 9;
            skrypt.DystansSpawnu = 6;
            // Only the frenzy mode clears this flag; attack-spawning modes keep it set.
            skrypt.SkryptPotwora = tryb != ESkilEnemySpawnMode.BufynaPotwory;
            skrypt.DodatkowyDystans = 4;
            skrypt.PromienOdCelu = 1;
            skrypt.DzwiekSpawnu = Resources.Load<AudioClip>("Dzwieki/czar_" + nazwa);
            return czar;
        }

        // ---------------------------------------------------------------- pasek zycia

        /// <summary>Pasek zycia nad potworem (MonsterHpbar na dziecku potwora): kanwa w swiecie z suwakiem 0-100.</summary>
        static GameObject PasekZycia()
        {
            GameObject pasek = Definicje.Obiekt("PasekHP", null, typeof(MonsterHpbar));
            GameObject kanwa = Definicje.Obiekt("Kanwa", pasek.transform, typeof(RectTransform), typeof(Canvas));
            kanwa.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            RectTransform r = (RectTransform)kanwa.transform;
            // On a world-space canvas the size is in world units: 1 wide, 0.12 high, placed 0.7
            // above the monster's origin.
            r.sizeDelta = new Vector2(1, 0.12f);
            r.localPosition = new Vector3(0, 0.7f, 0);
            RectTransform suwak = Kanwa.Pelny("Pasek", kanwa.transform);
            Slider s = suwak.gameObject.AddComponent<Slider>();
            s.minValue = 0;
            s.maxValue = 100;
            // The slider is display-only on a 0 to 100 scale, with red fill.
            s.interactable = false;
            s.targetGraphic = Kanwa.Obraz(suwak, Color.red);
            pasek.GetComponent<MonsterHpbar>().PasekHp = s;
            return pasek;
        }
    }
}

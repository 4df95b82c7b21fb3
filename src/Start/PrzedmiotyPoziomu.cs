/*
 * Defines the game's items and their prefabs in code. Zarejestruj calls the private Item helper
 * once per item. Item registers a factory under "Przedmioty/" + key, records the key in Klucze,
 * and gives PrefabyPoziomu.DodajItem a factory that builds the GameItem each time the database is
 * filled. Prefab factories are put together from small helpers (Obiekt, Stat, Statystyki, Czasowy,
 * Opis) and refer to each other only by Resources paths, such as "Przedmioty/Bomba". Zarejestruj
 * also registers the loot manager and queues DoSceny. DoSceny fills talent and skill assets, item
 * sounds, the tooltip, the slot hover scripts and the talent-button halo.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Enemies;
using GameGUI;
using Itemy;
using LevelGui;
using Pety;
using Specjalne;
using UnityEngine;
using UnityEngine.UI;

namespace Start
{
    /// <summary>
    /// Itemy gry w kontenerach ItemsDataBase poziomu (przez PrefabyPoziomu.DodajItem): po jednym (albo kilka) na kazdy skrypt
    /// itemu i kazdy slot: pociski, mikstura, ksiegi (kazdy skrypt ksiegi), ubrania, pasywne (kazdy skrypt pasywny), pet,
    /// zloto, zycie, energia, klucz i waluta bossa. Prefab itemu: "Przedmioty/KLUCZ"; nazwa i opis: klucze jezyka "i_KLUCZ",
    /// "i_KLUCZ_opis". Do tego zestawy lootu (Globalne/LootMenager), dzialania talentow, dymek itemu pod mysza, dzwieki
    /// podnoszenia i poswiata przycisku talentow.
    /// </summary>
    public static class PrzedmiotyPoziomu
    {
        /// <summary>
        /// Item keys kept as constants. Each is passed to Item below, so its prefab path is
        /// "Przedmioty/" + key, for example "Przedmioty/Zloto_1_n".
        /// </summary>
        public const string Zloto = "Zloto_1_n";
        public const string Zycie = "Zycie_1_n";
        public const string Energia = "Energia_1_n";
        public const string Klucz = "Klucz_1_n";
        public const string BossWaluta = "Boss_Waluta_1_n";
        public const string KapliczkaSily = "Kapliczka_Sily_1_n";

        /// <summary>Klucze wszystkich itemow (jezyk: "i_KLUCZ", "i_KLUCZ_opis").</summary>
        public static readonly List<string> Klucze = new List<string>();

        public static void Zarejestruj()
        {
            // Helper prefabs with no item entry come first: bomb, curse, healing, immunity, skull
            // and haste. Other factories load them by these exact paths, so renaming a path means
            // changing every Resources.Load that uses it.
            Engine.RegisterPrefab(LootMenager.LOOT_MENAGER_PREFAB_PATCH, Loot);
            Engine.RegisterPrefab("Przedmioty/Bomba", () => Bomba("Bomba", 30, 1.5f));
            Engine.RegisterPrefab("Przedmioty/Klatwa", Klatwa);
            Engine.RegisterPrefab("Przedmioty/Leczenie", () => Leczenie("Leczenie", 5));
            // Immunity gets a particle duration of 3 and haste one of 5. Both are BufyCzasowe
            // stats wrapped by Czasowy.
            Engine.RegisterPrefab("Przedmioty/Odpornosc", () => Czasowy(Statystyki("Odpornosc", Stat(EStatystykaGraczaTyp.Immune, 1, EstatystykaGraczaRodzaj.BufyCzasowe)), 3));
            Engine.RegisterPrefab("Przedmioty/Czaszka", Czaszka);
            Engine.RegisterPrefab("Przedmioty/Pospiech", () => Czasowy(Statystyki("Pospiech", Stat(EStatystykaGraczaTyp.Szybkosc, 1, EstatystykaGraczaRodzaj.BufyCzasowe)), 5));

            // pociski (PlayerControler strzela ObiektemItemu; koszt i odnowienie z itemu)
            Item(EItemGroup.Pocisk, "Pocisk_Maly_Ognisty_1_n", EItemType.Pocisk, ERodzajItemu.MalyPocisk, () => Pocisk("PociskMalyOgnisty", ETYpPOcisku.PociskMaly, 6, 30, 11), coldown: 0.4f);
            // The fiery small bullet has a 0.4 cooldown and no cost; the fiery big bullet costs 40
            // with no cooldown. Range, damage and speed are 6, 30, 11 and 8, 90, 9.
            Item(EItemGroup.PociskSpecjalny, "Pocisk_Duzy_Ognisty_1_n", EItemType.PociskSpecjalny, ERodzajItemu.DuzyPocisk, () => Pocisk("PociskDuzyOgnisty", ETYpPOcisku.PociskDuzy, 8, 90, 9), koszt: 40);

            // mikstura (Drink): odpornosc na 8 s, z bufem na pasku
            Item(EItemGroup.UzywanePrzyKliknieciu, "Mikstura_Odpornosci_1_n", EItemType.UzywanePrzyKliknieciu, ERodzajItemu.ZuzywalnyPrzyKliknieciu,
                () => Czasowy(Statystyki("Mikstura_Odpornosci", Stat(EStatystykaGraczaTyp.Immune, 1, EstatystykaGraczaRodzaj.BufyCzasowe)), 8));

            // ksiegi (Book): kazdy skrypt ksiegi, z odnowieniem
            Item(EItemGroup.UzywanePrzyKliknieciuZCD, "Ksiega_Voodoo_1_n", EItemType.UzywanePrzyKliknieciuZCD, ERodzajItemu.ZuzywalnyZCD, KsiegaVoodoo, coldown: 10);
            // Book cooldowns: Voodoo 10, ring 8, bombs 10, Armagedon 20, shield 20, curse 15. Only
            // Armagedon is Zadki.
            Item(EItemGroup.UzywanePrzyKliknieciuZCD, "Ksiega_Pierscienia_1_n", EItemType.UzywanePrzyKliknieciuZCD, ERodzajItemu.ZuzywalnyZCD, KsiegaPierscienia, coldown: 8);
            Item(EItemGroup.UzywanePrzyKliknieciuZCD, "Ksiega_Bomb_1_n", EItemType.UzywanePrzyKliknieciuZCD, ERodzajItemu.ZuzywalnyZCD, KsiegaBomb, coldown: 10);
            Item(EItemGroup.UzywanePrzyKliknieciuZCD, "Ksiega_Armagedonu_1_n", EItemType.UzywanePrzyKliknieciuZCD, ERodzajItemu.ZuzywalnyZCD, KsiegaArmagedonu, coldown: 20, rarity: EItemRarity.Zadki);
            Item(EItemGroup.UzywanePrzyKliknieciuZCD, "Ksiega_Tarczy_1_n", EItemType.UzywanePrzyKliknieciuZCD, ERodzajItemu.ZuzywalnyZCD, KsiegaTarczy, coldown: 20);
            Item(EItemGroup.UzywanePrzyKliknieciuZCD, "Ksiega_Klatwy_1_n", EItemType.UzywanePrzyKliknieciuZCD, ERodzajItemu.ZuzywalnyZCD, KsiegaKlatwy, coldown: 15);

            // ubrania: kazdy slot, statystyki gdy zalozone
            Item(EItemGroup.Buty, "Buty_Wedrowca_1_n", EItemType.Buty, ERodzajItemu.Buty,
                () => Opis(Statystyki("Buty_Wedrowca", Stat(EStatystykaGraczaTyp.Szybkosc, 0.5f)), ETooltipStatystka.Szybkosc, "+0.5"));
            // The tooltip text is a literal separate from the stat value, so the two must be
            // changed together. Buty_Biegacza shows "+1" for speed 1.
            Item(EItemGroup.Buty, "Buty_Biegacza_1_n", EItemType.Buty, ERodzajItemu.Buty,
                () => Opis(Statystyki("Buty_Biegacza", Stat(EStatystykaGraczaTyp.Szybkosc, 1)), ETooltipStatystka.Szybkosc, "+1"), rarity: EItemRarity.Zadki);
            Item(EItemGroup.Peleryna, "Peleryna_Cienia_1_n", EItemType.Peleryna, ERodzajItemu.Peleryna,
                () => Opis(Statystyki("Peleryna_Cienia", Stat(EStatystykaGraczaTyp.SzansaNaUnik, 10)), ETooltipStatystka.SzansaNaUnik, "+10%"));
            Item(EItemGroup.Rece, "Zbroja_Skorzana_1_n", EItemType.Rece, ERodzajItemu.Zbroja,
                () => Opis(Statystyki("Zbroja_Skorzana", Stat(EStatystykaGraczaTyp.Pancerz, 3)), ETooltipStatystka.Pancerz, "+3"));
            Item(EItemGroup.Glowa, "Kaptur_Maga_1_n", EItemType.Glowa, ERodzajItemu.Glowa,
                () => Opis(Statystyki("Kaptur_Maga", Stat(EStatystykaGraczaTyp.Energia, 50)), ETooltipStatystka.Energia, "+50"));

            // pasywne: kazdy skrypt pasywny
            Item(EItemGroup.Pasywne, "Amulet_Kupca_1_n", EItemType.Pasywne, ERodzajItemu.Amulet,
                () => Opis(Statystyki("Amulet_Kupca", Stat(EStatystykaGraczaTyp.RedukcjaKosztuKupna, 20)), ETooltipStatystka.RedukcjaKosztuKupna, "20%"));
            // Talizman_Szczescia has two stats and no Opis call, so its object has no
            // ItemTooltipInfo.
            Item(EItemGroup.Pasywne, "Talizman_Szczescia_1_n", EItemType.Pasywne, ERodzajItemu.Amulet,
                () => Statystyki("Talizman_Szczescia", Stat(EStatystykaGraczaTyp.MagicFind, 50), Stat(EStatystykaGraczaTyp.SzansaNaItemZadki, 10)), rarity: EItemRarity.Zadki);
            Item(EItemGroup.Pasywne, "Pierscien_Klatwy_1_n", EItemType.Pasywne, ERodzajItemu.Pierscien, PierscienKlatwy);
            Item(EItemGroup.Pasywne, "Tarcza_Odwetu_1_n", EItemType.Pasywne, ERodzajItemu.Pancerz, TarczaOdwetu);
            Item(EItemGroup.Pasywne, "Amulet_Ognioodporny_1_n", EItemType.Pasywne, ERodzajItemu.Amulet, () => Obiekt("Amulet_Ognioodporny", typeof(ItemImmuneNaWybuchajace)));
            Item(EItemGroup.Pasywne, "Pierscien_Meteorow_1_n", EItemType.Pasywne, ERodzajItemu.Pierscien, PierscienMeteorow);
            Item(EItemGroup.Pasywne, "Lustro_Odbicia_1_n", EItemType.Pasywne, ERodzajItemu.Kamien, () => Obiekt("Lustro_Odbicia", typeof(ItemOdbiciePociskuPrzyDostaniu)));
            Item(EItemGroup.Pasywne, "Rozdzka_Potrojna_1_n", EItemType.Pasywne, ERodzajItemu.Kamien, () => Obiekt("Rozdzka_Potrojna", typeof(ItemPotrujnyStrzal)));
            Item(EItemGroup.Pasywne, "Czaszka_Zniwiarza_1_n", EItemType.Pasywne, ERodzajItemu.Kamien, CzaszkaZniwiarza);
            Item(EItemGroup.Pasywne, "Klepsydra_1_n", EItemType.Pasywne, ERodzajItemu.Kamien, () => Obiekt("Klepsydra", typeof(ItemSpwolnieniePociskow)));
            // Pioro_Feniksa is the only BardzoZadki item and the only one with raz set, which is
            // stored as LosowanyRaz.
            Item(EItemGroup.Pasywne, "Pioro_Feniksa_1_n", EItemType.Pasywne, ERodzajItemu.Amulet, PioroFeniksa, rarity: EItemRarity.BardzoZadki, raz: true);
            Item(EItemGroup.Pasywne, "Kostur_Mocy_1_n", EItemType.Pasywne, ERodzajItemu.Kamien, () => Obiekt("Kostur_Mocy", typeof(ItemZwiekszDMGPocisku)));
            Item(EItemGroup.Pasywne, "Serce_Trolla_1_n", EItemType.Pasywne, ERodzajItemu.Kamien, SerceTrolla);
            Item(EItemGroup.Pasywne, "Sakwa_Poszukiwacza_1_n", EItemType.Pasywne, ERodzajItemu.Kamien, SakwaPoszukiwacza);

            // pet: lata za graczem i co kilka sekund go leczy
            Item(EItemGroup.Pet, "Pet_Wrozka_1_n", EItemType.Pet, ERodzajItemu.Pet, Wrozka);

            // zuzywane przy podniesieniu: skrypt prefabu dziala na starcie
            Item(EItemGroup.Podstawowa, Zloto, EItemType.ZuzywajacySiePrzyWzieciu, ERodzajItemu.Zloto, () => ZlotoPrefab("Zloto", 5, Vector2.zero), waga: 10, okno: false);
            // Sakwa_Zlota has a fixed amount of 0 and a random range of (15, 31); plain gold has a
            // fixed 5 and no range.
            Item(EItemGroup.Podstawowa, "Sakwa_Zlota_1_n", EItemType.ZuzywajacySiePrzyWzieciu, ERodzajItemu.Zloto, () => ZlotoPrefab("Sakwa_Zlota", 0, new Vector2(15, 31)), waga: 2, okno: false, rarity: EItemRarity.Zadki);
            Item(EItemGroup.Podstawowa, Klucz, EItemType.ZuzywajacySiePrzyWzieciu, ERodzajItemu.Niezidentyfikowany, KluczPrefab, waga: 2, okno: false);
            Item(EItemGroup.ZuzywajacySiePrzyWzieciu, Energia, EItemType.ZuzywajacySiePrzyWzieciu, ERodzajItemu.Energia, EnergiaPrefab, waga: 5, okno: false);
            Item(EItemGroup.Zycie, Zycie, EItemType.ZuzywajacySiePrzyWzieciu, ERodzajItemu.Zycie, () => Leczenie("Zycie", 25), waga: 5, okno: false);
            Item(EItemGroup.Zycie, "Zycie_Duze_1_n", EItemType.ZuzywajacySiePrzyWzieciu, ERodzajItemu.Zycie, ZycieDuze, okno: false, rarity: EItemRarity.Zadki);
            Item(EItemGroup.Specjalne, BossWaluta, EItemType.ZuzywajacySiePrzyWzieciu, ERodzajItemu.BossWaluta, BossWalutaPrefab, okno: false);
            // buf kapliczki: raz, do konca poziomu
            Item(EItemGroup.Specjalne, KapliczkaSily, EItemType.ZuzywajacySiePrzyWzieciu, ERodzajItemu.Niezidentyfikowany, KapliczkaSilyPrefab, okno: false);

            // DoSceny is queued, not run here; PrefabyPoziomu.DodatkiPoziomu calls it along with
            // the other scene extras.
            PrefabyPoziomu.DodajDoSceny(DoSceny);
            MiejscaItemow.Zarejestruj();
        }

        /// <summary>Item gry: prefab "Przedmioty/KLUCZ" i wpis w kontenerze grupy (nowy GameItem przy kazdym poziomie).</summary>
        static void Item(EItemGroup grupa, string klucz, EItemType typ, ERodzajItemu rodzaj, Func<GameObject> prefab, float coldown = 0, float koszt = 0,
            int waga = 1, EItemRarity rarity = EItemRarity.Normalny, bool raz = false, bool okno = true)
        {
            // Key "Klepsydra_1_n" registers the prefab at "Przedmioty/Klepsydra_1_n", while the
            // object inside takes the name the factory gives it, here "Klepsydra".
            string sciezka = "Przedmioty/" + klucz;
            Engine.RegisterPrefab(sciezka, prefab);
            // Klucze only grows. One run of Zarejestruj adds each key once, and a second run would
            // add every key again.
            Klucze.Add(klucz);
            // The lambda captures the arguments. Each call loads the prefab from sciezka, builds a
            // new GameItem, and overwrites the weight 1 that PrefabyPoziomu.Item sets, plus
            // rarity, raz and okno, with this item's values.
            PrefabyPoziomu.DodajItem(grupa, () =>
            {
                GameItem item = PrefabyPoziomu.Item(klucz, typ, rodzaj, Resources.Load<GameObject>(sciezka), coldown, koszt);
                item.Waga = waga;
                // Rarity decides which list of the group container gets the item when
                // PrefabyPoziomu.Itemy fills the database.
                item.Rarity = rarity;
                item.LosowanyRaz = raz;
                item.WyswietlajOknoPodniesieniaItemu = okno;
                return item;
            });
        }

        // ---------------------------------------------------------------- pomocnicy prefabow

        static GameObject Obiekt(string nazwa, params Type[] skrypty)
        {
            return Definicje.Obiekt(nazwa, null, skrypty);
        }

        /// <summary>Statystyka jak w inspektorze (TypStatystyki ma tylko konstruktor kopiujacy).</summary>
        public static TypStatystyki Stat(EStatystykaGraczaTyp typ, float wartosc, EstatystykaGraczaRodzaj rodzaj = EstatystykaGraczaRodzaj.BufyAktywne)
        {
            // GetUninitializedObject skips every constructor and field initializer. All other
            // fields of TypStatystyki stay at their zero or null defaults; only Typ, Wartosc and
            // Rozaj get values.
            TypStatystyki stat = (TypStatystyki)RuntimeHelpers.GetUninitializedObject(typeof(TypStatystyki));
            stat.Typ = typ;
            stat.Wartosc = wartosc;
            stat.Rozaj = rodzaj;
            return stat;
        }

        static GameObject Statystyki(string nazwa, params TypStatystyki[] statystyki)
        {
            // The stats array is stored as passed, so Talizman_Szczescia's two Stat calls become
            // one two-element array.
            GameObject obiekt = Obiekt(nazwa, typeof(ItemStatystyka));
            obiekt.GetComponent<ItemStatystyka>().Statystyka = statystyki;
            return obiekt;
        }

        /// <summary>Obiekt na czas: czasteczki bez petli trwaja tyle sekund, potem PlayerImmune niszczy obiekt.</summary>
        static GameObject Czasowy(GameObject obiekt, float sekundy)
        {
            // The particle system gets a fixed length and no looping, with PlayerImmune added
            // beside it. Mikstura_Odpornosci passes 8, while Pospiech and Klatwa pass 5.
            ParticleSystem czasteczki = obiekt.AddComponent<ParticleSystem>();
            czasteczki.duration = sekundy;
            czasteczki.loop = false;
            obiekt.AddComponent<PlayerImmune>();
            return obiekt;
        }

        /// <summary>Statystyka w dymku itemu.</summary>
        static GameObject Opis(GameObject obiekt, ETooltipStatystka statystyka, string wartosc)
        {
            // Each call adds a new ItemTooltipInfo component. Every item here calls Opis at most
            // once, so each component holds one entry.
            obiekt.AddComponent<ItemTooltipInfo>().Statystyki.Add(new ItemTooltipInfoCue { Statystyka = statystyka, Wartosc = wartosc });
            return obiekt;
        }

        static Sprite Ikona(string nazwa)
        {
            // Icons follow the item rule "Itemy/" + key, for example "Itemy/Tarcza_Odwetu_1_n".
            return Definicje.Sprite("Itemy/" + nazwa);
        }

        static GameObject Pocisk(string nazwa, ETYpPOcisku typ, float zasieg, float obrazenia, float predkosc)
        {
            GameObject pocisk = Obiekt(nazwa, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(PlayerBoolt));
            pocisk.tag = "PociskGracza";
            pocisk.layer = (int)EPhisycLayer.PociskGracza;
            SpriteRenderer sprite = pocisk.GetComponent<SpriteRenderer>();
            sprite.sprite = Definicje.Sprite("Pociski/" + nazwa);
            sprite.sortingLayerName = LayerHelper.SortLayerToString(ESortingLayer.PociskiSpele);
            pocisk.GetComponent<Rigidbody2D>().isKinematic = true;
            CircleCollider2D kolider = pocisk.GetComponent<CircleCollider2D>();
            // The radius follows the bullet type: 0.15 for PociskMaly and 0.3 for any other type,
            // the same radii as the starter bullets in PrefabyPoziomu.
            kolider.radius = typ == ETYpPOcisku.PociskMaly ? 0.15f : 0.3f;
            kolider.isTrigger = true;
            PlayerBoolt skrypt = pocisk.GetComponent<PlayerBoolt>();
            skrypt.TypPocisku = typ;
            skrypt.ZasiegPocisku = zasieg;
            skrypt.Obrazenia = obrazenia;
            skrypt.Predkosc = predkosc;
            // The sound is found by the prefab name, for example "Dzwieki/PociskMalyOgnisty".
            skrypt.DzwiekWystrzalu = new[] { Resources.Load<AudioClip>("Dzwieki/" + nazwa) };
            return pocisk;
        }

        /// <summary>Wybuch gracza: obrazenia w promieniu po pol sekundzie, potem znika.</summary>
        static GameObject Bomba(string nazwa, float obrazenia, float promien)
        {
            PlayerAoe aoe = Obiekt(nazwa, typeof(PlayerAoe)).GetComponent<PlayerAoe>();
            aoe.Obrazenia = obrazenia;
            // Minimum damage is half the full damage, so the bomb registered with 30 gets 15.
            aoe.MinimalneObrazenia = obrazenia / 2;
            aoe.PromienObrazen = promien;
            // The 0.5 damage interval and the 0.6 lifetime are the same for every bomb built here.
            aoe.OdstepAplikacjiObrazen = 0.5f;
            aoe.CzasZycia = 0.6f;
            aoe.DzwiekPojawienia = Resources.Load<AudioClip>("Dzwieki/wybuch");
            return aoe.gameObject;
        }

        /// <summary>Klatwa na potworze: wolniejszy o polowe na 5 s.</summary>
        static GameObject Klatwa()
        {
            // Czasowy also gives the curse object a particle duration of 5 and a PlayerImmune
            // component.
            GameObject klatwa = Czasowy(Obiekt("Klatwa", typeof(EnemyDebuffStatystyka)), 5);
            // The debuff is created without a constructor, as in Stat, so only Typ, Rozaj and
            // Wartosc hold values; -50 applies to Predkosc.
            EnemyTypStatystyki debuf = (EnemyTypStatystyki)RuntimeHelpers.GetUninitializedObject(typeof(EnemyTypStatystyki));
            debuf.Typ = EEnemyStatistic.Predkosc;
            debuf.Rozaj = EstatystykaGraczaRodzaj.BufyAktywne;
            debuf.Wartosc = -50;
            klatwa.GetComponent<EnemyDebuffStatystyka>().Debufy = new List<EnemyTypStatystyki> { debuf };
            return klatwa;
        }

        /// <summary>Czaszka skila szkieletora: leci do losowego potwora w poblizu i bije go przy zderzeniu.</summary>
        static GameObject Czaszka()
        {
            GameObject czaszka = Obiekt("Czaszka", typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(KosciotrupSkilCzaszka));
            czaszka.layer = (int)EPhisycLayer.PociskGracza;
            czaszka.GetComponent<SpriteRenderer>().sprite = Definicje.Sprite("Pociski/Czaszka");
            czaszka.GetComponent<Rigidbody2D>().isKinematic = true;
            czaszka.GetComponent<CircleCollider2D>().radius = 0.25f;
            czaszka.GetComponent<CircleCollider2D>().isTrigger = true;
            // The skull's CzasZycia is a new Licznik built from 4. The skull uses the
            // player-bullet layer and a 0.25 trigger collider, but gets no tag.
            czaszka.GetComponent<KosciotrupSkilCzaszka>().CzasZycia = new Licznik(4);
            return czaszka;
        }

        static GameObject Leczenie(string nazwa, int wartosc)
        {
            Itemy.Zycie zycie = Obiekt(nazwa, typeof(Itemy.Zycie)).GetComponent<Itemy.Zycie>();
            zycie.Wartosc = wartosc;
            // Healing text uses language key "s_zycie" in the Leczenie color; SerceTrolla builds
            // the same message.
            zycie.Komunikat = new KomunikatGUI("s_zycie", 1, EGuiColorTextCue.Leczenie);
            return zycie.gameObject;
        }

        // ---------------------------------------------------------------- ksiegi

        static GameObject KsiegaVoodoo()
        {
            LalkaVoodo lalka = Obiekt("Ksiega_Voodoo", typeof(LalkaVoodo)).GetComponent<LalkaVoodo>();
            // Voodoo values: ObrazeniaProcentowe 50 and Zasieg 5.4.
            lalka.ObrazeniaProcentowe = 50;
            lalka.Zasieg = 5.4f;
            lalka.DzwieKlontfy = Resources.Load<AudioClip>("Dzwieki/voodoo");
            return lalka.gameObject;
        }

        static GameObject KsiegaPierscienia()
        {
            KsiegaNowy ksiega = Obiekt("Ksiega_Pierscienia", typeof(KsiegaNowy)).GetComponent<KsiegaNowy>();
            // The ring book is set to 12 small bullets.
            ksiega.PociskMaly = true;
            ksiega.Ilosc = 12;
            return ksiega.gameObject;
        }

        static GameObject KsiegaBomb()
        {
            SpawnujNaWroguBombe ksiega = Obiekt("Ksiega_Bomb", typeof(SpawnujNaWroguBombe)).GetComponent<SpawnujNaWroguBombe>();
            // WieleBombWDystansie with Dystans 4, MinimalnyDystans 1 and IloscSpawnow 4, using the
            // bomb prefab as the only spawned object.
            ksiega.RodzajSpawnowania = ETypSpawnowaniaBomby.WieleBombWDystansie;
            ksiega.Dystans = 4;
            ksiega.MinimalnyDystans = 1;
            ksiega.IloscSpawnow = 4;
            ksiega.ObiektySpawnowane = new[] { Resources.Load<GameObject>("Przedmioty/Bomba") };
            return ksiega.gameObject;
        }

        static GameObject KsiegaArmagedonu()
        {
            KsiegaArmagedon ksiega = Obiekt("Ksiega_Armagedonu", typeof(KsiegaArmagedon)).GetComponent<KsiegaArmagedon>();
            ksiega.Spawners.Add(Resources.Load<GameObject>("Przedmioty/Bomba"));
            // Armagedon spreads spawns over -4 to 4 on both axes, with at most 6 spawns.
            ksiega.OsX = new Vector2(-4, 4);
            ksiega.OsY = new Vector2(-4, 4);
            ksiega.MaxSpawnow = 6;
            return ksiega.gameObject;
        }

        static GameObject KsiegaTarczy()
        {
            // A timed Pancerz of 10 plus KsiegaBufOnPlayer lasting 10. The icon and both tooltip
            // keys repeat the item key, so renaming the item means changing these three strings
            // and its Item call together.
            GameObject ksiega = Statystyki("Ksiega_Tarczy", Stat(EStatystykaGraczaTyp.Pancerz, 10, EstatystykaGraczaRodzaj.BufyCzasowe));
            KsiegaBufOnPlayer buf = ksiega.AddComponent<KsiegaBufOnPlayer>();
            buf.Ikona = Ikona("Ksiega_Tarczy_1_n");
            buf.TooltipTytol = "i_Ksiega_Tarczy_1_n";
            buf.TooltipOpis = "i_Ksiega_Tarczy_1_n_opis";
            buf.CzasTrwania = 10;
            return ksiega;
        }

        static GameObject KsiegaKlatwy()
        {
            KsziegaDebufOnMonster ksiega = Obiekt("Ksiega_Klatwy", typeof(KsziegaDebufOnMonster)).GetComponent<KsziegaDebufOnMonster>();
            ksiega.Spawners.Add(Resources.Load<GameObject>("Przedmioty/Klatwa"));
            // The curse book uses radius 9 and spawns the Klatwa prefab.
            ksiega.Promien = 9;
            return ksiega.gameObject;
        }

        // ---------------------------------------------------------------- pasywne

        static GameObject PierscienKlatwy()
        {
            GameObject pierscien = Obiekt("Pierscien_Klatwy", typeof(ItemBuffOnMonsterHit), typeof(MonsterDebuffPuter));
            // Debuff chance on monster hits is 10, and the Klatwa prefab is the only debuff.
            pierscien.GetComponent<ItemBuffOnMonsterHit>().SzansaNaDebufa = 10;
            pierscien.GetComponent<MonsterDebuffPuter>().Debufy = new List<GameObject> { Resources.Load<GameObject>("Przedmioty/Klatwa") };
            return pierscien;
        }

        static GameObject TarczaOdwetu()
        {
            ItemBuffOnPlayerTakeDmage tarcza = Obiekt("Tarcza_Odwetu", typeof(ItemBuffOnPlayerTakeDmage)).GetComponent<ItemBuffOnPlayerTakeDmage>();
            // A 15 chance to apply the immunity prefab, whose particle duration is 3, when the
            // player takes damage.
            tarcza.SzansaNaTalent = 15;
            tarcza.Talent = Resources.Load<GameObject>("Przedmioty/Odpornosc");
            tarcza.Ikona = Ikona("Tarcza_Odwetu_1_n");
            tarcza.TooltipTytol = "i_Tarcza_Odwetu_1_n";
            tarcza.TooltipOpis = "i_Tarcza_Odwetu_1_n_opis";
            return tarcza.gameObject;
        }

        static GameObject PierscienMeteorow()
        {
            ItemMetorytDookola pierscien = Obiekt("Pierscien_Meteorow", typeof(ItemMetorytDookola)).GetComponent<ItemMetorytDookola>();
            pierscien.Skile.Add(Resources.Load<GameObject>("Przedmioty/Bomba"));
            return pierscien.gameObject;
        }

        static GameObject CzaszkaZniwiarza()
        {
            ItemSpawnOnEvent czaszka = Obiekt("Czaszka_Zniwiarza", typeof(ItemSpawnOnEvent)).GetComponent<ItemSpawnOnEvent>();
            // On Event_OnEnemyDead the bomb prefab is spawned.
            czaszka.Event = EObiectEventTYpe.Event_OnEnemyDead;
            czaszka.ElementSpawnowany = Resources.Load<GameObject>("Przedmioty/Bomba");
            return czaszka.gameObject;
        }

        static GameObject PioroFeniksa()
        {
            GameObject pioro = Obiekt("Pioro_Feniksa", typeof(ItemWskrzeszenie), typeof(ItemBuffShower));
            // The feather pairs ItemWskrzeszenie with ItemBuffShower, whose icon and tooltip keys
            // come from the item key.
            ItemBuffShower buf = pioro.GetComponent<ItemBuffShower>();
            buf.Ikona = Ikona("Pioro_Feniksa_1_n");
            buf.Tytol = "i_Pioro_Feniksa_1_n";
            buf.Opis = "i_Pioro_Feniksa_1_n_opis";
            return pioro;
        }

        static GameObject SerceTrolla()
        {
            RegeneracjaZycia serce = Obiekt("Serce_Trolla", typeof(RegeneracjaZycia)).GetComponent<RegeneracjaZycia>();
            // Constant regeneration of 2 life at an interval of 5, shown with the "s_zycie"
            // message.
            serce.RodzajRegeneracji = ETypRegeneracjiZycia.StalaRegeneracja;
            serce.OdstepRegeneracji = 5;
            serce.IloscRegenerowanegoZycia = 2;
            serce.Komunikat = new KomunikatGUI("s_zycie", 1, EGuiColorTextCue.Leczenie);
            return serce.gameObject;
        }

        static GameObject SakwaPoszukiwacza()
        {
            IntemOnMonsterHit sakwa = Obiekt("Sakwa_Poszukiwacza", typeof(IntemOnMonsterHit)).GetComponent<IntemOnMonsterHit>();
            // One roll from EItemyLosowane.Podstawowa with SznasaNaWypadniecie 3. The rarity
            // factors are left as the type sets them, since Los is not used here.
            sakwa.Itemy = new[] { new ItemsGeneratorType { Grupa = EItemyLosowane.Podstawowa, SznasaNaWypadniecie = 3 } };
            return sakwa.gameObject;
        }

        static GameObject Wrozka()
        {
            GameObject wrozka = Obiekt("Pet_Wrozka", typeof(SpriteRenderer), typeof(Animator), typeof(PetController), typeof(PetSimpleBuffer));
            wrozka.GetComponent<SpriteRenderer>().sprite = Definicje.Sprite("Pety/Wrozka");
            // The pet draws on EfektyNadGraczem. The controller gets the Animator on the same
            // object.
            wrozka.GetComponent<SpriteRenderer>().sortingLayerName = LayerHelper.SortLayerToString(ESortingLayer.EfektyNadGraczem);
            PetController kontroler = wrozka.GetComponent<PetController>();
            kontroler.Animacja = wrozka.GetComponent<Animator>();
            PetSimpleBuffer buffer = wrozka.GetComponent<PetSimpleBuffer>();
            // The buffer gets the controller and the Leczenie prefab, which heals 5, and targets
            // the player.
            buffer.Kontroler = kontroler;
            buffer.BuffPlayer = true;
            buffer.Buff = Resources.Load<GameObject>("Przedmioty/Leczenie");
            return wrozka;
        }

        // ---------------------------------------------------------------- zuzywane przy podniesieniu

        static GameObject ZlotoPrefab(string nazwa, int ilosc, Vector2 losowo)
        {
            Itemy.Zloto zloto = Obiekt(nazwa, typeof(Itemy.Zloto)).GetComponent<Itemy.Zloto>();
            zloto.IloscZlota = ilosc;
            // Random generation is on only for a non-zero range. ("Zloto", 5, zero) uses the fixed
            // 5, and ("Sakwa_Zlota", 0, (15, 31)) uses the range. Wartosc always receives the
            // range, zero included.
            zloto.GenerujLosowaWartosc = losowo != Vector2.zero;
            zloto.Wartosc = losowo;
            zloto.Komunikat = new KomunikatGUI("s_zloto", 1, EGuiColorTextCue.Zloto);
            return zloto.gameObject;
        }

        static GameObject KluczPrefab()
        {
            Itemy.Klucz klucz = Obiekt("Klucz", typeof(Itemy.Klucz)).GetComponent<Itemy.Klucz>();
            // One key per pickup, with message "s_klucz".
            klucz.IloscKluczy = 1;
            klucz.Komunikat = new KomunikatGUI("s_klucz", 1, EGuiColorTextCue.AkcjiItemu);
            return klucz.gameObject;
        }

        static GameObject EnergiaPrefab()
        {
            Itemy.Energia energia = Obiekt("Energia", typeof(Itemy.Energia)).GetComponent<Itemy.Energia>();
            // Energy restores 50, with message "s_energia".
            energia.Wartosc = 50;
            energia.Komunikat = new KomunikatGUI("s_energia", 1, EGuiColorTextCue.Energia);
            return energia.gameObject;
        }

        static GameObject ZycieDuze()
        {
            GameObject zycie = Leczenie("Zycie_Duze", 50);
            // Built from Leczenie with 50 and then WartoscProcentowa is set, unlike the 25 of the
            // small life item.
            zycie.GetComponent<Itemy.Zycie>().WartoscProcentowa = true;
            return zycie;
        }

        static GameObject BossWalutaPrefab()
        {
            Itemy.BossWaluta waluta = Obiekt("Boss_Waluta", typeof(Itemy.BossWaluta)).GetComponent<Itemy.BossWaluta>();
            // One unit of boss currency, shown in the gold color.
            waluta.IloscWaluty = 1;
            waluta.Komunikat = new KomunikatGUI("s_boss_waluta", 1, EGuiColorTextCue.Zloto);
            return waluta.gameObject;
        }

        static GameObject KapliczkaSilyPrefab()
        {
            // The shrine buff adds 25 to both bullet damage stats, and an ItemMessage shows
            // "s_kapliczka".
            GameObject buf = Statystyki("Kapliczka_Sily", Stat(EStatystykaGraczaTyp.ObrazeniaPociskMaly, 25), Stat(EStatystykaGraczaTyp.ObrazeniaPociskDuzy, 25));
            buf.AddComponent<ItemMessage>().Komunikat = new KomunikatGUI("s_kapliczka", 1, EGuiColorTextCue.AkcjiItemu);
            return buf;
        }

        // ---------------------------------------------------------------- loot

        /// <summary>Zestawy lootu zrodel (szansa w procentach, grupa losowana); mnozniki grup jak w prefabie (1).</summary>
        static GameObject Loot()
        {
            LootMenager loot = Obiekt(LootMenager.MENAGER_NAME, typeof(LootMenager)).GetComponent<LootMenager>();
            // zestaw appends to loot.Loty, so the sets are stored in the order of the calls below.
            Action<ELootTYpe, ItemsGeneratorType[]> zestaw = (typ, itemy) => loot.Loty.Add(new LootMenagerCue { Typ = typ, Itemy = itemy });
            // A normal monster gets three entries: Podstawowa at 20, Zycie at 8 and Wszytskie at
            // 3, all with rarity factors 0.
            zestaw(ELootTYpe.PotworZwykly, new[] { Los(EItemyLosowane.Podstawowa, 20), Los(EItemyLosowane.Zycie, 8), Los(EItemyLosowane.Wszytskie, 3) });
            zestaw(ELootTYpe.PotworZadki, new[] { Los(EItemyLosowane.Podstawowa, 60), Los(EItemyLosowane.Specjalne, 30, zadki: 20) });
            zestaw(ELootTYpe.PotworBardzoZadki, new[] { Los(EItemyLosowane.Podstawowa, 100), Los(EItemyLosowane.Specjalne, 100, zadki: 30, bardzoZadki: 20) });
            zestaw(ELootTYpe.MiniBosowie, new[] { Los(EItemyLosowane.Podstawowa, 100), Los(EItemyLosowane.Specjalne, 100, zadki: 30) });
            // A set can repeat a group: the basic boss rolls Specjalne twice, once with factors 40
            // and 20 and once with none.
            zestaw(ELootTYpe.BossPodstawowy, new[] { Los(EItemyLosowane.Specjalne, 100, zadki: 40, bardzoZadki: 20), Los(EItemyLosowane.Specjalne, 100), Los(EItemyLosowane.Zycie, 100) });
            zestaw(ELootTYpe.ZycieNaBosie, new[] { Los(EItemyLosowane.Zycie, 100) });
            zestaw(ELootTYpe.ElementNiszczonyZwykly, new[] { Los(EItemyLosowane.Podstawowa, 30), Los(EItemyLosowane.Zycie, 10) });
            zestaw(ELootTYpe.ElementNiszczonyZadki, new[] { Los(EItemyLosowane.Podstawowa, 60), Los(EItemyLosowane.Wszytskie, 20) });
            zestaw(ELootTYpe.ElementNIszczonyBardzoZadki, new[] { Los(EItemyLosowane.Podstawowa, 100), Los(EItemyLosowane.Specjalne, 50) });
            zestaw(ELootTYpe.OzdobaNiszczona, new[] { Los(EItemyLosowane.Podstawowa, 40) });
            zestaw(ELootTYpe.SkrzyniaBrazowa, new[] { Los(EItemyLosowane.Podstawowa, 100), Los(EItemyLosowane.Podstawowa, 100), Los(EItemyLosowane.Specjalne, 100) });
            zestaw(ELootTYpe.SkrzyniaSrebrna, new[] { Los(EItemyLosowane.Podstawowa, 100), Los(EItemyLosowane.Zycie, 100), Los(EItemyLosowane.Specjalne, 100, zadki: 30) });
            zestaw(ELootTYpe.SkrzyniaZlota, new[] { Los(EItemyLosowane.Podstawowa, 100), Los(EItemyLosowane.Specjalne, 100, zadki: 40), Los(EItemyLosowane.Specjalne, 100, bardzoZadki: 30) });
            zestaw(ELootTYpe.PotionyRozzucone, new[] { Los(EItemyLosowane.UzywanePrzyKliknieciu, 100) });
            zestaw(ELootTYpe.ZlotoRozzucone, new[] { Los(EItemyLosowane.Podstawowa, 100), Los(EItemyLosowane.Podstawowa, 100) });
            zestaw(ELootTYpe.DodatkiItemyRozzucone, new[] { Los(EItemyLosowane.Wszytskie, 100) });
            return loot.gameObject;
        }

        public static ItemsGeneratorType Los(EItemyLosowane grupa, float szansa, int zadki = 0, int bardzoZadki = 0)
        {
            // Omitted factors stay 0, so Los(EItemyLosowane.Specjalne, 30, zadki: 20) gives chance
            // 30, a Zadki factor of 20 and a BardzoZadki factor of 0.
            return new ItemsGeneratorType { Grupa = grupa, SznasaNaWypadniecie = szansa, Wspulczynnik_Zadki = zadki, Wspulczynnik_BardzoZadki = bardzoZadki };
        }

        // ---------------------------------------------------------------- scena poziomu

        /// <summary>
        /// Dodatki sceny poziomu: dzialania talentow, ktore prefab talentow zostawia puste, dzwieki podnoszenia, dymek itemu
        /// pod mysza (sloty paska speli, plecaka i bufow), poswiata przycisku talentow.
        /// </summary>
        static void DoSceny()
        {
            // Talent and character-skill assets are filled before any scene object is looked up.
            TalentyDzialania();
            SkilePostaci();
            // FindObjectOfType returns null when the scene has no ItemsDataBase, and the next
            // statement then throws. The same holds for LevelNewGUIControler below.
            ItemsDataBase baza = UnityEngine.Object.FindObjectOfType<ItemsDataBase>();
            // Nine kinds get sounds. Buty, Zbroja, Peleryna and Glowa share "item_ubranie", both
            // bullet kinds share "item_czar", and kinds not listed, such as Amulet or Pet, get no
            // entry.
            baza.DzwiekiItemow = new[]
            {
                Dzwiek(ERodzajItemu.Zloto, "item_zloto"), Dzwiek(ERodzajItemu.Zycie, "item_zycie"), Dzwiek(ERodzajItemu.Energia, "item_energia"),
                Dzwiek(ERodzajItemu.Buty, "item_ubranie"), Dzwiek(ERodzajItemu.Zbroja, "item_ubranie"), Dzwiek(ERodzajItemu.Peleryna, "item_ubranie"),
                Dzwiek(ERodzajItemu.Glowa, "item_ubranie"), Dzwiek(ERodzajItemu.MalyPocisk, "item_czar"), Dzwiek(ERodzajItemu.DuzyPocisk, "item_czar"),
            };

            LevelNewGUIControler gui = UnityEngine.Object.FindObjectOfType<LevelNewGUIControler>();
            Dymek(gui.TooltipItemu);
            Transform kanwa = gui.transform;
            // Transform.Find looks up children by name and returns null for an absent name. The
            // canvas therefore needs PasekSpeli, Plecak, PasekWalut/PasekBufow,
            // PasekWalut/PasekPetow and Talenty, and each named slot must exist under them.
            Transform pasek = kanwa.Find("PasekSpeli");
            Slot(pasek.Find("MalyPocisk"), ETypSlotu.MalyPocisk, 0);
            Slot(pasek.Find("DuzyPocisk"), ETypSlotu.DuzyPocisk, 0);
            Slot(pasek.Find("Mikstura"), ETypSlotu.Mikstura, 0);
            Slot(pasek.Find("Ksiega"), ETypSlotu.Ksiega, 0);
            Slot(pasek.Find("SkilPasywny"), ETypSlotu.SkilPasywny, 0);
            Transform plecak = kanwa.Find("Plecak");
            Slot(plecak.Find("Glowa"), ETypSlotu.Glowa, 0);
            Slot(plecak.Find("Zbroja"), ETypSlotu.Zbroja, 0);
            Slot(plecak.Find("Plaszcz"), ETypSlotu.Peleryna, 0);
            Slot(plecak.Find("Buty"), ETypSlotu.Nogi, 0);
            // Backpack, buff and pet slots take their index from child order, so the third child
            // of a row gets index 2.
            Transform wiersz = plecak.GetComponent<LevelGUIPlecak>().PlecakWiersz.transform;
            for (int i = 0; i < wiersz.childCount; i++)
            {
                Slot(wiersz.GetChild(i), ETypSlotu.Plecak, i);
            }
            Transform bufy = kanwa.Find("PasekWalut/PasekBufow");
            for (int i = 0; i < bufy.childCount; i++)
            {
                Slot(bufy.GetChild(i), ETypSlotu.BuffGracza, i);
            }
            Transform pety = kanwa.Find("PasekWalut/PasekPetow");
            for (int i = 0; i < pety.childCount; i++)
            {
                Slot(pety.GetChild(i), ETypSlotu.Pety, i);
            }
            PoswiataTalentow(kanwa);
        }

        static ItemSound Dzwiek(ERodzajItemu rodzaj, string klip)
        {
            // The clip path is "Dzwieki/" + name, for example "Dzwieki/item_zloto".
            return new ItemSound { RozajItemu = rodzaj, Klip = Resources.Load<AudioClip>("Dzwieki/" + klip) };
        }

        /// <summary>Talenty, ktorych prefab zostawia puste dzialanie: kontratak (wybuch przy napastniku), rozplatanie (pospiech po zabiciu), mana (napis).</summary>
        static void TalentyDzialania()
        {
            // The values are written into the objects returned by Resources.Load, not into scene
            // copies.
            TalentsMenager talenty = Resources.Load<TalentsMenager>("Globalne/TalentsMenager");
            foreach (TalentOpis opis in talenty.Talenty)
            {
                // A talent can carry any of the three scripts. Each script found is filled in, and
                // the null checks skip the ones it lacks.
                ItemTalentKontratak kontratak = opis.Talent.GetComponent<ItemTalentKontratak>();
                if (kontratak != null)
                {
                    kontratak.Talent = Resources.Load<GameObject>("Przedmioty/Bomba");
                }
                ItemTalentRozplatanie rozplatanie = opis.Talent.GetComponent<ItemTalentRozplatanie>();
                if (rozplatanie != null)
                {
                    rozplatanie.Talent = Resources.Load<GameObject>("Przedmioty/Pospiech");
                }
                ItemTalentMana mana = opis.Talent.GetComponent<ItemTalentMana>();
                if (mana != null)
                {
                    mana.Komunikat = new KomunikatGUI("s_mana", 1, EGuiColorTextCue.Energia);
                }
            }
        }

        /// <summary>Skile pasywne postaci, ktorych prefaby poziomu nie maja czym dzialac: golem zrzuca wybuch, szkieletor przywoluje czaszke.</summary>
        static void SkilePostaci()
        {
            GolemKamiennySkil golem = Resources.Load<GolemKamiennySkil>("Poziom/Skil_Golem");
            // The golem list is filled only while empty, so running this again still leaves a
            // single bomb.
            if (golem != null && golem.Skile.Count == 0)
            {
                golem.Skile.Add(Resources.Load<GameObject>("Przedmioty/Bomba"));
            }
            KosciotrupSkil szkieletor = Resources.Load<KosciotrupSkil>("Poziom/Skil_Szkieletor");
            if (szkieletor != null)
            {
                // The skeleton's Spawner is overwritten with the same skull prefab on every run.
                szkieletor.Spawner = Resources.Load<GameObject>("Przedmioty/Czaszka");
            }
        }

        /// <summary>Ikona slotu lapie mysz i pokazuje dymek itemu (LevelGUIMouseEnterTooltip).</summary>
        static void Slot(Transform ikona, ETypSlotu typ, int index)
        {
            // Turning raycastTarget on lets the Image receive the pointer events the added
            // LevelGUIMouseEnterTooltip relies on. An icon without an Image makes GetComponent
            // return null and this line throw.
            ikona.GetComponent<Image>().raycastTarget = true;
            LevelGUIMouseEnterTooltip slot = ikona.gameObject.AddComponent<LevelGUIMouseEnterTooltip>();
            slot.TypSlotuItemu = typ;
            slot.Index = index;
        }

        /// <summary>Dymek itemu pod mysza: ikona, nazwa w kolorze rzadkosci, wlasciwosci, opis.</summary>
        static void Dymek(LevelGUITooltipItemuNajechanego dymek)
        {
            RectTransform okno = (RectTransform)dymek.transform;
            // The window sits at (880, 220) and is 390 by 200. Its children use second values of
            // 150 for the name, 130 for the icon, 100 for the properties, 60 for the stats and 5
            // for the description.
            okno.anchoredPosition = new Vector2(880, 220);
            okno.sizeDelta = new Vector2(390, 200);
            // With raycastTarget off, the window itself does not catch pointer events, so the
            // slots under it keep receiving them.
            okno.GetComponent<Image>().raycastTarget = false;
            dymek.IkonaItemu = Kanwa.Obraz(Kanwa.Panel("Ikona", okno, 10, 130, 60, 60), Color.white);
            dymek.NazwaItemu = Kanwa.Napis("Nazwa", okno, 80, 150, 300, 36, "", 20);
            dymek.LabelStatystyki = Kanwa.Napis("Wlasciwosci", okno, 10, 100, 370, 26, "", 14);
            dymek.StatystykiWyswietlane = Kanwa.Napis("Statystyki", okno, 10, 60, 370, 40, "", 14);
            dymek.OpisItemu = Kanwa.Napis("Opis", okno, 10, 5, 370, 55, "", 14);
        }

        /// <summary>Poswiata i strzalka przycisku talentow, pulsujace gdy sa punkty do wydania (LevelGUIOpcje).</summary>
        static void PoswiataTalentow(Transform kanwa)
        {
            Button talenty = kanwa.Find("Talenty").GetComponent<Button>();
            RectTransform r = (RectTransform)talenty.transform;
            // A button at (100, 50) sized 80 by 40 gives the halo panel 94, 44, 92, 52, and the
            // arrow panel below gets 60, 55 with size 30.
            RectTransform obiekt = Kanwa.Panel("PoswiataTalentow", kanwa, r.anchoredPosition.x - 6, r.anchoredPosition.y - 6, r.sizeDelta.x + 12, r.sizeDelta.y + 12);
            // Taking the button's sibling index places the halo just before it. In Unity UI later
            // siblings draw on top, so the halo stays behind the button.
            obiekt.SetSiblingIndex(talenty.transform.GetSiblingIndex());
            LevelGUIOpcje opcje = obiekt.gameObject.AddComponent<LevelGUIOpcje>();
            opcje.TalentButton = talenty;
            // The halo tint is pale yellow. The halo and the arrow both start at alpha 0, so they
            // stay invisible until their color changes.
            opcje.TalentyPoswiata = Kanwa.Obraz(obiekt, new Color(1, 1, 0.4f, 0));
            opcje.TalentyPoswiata.sprite = Definicje.Sprite("GUI/Poswiata");
            opcje.StrzalkaTransform = Kanwa.Panel("Strzalka", kanwa, r.anchoredPosition.x - 40, r.anchoredPosition.y + 5, 30, 30);
            opcje.Strzalka = Kanwa.Obraz(opcje.StrzalkaTransform, new Color(1, 1, 1, 0));
            opcje.Strzalka.sprite = Definicje.Sprite("GUI/Strzalka");
        }
    }
}

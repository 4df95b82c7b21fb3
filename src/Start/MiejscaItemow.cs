/*
 * Builds in code the map places where items are found or bought, and the shop windows of the level
 * GUI. Zarejestruj binds each prefab path to a builder, adds a map element that points at that
 * path to a level prefab group (some groups with their own generator limits), and hooks DoSceny
 * into the level scene. Most places come from Miejsce: a sprite with a circular trigger plus a
 * disabled area collider, which then gets its own script. DoSceny fills the empty GUI windows and
 * registers text keys in the shared GUITextSeter list. OknoNaWejscie and NajechanieSlotuSklepu
 * handle the player and pointer events at runtime.
 */
using System;
using System.Collections.Generic;
using Elementy;
using GameGUI;
using Itemy;
using LevelGui;
using Specjalne;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Start
{
    /// <summary>
    /// Miejsca itemow na mapie, w ElementsDataBase poziomu (generator je stawia): skrzynia na klucz, piedestal, kapliczka
    /// (typy pokoi specjalnych i kapliczek), ognisko leczace i niszczona skrzynka (grupy z limitami), kopalnia zlota
    /// (sekret "kopalniezlota"), kupiec, hazardzista, kantor i sklep domowy (typ Sklep, sekret "sklepikarze").
    /// Do tego okna sklepow w GUI poziomu: sklep kupca, hazard, wymiana walut, sklep domowy.
    /// </summary>
    public static class MiejscaItemow
    {
        /// <summary>Karty sklepu domowego: achievement odblokowujacy bohatera i cena w walucie bossa.</summary>
        public static readonly (string achievement, int cena)[] KartySklepuDomowego =
        {
            ("wid_przejdz_gre", 5), ("wid_przejdz_gre_koszmar", 10), ("licznik_czrls_zabicie_razenroth", 15), ("wid_przejdz_gre_pieklo", 20),
        };

        /// <summary>
        /// The path strings registered here are the same ones passed to Element below, so renaming
        /// a prefab means changing both calls. The builder lambdas run only when the engine calls
        /// them for their path.
        /// </summary>
        public static void Zarejestruj()
        {
            Engine.RegisterPrefab("Miejsca/Skrzynia", Skrzynia);
            Engine.RegisterPrefab("Miejsca/Piedestal", Piedestal);
            Engine.RegisterPrefab("Miejsca/Kapliczka", Kapliczka);
            Engine.RegisterPrefab("Miejsca/Ognisko", Ognisko);
            Engine.RegisterPrefab("Miejsca/KopalniaZlota", KopalniaZlota);
            // Merchant and gambler share one builder. The flag only decides whether the stall gets
            // a stock of items (see Npc).
            Engine.RegisterPrefab("Miejsca/Kupiec", () => Npc("Kupiec", false));
            Engine.RegisterPrefab("Miejsca/Hazardzista", () => Npc("Hazardzista", true));
            // The exchange and the home shop are plain places whose script opens a level GUI
            // window on contact. Ustaw picks which window.
            Engine.RegisterPrefab("Miejsca/Kantor", () => Okienko("Kantor", OknoNaWejscie.ERodzajOkna.WymianaWalut));
            Engine.RegisterPrefab("Miejsca/SklepDomowy", () => Okienko("SklepDomowy", OknoNaWejscie.ERodzajOkna.SklepDomowy));
            Engine.RegisterPrefab("Miejsca/SkrzynkaNiszczona", SkrzynkaNiszczona);

            // Each map element pairs a key with a prefab path and an element type. These three
            // have no tags and the default weight 1.
            PrefabyPoziomu.DodajElement(EElementGroup.ElementySpecjalne, () => Element("skrzynia", "Miejsca/Skrzynia", EElementType.SkrzynkaOtwierana));
            PrefabyPoziomu.DodajElement(EElementGroup.ElementySpecjalne, () => Element("piedestal", "Miejsca/Piedestal", EElementType.PiedestalNaItem));
            PrefabyPoziomu.DodajElement(EElementGroup.ElementySpecjalne, () => Element("kapliczka", "Miejsca/Kapliczka", EElementType.Kapliczka));
            // The merchant gets weight 3, while the other shop-type entries keep weight 1. All
            // four carry the tag "sklepikarze", the same name as the shop secret in the class
            // summary.
            PrefabyPoziomu.DodajElement(EElementGroup.ElementySpecjalne, () => Element("kupiec", "Miejsca/Kupiec", EElementType.Sklep, "sklepikarze", 3));
            PrefabyPoziomu.DodajElement(EElementGroup.ElementySpecjalne, () => Element("hazardzista", "Miejsca/Hazardzista", EElementType.Sklep, "sklepikarze"));
            PrefabyPoziomu.DodajElement(EElementGroup.ElementySpecjalne, () => Element("kantor", "Miejsca/Kantor", EElementType.Sklep, "sklepikarze"));
            PrefabyPoziomu.DodajElement(EElementGroup.ElementySpecjalne, () => Element("sklep_domowy", "Miejsca/SklepDomowy", EElementType.Sklep, "sklepikarze"));
            // The gold mine also brings its own group settings: ProcentowaIloscLosowan 10 and
            // SzansaNaWystapienie 5. Both limits are switched on with 1..1 ranges, which allows
            // one mine per room and one per level.
            PrefabyPoziomu.DodajElement(EElementGroup.ElementyZadkie, () => Element("kopalnia_zlota", "Miejsca/KopalniaZlota", EElementType.ElementyZadkie, "kopalniezlota"), () => new LevelGeneratorElementsInfo
            {
                Nazwa = "Zadkie", Grupa = EElementGroup.ElementyZadkie, ProcentowaIloscLosowan = 10, SzansaNaWystapienie = 5,
                OgraniczIloscWystapienPokoj = true, IloscWystapienwPokoj = new Vector2(1, 1), OgraniczIloscWystapienPoziom = true, IloscWystapienPoziom = new Vector2(1, 1),
            });
            // Campfires get a higher SzansaNaWystapienie (30) than the mine and are still limited
            // to 1 per room. The level range 1..2 lets a second one appear in the level.
            PrefabyPoziomu.DodajElement(EElementGroup.Dodatki, () => Element("ognisko", "Miejsca/Ognisko", EElementType.Dodatki), () => new LevelGeneratorElementsInfo
            {
                Nazwa = "Ogniska", Grupa = EElementGroup.Dodatki, ProcentowaIloscLosowan = 10, SzansaNaWystapienie = 30,
                OgraniczIloscWystapienPokoj = true, IloscWystapienwPokoj = new Vector2(1, 1), OgraniczIloscWystapienPoziom = true, IloscWystapienPoziom = new Vector2(1, 2),
            });
            // Breakable crates switch on only the per-room limit, 1..2 per room. The per-level
            // limit is left off.
            PrefabyPoziomu.DodajElement(EElementGroup.ElementyNIszczone, () => Element("skrzynka_niszczona", "Miejsca/SkrzynkaNiszczona", EElementType.SkrzynkaNiszczona), () => new LevelGeneratorElementsInfo
            {
                Nazwa = "Skrzynki", Grupa = EElementGroup.ElementyNIszczone, ProcentowaIloscLosowan = 10, SzansaNaWystapienie = 60,
                OgraniczIloscWystapienPokoj = true, IloscWystapienwPokoj = new Vector2(1, 2),
            });

            // DoSceny is handed over as a callback instead of being run here. It looks up the
            // level GUI and the LevelGenerator with FindObjectOfType, so they must already be
            // loaded in the scene when it runs.
            PrefabyPoziomu.DodajDoSceny(DoSceny);
        }

        static MapElement Element(string klucz, string prefab, EElementType typ, string tagi = "", int waga = 1)
        {
            // The argument order changes here: ElementMapy takes the weight before the tags, while
            // this helper puts tags last so callers can leave out both.
            return PrefabyPoziomu.ElementMapy(klucz, prefab, typ, waga, tagi);
        }

        // ---------------------------------------------------------------- prefaby miejsc

        /// <summary>
        /// Miejsce z obrazem i okraglym triggerem (gracz w nie wchodzi albo podchodzi). Obszar dla generatora (ElementKolizja
        /// dziecka z wylaczonym koliderem) to sam obrazek, 60 pikseli: miesci sie na srodku malego pokoju specjalnego miedzy drzwiami.
        /// </summary>
        static GameObject Miejsce(string nazwa, float promien, params Type[] skrypty)
        {
            // The root holds both the visible sprite and the interaction trigger. The sprite path
            // is "Elementy/" plus the place name, so every name passed in needs a matching sprite.
            GameObject obiekt = Definicje.Obiekt(nazwa, null, typeof(SpriteRenderer), typeof(CircleCollider2D));
            // Every place sits on the special-element physics layer. Through the physics layer
            // settings, that layer decides which colliders its trigger can meet.
            obiekt.layer = (int)EPhisycLayer.ElementSpecjalny;
            SpriteRenderer sprite = obiekt.GetComponent<SpriteRenderer>();
            sprite.sprite = Definicje.Sprite("Elementy/" + nazwa);
            sprite.sortingLayerName = LayerHelper.SortLayerToString(ESortingLayer.SrodowiskoNiskie);
            CircleCollider2D kolider = obiekt.GetComponent<CircleCollider2D>();
            // promien is the reach of the interaction trigger: 0.5 for chest and pedestal, 0.6 for
            // shrine and mine, and 1.5 for the campfire and the shop stalls.
            kolider.radius = promien;
            kolider.isTrigger = true;
            // The Obszar child describes the footprint for the generator only. Its collider is
            // switched off so it never meets the player, and ElementKolizja gets a reference to it
            // and is told to treat it as a trigger.
            GameObject obszar = Definicje.Obiekt("Obszar", obiekt.transform, typeof(CircleCollider2D), typeof(ElementKolizja));
            CircleCollider2D obrys = obszar.GetComponent<CircleCollider2D>();
            obrys.radius = 0.3f;
            obrys.isTrigger = true;
            obrys.enabled = false;
            obszar.GetComponent<ElementKolizja>().Circle = obrys;
            obszar.GetComponent<ElementKolizja>().KolizJakTrigger = true;
            // Scripts are attached last, after the sprite, the trigger and the area child exist,
            // so the object is complete by the time they are added.
            foreach (Type skrypt in skrypty)
            {
                obiekt.AddComponent(skrypt);
            }
            return obiekt;
        }

        /// <summary>Efekt czasteczkowy (spi dopoki go nie obudza), dziecko miejsca.</summary>
        static ParticleEffectBuffController Efekt(string nazwa, Transform rodzic)
        {
            // The effect is a child of the place and loops, so once woken it keeps playing instead
            // of firing once.
            GameObject efekt = Definicje.Obiekt(nazwa, rodzic, typeof(ParticleSystem), typeof(ParticleEffectBuffController));
            efekt.GetComponent<ParticleSystem>().loop = true;
            return efekt.GetComponent<ParticleEffectBuffController>();
        }

        static GameObject Skrzynia()
        {
            // SkrzyniaOtwierana draws its loot through the loot manager as type SkrzyniaBrazowa.
            // The radius of 1, the open-frame sprite and the two sounds are all settings read by
            // that component.
            SkrzyniaOtwierana skrzynia = Miejsce("Skrzynia", 0.5f, typeof(SkrzyniaOtwierana)).GetComponent<SkrzyniaOtwierana>();
            skrzynia.UzyjLotuMenagera = true;
            skrzynia.TypLotu = ELootTYpe.SkrzyniaBrazowa;
            skrzynia.UzyjPromienia = true;
            skrzynia.Promien = 1;
            skrzynia.KlatkaOtwarta = Definicje.Sprite("Elementy/Skrzynia_Otwarta");
            skrzynia.DzwiekOtwarcia = Resources.Load<AudioClip>("Dzwieki/skrzynia_otwarcie");
            skrzynia.DzwiekWypadaniaItemow = Resources.Load<AudioClip>("Dzwieki/item_wypada");
            return skrzynia.gameObject;
        }

        static GameObject Piedestal()
        {
            // The pedestal draws from the Specjalne item group, the same group the merchant's four
            // random slots use.
            PiedestalItemu piedestal = Miejsce("Piedestal", 0.5f, typeof(PiedestalItemu)).GetComponent<PiedestalItemu>();
            piedestal.Grupa = EItemyLosowane.Specjalne;
            return piedestal.gameObject;
        }

        static GameObject Kapliczka()
        {
            Kapliczka kapliczka = Miejsce("Kapliczka", 0.6f, typeof(Kapliczka)).GetComponent<Kapliczka>();
            // The shrine always hands out the strength-shrine item key. The Blask child is a
            // looping particle system with no controller attached.
            kapliczka.KluczItemu = PrzedmiotyPoziomu.KapliczkaSily;
            kapliczka.KapliczkaWzieta = Definicje.Sprite("Elementy/Kapliczka_Wzieta");
            kapliczka.Dzwiek = Resources.Load<AudioClip>("Dzwieki/kapliczka");
            Definicje.Obiekt("Blask", kapliczka.transform, typeof(ParticleSystem)).GetComponent<ParticleSystem>().loop = true;
            return kapliczka.gameObject;
        }

        static GameObject Ognisko()
        {
            ElOgniskoLeczace ognisko = Miejsce("Ognisko", 1.5f, typeof(ElOgniskoLeczace)).GetComponent<ElOgniskoLeczace>();
            // Healing is life only: Wartoscleczenia 10 at OdstepLeczenia 5. The KomunikatGUI uses
            // the "s_zycie" text key with the healing colour cue.
            ognisko.LeczZycie = true;
            ognisko.Wartoscleczenia = 10;
            ognisko.OdstepLeczenia = 5;
            ognisko.DzwiekLeczenia = Resources.Load<AudioClip>("Dzwieki/leczenie");
            ognisko.EfektPodejscia = Efekt("Plomien", ognisko.transform);
            ognisko.Komunikat = new KomunikatGUI("s_zycie", 1, EGuiColorTextCue.Leczenie);
            return ognisko.gameObject;
        }

        static GameObject KopalniaZlota()
        {
            KopalniaZlota kopalnia = Miejsce("KopalniaZlota", 0.6f, typeof(KopalniaZlota)).GetComponent<KopalniaZlota>();
            kopalnia.PrzyrostZlota = 1;
            // Render points at the root SpriteRenderer made by Miejsce, the one showing the
            // unbuilt mine. Switching it to KopalniaWybudowana therefore replaces the main image.
            // PrzyrostZlota is 1.
            kopalnia.Render = kopalnia.GetComponent<SpriteRenderer>();
            kopalnia.KopalniaWybudowana = Definicje.Sprite("Elementy/KopalniaZlota_Wybudowana");
            kopalnia.EfektWybudowania = Efekt("Budowa", kopalnia.transform);
            kopalnia.DzwiekWybudowania = Resources.Load<AudioClip>("Dzwieki/kopalnia");
            return kopalnia.gameObject;
        }

        /// <summary>Kupiec (4 losowe itemy specjalne z cena wg trudnosci i klucz za 3 zlota) albo hazardzista; obraca sie do gracza.</summary>
        static GameObject Npc(string nazwa, bool hazard)
        {
            NpcStojacySklep npc = Miejsce(nazwa, 1.5f, typeof(NpcStojacySklep)).GetComponent<NpcStojacySklep>();
            // With hazard set, no items are added to the stall. The gambler's price and odds are
            // set on the Hazard window instead.
            npc.Hazard = hazard;
            npc.Sklepik = new NpcShop();
            if (!hazard)
            {
                // Four random special items with automatic pricing, plus the key at 3 gold, make
                // five entries. That is exactly the number of slots SklepKupca builds.
                for (int i = 0; i < 4; i++)
                {
                    npc.Sklepik.Itemy.Add(new NpcShopItem { Grupa = EItemyLosowane.Specjalne, CenaAutomatyczna = true });
                }
                npc.Sklepik.Itemy.Add(new NpcShopItem { ItemKlucz = true, KluczItemu = PrzedmiotyPoziomu.Klucz, Cena = 3 });
            }
            // The shop spawn point PunktSklepu sits one unit below the stall's centre in local
            // space.
            npc.SklepSpawnerPoint = Definicje.Obiekt("PunktSklepu", npc.transform).transform;
            npc.SklepSpawnerPoint.localPosition = new Vector3(0, -1, 0);
            npc.ObrucObiektDoGracza = true;
            // Only the Postac child is turned toward the player, so the root with its trigger and
            // its own sprite stays put. The character sprite is loaded from "Postacie/" plus the
            // name.
            npc.ObiektObracany = Definicje.Obiekt("Postac", npc.transform, typeof(SpriteRenderer)).transform;
            npc.ObiektObracany.GetComponent<SpriteRenderer>().sprite = Definicje.Sprite("Postacie/" + nazwa);
            return npc.gameObject;
        }

        static GameObject Okienko(string nazwa, OknoNaWejscie.ERodzajOkna okno)
        {
            // Ustaw returns the component, so the window kind can be set and the GameObject
            // returned in one chain.
            return Miejsce(nazwa, 1.5f, typeof(OknoNaWejscie)).GetComponent<OknoNaWejscie>().Ustaw(okno).gameObject;
        }

        /// <summary>Skrzynka niszczona pociskami gracza; zniszczona zostawia gruz i loot ElementNiszczonyZwykly.</summary>
        static GameObject SkrzynkaNiszczona()
        {
            // This crate is built without Miejsce. It has a solid box collider (not a trigger)
            // instead of a circular trigger, and no separate area child: the same 0.7 by 0.7 box
            // is handed to ElementKolizja as its footprint.
            GameObject skrzynka = Definicje.Obiekt("SkrzynkaNiszczona", null, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(ElementKolizja),
                typeof(DestroyableElement), typeof(SpawnItemMenager));
            // The tag and layer mark the crate as destroyable for any code that filters on them.
            skrzynka.tag = "ElementNiszczony";
            skrzynka.layer = (int)EPhisycLayer.ElementNiszczony;
            SpriteRenderer sprite = skrzynka.GetComponent<SpriteRenderer>();
            sprite.sprite = Definicje.Sprite("Elementy/SkrzynkaNiszczona");
            sprite.sortingLayerName = LayerHelper.SortLayerToString(ESortingLayer.SrodowiskoNiskie);
            BoxCollider2D kolider = skrzynka.GetComponent<BoxCollider2D>();
            kolider.size = new Vector2(0.7f, 0.7f);
            skrzynka.GetComponent<ElementKolizja>().Box = kolider;
            DestroyableElement niszczony = skrzynka.GetComponent<DestroyableElement>();
            // The crate takes ObrazeniaZniszczenia 40, has a single damaged frame and then the
            // rubble sprite. The drop type is set on SpawnItemMenager.
            niszczony.ObrazeniaZniszczenia = 40;
            niszczony.ElementyZniszczenia = new[] { Definicje.Sprite("Elementy/SkrzynkaNiszczona_1") };
            niszczony.Zgliszcza = Definicje.Sprite("Elementy/SkrzynkaNiszczona_Gruz");
            skrzynka.GetComponent<SpawnItemMenager>().TypLotu = ELootTYpe.ElementNiszczonyZwykly;
            return skrzynka;
        }

        // ---------------------------------------------------------------- okna sklepow

        /// <summary>Okna sklepow w GUI poziomu (ScenaPoziomuGui zostawia je puste): kupiec, hazard, wymiana walut, sklep domowy; sekrety kopalni zlota i sklepikarzy dla generatora.</summary>
        static void DoSceny()
        {
            // This needs a LevelNewGUIControler with a GUITextSeter and a LevelGenerator present
            // in the scene. Every text key added below goes into the one teksty list taken from
            // that setter.
            LevelNewGUIControler gui = UnityEngine.Object.FindObjectOfType<LevelNewGUIControler>();
            List<GUISimpleText> teksty = gui.GetComponent<GUITextSeter>().Texty;
            SklepKupca(gui.SklepNpc, teksty);
            Hazard(gui.OknoHazardu, teksty);
            Wymiana(gui.OknoWymianyWalut, teksty);
            SklepDomowy(gui.OknoSklepu, gui, teksty);
            // Both new secret kinds get weight 2 and are appended to whatever secrets the
            // generator already lists.
            List<GeneratorSekretType> sekrety = UnityEngine.Object.FindObjectOfType<LevelGenerator>().UstawieniaSekretow.Sekrety;
            sekrety.Add(new GeneratorSekretType { TypSekretu = RodzajSekretu.KopalnieZlota, Waga = 2 });
            sekrety.Add(new GeneratorSekretType { TypSekretu = RodzajSekretu.Sklepikarze, Waga = 2 });
        }

        static Text Napis(string nazwa, Transform rodzic, float x, float y, float szer, float wys, int rozmiar = 20, TextAnchor wyrownanie = TextAnchor.MiddleLeft)
        {
            // The text starts empty. Either a language key from teksty or the script that owns the
            // label fills it later.
            Text napis = Kanwa.Napis(nazwa, rodzic, x, y, szer, wys, "", rozmiar);
            napis.alignment = wyrownanie;
            return napis;
        }

        static Image Ikona(string nazwa, Transform rodzic, float x, float y, float bok, string sprite)
        {
            // This makes a square panel with side bok. A null sprite leaves the image blank for a
            // slot or card script to set, as happens with the item icons.
            Image obraz = Kanwa.Obraz(Kanwa.Panel(nazwa, rodzic, x, y, bok, bok), Color.white);
            obraz.sprite = sprite == null ? null : Definicje.Sprite(sprite);
            return obraz;
        }

        static void Tytul(Transform okno, List<GUISimpleText> teksty, string klucz)
        {
            // The layout is relative to the window's own size, so okno must be a RectTransform
            // whose sizeDelta is already set. The title spans the full width at y = height − 50
            // and is 40 high.
            RectTransform r = (RectTransform)okno;
            Kanwa.Klucz(teksty, Napis("Tytul", okno, 0, r.sizeDelta.y - 50, r.sizeDelta.x, 40, 30, TextAnchor.MiddleCenter), klucz);
        }

        static Button Przycisk(string nazwa, Transform rodzic, float x, float y, float szer, float wys, List<GUISimpleText> teksty, string klucz, UnityEngine.Events.UnityAction akcja)
        {
            // The caption is left empty and comes from the language key registered in teksty.
            Button przycisk = Kanwa.Przycisk(nazwa, rodzic, x, y, szer, wys, "", akcja);
            Kanwa.Klucz(teksty, przycisk, klucz);
            return przycisk;
        }

        static void Zamknij(Transform okno, UnityEngine.Events.UnityAction akcja)
        {
            RectTransform r = (RectTransform)okno;
            // The close button uses a literal "X" with no language key, 40 by 40 in the top-right
            // corner.
            Kanwa.Przycisk("Zamknij", okno, r.sizeDelta.x - 50, r.sizeDelta.y - 50, 40, 40, "X", akcja);
        }

        /// <summary>Sklep kupca: 5 slotow (ikona z dymkiem, cena w zlocie, przycisk kupna), zloto gracza, nazwa sklepu.</summary>
        static void SklepKupca(LevelGUISklepGry sklep, List<GUISimpleText> teksty)
        {
            Transform okno = sklep.transform;
            // The shop-name and gold labels are handed to LevelGUISklepGry, which writes their
            // text. Only the slot buy buttons carry a language key, and that key is stored on the
            // slot.
            sklep.ShopLabel = Napis("Nazwa", okno, 0, 450, 700, 40, 30, TextAnchor.MiddleCenter);
            Ikona("Zloto_Ikona", okno, 20, 400, 30, "GUI/Zloto");
            sklep.GoldLabel = Napis("Zloto", okno, 60, 400, 120, 30);
            Zamknij(okno, sklep.Event_OnCloseButtonClick);
            sklep.Sloty = new List<LevelGUISklepGrySlot>();
            for (int i = 0; i < 5; i++)
            {
                // Slots step 135 units and are 125 wide, so slot 4 spans x 560 to 685. The five
                // slots match the five entries a merchant stocks.
                RectTransform r = Kanwa.Panel("Slot_" + i, okno, 20 + i * 135, 120, 125, 250);
                LevelGUISklepGrySlot slot = r.gameObject.AddComponent<LevelGUISklepGrySlot>();
                slot.Tlo = Kanwa.Obraz(Kanwa.Pelny("Tlo", r), Color.white);
                slot.ItemIcon = Ikona("Ikona", r, 22, 150, 80, null);
                // raycastTarget must be on, or the event system sends no pointer enter or exit
                // events to the icon and the item tooltip never shows.
                slot.ItemIcon.raycastTarget = true;
                slot.ItemIcon.gameObject.AddComponent<NajechanieSlotuSklepu>().Slot = slot;
                slot.GoldIcon = Ikona("Zloto_Ikona", r, 15, 105, 30, "GUI/Zloto");
                slot.PriceLabel = Napis("Cena", r, 50, 105, 70, 30);
                slot.ButtonBuy = Kanwa.Przycisk("Kup", r, 10, 20, 105, 50, "", slot.Event_OnButtonBuyClick);
                slot.ButtonBuyText = Kanwa.NapisKontrolki(slot.ButtonBuy);
                // The buy label key is stored on the slot instead of being added to teksty, so the
                // slot sets its own caption.
                slot.ButtonBuyTextKey = "g_sklep_kup";
                sklep.Sloty.Add(slot);
            }
        }

        static void Hazard(LevelGUIOknoHazardu hazard, List<GUISimpleText> teksty)
        {
            Transform okno = hazard.transform;
            Tytul(okno, teksty, "g_hazard");
            Zamknij(okno, hazard.Event_OnCloseButtonClick);
            Ikona("Zloto_Ikona", okno, 20, 400, 30, "GUI/Zloto");
            hazard.GoldLabel = Napis("Zloto", okno, 60, 400, 120, 30);
            Kanwa.Klucz(teksty, Napis("Opis", okno, 40, 300, 620, 60), "g_hazard_opis");
            Kanwa.Klucz(teksty, Napis("CenaNapis", okno, 40, 240, 200, 40), "g_hazard_cena");
            hazard.PriceLabel = Napis("Cena", okno, 250, 240, 100, 40);
            hazard.ButtonGraj = Przycisk("Graj", okno, 250, 150, 200, 50, teksty, "g_hazard_graj", hazard.Event_OnButtonGrajClick);
            hazard.WynikLabel = Napis("Wynik", okno, 40, 60, 620, 60, 24, TextAnchor.MiddleCenter);
            // Playing costs 15 gold, with SzansaNaWygrana 50, for an item from any group
            // (Wszytskie).
            hazard.Cena = 15;
            hazard.SzansaNaWygrana = 50;
            hazard.Grupa = EItemyLosowane.Wszytskie;
        }

        static void Wymiana(LevelGuiOknoWymianyWalut wymiana, List<GUISimpleText> teksty)
        {
            Transform okno = wymiana.transform;
            Tytul(okno, teksty, "g_kantor");
            Zamknij(okno, wymiana.Event_OnCloseButtonClick);
            wymiana.GoldPriceLabel = Napis("CenaZlota", okno, 60, 320, 80, 40);
            Ikona("Zloto_Ikona", okno, 20, 325, 30, "GUI/Zloto");
            Kanwa.Napis("Strzalka_1", okno, 150, 320, 40, 40, "->", 24);
            wymiana.CrystalRewardLabel = Napis("Krysztaly", okno, 240, 320, 80, 40);
            Ikona("Krysztal_Ikona", okno, 200, 325, 30, "GUI/BossWaluta");
            // Each row reads price, icon, arrow, reward, icon, then the exchange button. The two
            // rows share one language key.
            wymiana.GoldKrysztaly = Przycisk("ZlotoNaKrysztaly", okno, 400, 315, 250, 50, teksty, "g_kantor_wymien", wymiana.Event_OnButtonGoldKrysztalyClisck);
            wymiana.CrystalPricelabel = Napis("CenaKrysztalow", okno, 60, 200, 80, 40);
            Ikona("Krysztal_Ikona2", okno, 20, 205, 30, "GUI/BossWaluta");
            Kanwa.Napis("Strzalka_2", okno, 150, 200, 40, 40, "->", 24);
            wymiana.GoldRewardLabel = Napis("Zloto", okno, 240, 200, 80, 40);
            Ikona("Zloto_Ikona2", okno, 200, 205, 30, "GUI/Zloto");
            wymiana.KrysztalyGold = Przycisk("KrysztalyNaZloto", okno, 400, 195, 250, 50, teksty, "g_kantor_wymien", wymiana.Event_OnButtonKrysztalyGoldClisck);
            // The rates are one-sided: 40 gold buys 1 crystal, but 1 crystal sells for 5 gold, so
            // a round trip turns 40 gold into 5.
            wymiana.GoldPrice = 40;
            wymiana.CrystalReward = 1;
            wymiana.CrystalPrice = 1;
            wymiana.GoldReward = 5;
        }

        /// <summary>
        /// Sklep domowy: karty odblokowan za walute bossa. Karta: tlo lapiace klikniecie (zaznacza), tytul, opis, cena; przycisk
        /// kupna obok tla (nie pod nim, by klikniecie trafialo w przycisk).
        /// </summary>
        static void SklepDomowy(LevelGUISklep sklep, LevelNewGUIControler gui, List<GUISimpleText> teksty)
        {
            Transform okno = sklep.transform;
            Tytul(okno, teksty, "g_sklep_domowy");
            // The close button calls the GUI controller's Event_OnSklepButtonClick, not a method
            // of the shop window itself.
            Zamknij(okno, gui.Event_OnSklepButtonClick);
            Ikona("Waluta_Ikona", okno, 20, 400, 30, "GUI/BossWaluta");
            sklep.BossValutalabel = Napis("Waluta", okno, 60, 400, 120, 30);
            RectTransform suwak = Kanwa.Panel("Przewijanie", okno, 670, 20, 20, 370);
            // The scrollbar panel at x 670 sits to the right of the cards. The card loop below
            // runs once per KartySklepuDomowego entry.
            sklep.Scroll = suwak.gameObject.AddComponent<Scrollbar>();
            for (int i = 0; i < KartySklepuDomowego.Length; i++)
            {
                // Cards step 160 units. With four entries the last one covers x 500 to 650, clear
                // of the scrollbar at 670; a fifth would start at 660.
                RectTransform karta = Kanwa.Panel("Karta_" + i, okno, 20 + i * 160, 40, 150, 340);
                // The highlight is created before the background, so as an earlier sibling it
                // draws behind it. Its 158 by 348 panel at −4, −4 leaves a 4-unit frame around the
                // 150 by 340 card.
                Image zaznaczenie = Kanwa.Obraz(Kanwa.Panel("Zaznaczenie", karta, -4, -4, 158, 348), new Color(1, 1, 0.5f));
                Image tlo = Kanwa.Obraz(Kanwa.Pelny("Tlo", karta), Color.white, true);
                // The card script sits on the background, the object that catches the click that
                // selects the card.
                LevelGUISklepItem skrypt = tlo.gameObject.AddComponent<LevelGUISklepItem>();
                skrypt.ImageSelected = zaznaczenie;
                skrypt.TloKarty = tlo;
                // Both the bought and the not-bought backgrounds are assigned, and the card script
                // picks between them.
                skrypt.TloKupione = Definicje.Sprite("GUI/KartaKupiona");
                skrypt.TloNieKupione = Definicje.Sprite("GUI/Karta");
                skrypt.Ikona = Ikona("Ikona", karta, 35, 250, 80, null);
                skrypt.Tytol = Napis("Tytul", karta, 5, 205, 140, 40, 16, TextAnchor.MiddleCenter);
                skrypt.Opis = Napis("Opis", karta, 5, 110, 140, 90, 13, TextAnchor.UpperLeft);
                skrypt.CenaIkona = Ikona("Cena_Ikona", karta, 35, 75, 26, "GUI/BossWaluta");
                skrypt.Cena = Napis("Cena", karta, 70, 72, 60, 32);
                // The buy button is created after the background, so it draws above it and
                // receives the clicks in its area.
                Button kup = Kanwa.Przycisk("Kup", karta, 15, 10, 120, 50, "", skrypt.Event_OnButtonBuyClick);
                skrypt.ButtonBuy = kup.gameObject;
                skrypt.ButtonBuyText = Kanwa.NapisKontrolki(kup);
                skrypt.ButtonBuyTextKey = "g_sklep_kup";
                // Achievement and price come from KartySklepuDomowego at the same index. For
                // example, card 1 is tied to "wid_przejdz_gre_koszmar" and costs 10.
                skrypt.Achievement = KartySklepuDomowego[i].achievement;
                skrypt.CenaElementu = KartySklepuDomowego[i].cena;
            }
        }
    }

    /// <summary>
    /// Miejsce, ktore otwiera okno GUI poziomu, gdy gracz do niego podejdzie, i zamyka je, gdy odejdzie (jak NpcStojacySklep
    /// z hazardem): kantor (wymiana walut) i sklep domowy (odblokowania za walute bossa).
    /// </summary>
    public class OknoNaWejscie : MonoBehaviour
    {
        public enum ERodzajOkna { WymianaWalut, SklepDomowy }

        /// <summary>
        /// Okno is set through Ustaw when the prefab is built. Any value other than WymianaWalut
        /// opens the home shop.
        /// </summary>
        public ERodzajOkna Okno;

        public OknoNaWejscie Ustaw(ERodzajOkna okno)
        {
            Okno = okno;
            return this;
        }

        GameObject ObiektOkna()
        {
            LevelNewGUIControler gui = LevelNewGUIControler.Instance;
            // The window is looked up through the controller's Instance on each call, so the place
            // keeps no reference to the GUI between events.
            return Okno == ERodzajOkna.WymianaWalut ? gui.OknoWymianyWalut.gameObject : gui.OknoSklepu.gameObject;
        }

        void OnTriggerEnter2D(Collider2D other)
        {
            // Trigger colliders are ignored, and only colliders tagged "Gracz" count, so only the
            // player's solid collider opens the window.
            if (other.isTrigger || other.tag != "Gracz")
            {
                return;
            }
            LevelNewGUIControler.Instance.OtworzOkno(ObiektOkna(), true);
        }

        void OnTriggerExit2D(Collider2D other)
        {
            if (other.isTrigger || other.tag != "Gracz")
            {
                return;
            }
            // The window is closed only while it is active in the hierarchy. If the player already
            // shut it with X, leaving makes no second call.
            if (ObiektOkna().activeInHierarchy)
            {
                LevelNewGUIControler.Instance.OtworzOkno(ObiektOkna(), false);
            }
        }
    }

    /// <summary>Ikona slotu sklepu kupca: najechanie i zejscie mysza (jak Event Trigger w inspektorze) pokazuja i chowaja dymek itemu.</summary>
    public class NajechanieSlotuSklepu : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
    {
        /// <summary>
        /// Slot is set by SklepKupca when the slot is built, and it must be set before the first
        /// pointer event arrives.
        /// </summary>
        public LevelGUISklepGrySlot Slot;

        public void OnPointerEnter(PointerEventData dane)
        {
            Slot.Event_OnMouseEnterIcon();
        }

        public void OnPointerExit(PointerEventData dane)
        {
            Slot.Event_OnMOuseExitIcon();
        }
    }
}

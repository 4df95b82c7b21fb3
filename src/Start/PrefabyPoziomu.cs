/*
 * Builds level data and prefabs in code. Zarejestruj gives Engine.RegisterPrefab the factories for
 * the lying item, the two starter bullets, the floating texts, Kamien, Glaz, Ozdoba and one
 * passive-skill object per entry of Postacie. ParametryPostaci, Itemy, Elementy,
 * ElementyGeneratora and Krew fill lists or the objects passed in. Postacie is the one table
 * behind characters, skill prefabs and starter skill items, and KluczSkila links them. Later
 * stages push items, elements, limits and scene extras into static lists through DodajItem,
 * DodajElement and DodajDoSceny. These are read only when Itemy, Elementy, ElementyGeneratora and
 * DodatkiPoziomu run, so anything added after those calls is not seen by them.
 */
using System;
using System.Collections.Generic;
using Elementy;
using Itemy;
using LevelGui;
using UnityEngine;
using UnityEngine.UI;

namespace Start
{
    /// <summary>
    /// Prefaby i dane poziomu: postacie gracza (PlayerDefaultParametrs), pociski gracza, itemy startowe i skile pasywne
    /// postaci w kontenerach ItemsDataBase, elementy mapy w kontenerach ElementsDataBase, lezacy item
    /// (ItemsGenerator/Item), latajace teksty LevelGUI, krew BloodMenager i obrazki mapy poziomu.
    /// Kolejne etapy dokladaja swoje itemy i elementy przez DodajItem / DodajElement (w swoim Zarejestruj).
    /// </summary>
    public static class PrefabyPoziomu
    {
        /// <summary>
        /// Item keys of the two starter bullets. Itemy puts them in the StartoweGracza container,
        /// and Item builds the icon path and the language keys from them.
        /// </summary>
        public const string PociskMalyStartowy = "Pocisk_Maly_Startowy_1_n";
        public const string PociskDuzyStartowy = "Pocisk_Duzy_Startowy_1_n";

        /// <summary>Postac gracza: nazwa, zycie, energia, szybkosc, regeneracja energii, skrypt skila pasywnego.</summary>
        static readonly (EPlayerType typ, string nazwa, float zycie, float energia, float szybkosc, float regeneracja, Type skil)[] Postacie =
        {
            (EPlayerType.Czarls, "Czarls", 100, 200, 4f, 10, typeof(CzarsSkil)),
            (EPlayerType.Ogniomistrz, "Ogniomistrz", 90, 240, 4f, 12, typeof(ItemZwiekszDMGPocisku)),
            (EPlayerType.Szkieletor, "Szkieletor", 80, 200, 4.5f, 10, typeof(KosciotrupSkil)),
            (EPlayerType.Gandalf, "Gandalf", 100, 260, 3.8f, 14, typeof(DziadekSkil)),
            (EPlayerType.Golem, "Golem", 140, 160, 3.5f, 8, typeof(GolemKamiennySkil)),
        };

        /// <summary>
        /// Extra item factories per group, filled by DodajItem and read by Itemy. The field is
        /// static, so the lists last for the whole run and grow with every call.
        /// </summary>
        static readonly Dictionary<EItemGroup, List<Func<GameItem>>> DodatkoweItemy = new Dictionary<EItemGroup, List<Func<GameItem>>>();
        /// <summary>
        /// Element factories and their optional generator limits are kept in separate lists. An
        /// element added without limits still lands in its container but gets no entry in
        /// ElementyGeneratora.
        /// </summary>
        static readonly List<(EElementGroup grupa, Func<MapElement> element)> DodatkoweElementy = new List<(EElementGroup, Func<MapElement>)>();
        static readonly List<Func<LevelGeneratorElementsInfo>> DodatkoweLimity = new List<Func<LevelGeneratorElementsInfo>>();

        /// <summary>Item do kontenera grupy w ItemsDataBase kazdego poziomu (nowy obiekt przy kazdym zaladowaniu sceny).</summary>
        public static void DodajItem(EItemGroup grupa, Func<GameItem> item)
        {
            List<Func<GameItem>> lista;
            // The first item of a group creates that group's list and later ones append to it.
            // There is no duplicate check, so a factory added twice yields the item twice.
            if (!DodatkoweItemy.TryGetValue(grupa, out lista))
            {
                DodatkoweItemy[grupa] = lista = new List<Func<GameItem>>();
            }
            lista.Add(item);
        }

        static readonly List<Action> DodatkiSceny = new List<Action>();

        /// <summary>Dodatek sceny kazdego poziomu, wolany po zbudowaniu GUI (np. okna sklepow, dymki kolejnych etapow).</summary>
        public static void DodajDoSceny(Action dodatek)
        {
            DodatkiSceny.Add(dodatek);
        }

        public static void DodatkiPoziomu()
        {
            // Extras run in the order they were added. An exception thrown by one of them leaves
            // the ones after it unrun.
            foreach (Action dodatek in DodatkiSceny)
            {
                dodatek();
            }
        }

        /// <summary>Element mapy do kontenera grupy w ElementsDataBase; z limitami grupy generator wstawia go do pokoi.</summary>
        public static void DodajElement(EElementGroup grupa, Func<MapElement> element, Func<LevelGeneratorElementsInfo> limity = null)
        {
            DodatkoweElementy.Add((grupa, element));
            if (limity != null)
            {
                DodatkoweLimity.Add(limity);
            }
        }

        public static void Zarejestruj()
        {
            // ItemsGenerator.ITEMS_GENERATOR_PREFAB_PATCH gets the item lying on the ground, built
            // by the ItemLezacy method below.
            Engine.RegisterPrefab(ItemsGenerator.ITEMS_GENERATOR_PREFAB_PATCH, ItemLezacy);
            // The numbers are range, damage, speed and collider radius: the small bullet gets 6,
            // 20, 10 and 0.15, the big one 8, 60, 8 and 0.3.
            Engine.RegisterPrefab("Poziom/PociskMaly", () => Pocisk("PociskMaly", ETYpPOcisku.PociskMaly, 6, 20, 10, 0.15f));
            Engine.RegisterPrefab("Poziom/PociskDuzy", () => Pocisk("PociskDuzy", ETYpPOcisku.PociskDuzy, 8, 60, 8, 0.3f));
            // The size multiplier scales characterSize: 0.1 for the normal text and 0.15 for the
            // critical one.
            Engine.RegisterPrefab("Poziom/TextCue", () => TekstLatajacy("TextCue", 1));
            Engine.RegisterPrefab("Poziom/TextCueKrytyczny", () => TekstLatajacy("TextCueKrytyczny", 1.5f));
            // Kamien gets a 0.6 by 0.6 box collider and Glaz a 1 by 1 box.
            Engine.RegisterPrefab("Poziom/Kamien", () => Element("Kamien", 0.6f, EPhisycLayer.ElementyStatyczne, ESortingLayer.SrodowiskoNiskie));
            Engine.RegisterPrefab("Poziom/Glaz", () => Element("Glaz", 1f, EPhisycLayer.ElementyStatyczne, ESortingLayer.SrodowiskoNiskie));
            Engine.RegisterPrefab("Poziom/Ozdoba", () => Ozdoba("Ozdoba"));
            foreach (var p in Postacie)
            {
                // Copying the type into a local gives each lambda its own value. The
                // "Poziom/Skil_Golem" factory builds an object named "Skil_GolemKamiennySkil"
                // holding GolemKamiennySkil, because the path uses the character name and the
                // object name uses the script's type name.
                Type skil = p.skil;
                Engine.RegisterPrefab("Poziom/Skil_" + p.nazwa, () => Definicje.Obiekt("Skil_" + skil.Name, null, skil));
            }
        }

        // ---------------------------------------------------------------- gracz

        /// <summary>Postacie gracza: wyglad (grafiki zastepcze wg nazwy), statystyki, skil pasywny i pociski startowe.</summary>
        public static List<PlayerDefaultParametrs> ParametryPostaci()
        {
            List<PlayerDefaultParametrs> lista = new List<PlayerDefaultParametrs>();
            foreach (var p in Postacie)
            {
                // Every asset of a character is found by one prefix: "Postacie/Golem_Glowa" is the
                // Golem head and "Postacie/Golem_Animacja" its animator.
                string g = "Postacie/" + p.nazwa + "_";
                PlayerDefaultParametrs postac = new PlayerDefaultParametrs
                {
                    Nazwa = p.nazwa,
                    Postac = p.typ,
                    SkilPasywny = KluczSkila(p.typ),
                    KontrolerAnimacji = Resources.Load<RuntimeAnimatorController>(g + "Animacja"),
                    Nogi = Definicje.Sprite(g + "Nogi"),
                    Rece = Definicje.Sprite(g + "Rece"),
                    Naramienniki = Definicje.Sprite(g + "Naramienniki"),
                    Glowa = Definicje.Sprite(g + "Glowa"),
                    Czapka = Definicje.Sprite(g + "Czapka"),
                    Peleryna = Definicje.Sprite(g + "Peleryna"),
                    Cien = Definicje.Sprite(g + "Cien"),
                    DzwiekiKrokow = new[] { Resources.Load<AudioClip>("Dzwieki/krok_1"), Resources.Load<AudioClip>("Dzwieki/krok_2") },
                };
                // Only the first component differs per character. Life and energy share 0 and
                // 10000, speed uses 2 and 7, and regeneration uses 0 and 1000, so Golem gets life
                // (140, 0, 10000) and speed (3.5, 2, 7).
                postac.DomyslneStatystyki.Zycie = new Vector3(p.zycie, 0, 10000);
                postac.DomyslneStatystyki.Energia = new Vector3(p.energia, 0, 10000);
                postac.DomyslneStatystyki.Szybkosc = new Vector3(p.szybkosc, 2, 7);
                postac.DomyslneStatystyki.RegeneracjaEnergi = new Vector3(p.regeneracja, 0, 1000);
                lista.Add(postac);
            }
            return lista;
        }

        /// <summary>
        /// The key joins the prefix with the enum name, so EPlayerType.Golem gives
        /// "Skil_Pasywny_Golem". ParametryPostaci stores it as SkilPasywny and Itemy uses it as the
        /// key of the matching skill item, which is how the two are paired.
        /// </summary>
        public static string KluczSkila(EPlayerType postac)
        {
            return "Skil_Pasywny_" + postac;
        }

        /// <summary>Pocisk gracza: kinematyczne cialo z triggerem na warstwie i z tagiem pociskow gracza.</summary>
        static GameObject Pocisk(string nazwa, ETYpPOcisku typ, float zasieg, float obrazenia, float predkosc, float promien)
        {
            GameObject pocisk = Definicje.Obiekt(nazwa, null, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(PlayerBoolt));
            // The tag and layer mark the object as a player bullet. The kinematic body is not
            // pushed by forces or collisions, and the trigger collider reports overlaps without
            // blocking anything.
            pocisk.tag = "PociskGracza";
            pocisk.layer = (int)EPhisycLayer.PociskGracza;
            SpriteRenderer sprite = pocisk.GetComponent<SpriteRenderer>();
            sprite.sprite = Definicje.Sprite("Pociski/" + nazwa);
            sprite.sortingLayerName = LayerHelper.SortLayerToString(ESortingLayer.PociskiSpele);
            pocisk.GetComponent<Rigidbody2D>().isKinematic = true;
            CircleCollider2D kolider = pocisk.GetComponent<CircleCollider2D>();
            kolider.radius = promien;
            kolider.isTrigger = true;
            PlayerBoolt skrypt = pocisk.GetComponent<PlayerBoolt>();
            skrypt.TypPocisku = typ;
            skrypt.ZasiegPocisku = zasieg;
            skrypt.Obrazenia = obrazenia;
            skrypt.Predkosc = predkosc;
            // The shot sound is found by the prefab name, for example "Dzwieki/PociskMaly".
            skrypt.DzwiekWystrzalu = new[] { Resources.Load<AudioClip>("Dzwieki/" + nazwa) };
            return pocisk;
        }

        // ---------------------------------------------------------------- itemy

        /// <summary>Kontenery ItemsDataBase: po jednym na grupe; startowe pociski i skile postaci w StartoweGracza.</summary>
        public static void Itemy(ItemsDataBase baza)
        {
            // One container per EItemGroup value, named after that value. Niezidentyfikowany is
            // skipped, so items added to it through DodajItem never reach the database.
            foreach (EItemGroup grupa in Enum.GetValues(typeof(EItemGroup)))
            {
                if (grupa == EItemGroup.Niezidentyfikowany)
                {
                    continue;
                }
                ItemsContainer kontener = Definicje.Obiekt(grupa.ToString(), baza.transform, typeof(ItemsContainer)).GetComponent<ItemsContainer>();
                kontener.Grupa = grupa;
                kontener.NazwaGrupy = grupa.ToString();
                kontener.Waga = 1;
                if (grupa == EItemGroup.StartoweGracza)
                {
                    // The small starter bullet has a 0.5 cooldown and no cost; the big one has no
                    // cooldown and costs 50. Both load the bullet prefabs registered in
                    // Zarejestruj.
                    kontener.ItemyNormalne.Add(Item(PociskMalyStartowy, EItemType.Pocisk, ERodzajItemu.MalyPocisk, Resources.Load<GameObject>("Poziom/PociskMaly"), 0.5f, 0));
                    kontener.ItemyNormalne.Add(Item(PociskDuzyStartowy, EItemType.PociskSpecjalny, ERodzajItemu.DuzyPocisk, Resources.Load<GameObject>("Poziom/PociskDuzy"), 0, 50));
                    foreach (var p in Postacie)
                    {
                        // Every character's passive skill is also a starter item. It is loaded
                        // from the "Poziom/Skil_" path registered for that character.
                        kontener.ItemyNormalne.Add(Item(KluczSkila(p.typ), EItemType.Pasywne, ERodzajItemu.Pasywny, Resources.Load<GameObject>("Poziom/Skil_" + p.nazwa), 0, 0));
                    }
                }
                List<Func<GameItem>> dodatkowe;
                if (DodatkoweItemy.TryGetValue(grupa, out dodatkowe))
                {
                    foreach (Func<GameItem> item in dodatkowe)
                    {
                        // The factory runs at this point, so each call of Itemy produces new
                        // GameItem objects. Zadki goes to ItemyZadkie, BardzoZadki to
                        // ItemyBardzoZadkie, and Normalny or any other value to ItemyNormalne.
                        GameItem g = item(); // rarity ustawiona w itemie wybiera liste kontenera (domyslnie normalne)
                        (g.Rarity == EItemRarity.Zadki ? kontener.ItemyZadkie : g.Rarity == EItemRarity.BardzoZadki ? kontener.ItemyBardzoZadkie : kontener.ItemyNormalne).Add(g);
                    }
                }
            }
        }

        /// <summary>Item z kluczem (nazwa i opis: klucze jezyka "i_KLUCZ", "i_KLUCZ_opis"; ikona "Itemy/KLUCZ").</summary>
        public static GameItem Item(string klucz, EItemType typ, ERodzajItemu rodzaj, GameObject obiekt, float coldown, float koszt)
        {
            return new GameItem
            {
                Klucz = klucz, Typ = typ, Rodzaj = rodzaj, Waga = 1, ObiektItemu = obiekt, Coldown = coldown, Koszt = koszt,
                InterfaceIcon = Definicje.Sprite("Itemy/" + klucz),
                WyswietlanaNazwa = "i_" + klucz, WyswietlanyOpis = "i_" + klucz + "_opis",
            };
        }

        /// <summary>Item lezacy na ziemi: sprite itemu, cialo hamujace po wyrzuceniu, dziecko z triggerem podnoszenia.</summary>
        static GameObject ItemLezacy()
        {
            // global:: is needed because, inside this class, the simple name ItemLezacy means this
            // method and not the component type.
            GameObject item = Definicje.Obiekt("Item", null, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(global::ItemLezacy));
            item.layer = (int)EPhisycLayer.Itemy;
            item.GetComponent<SpriteRenderer>().sortingLayerName = LayerHelper.SortLayerToString(ESortingLayer.Itemy);
            // Drag 10 makes a thrown item slow down quickly. The pickup trigger lives on a child
            // with radius 0.3, on the same Itemy layer.
            item.GetComponent<Rigidbody2D>().drag = 10;
            GameObject trigger = Definicje.Obiekt("Trigger", item.transform, typeof(CircleCollider2D), typeof(ItemLezacyTrigger));
            trigger.layer = (int)EPhisycLayer.Itemy;
            CircleCollider2D kolider = trigger.GetComponent<CircleCollider2D>();
            kolider.radius = 0.3f;
            kolider.isTrigger = true;
            return item;
        }

        // ---------------------------------------------------------------- elementy mapy

        /// <summary>Kontenery ElementsDataBase z kilkoma prostymi elementami (kamienie, ozdoby) i elementami kolejnych etapow.</summary>
        public static void Elementy(ElementsDataBase baza)
        {
            // The database also gets a global container object holding EnemySkilsDataBase, built
            // through Engine.BuildAsset.
            baza.GlobalneKontenery = Engine.BuildAsset(() => Definicje.Obiekt("GlobalneKontenery", null, typeof(Enemies.EnemySkilsDataBase)));
            Dictionary<EElementGroup, MapElementsCaontainer> kontenery = new Dictionary<EElementGroup, MapElementsCaontainer>();
            // Containers are created on first request and cached by group. A group that no element
            // uses gets no container, and later elements of the same group share the one
            // container.
            Func<EElementGroup, MapElementsCaontainer> kontener = grupa =>
            {
                MapElementsCaontainer k;
                if (!kontenery.TryGetValue(grupa, out k))
                {
                    k = Definicje.Obiekt(grupa.ToString(), baza.transform, typeof(MapElementsCaontainer)).GetComponent<MapElementsCaontainer>();
                    k.Grupa = grupa;
                    k.Nazwa = grupa.ToString();
                    kontenery[grupa] = k;
                }
                return k;
            };
            // In the stones group, kamien has weight 2 and glaz has weight 1.
            kontener(EElementGroup.KamieniePokoju).Elementy.AddRange(new[]
            {
                ElementMapy("kamien", "Poziom/Kamien", EElementType.KamienPokoju, 2),
                ElementMapy("glaz", "Poziom/Glaz", EElementType.KamienPokoju, 1),
            });
            kontener(EElementGroup.ElementyOzdobnePokoju).Elementy.Add(ElementMapy("ozdoba", "Poziom/Ozdoba", EElementType.ElementOzdobny, 1));
            // Elements from later stages are appended after the built-in ones in the order they
            // were added. Each factory call makes a new MapElement.
            foreach (var e in DodatkoweElementy)
            {
                kontener(e.grupa).Elementy.Add(e.element());
            }
        }

        /// <summary>Grupy elementow generatora z limitami na pokoj i na poziom.</summary>
        public static List<LevelGeneratorElementsInfo> ElementyGeneratora()
        {
            // Both built-in groups use the same limits: 10 for ProcentowaIloscLosowan, 100 for
            // SzansaNaWystapienie, and 1 to 2 per room.
            List<LevelGeneratorElementsInfo> lista = new List<LevelGeneratorElementsInfo>
            {
                new LevelGeneratorElementsInfo
                {
                    Nazwa = "Kamienie", Grupa = EElementGroup.KamieniePokoju, ProcentowaIloscLosowan = 10, SzansaNaWystapienie = 100,
                    OgraniczIloscWystapienPokoj = true, IloscWystapienwPokoj = new Vector2(1, 2),
                },
                new LevelGeneratorElementsInfo
                {
                    Nazwa = "Ozdoby", Grupa = EElementGroup.ElementyOzdobnePokoju, ProcentowaIloscLosowan = 10, SzansaNaWystapienie = 100,
                    OgraniczIloscWystapienPokoj = true, IloscWystapienwPokoj = new Vector2(1, 2),
                },
            };
            // Extra limits follow the built-in ones in the order they were added, each built anew
            // by its factory.
            foreach (Func<LevelGeneratorElementsInfo> limity in DodatkoweLimity)
            {
                lista.Add(limity());
            }
            return lista;
        }

        public static MapElement ElementMapy(string klucz, string prefab, EElementType typ, int waga, string tagi = "")
        {
            // The prefab is loaded when this is called. If nothing exists at the path, Obiekt is
            // null. Tags default to an empty string.
            return new MapElement { KLucz = klucz, Obiekt = Resources.Load<GameObject>(prefab), Typ = typ, Waga = waga, Tagi = tagi };
        }

        /// <summary>Element z kwadratowym koliderem (bok w jednostkach), ktory zaslania przejscie i graf A*.</summary>
        static GameObject Element(string nazwa, float bok, EPhisycLayer warstwa, ESortingLayer sortowanie)
        {
            GameObject obiekt = Definicje.Obiekt(nazwa, null, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(ElementKolizja));
            obiekt.layer = (int)warstwa;
            SpriteRenderer sprite = obiekt.GetComponent<SpriteRenderer>();
            sprite.sprite = Definicje.Sprite("Elementy/" + nazwa);
            sprite.sortingLayerName = LayerHelper.SortLayerToString(sortowanie);
            BoxCollider2D kolider = obiekt.GetComponent<BoxCollider2D>();
            kolider.size = new Vector2(bok, bok);
            // ElementKolizja gets a direct reference to the same box collider that was sized
            // above.
            obiekt.GetComponent<ElementKolizja>().Box = kolider;
            return obiekt;
        }

        /// <summary>Ozdoba podlogi: sam obraz, bez kolizji.</summary>
        static GameObject Ozdoba(string nazwa)
        {
            // A sprite only, sorted on ElementyPodloza, with no collider or script.
            GameObject obiekt = Definicje.Obiekt(nazwa, null, typeof(SpriteRenderer));
            SpriteRenderer sprite = obiekt.GetComponent<SpriteRenderer>();
            sprite.sprite = Definicje.Sprite("Elementy/" + nazwa);
            sprite.sortingLayerName = LayerHelper.SortLayerToString(ESortingLayer.ElementyPodloza);
            return obiekt;
        }

        // ---------------------------------------------------------------- GUI i efekty

        /// <summary>Latajacy tekst (obrazenia, leczenie...): TextMesh z GUISImpleTextCUE.</summary>
        static GameObject TekstLatajacy(string nazwa, float wielkosc)
        {
            GameObject tekst = Definicje.Obiekt(nazwa, null, typeof(TextMesh), typeof(GUISImpleTextCUE));
            TextMesh siatka = tekst.GetComponent<TextMesh>();
            siatka.characterSize = 0.1f * wielkosc;
            siatka.fontSize = 40;
            return tekst;
        }

        /// <summary>BloodMenager: plama (BrudCue), spawner plam, zwloki i gruz elementow, zestaw krwi.</summary>
        public static void Krew(BloodMenager krew)
        {
            // Each of these is built by Engine.BuildAsset from a bare SpriteRenderer object made
            // by the Sprite helper below.
            krew.BrudCue = Engine.BuildAsset(() => Sprite("Plama"));
            krew.ZwlokiPotwora = Engine.BuildAsset(() => Sprite("ZwlokiPotwora"));
            krew.ElementNiszczony = Engine.BuildAsset(() => Sprite("ElementNiszczony"));
            krew.BrudSpawners = new[] { Engine.BuildAsset(() => Definicje.Obiekt("BrudSpawner", null, typeof(BrudSpawner))) };
            // One blood set with ID 0 and three sprites, "Krew/Krew_1" to "Krew/Krew_3".
            krew.ZestawyBrudu = new[]
            {
                new ZestawBrudow { Nazwa = "Krew", ID = 0, Brudy = new[] { Definicje.Sprite("Krew/Krew_1"), Definicje.Sprite("Krew/Krew_2"), Definicje.Sprite("Krew/Krew_3") } },
            };
        }

        /// <summary>
        /// Inside this class this method takes the simple name Sprite, so calls such as
        /// Sprite("Plama") build objects, while sprites are loaded through Definicje.Sprite.
        /// </summary>
        static GameObject Sprite(string nazwa)
        {
            return Definicje.Obiekt(nazwa, null, typeof(SpriteRenderer));
        }

        /// <summary>Obrazek mapy (pokoj, ikona questa, ikona itemu): Image zakotwiczony na srodku obszaru mapy.</summary>
        public static GameObject ObrazekMapy(string nazwa, Vector2 wielkosc)
        {
            return Engine.BuildAsset(() =>
            {
                RectTransform r = (RectTransform)Definicje.Obiekt(nazwa, null, typeof(RectTransform)).transform;
                // With anchors and pivot all at (0.5, 0.5), the image is placed relative to its
                // parent's center and sizeDelta is its actual size: wielkosc (32, 32) gives a 32
                // by 32 image.
                r.anchorMin = r.anchorMax = r.pivot = new Vector2(0.5f, 0.5f);
                r.sizeDelta = wielkosc;
                Image obraz = r.gameObject.AddComponent<Image>();
                // With raycastTarget off, the image does not catch pointer events meant for
                // controls beneath it.
                obraz.raycastTarget = false;
                obraz.sprite = Definicje.Sprite("Mapa/" + nazwa);
                return r.gameObject;
            });
        }
    }
}

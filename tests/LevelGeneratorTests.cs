/*
 * Tests for the level generator. Each test calls Poziom, which builds a scene (element database
 * with group containers, generator settings and element groups, secret portal prefabs and a player
 * tagged "Player"), loads it and returns LevelGenerator.Instance. The tests then query the
 * generated map. They check reachability and non-overlap of rooms, element limits, the pairing of
 * the secret portals, repeatable output, filtering by tag and level, the "scene" console dump,
 * PobierzPokoje filters, FindRoom, and the A* collision graph. Every map query needs a scene built
 * by Poziom beforehand.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Elementy;
using Pathfinding;
using Path = Pathfinding.Path;
using UnityEngine;
using Xunit;

namespace Testy
{
    /// <summary>
    /// xUnit does not run tests of one collection in parallel. These tests share static state
    /// (LevelGenerator.Instance, GameSettings.AktualnyPoziom, Player.Out) and rebuild the scene, so
    /// they must not overlap.
    /// </summary>
    [Collection("Gra")]
    public class LevelGeneratorTests
    {
        /// <summary>Prefab elementu mapy: kwadratowy kolider (bok w jednostkach) z ElementKolizja, na warstwie.</summary>
        static GameObject Prefab(string nazwa, float bok, EPhisycLayer warstwa, bool trigger = false)
        {
            return Engine.BuildAsset(() =>
            {
                GameObject obiekt = new GameObject(nazwa);
                // The enum value is used directly as the Unity layer index, so it must lie in
                // 0–31.
                obiekt.layer = (int)warstwa;
                BoxCollider2D kolider = obiekt.AddComponent<BoxCollider2D>();
                kolider.size = new Vector2(bok, bok);
                kolider.isTrigger = trigger;
                // ElementKolizja gets a reference to the same square collider that sets the
                // element's size.
                obiekt.AddComponent<ElementKolizja>().Box = kolider;
                return obiekt;
            });
        }

        /// <summary>Prefab portalu sekretu: trigger z SecretPortal i jego wlasnym SecretPortalInfo.</summary>
        static GameObject PortalSekretu(string nazwa)
        {
            return Engine.BuildAsset(() =>
            {
                GameObject obiekt = new GameObject(nazwa);
                obiekt.AddComponent<CircleCollider2D>().isTrigger = true;
                SecretPortal portal = obiekt.AddComponent<SecretPortal>();
                // Each portal gets its own SecretPortalInfo on the same object. The first test
                // later checks that this info's PortalPrzejscia points at the other portal of the
                // pair.
                portal.info = obiekt.AddComponent<SecretPortalInfo>();
                portal.PortalPosition = obiekt.transform;
                return obiekt;
            });
        }

        /// <summary>
        /// Creates a child of the database object, named after the group, that carries a
        /// MapElementsCaontainer. The container is tagged with the group and filled with the given
        /// elements; calling it with no elements leaves the container empty.
        /// </summary>
        static void Kontener(GameObject baza, EElementGroup grupa, params MapElement[] elementy)
        {
            MapElementsCaontainer kontener = Start.Definicje.Obiekt(grupa.ToString(), baza.transform, typeof(MapElementsCaontainer)).GetComponent<MapElementsCaontainer>();
            kontener.Grupa = grupa;
            kontener.Elementy.AddRange(elementy);
        }

        static MapElement Element(string klucz, GameObject prefab, EElementType typ, string tagi = "")
        {
            // Every element gets weight 1, so no element is favoured when one is drawn from a
            // group. Tags default to empty, and only the mine sets one.
            return new MapElement { KLucz = klucz, Obiekt = prefab, Typ = typ, Waga = 1, Tagi = tagi };
        }

        /// <summary>
        /// Template for room stones. Up to 3 per room and 6–8 per level. The first test reads the
        /// upper bounds from the generator's copy of this (y = 3 per room, y = 8 per level).
        /// </summary>
        static readonly LevelGeneratorElementsInfo Kamienie = new LevelGeneratorElementsInfo
        {
            Grupa = EElementGroup.KamieniePokoju, ProcentowaIloscLosowan = 20, SzansaNaWystapienie = 100,
            OgraniczIloscWystapienPokoj = true, IloscWystapienwPokoj = new Vector2(1, 3),
            OgraniczIloscWystapienPoziom = true, IloscWystapienPoziom = new Vector2(6, 8)
        };
        /// <summary>
        /// Template for monsters: at most 2 per room and no per-level limit, so the level-count
        /// check in the first test is skipped for this group.
        /// </summary>
        static readonly LevelGeneratorElementsInfo Potwory = new LevelGeneratorElementsInfo
        {
            Grupa = EElementGroup.Potwory, ProcentowaIloscLosowan = 10, SzansaNaWystapienie = 100,
            OgraniczIloscWystapienPokoj = true, IloscWystapienwPokoj = new Vector2(2, 2)
        };

        /// <summary>Scena poziomu: baza elementow z kilkoma kontenerami, generator z ustawieniami, gracz; ziarno 1.
        /// Kopalnia (tag sekretu kopalniezlota) moze wymagac poziomow.</summary>
        static LevelGenerator Poziom(ERodzajPoziomu poziomyKopalni = 0)
        {
            Start.Warstwy.Zarejestruj();
            Engine.RegisterScene("TestGeneratora", () =>
            {
                new GameObject("GameSettings", typeof(GameSettingsObiect));
                GameObject baza = new GameObject("ElementsDataBase", typeof(ElementsDataBase));
                // The mine is the only element tagged "kopalniezlota", which is what the secret
                // type drawn below looks up. Its level requirement comes from the parameter.
                MapElement kopalnia = Element("kopalnia", Prefab("Kopalnia", 1f, EPhisycLayer.ElementSpecjalny), EElementType.Event, "kopalniezlota");
                kopalnia.Wymagania.Poziomy = poziomyKopalni;
                Kontener(baza, EElementGroup.KamieniePokoju,
                    Element("kamien", Prefab("Kamien", 1f, EPhisycLayer.ElementyStatyczne), EElementType.KamienPokoju),
                    Element("glaz", Prefab("Glaz", 2f, EPhisycLayer.ElementyStatyczne), EElementType.KamienPokoju));
                Kontener(baza, EElementGroup.Potwory, Element("potwor", Prefab("Potwor", 0.6f, EPhisycLayer.Potwory), EElementType.PotworZwykly));
                Kontener(baza, EElementGroup.Bosowie, Element("boss", Prefab("Boss", 1.5f, EPhisycLayer.Potwory), EElementType.Boss));
                Kontener(baza, EElementGroup.ElementySpecjalne,
                    Element("kapliczka", Prefab("Kapliczka", 1f, EPhisycLayer.ElementSpecjalny), EElementType.Kapliczka),
                    Element("skrzynia", Prefab("Skrzynia", 1f, EPhisycLayer.ElementSpecjalny), EElementType.SkrzynkaOtwierana),
                    Element("piedestal", Prefab("Piedestal", 1f, EPhisycLayer.ElementSpecjalny), EElementType.PiedestalNaItem),
                    Element("sklep", Prefab("Sklep", 1f, EPhisycLayer.ElementSpecjalny), EElementType.Sklep),
                    kopalnia);

                LevelGenerator generator = new GameObject("LevelGenerator", typeof(LevelGenerator)).GetComponent<LevelGenerator>();
                // Room sizes and counts are given as Rect and Vector2 values read by the
                // generator. SzansaNaKapliczke 100 with MaxKapliczek 2 caps shrines at two.
                generator.Ustawienia = new UstawieniaGeneratora
                {
                    IloscPokoiNarmalnych = new Vector2(6, 8), WymiaryZwyklegoPokoju = new Rect(8, 12, 6, 10),
                    PokujGracza = new Rect(8, 10, 7, 9), PokujBossPoratl = new Rect(6, 8, 6, 8),
                    PokujBossFight = new Rect(10, 12, 8, 10), PokujSpecjalny = new Rect(6, 8, 6, 8), Most = new Rect(2, 3, 1, 2),
                    GestoscPokojuNormalnego = 20, SzansaNaKapliczke = 100, MaxKapliczek = 2
                };
                // The generator gets clones of the static templates. The tests read TransformGrup
                // from the generator's own entries, in this order: index 0 is stones, index 1 is
                // monsters.
                generator.ElementyGeneratora.Add(Kamienie.Clonuj());
                generator.ElementyGeneratora.Add(Potwory.Clonuj());
                // A single secret of the gold-mine type, which draws by the mine's tag.
                generator.UstawieniaSekretow.Sekrety.Add(new GeneratorSekretType { TypSekretu = RodzajSekretu.KopalnieZlota });
                generator.PortalDoBossa = Prefab("PortalBossa", 1f, EPhisycLayer.ElementSpecjalny, true);
                // Both portal prefabs come from PortalSekretu and differ only by name. The first
                // test tells them apart by name prefix.
                generator.PortaleSekretu = Engine.BuildAsset(() =>
                {
                    SecretPortalInfo portale = new GameObject("PortaleSekretu").AddComponent<SecretPortalInfo>();
                    portale.PrefabPortaluWejsciowego = PortalSekretu("PortalWejscia");
                    portale.PrefabPortaluSekretu = PortalSekretu("PortalSekretu");
                    return portale.gameObject;
                });

                // The player is found later through this tag, to check that it stands in the
                // starting room.
                new GameObject("Gracz").tag = "Player";
            });
            // Loading runs the registration lambda. The returned generator is whatever
            // LevelGenerator.Instance holds once the scene is loaded.
            Gra.Zaladuj("TestGeneratora");
            return LevelGenerator.Instance;
        }

        static List<LevelRoom> Wszystkie(LevelGenerator generator)
        {
            // All on every filter means any value, so this returns every room, bridges included.
            return generator.GameMap.PobierzPokoje(ERoomType.All, ERoomDestination.All, ERoomContains.All);
        }

        static Vector3 Swiat(Vector2 piksele)
        {
            // RoomRect coordinates are converted to world units here before being passed to
            // FindRoom or the pathfinder, which take world positions.
            return GameHelper.PixelToUnit(piksele);
        }

        [Fact]
        public void MapaZZiarnaMaOsiagalnePokojeBezNakladaniaIElementyWLimitach()
        {
            LevelGenerator generator = Poziom();
            List<LevelRoom> pokoje = Wszystkie(generator);

            List<LevelRoom> osiagalne = new List<LevelRoom>();
            // Single also asserts there is exactly one player room. Walidate collects the rooms
            // reached from it, and the count must equal the total, so no room is cut off.
            generator.GameMap.PobierzPokoje(ERoomType.All, ERoomDestination.PlayerRoom, ERoomContains.All).Single().Walidate(osiagalne);
            Assert.Equal(pokoje.Count, osiagalne.Count);
            Assert.Single(generator.GameMap.PobierzPokoje(ERoomType.All, ERoomDestination.BoosRoom, ERoomContains.All));
            Assert.Single(generator.GameMap.PobierzPokoje(ERoomType.All, ERoomDestination.BoosFightRoom, ERoomContains.All));
            Assert.Contains(pokoje, p => p.RoomDestination == ERoomDestination.SecretRoom);

            // Pairs are compared with j > i, so each pair is tested once and no room or element is
            // compared with itself.
            for (int i = 0; i < pokoje.Count; i++)
            {
                for (int j = i + 1; j < pokoje.Count; j++)
                {
                    Assert.False(pokoje[i].RoomRect.Intersects(pokoje[j].RoomRect));
                }
                List<Rectangle> zajete = pokoje[i].RoomElements;
                for (int a = 0; a < zajete.Count; a++)
                {
                    for (int b = a + 1; b < zajete.Count; b++)
                    {
                        Assert.False(zajete[a].Intersects(zajete[b]));
                    }
                }
            }

            // kazdy postawiony element lezy w pokoju (nie na moscie), w limitach grupy na pokoj i na poziom
            foreach (LevelGeneratorElementsInfo info in generator.ElementyGeneratora)
            {
                // Each BoxCollider2D under a group's transform is taken as one placed element, and
                // its room is found from its world position.
                List<LevelRoom> gdzie = info.TransformGrup.GetComponentsInChildren<BoxCollider2D>()
                    .Select(k => GameMapHelper.FindRoom(generator.GameMap, k.transform.position)).ToList();
                Assert.NotEmpty(gdzie);
                Assert.All(gdzie, p => Assert.True(p != null && p.RoomType != ERoomType.Bridge));
                // Grouping by room counts elements per room. For example, stones allow at most 3
                // in one room and monsters at most 2.
                Assert.All(gdzie.GroupBy(p => p), g => Assert.InRange(g.Count(), 1, (int)info.IloscWystapienwPokoj.y));
                if (info.OgraniczIloscWystapienPoziom)
                {
                    // Only groups with a per-level limit are checked here. For stones the total
                    // must not exceed 8.
                    Assert.InRange(gdzie.Count, 1, (int)info.IloscWystapienPoziom.y);
                }
            }
            // Index 1 is the monster entry, so no monster may stand in the player's starting room.
            Assert.DoesNotContain(generator.ElementyGeneratora[1].TransformGrup.GetComponentsInChildren<BoxCollider2D>(),
                k => GameMapHelper.FindRoom(generator.GameMap, k.transform.position).RoomDestination == ERoomDestination.PlayerRoom);

            // do sekretu prowadzi para portali: z pokoju obok jego pierwszego pokoju i z powrotem
            SecretPortal[] portale = Object.FindObjectsOfType<SecretPortal>();
            // FindObjectsOfType returns active scene objects only, so this counts the placed entry
            // and secret portals, not the prefab assets.
            Assert.Equal(2, portale.Length);
            // StartsWith still matches if a suffix was added to the prefab name when the portal
            // was placed.
            LevelRoom sekret = GameMapHelper.FindRoom(generator.GameMap, portale.Single(p => p.name.StartsWith("PortalSekretu")).transform.position);
            LevelRoom wejscie = GameMapHelper.FindRoom(generator.GameMap, portale.Single(p => p.name.StartsWith("PortalWejscia")).transform.position);
            Assert.Equal(ERoomType.SecretStart, sekret.RoomType);
            // The entry portal's room must be a door neighbour of the secret's starting room.
            Assert.Contains(sekret, new[] { wejscie.LeftDoorRoom, wejscie.RightDoorRoom, wejscie.UpDoorRoom, wejscie.DownDoorRoom });
            // For each portal, the single other portal must be its PortalPrzejscia, so the link
            // holds in both directions.
            Assert.All(portale, p => Assert.Same(portale.Single(q => q != p), p.info.PortalPrzejscia));

            // to samo ziarno - ta sama mapa
            List<Rectangle> pierwsza = pokoje.Select(p => p.RoomRect).ToList();
            // Poziom rebuilds the whole scene. Rectangles are compared in list order, so room
            // order must repeat as well as room positions.
            Assert.Equal(pierwsza, Wszystkie(Poziom()).Select(p => p.RoomRect).ToList());
        }

        /// <summary>Losowanie sekretu po tagu bierze tylko elementy, ktore spelniaja wymagania poziomu.</summary>
        [Fact]
        public void TagSekretuNieDajeElementuInnegoPoziomu()
        {
            // The current level is set before both scenes. The mine requiring Poziom_1 matches and
            // gives one element; requiring Poziom_2 it is filtered out and the list stays empty.
            GameSettings.AktualnyPoziom = ERodzajPoziomu.Poziom_1;
            List<MapElement> lista = new List<MapElement>();
            Poziom(ERodzajPoziomu.Poziom_1);
            MapElementsCaontainer.PobierzElementyoTagach("kopalniezlota", ref lista);
            Assert.Single(lista);

            // The list is passed by ref into the lookup and reused, so it is cleared so that the
            // second check counts only the second scene's result.
            lista.Clear();
            Poziom(ERodzajPoziomu.Poziom_2);
            MapElementsCaontainer.PobierzElementyoTagach("kopalniezlota", ref lista);
            Assert.Empty(lista);
        }

        [Fact]
        public void ScenaPoziomuPokazujePokojeAGraczStoiWStartowym()
        {
            LevelGenerator generator = Poziom();
            LevelRoom start = generator.GameMap.PobierzPokoje(ERoomType.All, ERoomDestination.PlayerRoom, ERoomContains.All)[0];
            // The player object's position must map to the same room object that the player-room
            // filter returns.
            Assert.Same(start, GameMapHelper.FindRoom(generator.GameMap, GameObject.FindGameObjectWithTag("Player").transform.position));

            StringWriter w = new StringWriter();
            // Player.Out is redirected to a StringWriter so the "scene" command's text can be
            // checked, then restored for later tests.
            TextWriter stary = Player.Out;
            Player.Out = w;
            Player.Execute("scene");
            Player.Out = stary;
            // Each expected fragment combines room name, room type and destination as the dump
            // prints them.
            Assert.Contains("Pokoj_0 Room PlayerRoom", w.ToString());
            Assert.Contains("Special BoosFightRoom", w.ToString());
        }

        [Fact]
        public void PobierzPokojeFiltrujeAAllZnaczyDowolny()
        {
            LevelGenerator generator = Poziom();
            LevelMap mapa = generator.GameMap;
            List<LevelRoom> pokoje = Wszystkie(generator);

            List<LevelRoom> mosty = mapa.PobierzPokoje(ERoomType.Bridge, ERoomDestination.All, ERoomContains.All);
            Assert.NotEmpty(mosty);
            Assert.All(mosty, p => Assert.Equal(ERoomType.Bridge, p.RoomType));
            Assert.Equal(pokoje.Count(p => p.RoomType == ERoomType.Bridge), mosty.Count);

            // Destinations combine with |, so one call asks for several of them. The count must
            // equal every Room-type room except the player room.
            List<LevelRoom> questowe = mapa.PobierzPokoje(ERoomType.Room, ERoomDestination.NormalRoom | ERoomDestination.BoosRoom | ERoomDestination.SecretRoom, ERoomContains.All);
            Assert.Equal(pokoje.Count(p => p.RoomType == ERoomType.Room && p.RoomDestination != ERoomDestination.PlayerRoom), questowe.Count);
            Assert.Contains(questowe, p => p.RoomDestination == ERoomDestination.BoosRoom);
            Assert.Contains(questowe, p => p.RoomDestination == ERoomDestination.SecretRoom);

            LevelRoom walka = mapa.PobierzPokoje(ERoomType.Special, ERoomDestination.BoosFightRoom, ERoomContains.All).Single();
            Assert.Same(mapa.PobierzBossFightRoom(), walka);
            // The boss-fight room found by destination, by PobierzBossFightRoom and by the Boss
            // content filter must be the same object.
            Assert.Same(walka, mapa.PobierzPokoje(ERoomType.All, ERoomDestination.All, ERoomContains.Boss).Single());
            Assert.Empty(mapa.PobierzPokoje(ERoomType.Bridge, ERoomDestination.All, ERoomContains.PlayerStart));
            // Filtering by Nic must return no room whose content is anything other than Nic.
            Assert.DoesNotContain(mapa.PobierzPokoje(ERoomType.All, ERoomDestination.All, ERoomContains.Nic), p => p.RoomContains != ERoomContains.Nic);
        }

        [Fact]
        public void FindRoomZnajdujePokojPunktuAPozaPokojamiNic()
        {
            LevelGenerator generator = Poziom();
            // kafel / 2 below is integer division, so an odd tile size rounds the half-tile offset
            // down.
            int kafel = LevelGenerator.RozmiarTila;

            foreach (LevelRoom pokoj in Wszystkie(generator))
            {
                Rectangle r = pokoj.RoomRect;
                Assert.Same(pokoj, GameMapHelper.FindRoom(generator.GameMap, Swiat(r.Center)));
                // Points one unit inside two opposite corners must still resolve to the same room,
                // which checks the edge handling of FindRoom.
                Assert.Same(pokoj, GameMapHelper.FindRoom(generator.GameMap, Swiat(new Vector2(r.Left + 1, r.Top - 1))));
                Assert.Same(pokoj, GameMapHelper.FindRoom(generator.GameMap, Swiat(new Vector2(r.Right - 1, r.Bottom + 1))));
                if (pokoj.RoomType == ERoomType.Bridge)
                {
                    continue;
                }
                // kafel za rogiem pokoju to zawsze sciana: tam nie ma zadnego pokoju
                Assert.Null(GameMapHelper.FindRoom(generator.GameMap, Swiat(new Vector2(r.Left - kafel / 2, r.Top + kafel / 2))));
                Assert.Null(GameMapHelper.FindRoom(generator.GameMap, Swiat(new Vector2(r.Right + kafel / 2, r.Bottom - kafel / 2))));
            }
            // A point far from every room must give null instead of the nearest room.
            Assert.Null(GameMapHelper.FindRoom(generator.GameMap, new Vector3(-50f, -50f, 0f)));
        }

        /// <summary>
        /// Starts an asynchronous path request whose callback stores the result, then advances one
        /// frame. NotNull asserts that the search finished within that frame.
        /// </summary>
        static Path Sciezka(Vector3 z, Vector3 dokad)
        {
            Path wynik = null;
            Seeker seeker = new GameObject("Szukajacy", typeof(Seeker)).GetComponent<Seeker>();
            seeker.StartPath(z, dokad, p => wynik = p);
            Player.Frames(1);
            Assert.NotNull(wynik);
            return wynik;
        }

        [Fact]
        public void GrafAStarPrzechodziPrzezDrzwiANieZaSciane()
        {
            LevelGenerator generator = Poziom();
            LevelRoom start = generator.GameMap.PobierzPokoje(ERoomType.All, ERoomDestination.PlayerRoom, ERoomContains.All)[0];
            // First throws if no bridge touches the start room, which fails the test. The map is
            // expected to join the start room to others only through bridges.
            LevelRoom most = new[] { start.LeftDoorRoom, start.RightDoorRoom, start.UpDoorRoom, start.DownDoorRoom }.First(p => p != null && p.RoomType == ERoomType.Bridge);
            // The bridge's other door neighbour, not the start room, is the path's target.
            LevelRoom sasiad = new[] { most.LeftDoorRoom, most.RightDoorRoom, most.UpDoorRoom, most.DownDoorRoom }.First(p => p != null && p != start);

            Path przezDrzwi = Sciezka(Swiat(start.RoomRect.Center), Swiat(sasiad.RoomRect.Center));
            Assert.False(przezDrzwi.error);
            // The path must end inside the target room and pass through the bridge, so it really
            // crosses the doors instead of going round them.
            Assert.Same(sasiad, GameMapHelper.FindRoom(generator.GameMap, przezDrzwi.vectorPath.Last()));
            Assert.Contains(przezDrzwi.vectorPath, p => GameMapHelper.FindRoom(generator.GameMap, p) == most);

            // pokoj walki z bossem jest za portalem: z reszta mapy nie laczy go zadne przejscie
            Path doBossa = Sciezka(Swiat(start.RoomRect.Center), Swiat(generator.GameMap.PobierzBossFightRoom().RoomRect.Center));
            // The boss-fight room has no walkable link to the rest of the map, so the search must
            // report an error instead of finding a path.
            Assert.True(doBossa.error);

            // sciana pokoju (kafel za jego rogiem) zajmuje wezel grafu
            Rectangle r = start.RoomRect;
            Vector3 sciana = Swiat(new Vector2(r.Left - LevelGenerator.RozmiarTila / 2, r.Top + LevelGenerator.RozmiarTila / 2));
            // A half-unit box around the point half a tile beyond the start room's corner must
            // contain no walkable graph node.
            Assert.Empty(generator.GrafKolizji.GetWalkableNodesInArea(new Bounds(sciana, new Vector3(0.5f, 0.5f, 0f))));
        }
    }
}

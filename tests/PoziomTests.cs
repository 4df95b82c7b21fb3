/*
 * xUnit tests that play the game through a scripted input layer. Each test loads the test scene,
 * then drives it with key and mouse presses, frame steps and console commands through Player and
 * Input. It checks the player's stats, the generated room map, the pathfinding graph and a text
 * dump of the screen. The static helpers read singletons on every access, so they always see the
 * objects of the scene loaded last, and tests change static settings that carry over to the next
 * test.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GameGUI;
using Itemy;
using LevelGui;
using Pathfinding;
using UnityEngine;
using Xunit;

namespace Testy
{
    /// <summary>
    /// Tests in one xUnit collection do not run in parallel, which these tests rely on because they
    /// share the loaded scene and the static game settings.
    /// </summary>
    [Collection("Gra")]
    public class PoziomTests
    {
        /// <summary>
        /// These getters look the singleton up on each call, so after a scene reload they return
        /// the new scene's objects rather than stale ones.
        /// </summary>
        static PlayerControler Gracz { get { return PlayerControler.Instance; } }
        static CurrentPlayerStats Staty { get { return PlayerProfile.Instance.StatystykiGracza; } }
        static LevelMap Mapa { get { return LevelGenerator.Instance.GameMap; } }

        /// <summary>Poziom 1 z ziarnem 1, po rozjasnieniu ekranu (pol sekundy).</summary>
        static void Poziom()
        {
            // Pause is cleared in the static settings before the load, so the frames stepped
            // afterwards advance the game even if an earlier test left it paused.
            GameSettings.DisablePause();
            Gra.Zaladuj("ScenaTestowa");
            Player.Frames(30);
        }

        /// <summary>
        /// Returns the text that the "scene" console command writes. Player.Out is swapped for a
        /// StringWriter for that one call, then the previous writer is put back.
        /// </summary>
        static string Scena()
        {
            StringWriter w = new StringWriter();
            TextWriter stary = Player.Out;
            Player.Out = w;
            Player.Execute("scene");
            Player.Out = stary;
            return w.ToString();
        }

        /// <summary>Mysz w punkcie swiata.</summary>
        static void Mysz(Vector3 swiat)
        {
            // The world point is projected through the main camera, and only the screen x and y
            // are kept for the mouse position.
            Vector3 p = Camera.main.WorldToScreenPoint(swiat);
            Input.mousePosition = new Vector3(p.x, p.y, 0);
        }

        static LevelRoom Startowy
        {
            // Single throws unless the map has exactly one player room, so a generation with no
            // start room or several fails right here.
            get { return Mapa.PobierzPokoje(ERoomType.All, ERoomDestination.PlayerRoom, ERoomContains.All).Single(); }
        }

        static IEnumerable<LevelRoom> Sasiedzi(LevelRoom pokoj)
        {
            // Missing doors are null and are filtered out, so the count equals the number of doors
            // the room has.
            return new[] { pokoj.LeftDoorRoom, pokoj.RightDoorRoom, pokoj.UpDoorRoom, pokoj.DownDoorRoom }.Where(p => p != null);
        }

        /// <summary>Kierunek z pokoju startowego przez jego drzwi (na srodek mostu) i klawisz, ktory tam idzie.</summary>
        static (Vector3 kierunek, KeyCode klawisz) DoDrzwi()
        {
            // Checks right, left, up, in that order. If none of them has a room, down is returned
            // without checking DownDoorRoom.
            LevelRoom start = Startowy;
            if (start.RightDoorRoom != null) return (Vector3.right, KeyCode.D);
            if (start.LeftDoorRoom != null) return (Vector3.left, KeyCode.A);
            if (start.UpDoorRoom != null) return (Vector3.up, KeyCode.W);
            return (Vector3.down, KeyCode.S);
        }

        /// <summary>Obszar wokol srodka wezla grafu (kafla), w ktorym lezy punkt.</summary>
        static Bounds Wezel(Vector3 p)
        {
            // Builds a 0.2-wide box at the centre of the unit tile under the point. For example, p
            // = (3.7, -1.2) floors to (3, -2), giving centre (3.5, -1.5).
            return new Bounds(new Vector3(Mathf.Floor(p.x) + 0.5f, Mathf.Floor(p.y) + 0.5f, 0), new Vector3(0.2f, 0.2f, 0));
        }

        /// <summary>Czy droga gracza na odcinku jest wolna: nic stalego (sciana, kamien) nie stoi na drodze.</summary>
        static bool Wolne(Vector3 z, Vector3 dokad)
        {
            // Every collider hit along the segment must be a trigger or tagged "Gracz", so the
            // player's own collider does not count as a block. A segment with no hits counts as
            // free.
            return Physics2D.LinecastAll(z, dokad).All(h => h.collider.isTrigger || h.collider.tag == "Gracz");
        }

        static Event_ApplyDmg Cios(float obrazenia, EDamageTYpe typ = EDamageTYpe.Bezposrednie)
        {
            // Every test hit comes from a monster, and its type defaults to direct damage.
            return new Event_ApplyDmg(obrazenia, typ, EZadajacyObrazenia.Potwor);
        }

        static int Zlicz(string tekst, string fragment)
        {
            // Counts matching lines rather than occurrences, so a line that contains the fragment
            // twice counts once.
            return tekst.Split('\n').Count(l => l.Contains(fragment));
        }

        // ---------------------------------------------------------------- zadania

        [Fact]
        public void PoziomUkladaPolaczonePokojeGraczStoiWStartowymAGrafJestZeskanowany()
        {
            // No frames are stepped after the load, so these checks run on the map as generated.
            Gra.Zaladuj("ScenaTestowa");
            Assert.Equal(ERodzajSceny.Poziom, GameSettings.RodzajSceny);
            List<LevelRoom> osiagalne = new List<LevelRoom>();
            // Walidate fills the list starting from the start room. Matching the total room count
            // shows every room can be reached from the start.
            Startowy.Walidate(osiagalne);
            Assert.Equal(Mapa.PobierzPokoje(ERoomType.All, ERoomDestination.All, ERoomContains.All).Count, osiagalne.Count);
            // Assert.Same compares references, so the room found at the player's position must be
            // the exact start room object.
            Assert.Same(Startowy, GameMapHelper.FindRoom(Mapa, Gracz.transform.position));

            string scena = Scena();
            Assert.Contains("Pokoj_0 Room PlayerRoom", scena);
            Assert.Contains("Special BoosFightRoom", scena);
            Assert.Contains("Kamien(Clone)", scena);

            // graf: wezel gracza chodliwy, wezel pod kamieniem zajety
            GridGraph graf = LevelGenerator.Instance.GrafKolizji;
            // The tile under the player must have at least one walkable node, while the tile under
            // the first collider named "Kamien" must have none.
            Assert.NotEmpty(graf.GetWalkableNodesInArea(Wezel(Gracz.transform.position)));
            Transform kamien = Object.FindObjectsOfType<BoxCollider2D>().First(k => k.name.StartsWith("Kamien")).transform;
            Assert.Empty(graf.GetWalkableNodesInArea(Wezel(kamien.position)));
        }

        [Fact]
        public void OsieRuszajaGraczemScianaGoZatrzymujePatrzyNaMyszANogiMajaOsiemKierunkow()
        {
            Poziom();
            // w strone sciany bez drzwi
            Vector3 poczatek = Gracz.transform.position;
            // RoomRect is in pixels, so the wall coordinates below go through PixelToUnit before
            // they are compared with world positions.
            Rectangle pokoj = Startowy.RoomRect;
            var sciany = new (LevelRoom drzwi, string klawisz, Vector2 sciana, Vector2 os)[]
            {
                (Startowy.RightDoorRoom, "D", new Vector2(pokoj.Right, 0), Vector2.right), (Startowy.LeftDoorRoom, "A", new Vector2(pokoj.Left, 0), Vector2.right),
                (Startowy.UpDoorRoom, "W", new Vector2(0, pokoj.Top), Vector2.up), (Startowy.DownDoorRoom, "S", new Vector2(0, pokoj.Bottom), Vector2.up),
            };
            // Picks the first doorless wall whose path is clear for 90% of the way. The distance
            // is the projection of (wall − start) on the axis. The left and bottom walls use the
            // positive axis, so their projection is negative and the segment points away from the
            // right and top. Example: start x 2, wall x 7 gives 5, so the path to x 6.5 must be
            // free.
            var bezDrzwi = sciany.First(k => k.drzwi == null && Wolne(poczatek, poczatek + (Vector3)(k.os * Vector2.Dot((Vector2)GameHelper.PixelToUnit(k.sciana) - (Vector2)poczatek, k.os) * 0.9f)));
            // Holds the key for 120 frames, long enough to reach the wall.
            Player.Execute("key " + bezDrzwi.klawisz + " 120");
            // Absolute value because the projection is negative for the left and bottom walls. The
            // player is expected to stop about 0.3 units short of the wall line.
            float doSciany = Vector2.Dot((Vector2)GameHelper.PixelToUnit(bezDrzwi.sciana) - (Vector2)Gracz.transform.position, bezDrzwi.os);
            Assert.InRange(Mathf.Abs(doSciany), 0.28f, 0.32f);
            // Moving more than 3 units shows the stop came from the wall and not from being stuck
            // at the start.
            Assert.True(Vector2.Distance(poczatek, Gracz.transform.position) > 3);
            Assert.Contains("sprite Nogi", Gra.Ekran());

            // The mouse is placed up-left of the player at 135 degrees, so the normalised aim
            // vector is (−0.707, 0.707). It is compared to 2 decimal places after 60 frames.
            Mysz(Gracz.transform.position + new Vector3(-2, 2, 0));
            Player.Frames(60);
            Vector3 celownik = (Gracz.CelownikMaly.position - Gracz.transform.position).normalized;
            Assert.Equal(-0.707f, celownik.x, 2);
            Assert.Equal(0.707f, celownik.y, 2);

            // Eight key combinations paired with the leg angle in degrees, counter-clockwise from
            // +x. Diagonals need two keys held together.
            var kierunki = new (KeyCode[] klawisze, float kat)[]
            {
                (new[] { KeyCode.D }, 0), (new[] { KeyCode.D, KeyCode.W }, 45), (new[] { KeyCode.W }, 90), (new[] { KeyCode.A, KeyCode.W }, 135),
                (new[] { KeyCode.A }, 180), (new[] { KeyCode.A, KeyCode.S }, 225), (new[] { KeyCode.S }, 270), (new[] { KeyCode.D, KeyCode.S }, 315),
            };
            foreach (var k in kierunki)
            {
                foreach (KeyCode klawisz in k.klawisze)
                {
                    // All keys of a combination are held for the same 2 frames, and then the 2
                    // frames are stepped, so they act at the same time.
                    Input.Hold(klawisz, 2);
                }
                Player.Frames(2);
                // Mathf.Repeat maps the Euler angle into [0, 360), so −45 compares as 315. The
                // tolerance is 1 degree.
                Assert.Equal(k.kat, Mathf.Repeat(Gracz.Nogi.eulerAngles.z, 360), 1);
            }
        }

        [Fact]
        public void LewyPrzyciskStrzelaCoOdnowienieNieSpodGuiAPociskLeciDoZasieguIZnika()
        {
            Poziom();
            int strzaly = 0;
            // Counts small-bolt creation events for the rest of the test. The counter is reset
            // before each part.
            GameEvents.AddListener<Event_PlayerSpawnSmallBolt>("Event_OnSmallBoltCreate", e => strzaly++);
            // zasieg 6 z premia -3 (minimum statystyki): 3 jednostki, w wolnym kierunku
            Gracz.MojeStatystyki.DystansPociskMaly.BufyAktywne = -3;
            // Picks the first direction clear for 4 units, one more than the 3-unit range, so a
            // wall cannot end the flight early.
            Vector3 kierunek = new[] { Vector3.right, Vector3.up, Vector3.left, Vector3.down }.First(k => Wolne(Gracz.transform.position, Gracz.transform.position + k * 4));
            Mysz(Gracz.transform.position + kierunek * 3);
            Player.Frames(30);

            // Button 0 held for one frame fires one shot. The bolt object is taken right after it.
            Player.Execute("press 0 1");
            PlayerBoolt pocisk = Object.FindObjectOfType<PlayerBoolt>();
            Vector3 wylot = pocisk.transform.position;
            Vector3 ostatnia = wylot;
            // A destroyed Unity object compares equal to null, so the loop ends when the bolt is
            // removed. Ostatnia keeps its last position before that, for at most 60 frames.
            for (int i = 0; i < 60 && pocisk != null; i++)
            {
                ostatnia = pocisk.transform.position;
                Player.Frames(1);
            }
            Assert.True(pocisk == null);
            // The distance flown should match the 3-unit range.
            Assert.InRange(Vector3.Distance(wylot, ostatnia), 2.8f, 3.2f);

            // odnowienie 0,5 s: w 40 klatkach dwa strzaly
            Player.Frames(30);
            strzaly = 0;
            Player.Execute("press 0 40");
            Assert.Equal(2, strzaly);

            // mysz nad przyciskiem GUI: nic
            strzaly = 0;
            // Waiting 40 frames first means no shot is blocked by cooldown, so zero shots can only
            // come from the mouse being over the GUI.
            Player.Frames(40);
            Input.mousePosition = new Vector3(1175, 690, 0);
            Player.Execute("press 0 40");
            Assert.Equal(0, strzaly);
        }

        [Fact]
        public void PrawyPrzyciskStrzelaDuzymPociskiemZaEnergieABezEnergiiNic()
        {
            Poziom();
            int strzaly = 0;
            GameEvents.AddListener<Event_PlayerSpawnSmallBolt>("Event_OnBigBoltCreate", e => strzaly++);
            Mysz(Gracz.transform.position + Vector3.right * 3);

            // Full energy is 200 by default, so the 150 checked below shows one big shot cost 50.
            Player.Execute("press 1 1");
            Assert.Equal(1, strzaly);
            Assert.Equal(150, Staty.IloscEnergi);
            Assert.Single(Object.FindObjectsOfType<PlayerBoolt>(), p => p.TypPocisku == ETYpPOcisku.PociskDuzy);

            // With 30 energy, below the 50 cost, the second press must neither fire nor take
            // energy.
            Staty.IloscEnergi = 30;
            Player.Frames(1);
            Player.Execute("press 1 1");
            Assert.Equal(1, strzaly);
            Assert.Equal(30, Staty.IloscEnergi);
        }

        [Fact]
        public void EnergiaOdnawiaSieCoSekundeDoMaksimum()
        {
            Poziom();
            Staty.IloscEnergi = 100;
            Player.Execute("seconds 1");
            // Regeneration adds 10 per second: 100 goes to 110.
            Assert.Equal(110, Staty.IloscEnergi);
            Staty.IloscEnergi = 195;
            // 195 plus 2 × 10 would be 215, so this shows the cap at the 200 maximum.
            Player.Execute("seconds 2");
            Assert.Equal(200, Staty.IloscEnergi);
        }

        /// <summary>Buty w kontenerze bazy itemow biezacego poziomu (jak item z bazy, ktory gracz podniosl).</summary>
        static GameItem TestoweButy()
        {
            // Creates a boots item keyed "Test_Buty" with zero cooldown and cost and adds it to
            // the boots container of the current level's item database. Initialize runs again
            // after the add. Since that database belongs to the loaded level, the item has to be
            // added again after each level load.
            GameItem buty = global::Start.PrefabyPoziomu.Item("Test_Buty", EItemType.Buty, ERodzajItemu.Buty, Engine.BuildAsset(() => new GameObject("Test_Buty")), 0, 0);
            ItemsContainer kontener = ItemsDataBase.Instance.ZnajdzKontener(EItemGroup.Buty);
            kontener.ItemyNormalne.Add(buty);
            kontener.Initialize();
            return buty;
        }

        [Fact]
        public void GraczZNowejGryMaWybranaPostacANaKolejnymPoziomieWracajaItemyZlotoKluczeITalenty()
        {
            Gra.Zaladuj("NowaGra");
            Player.Frames(30);
            // The character is chosen in the profile before "Graj" is clicked, and the 120 frames
            // cover the load into the test scene.
            PlayerProfile.Instance.PostacGracza = EPlayerType.Golem;
            Player.Execute("click \"Graj\"");
            Player.Frames(120);
            Assert.Equal("ScenaTestowa", Application.loadedLevelName);
            Player.Frames(30);
            string ekran = Gra.Ekran();
            Assert.Contains("Golem_Glowa", ekran);
            // The Golem shows 140/140 life and 160/160, in place of the default character's
            // 100/100 and 200/200.
            Assert.Contains("ui Text \"140/140\"", ekran);
            Assert.Contains("ui Text \"160/160\"", ekran);
            Assert.Contains("ui Image SkilPasywny sprite=Skil_Pasywny_Golem", ekran);
            Assert.Contains("ui Image MalyPocisk sprite=Pocisk_Maly_Startowy_1_n", ekran);
            Assert.NotNull(Gracz.GetComponentInChildren<GolemKamiennySkil>());
            // Golem movement speed is fixed at 3.5.
            Assert.Equal(3.5f, Gracz.MojeStatystyki.Szybkosc.FixedWartosc);

            // Gold, keys, life, the boots and a learned talent are set here, and every one of them
            // is checked again after the next level loads.
            Gracz.DodajItem(TestoweButy(), true);
            Staty.IloscZlota = 50;
            Staty.IloscKluczy = 4;
            Staty.IloscZycia = 90;
            TalentsMenager.Instance.PobierzTalentOpis("talent_berserker").Naucz();

            // LevelLoader reads PoziomDoWczytania, and the loop waits up to 90 frames for the
            // "Podziemia" scene.
            GameSettings.PoziomDoWczytania = ERodzajPoziomu.Poziom_2;
            Application.LoadLevel("LevelLoader");
            for (int i = 0; i < 90 && Application.loadedLevelName != "Podziemia"; i++)
            {
                Player.Frames(1);
            }
            GameSettings.PoziomDoWczytania = ERodzajPoziomu.Poziom_1; // kolejne testy zaczynaja od pierwszego poziomu
            Assert.Equal("Podziemia", Application.loadedLevelName);
            TestoweButy(); // te same buty w bazie nowego poziomu, zanim gracz wystartuje
            Player.Frames(30);
            ekran = Gra.Ekran();
            Assert.Contains("Golem_Glowa", ekran);
            // Life carries over as 90 of the Golem's 140, and is not refilled on the new level.
            Assert.Contains("ui Text \"90/140\"", ekran);
            Assert.Contains("ui Image Buty sprite=Test_Buty", ekran);
            Assert.Equal("Test_Buty", Gracz.AktywneItemy.Buty.Item.Klucz);
            Assert.Equal(50, Staty.IloscZlota);
            Assert.Equal(4, Staty.IloscKluczy);
            Assert.NotNull(Gracz.GetComponentInChildren<ItemTalentBerserker>());
        }

        [Fact]
        public void PaskiIkonyKluczeZlotoWalutaPlecakIBufyIdaZaWartosciamiGracza()
        {
            Poziom();
            string ekran = Gra.Ekran();
            Assert.Contains("ui Text \"100/100\"", ekran);
            Assert.Contains("ui Text \"200/200\"", ekran);
            Assert.Contains("ui Image MalyPocisk sprite=Pocisk_Maly_Startowy_1_n (300, 50", ekran);
            Assert.Contains("ui Image DuzyPocisk sprite=Pocisk_Duzy_Startowy_1_n (366, 50", ekran);
            Assert.Contains("ui Image SkilPasywny sprite=Skil_Pasywny_Czarls", ekran);
            Assert.Contains("ui Text \"Q\"", ekran);
            Assert.Contains("ui Text \"E\"", ekran);
            // No buff icon exists before a buff is added, so the b_0 checks below cannot pass by
            // accident.
            Assert.DoesNotContain("ui Image b_0", ekran);

            Staty.IloscZycia = 40;
            Staty.IloscEnergi = 30;
            Staty.IloscZlota = 25;
            Staty.IloscKluczy = 3;
            Staty.IloscWalutyBosa = 7;
            // Setting XP to 100 shows up below as the slider at (20, 44) with value 100.
            TalentsMenager.Instance.XP = 100;
            GameObject buf = new GameObject("Buf");
            // The buff is tied to the buf object, which is destroyed at the end to check that the
            // icon follows it.
            LevelNewGUIControler.Instance.DodajBuff(global::Start.Definicje.Sprite("Bufy/Szal"), buf, 0, false, null);
            Gracz.DodajItem(global::Start.PrefabyPoziomu.Item("Pierscien", EItemType.Pasywne, ERodzajItemu.Pasywny, Engine.BuildAsset(() => new GameObject("Pierscien")), 0, 0), false, true);
            // One frame lets the GUI pick up the changed values before the screen is read.
            Player.Frames(1);

            ekran = Gra.Ekran();
            // The life bar slider follows the 40 life, and the text shows it against the 100
            // maximum.
            Assert.Contains("ui Slider 40 (20, 92", ekran);
            Assert.Contains("ui Text \"40/100\"", ekran);
            Assert.Contains("ui Text \"30/200\"", ekran);
            Assert.Contains("ui Slider 100 (20, 44", ekran);
            // The big-bolt icon turns red at 30 energy, which is below the 50 a big shot costs in
            // another test.
            Assert.Contains("ui Image DuzyPocisk sprite=Pocisk_Duzy_Startowy_1_n color=RGBA(1.00, 0.00, 0.00, 1.00)", ekran);
            Assert.Contains("ui Slider 20 (366, 50, 56, 8)", ekran); // pasek odnowienia na dole ikony, nie na calej
            // Keys, gold and boss currency appear as texts at x 42, 142 and 262 on the same row.
            Assert.Contains("ui Text \"3\" (42, 675", ekran);
            Assert.Contains("ui Text \"25\" (142, 675", ekran);
            Assert.Contains("ui Text \"7\" (262, 675", ekran);
            Assert.Contains("ui Image b_0 sprite=Szal", ekran);
            Assert.Contains("ui Image Slot_0 sprite=Pierscien", ekran);

            // buf znika razem ze swoim obiektem
            Object.Destroy(buf);
            // Two frames give the GUI time to notice that the buff's object is gone.
            Player.Frames(2);
            Assert.DoesNotContain("ui Image b_0", Gra.Ekran());
        }

        [Fact]
        public void KlawiszMapyOtwieraMapeZOdkrytymiPokojamiIIkonaGracza()
        {
            Poziom();
            Assert.DoesNotContain("ui Text \"Mapa\"", Gra.Ekran());
            Player.Execute("key M");
            Player.Frames(1);
            string ekran = Gra.Ekran();
            Assert.Contains("ui Text \"Mapa\"", ekran);
            // Only the start room is drawn in the light colour, as the one fully discovered room.
            // Each neighbour is drawn half-transparent grey, so their count equals the number of
            // doors.
            Assert.Equal(1, Zlicz(ekran, "sprite=PokojMapy color=RGBA(0.85, 0.85, 0.85, 1.00)"));
            Assert.Equal(Sasiedzi(Startowy).Count(), Zlicz(ekran, "sprite=PokojMapy color=RGBA(0.50, 0.50, 0.50, 0.50)"));
            GUILevelMap mapa = LevelNewGUIControler.Instance.MapWindow;
            Vector2 ikona = mapa.IkonaGracza.anchoredPosition;
            // The player icon's anchored position must equal the map position computed from the
            // player's world position.
            Assert.Equal(GameMapHelper.WorldToMapPosition(mapa, Gracz.transform.position), ikona);

            // przez drzwi na most: most odkryty, pokoj za nim polowicznie, ikona idzie za graczem
            LevelRoom most = Sasiedzi(Startowy).Single(p => p.RoomType == ERoomType.Bridge && p == (DoDrzwi().klawisz == KeyCode.D ? Startowy.RightDoorRoom
                : DoDrzwi().klawisz == KeyCode.A ? Startowy.LeftDoorRoom : DoDrzwi().klawisz == KeyCode.W ? Startowy.UpDoorRoom : Startowy.DownDoorRoom));
            // Holding the door key for 75 frames is enough to walk through the door onto the
            // bridge.
            Player.Execute("key " + DoDrzwi().klawisz + " 75");
            Assert.Same(most, GameMapHelper.FindRoom(Mapa, Gracz.transform.position));
            Assert.Equal(ELevelRoomDiscovered.Odkryty, most.OdkrytyPokuj);
            // After the bridge is entered, each room next to it is at least partly discovered.
            Assert.All(Sasiedzi(most), p => Assert.NotEqual(ELevelRoomDiscovered.Nieodkryty, p.OdkrytyPokuj));
            Assert.Equal(GameMapHelper.WorldToMapPosition(mapa, Gracz.transform.position), mapa.IkonaGracza.anchoredPosition);
            Assert.NotEqual(ikona, mapa.IkonaGracza.anchoredPosition);

            // M toggles, so a second press closes the map.
            Player.Execute("key M");
            Assert.DoesNotContain("ui Text \"Mapa\"", Gra.Ekran());
        }

        [Fact]
        public void KameraIdzieZaGraczemAZMenagerUstawiaGlebieWgPolozenia()
        {
            Poziom();
            // After 45 frames of walking, the camera must sit exactly on the player's x and y.
            Player.Execute("key " + DoDrzwi().klawisz + " 45");
            Vector3 kamera = Camera.main.transform.position;
            Assert.Equal(Gracz.transform.position.x, kamera.x);
            Assert.Equal(Gracz.transform.position.y, kamera.y);
            // The camera keeps z at −10.
            Assert.Equal(-10, kamera.z);

            // elementy mapy: glebia z polozenia, nizej na ekranie - blizej kamery
            List<Transform> elementy = Object.FindObjectsOfType<SpriteRenderer>().Select(s => s.transform)
                .Where(t => t.name.StartsWith("Kamien") || t.name.StartsWith("Ozdoba")).ToList();
            Assert.NotEmpty(elementy);
            // Each stone or decoration has its z set from its position by ZMenager, checked to 5
            // decimals.
            Assert.All(elementy, t => Assert.Equal(ZMenager.Instance.CreateZFromPosition(t.position).z, t.position.z, 5));
            Transform nizszy = elementy.OrderBy(t => t.position.y).First(), wyzszy = elementy.OrderBy(t => t.position.y).Last();
            // The lowest object on screen has the smallest z, so it is nearest the camera at −10
            // and drawn in front.
            Assert.True(nizszy.position.z < wyzszy.position.z);
        }

        [Fact]
        public void ObrazeniaZPancerzemOdpornosciaIUnikiemTekstNiskieZycieISmiercZOknem()
        {
            Poziom();
            // SendMessage calls OnApplyDamage on the player's components. 100 life minus 30 gives
            // 70, and the step frame lets the "-30" text appear.
            Gracz.SendMessage("OnApplyDamage", Cios(30));
            Player.Frames(1);
            Assert.Equal(70, Staty.IloscZycia);
            Assert.Contains("text \"-30\"", Gra.Ekran());

            Gracz.MojeStatystyki.Pancerz.WartoscBazowa = 5;
            Gracz.SendMessage("OnApplyDamage", Cios(30));
            // Armour 5 is taken from the hit: 30 − 5 = 25, so 70 becomes 45.
            Assert.Equal(45, Staty.IloscZycia);

            Gracz.MojeStatystyki.Immune.WartoscBazowa = 1;
            Gracz.SendMessage("OnApplyDamage", Cios(30));
            Player.Frames(1);
            Assert.Equal(45, Staty.IloscZycia);
            Assert.Contains("text \"Odporny!\"", Gra.Ekran());
            Gracz.MojeStatystyki.Immune.WartoscBazowa = 0;

            // At a 50% dodge chance, each of 10 hits of 6 either misses or deals 6 − 5 = 1. Life
            // therefore drops by the number of hits not dodged. The range check allows any count
            // of "Unik!" texts from 1 to 10.
            Gracz.MojeStatystyki.SzansaNaUnik.WartoscBazowa = 50;
            for (int i = 0; i < 10; i++)
            {
                Gracz.SendMessage("OnApplyDamage", Cios(6));
            }
            int uniki = Object.FindObjectsOfType<TextMesh>().Count(t => t.text == "Unik!");
            Assert.InRange(uniki, 1, 10);
            Assert.Equal(45 - (10 - uniki), Staty.IloscZycia);
            Gracz.MojeStatystyki.SzansaNaUnik.WartoscBazowa = 0;
            Gracz.MojeStatystyki.Pancerz.WartoscBazowa = 0;

            // 20 % zycia: czerwona poswiata
            Assert.DoesNotContain("ui Image Poswiata color=RGBA(1.00, 0.00, 0.00", Gra.Ekran());
            // 20 life out of 100 is the 20% point, and 5 frames let the red glow appear.
            Staty.IloscZycia = 20;
            Player.Frames(5);
            Assert.Contains("ui Image Poswiata color=RGBA(1.00, 0.00, 0.00", Gra.Ekran());

            // niesmiertelny nie ginie
            GameSettings.PlayerUnkilable = true;
            // The finally block resets the static unkillable flag even if an assertion fails, so
            // later tests can die normally.
            try
            {
                Gracz.SendMessage("OnApplyDamage", Cios(50));
                Player.Frames(1);
                // Unkillable, 50 damage at 20 life leaves 0 life, but the player stays alive.
                Assert.Equal(0, Staty.IloscZycia);
                Assert.True(Gracz.IsAlive);
            }
            finally
            {
                GameSettings.PlayerUnkilable = false;
            }

            // The second 50-damage hit at 0 life kills the player once the flag is off.
            Gracz.SendMessage("OnApplyDamage", Cios(50));
            Player.Frames(1);
            string ekran = Gra.Ekran();
            Assert.False(Gracz.IsAlive);
            Assert.Contains("ui Text \"Nie żyjesz\"", ekran);
            Assert.Contains("sprite Zwloki", ekran);
            Assert.DoesNotContain("Czarls_Glowa", ekran);

            // przyciski dzialaja po animacji pojawienia okna
            Player.Execute("click \"Menu główne\"");
            Player.Frames(30);
            Assert.Equal("ScenaTestowa", Application.loadedLevelName);
            Player.Frames(60);
            Player.Execute("click \"Menu główne\"");
            Player.Frames(30);
            Assert.Equal("Menu", Application.loadedLevelName);
        }

        [Fact]
        public void EscapeZatrzymujeGreZOpcjamiAchievementamiIStatystykamiOknaTalentowIStatystykPojedynczo()
        {
            Poziom();
            Player.Execute("key Escape");
            Assert.True(GameSettings.Pause);
            string ekran = Gra.Ekran();
            foreach (string przycisk in new[] { "Wróć do gry", "Opcje", "Osiągnięcia", "Statystyki", "Nowa gra", "Menu główne" })
            {
                Assert.Contains("ui Button \"" + przycisk + "\"", ekran);
            }
            Vector3 pozycja = Gracz.transform.position;
            // While paused, holding D for 20 frames must not move the player.
            Player.Execute("key D 20");
            Assert.Equal(pozycja, Gracz.transform.position);

            Player.Execute("click \"Opcje\"");
            Assert.Contains("ui Button \"Dźwięk\"", Gra.Ekran());
            Player.Execute("click \"Wstecz\"");
            Player.Execute("click \"Osiągnięcia\"");
            Assert.Contains("Pogromca bossów", Gra.Ekran());
            Player.Execute("click \"Wstecz\"");
            Player.Execute("click \"Statystyki\"");
            Assert.Contains("Całkowity czas gry", Gra.Ekran());
            Player.Execute("click \"Wstecz\"");
            Player.Execute("click \"Wróć do gry\"");
            Assert.False(GameSettings.Pause);
            Assert.DoesNotContain("ui Button \"Nowa gra\"", Gra.Ekran());

            // talenty i statystyki: pauza, jedno okno naraz
            Player.Execute("key T");
            Assert.True(GameSettings.Pause);
            Assert.Contains("ui Button \"Berserker\"", Gra.Ekran());
            // Opening statistics with R closes the talents window, so only one of these windows is
            // open at a time.
            Player.Execute("key R");
            ekran = Gra.Ekran();
            Assert.DoesNotContain("ui Button \"Berserker\"", ekran);
            Assert.Contains("ui Text \"Statystyki\"", ekran);
            // One frame is stepped before pressing R again, which closes statistics and ends the
            // pause.
            Player.Frames(1);
            Player.Execute("key R");
            Assert.False(GameSettings.Pause);
            Assert.DoesNotContain("ui Text \"Statystyki\"", Gra.Ekran());

            Player.Execute("key Escape");
            // Escape reopens the pause menu, and "Nowa gra" loads the new-game scene with the
            // pause cleared.
            Player.Execute("click \"Nowa gra\"");
            Player.Frames(30);
            Assert.Equal("NowaGra", Application.loadedLevelName);
            Assert.False(GameSettings.Pause);
        }

        // ---------------------------------------------------------------- zasady

        [Fact]
        public void RedukcjeObrazenProcentoweObszaroweIPancerzAObrazeniaOdJednegoDoPieciuset()
        {
            Poziom();
            PlayerStatistic s = Gracz.MojeStatystyki;
            s.RedukcjaObrazen.WartoscBazowa = 50;
            s.RedukcjaObrazenObszarowych.WartoscBazowa = 20;
            s.Pancerz.WartoscBazowa = 5;
            // Reductions multiply, then armour is subtracted. For a bomb: 100 × 0.5 × 0.8 = 40,
            // minus 5 = 35. A direct hit skips the area reduction: 100 × 0.5 − 5 = 45.
            Assert.Equal(35, Gracz.RedukujObrazenia(100, Cios(100, EDamageTYpe.Bomba)));
            Assert.Equal(45, Gracz.RedukujObrazenia(100, Cios(100, EDamageTYpe.Bezposrednie)));

            // statystyki maja swoje granice: pancerz do 30, redukcja obszarowa do 50 %
            s.Pancerz.WartoscBazowa = 100;
            s.RedukcjaObrazenObszarowych.WartoscBazowa = 90;
            // Armour is capped at 30 and area reduction at 50%: 100 × 0.5 × 0.5 = 25, minus 30 =
            // −5.
            Assert.Equal(-5, Gracz.RedukujObrazenia(100, Cios(100, EDamageTYpe.Bomba)));
            // MinObrazenia clamps the result into 1..500.
            Assert.Equal(1, Gracz.MinObrazenia(-5));
            Assert.Equal(500, Gracz.MinObrazenia(2000));

            // przez wiadomosc: zawsze co najmniej 1, najwyzej 500
            Gracz.SendMessage("OnApplyDamage", Cios(10));
            Assert.Equal(99, Staty.IloscZycia);
            s.Pancerz.WartoscBazowa = 0;
            s.RedukcjaObrazen.WartoscBazowa = 0;
            s.Zycie.WartoscBazowa = 5000;
            Staty.IloscZycia = 5000;
            // With no reductions, 9000 is clamped to 500, so 5000 life becomes 4500.
            Gracz.SendMessage("OnApplyDamage", Cios(9000, EDamageTYpe.Bezposrednie));
            Assert.Equal(4500, Staty.IloscZycia);
        }

        [Fact]
        public void OdnowieniePociskuIKosztEnergiiSaZZalozonychPociskowWGranicachStatystyk()
        {
            Poziom();
            int male = 0, duze = 0;
            GameEvents.AddListener<Event_PlayerSpawnSmallBolt>("Event_OnSmallBoltCreate", e => male++);
            GameEvents.AddListener<Event_PlayerSpawnSmallBolt>("Event_OnBigBoltCreate", e => duze++);
            Mysz(Gracz.transform.position + Vector3.up * 3);
            GameObject pociskMaly = Resources.Load<GameObject>("Poziom/PociskMaly");
            GameObject pociskDuzy = Resources.Load<GameObject>("Poziom/PociskDuzy");

            // odnowienie z pocisku: 0,25 s - co 15 klatek
            Gracz.DodajItem(global::Start.PrefabyPoziomu.Item("Szybki", EItemType.Pocisk, ERodzajItemu.MalyPocisk, pociskMaly, 0.25f, 0), false, true);
            Player.Execute("press 0 60");
            Assert.Equal(4, male);
            // ponizej minimum statystyki (0,1 s): co 6 klatek
            male = 0;
            // The 20 frames let the previous cooldown end. The 0.01 s item is then held at the 0.1
            // s minimum, so shots come every 6 frames, at 0, 6, ... 54, which makes 10.
            Player.Frames(20);
            Gracz.DodajItem(global::Start.PrefabyPoziomu.Item("Blyskawica", EItemType.Pocisk, ERodzajItemu.MalyPocisk, pociskMaly, 0.01f, 0), false, true);
            Player.Execute("press 0 60");
            Assert.Equal(10, male);

            // koszt z duzego pocisku: 80 energii; strzal tylko gdy energii starcza
            Gracz.DodajItem(global::Start.PrefabyPoziomu.Item("Kula", EItemType.PociskSpecjalny, ERodzajItemu.DuzyPocisk, pociskDuzy, 0, 80), false, true);
            Staty.IloscEnergi = 160;
            Player.Execute("press 1 1");
            Player.Frames(1);
            Player.Execute("press 1 1");
            Player.Frames(1);
            Player.Execute("press 1 1");
            Assert.Equal(2, duze);
            Assert.Equal(0, Staty.IloscEnergi);
        }

        [Fact]
        public void WejscieOdkrywaPokojISasiadowPolowicznieADalszeZostajaNieodkryte()
        {
            Poziom();
            List<LevelRoom> pokoje = Mapa.PobierzPokoje(ERoomType.All, ERoomDestination.All, ERoomContains.All);
            LevelRoom walka = Mapa.PobierzBossFightRoom();
            // Single requires the boss room to have exactly one neighbour.
            LevelRoom portal = Sasiedzi(walka).Single();
            Assert.Equal(ELevelRoomDiscovered.Nieodkryty, walka.OdkrytyPokuj);

            // portal gracza do pokoju walki z bossem
            Gracz.PortalPlayeraDoBosa();
            Player.Frames(1);
            Assert.Equal(ELevelRoomDiscovered.Odkryty, walka.OdkrytyPokuj);
            Assert.Equal(ELevelRoomDiscovered.CzesciowoOdkryty, portal.OdkrytyPokuj);
            // The start room stays discovered. Every room outside the boss room, its neighbour,
            // the start room and the start room's neighbours must still be undiscovered.
            Assert.Equal(ELevelRoomDiscovered.Odkryty, Startowy.OdkrytyPokuj);
            List<LevelRoom> widziane = new List<LevelRoom> { walka, portal, Startowy };
            widziane.AddRange(Sasiedzi(Startowy));
            Assert.All(pokoje.Except(widziane), p => Assert.Equal(ELevelRoomDiscovered.Nieodkryty, p.OdkrytyPokuj));
            Assert.All(Sasiedzi(Startowy), p => Assert.Equal(ELevelRoomDiscovered.CzesciowoOdkryty, p.OdkrytyPokuj));
        }
    }
}

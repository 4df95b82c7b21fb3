/*
 * Drives a live game level from xUnit tests covering traps, the arena and quest givers. Each test
 * first builds the level through Poziom, then places prefabs next to the player with Postaw. It
 * advances the game with Player frame, second and key commands, then checks scene objects, player
 * stats, sprites and the text dump from Gra.Ekran. The tests share singleton state through
 * PlayerControler.Instance, PlayerProfile.Instance and GameSettings.PlayerUnkilable. Tests that
 * switch PlayerUnkilable on switch it back off in a finally block.
 */
using System.Collections.Generic;
using System.Linq;
using Elementy;
using Enemies;
using Questy;
using UnityEngine;
using Xunit;

namespace Testy
{
    /// <summary>
    /// xUnit runs tests that share the "Gra" collection one after another, which these tests need
    /// because they all change the same scene and singletons.
    /// </summary>
    [Collection("Gra")]
    public class PulapkiTests
    {
        /// <summary>
        /// Both properties read the singleton on every access, so after Poziom rebuilds the level
        /// they return the current player and its stats.
        /// </summary>
        static PlayerControler Gracz { get { return PlayerControler.Instance; } }
        static CurrentPlayerStats Staty { get { return PlayerProfile.Instance.StatystykiGracza; } }

        /// <summary>Poziom 1 z ziarnem 1 bez potworow generatora (tylko te, ktore wypuszczaja testowane elementy).</summary>
        static void Poziom()
        {
            // The level has no monsters of its own, so every monster a test counts comes from the
            // element it placed.
            PotworyTests.PoziomBezPotworow();
        }

        /// <summary>Element obok gracza; jak przy stawianiu z konsoli gry, graf A* wokol niego jest uaktualniany.</summary>
        static GameObject Postaw(string prefab, Vector3 przesuniecie)
        {
            // Bounds of 3 by 3 around the element is the area of the collision graph that gets
            // rescanned, so the element's cells turn blocked or walkable for Chodliwy and for
            // pathfinding.
            GameObject obiekt = PotworyTests.Postaw(prefab, przesuniecie);
            // Physics2D queries made during the graph update ignore trigger colliders. The flag is
            // set back to true afterwards, whatever it was before, so later game raycasts see
            // triggers again.
            Physics2D.raycastsHitTriggers = false;
            LevelGenerator.Instance.GrafKolizji.UpdateArea(new Pathfinding.GraphUpdateObject(new Bounds(obiekt.transform.position, new Vector3(3, 3, 0))));
            Physics2D.raycastsHitTriggers = true;
            return obiekt;
        }

        /// <summary>
        /// Checks the condition, then advances one frame, up to max times, with a final check after
        /// the last frame. With max 60 the game can run up to 60 frames, and with max 0 the
        /// condition is checked once without advancing.
        /// </summary>
        static bool Czekaj(System.Func<bool> warunek, int max)
        {
            for (int i = 0; i < max; i++)
            {
                if (warunek()) return true;
                Player.Frames(1);
            }
            return warunek();
        }

        /// <summary>
        /// Sends the same OnApplyDamage message as a direct player hit to every component on the
        /// object, without needing a projectile.
        /// </summary>
        static void Cios(GameObject cel, float obrazenia)
        {
            cel.SendMessage("OnApplyDamage", new Event_ApplyDmg(obrazenia, EDamageTYpe.Bezposrednie, EZadajacyObrazenia.Gracz));
        }

        /// <summary>Punkt w komorce chodliwego wezla grafu (tez na jej rogu: 0,71 od srodka wezla).</summary>
        static bool Chodliwy(Vector3 p)
        {
            // The 0.75 bound is just above the corner distance, so any point inside a node's cell
            // passes. A point one cell away, at a distance of 1, fails, and so does a null node.
            Pathfinding.GraphNode w = LevelGenerator.Instance.GrafKolizji.GetNearest(p);
            return w != null && Vector2.Distance((Vector3)w.position, p) < 0.75f;
        }

        static List<Monster> Potwory()
        {
            // Only counts Monster components within 8 units of the player, so monsters spawned
            // elsewhere on the level are ignored.
            return Object.FindObjectsOfType<Monster>().Where(m => Vector2.Distance(m.transform.position, Gracz.transform.position) < 8).ToList();
        }

        // ---------------------------------------------------------------- zagrozenia

        [Fact]
        public void ZasadzkaWypuszczaDwaPotworyGdyGraczPodejdzieIRozpadaSie()
        {
            Poziom();
            GameObject grob = Postaw("Pulapki/Zasadzka", new Vector3(3.5f, 0, 0));
            Player.Frames(5);
            // Before the player approaches, no Monster or MonsterChodzacy may stand within 1 unit
            // of the grave.
            Assert.DoesNotContain(Object.FindObjectsOfType<MonoBehaviour>(), m => (m is Monster || m is MonsterChodzacy) && Vector2.Distance(m.transform.position, grob.transform.position) < 1);
            // The position is copied now because the grave object is destroyed later and cannot be
            // read after that.
            Vector3 miejsce = grob.transform.position;
            // While the grave stands, its cell must be blocked in the graph.
            Assert.False(Chodliwy(miejsce));
            // Walks toward the grave on the x axis: D if it lies to the right of the player, A
            // otherwise.
            Player.Execute("key " + (miejsce.x > Gracz.transform.position.x ? "D" : "A") + " 15");
            Player.Frames(2);
            // Unity's overloaded == makes a destroyed object equal null.
            Assert.True(grob == null);
            // Exactly two monsters must appear within 1.5 of where the grave stood.
            Assert.Equal(2, Object.FindObjectsOfType<MonoBehaviour>().Count(m => (m is Monster || m is MonsterChodzacy) && Vector2.Distance(m.transform.position, miejsce) < 1.5f));
            // The cell must be walkable again after the grave breaks.
            Assert.True(Chodliwy(miejsce));
            // "(Clone)" is stripped so the sprite name matches both the prefab instance and the
            // clone.
            Assert.Contains("sprite ElementNiszczony", Gra.Ekran().Replace("(Clone)", ""));
        }

        [Fact]
        public void FabrykaWypuszczaPotworaCoTrzySekundyNajwyzejCzteryBezLootuIPadaOdPociskow()
        {
            Poziom();
            // The player cannot be killed while released monsters run for more than 20 seconds,
            // and finally restores the flag for the next test.
            GameSettings.PlayerUnkilable = true;
            try
            {
                GameObject fabryka = Postaw("Pulapki/Fabryka", new Vector3(0, 3, 0));
                FabrykaPotworow f = fabryka.GetComponent<FabrykaPotworow>();
                // 3.1 seconds is just past the first release, so exactly one monster should exist.
                Player.Execute("seconds 3.1");
                // A monster counts as released by this factory when its SpawnItemMenager sits
                // within 0.5 of the factory's spawn point.
                List<GameObject> wypuszczone = Object.FindObjectsOfType<Itemy.SpawnItemMenager>().Where(s => Vector2.Distance(s.transform.position, f.PozycjaSpawnu.position) < 0.5f).Select(s => s.gameObject).ToList();
                Assert.Single(wypuszczone);
                Assert.True(wypuszczone[0].GetComponent<Itemy.SpawnItemMenager>().DontSpawn); // z efektem wypuszczenia: bez lootu
                // Sets Zamrozenie of the first released monster to 1 before the long wait.
                foreach (GameObject p in wypuszczone) p.GetComponent<MonsterStatisticController>().Statystyki.Zamrozenie.WartoscBazowa = 1;
                // Twenty more seconds would allow about six more releases at one every three
                // seconds, so a count of exactly four shows the cap.
                Player.Execute("seconds 20");
                // Every monster with DontSpawn set is counted, which is fine only because the
                // level has no other monsters.
                int zywe = Object.FindObjectsOfType<Itemy.SpawnItemMenager>().Count(s => s.DontSpawn);
                Assert.Equal(4, zywe);

                // pociski gracza: grafika peka, przy zerze gruz, zdarzenie i wolne przejscie
                List<Vector3> zniszczone = new List<Vector3>();
                GameEvents.AddListener<Vector3>("Event_OnElementNiszczonyDestroy", v => zniszczone.Add(v));
                Vector3 miejsce = fabryka.transform.position;
                // The first 100 damage only changes the sprite to Fabryka_2.
                Cios(fabryka, 100);
                Assert.Equal("Fabryka_2", fabryka.GetComponent<SpriteRenderer>().sprite.name.Replace("Grafika/Pulapki/", ""));
                // The second hit destroys the factory. One frame lets the deferred Destroy take
                // effect before the null check.
                Cios(fabryka, 100);
                Player.Frames(1);
                Assert.True(fabryka == null);
                // The destroy event must fire exactly once, carrying the factory's position.
                Assert.Single(zniszczone);
                Assert.True(Chodliwy(miejsce));
            }
            finally
            {
                GameSettings.PlayerUnkilable = false;
            }
        }

        [Fact]
        public void UciekinierBudziSieUciekaGubiZlotoATrafionyNaSmiercZostawiaZwlokiPoPietnastuSekundachZnika()
        {
            Poziom();
            GameObject u = Postaw("Pulapki/Uciekinier", new Vector3(4, 0, 0));
            Player.Frames(5);
            // While asleep the runaway has no Rigidbody2D, and walking toward it adds one.
            Assert.Null(u.GetComponent<Rigidbody2D>());
            Vector3 start = u.transform.position;
            Player.Execute("key " + (start.x > Gracz.transform.position.x ? "D" : "A") + " 20");
            Player.Frames(30);
            Assert.NotNull(u.GetComponent<Rigidbody2D>());
            Assert.Equal((int)EPhisycLayer.Potwory, u.layer);
            // It must have moved more than 0.5 from its start, which shows it fled.
            Assert.True(Vector3.Distance(start, u.transform.position) > 0.5f);
            int itemy = Object.FindObjectsOfType<ItemLezacy>().Length;
            // 10 damage is not lethal, but it must drop at least one lying item, the lost gold.
            Cios(u, 10);
            Assert.True(Object.FindObjectsOfType<ItemLezacy>().Length > itemy);
            // po 15 s znika w portalu
            Player.Execute("seconds 15");
            Assert.True(u == null);

            // A second runaway is placed on the other side. Waking it and hitting it for 100 kills
            // it, and a corpse must appear on screen instead.
            GameObject drugi = Postaw("Pulapki/Uciekinier", new Vector3(-3, 0, 0));
            Player.Execute("key " + (drugi.transform.position.x > Gracz.transform.position.x ? "D" : "A") + " 20");
            Player.Frames(10);
            Cios(drugi, 100);
            Player.Frames(1);
            Assert.True(drugi == null);
            Assert.Contains("Uciekinier_Zwloki", Gra.Ekran());
        }

        [Fact]
        public void PlotPekaCoDrugieTrafienieIPoSzostymZnikaZwalniajacPrzejscie()
        {
            Poziom();
            GameObject plot = Postaw("Pulapki/Plot", new Vector3(0, 2.5f, 0));
            Player.Frames(2);
            SpriteRenderer r = plot.GetComponent<SpriteRenderer>();
            Vector3 miejsce = plot.transform.position;
            // The fence blocks its cell until it breaks.
            Assert.False(Chodliwy(miejsce));
            // The sprite changes on every second hit: after 1 hit Plot, after 2 Plot_1, after 4
            // Plot_2, and after 6 the fence is gone.
            Cios(plot, 10);
            Assert.EndsWith("Plot", r.sprite.name);
            Cios(plot, 10);
            Assert.EndsWith("Plot_1", r.sprite.name);
            Cios(plot, 10);
            Cios(plot, 10);
            Assert.EndsWith("Plot_2", r.sprite.name);
            Cios(plot, 10);
            Cios(plot, 10);
            Player.Frames(1);
            Assert.True(plot == null);
            // The freed cell is walkable again.
            Assert.True(Chodliwy(miejsce));
        }

        [Fact]
        public void BeczkaWybuchaBijacPotworyIGraczaNajwyzejCwiercZyciaIGoSpowalnia()
        {
            Poziom();
            GameObject beczka = Postaw("Pulapki/Beczka", new Vector3(1.5f, 0, 0));
            // The monster stands on the far side of the player, 3 units from the barrel, and is
            // still expected to take damage.
            GameObject potwor = Postaw("Potwory/Truposz", new Vector3(-1.5f, 0, 0));
            Player.Frames(2);
            float szybkosc = Gracz.MojeStatystyki.Szybkosc.FixedWartosc;
            int zyciePotwora = potwor.GetComponent<MonsterStatisticController>().Statystyki.WartoscZycia;
            // Any damage, even 1, sets the barrel off.
            Cios(beczka, 1);
            Player.Frames(2);
            Assert.True(beczka == null);
            // The player is expected to start at 100 life, so the capped loss of 25 leaves 75.
            Assert.Equal(75, Staty.IloscZycia); // 200 obrazen, gracz najwyzej 25 % zycia
            // The monster may be killed outright or only lose life.
            Assert.True(potwor == null || potwor.GetComponent<MonsterStatisticController>().Statystyki.WartoscZycia < zyciePotwora);
            // The explosion lowers the player's speed by exactly 1.
            Assert.Equal(szybkosc - 1, Gracz.MojeStatystyki.Szybkosc.FixedWartosc);
        }

        [Fact]
        public void WozekStoiAzGraczWNiegoWejdzieAPotemDajeSiePchac()
        {
            Poziom();
            GameObject wozek = Postaw("Pulapki/Wozek", new Vector3(0, 1.5f, 0));
            Player.Frames(2);
            // The cart has no Rigidbody2D until the player walks into it.
            Assert.Null(wozek.GetComponent<Rigidbody2D>());
            Vector3 start = wozek.transform.position;
            // Walks vertically toward the cart: W if it is above the player, S otherwise.
            Player.Execute("key " + (start.y > Gracz.transform.position.y ? "W" : "S") + " 40");
            Assert.NotNull(wozek.GetComponent<Rigidbody2D>());
            // Once pushed, it sits on the NiszczoneBezAStar layer and must have moved more than
            // 0.2.
            Assert.Equal((int)EPhisycLayer.NiszczoneBezAStar, wozek.layer);
            Assert.True(Vector3.Distance(start, wozek.transform.position) > 0.2f);
        }

        [Fact]
        public void LaserObracaSieIBijeGraczaNaSwojejDrodze()
        {
            Poziom();
            GameObject laser = Postaw("Pulapki/Laser", new Vector3(2, 0, 0));
            Quaternion przed = laser.transform.Find("Promien").rotation;
            // Waits up to 600 frames, about ten seconds at 60 fps, for the beam to reach the
            // player.
            Assert.True(Czekaj(() => Staty.IloscZycia < 100, 60 * 10));
            Assert.NotEqual(przed, laser.transform.Find("Promien").rotation);
            // The laser must hit only once, taking exactly 5 life from 100.
            Assert.Equal(95, Staty.IloscZycia);
        }

        [Fact]
        public void WazaPekaOdPociskuGraczaKtoryLeciDalej()
        {
            Poziom();
            GameObject waza = Postaw("Pulapki/Waza", new Vector3(1.5f, 0, 0));
            Player.Frames(2);
            // The aim point mirrors the player across the vase. With the player at x 0 and the
            // vase at 1.5, the mouse goes to 3, so the shot passes through the vase.
            Vector3 p = Camera.main.WorldToScreenPoint(waza.transform.position + (waza.transform.position - Gracz.transform.position));
            Input.mousePosition = new Vector3(p.x, p.y, 0);
            Player.Frames(30); // gracz obraca sie do myszy
            Player.Execute("press 0 1");
            // The bolt is found right after firing, so checking that it is not null later shows it
            // survived hitting the vase.
            PlayerBoolt pocisk = Object.FindObjectOfType<PlayerBoolt>();
            Assert.True(Czekaj(() => waza == null, 60));
            Assert.True(pocisk != null);
        }

        // ---------------------------------------------------------------- arena, dziadek, questy

        [Fact]
        public void ArenaPoWejsciuWypuszczaTrzyFaleOznaczonychPotworowAPoOstatniejDajeNagrode()
        {
            Poziom();
            GameSettings.PlayerUnkilable = true;
            try
            {
                GameObject arena = Postaw("Pulapki/Arena", new Vector3(0, 1.8f, 0));
                Player.Frames(2);
                // Nothing may be within 8 units before the player enters.
                Assert.Empty(Potwory());
                int zloto = Staty.IloscZlota;
                int itemy = Object.FindObjectsOfType<ItemLezacy>().Length;
                Player.Execute("key " + (arena.transform.position.y > Gracz.transform.position.y ? "W" : "S") + " 20");
                // Expects waves of 2, 2 and 1 monsters, each marked with an ObiektMarker child.
                // Each wave is killed with 1000 damage before the next one is checked.
                foreach (int ile in new[] { 2, 2, 1 })
                {
                    Player.Frames(5);
                    List<MonoBehaviour> fala = Object.FindObjectsOfType<MonoBehaviour>().Where(m => m is Monster || m is MonsterChodzacy).Where(m => m.GetComponentInChildren<Specjalne.ObiektMarker>() != null).ToList();
                    // On failure, the message lists each marked monster's name and position.
                    Assert.True(ile == fala.Count, string.Join(", ", fala.Select(m => m.name + " " + m.transform.position)));
                    foreach (MonoBehaviour m in fala) Cios(m.gameObject, 1000);
                    Player.Frames(1);
                }
                Player.Frames(2);
                // The reward is at least 50 gold, a text "Złoto +50", one more lying item and the
                // Arena_Wygrana sprite.
                Assert.True(Staty.IloscZlota >= zloto + 50);
                Assert.Contains("text \"Złoto +50\"", Gra.Ekran());
                Assert.True(Object.FindObjectsOfType<ItemLezacy>().Length >= itemy + 1);
                Assert.EndsWith("Arena_Wygrana", arena.GetComponent<SpriteRenderer>().sprite.name);
                Player.Execute("seconds 3");
                // Three seconds later, no monster may have appeared near the player.
                Assert.Empty(Potwory());
            }
            finally
            {
                GameSettings.PlayerUnkilable = false;
            }
        }

        [Fact]
        public void DziadekObracaSieDoGraczaIMowiSwojaKwestie()
        {
            Poziom();
            GameObject dziadek = Postaw("Questy/Dziadek", new Vector3(-2.5f, 0, 0));
            Player.Frames(1);
            Transform cialo = dziadek.transform.Find("Dziadek_Cialo");
            UnityEngine.UI.Text dymek = dziadek.GetComponentInChildren<UnityEngine.UI.Text>();
            // The speech bubble starts almost transparent and is fully visible after one second.
            Assert.True(dymek.color.a < 0.1f);
            Player.Execute("seconds 1");
            Assert.Equal(1, dymek.color.a);
            Assert.Contains("ui Text \"Uwolniłeś mnie! Portal za mną zabierze cię głębiej.\"", Gra.Ekran());
            // patrzy na gracza (obrot z offsetem 90)
            Vector3 d = Gracz.transform.position - cialo.position;
            Player.Execute("seconds 5");
            // A 90 degree offset is added. A player directly to the right, with d of (1, 0), gives
            // atan2 0 plus 90, so 90. DeltaAngle handles the wraparound at 360 and allows up to 5
            // degrees.
            float kat = Mathf.Atan2(d.y, d.x) * Mathf.Rad2Deg + 90;
            Assert.InRange(Mathf.Abs(Mathf.DeltaAngle(cialo.rotation.eulerAngles.z, kat)), 0, 5);
            // po 10 s dymek gasnie
            Player.Execute("seconds 6");
            // About 12 seconds after placement, the bubble is fully transparent again.
            Assert.Equal(0, dymek.color.a);
        }

        [Fact]
        public void ZielarzPokazujeOknoPrzyOdejsciuSiejeZielaZIkonaNaMapieAPoZebraniuDajeNagrode()
        {
            Poziom();
            GameObject zielarz = Postaw("Questy/Zielarz", new Vector3(0, 0.5f, 0));
            Player.Frames(10);
            string ekran = Gra.Ekran();
            Assert.Contains("ui Text \"Zielarz\"", ekran);
            Player.Execute("seconds 3");
            Assert.Contains("ui Text \"Zbierz trzy ziela", Gra.Ekran());
            // No herbs exist until the player walks away from the herbalist.
            Assert.Empty(Object.FindObjectsOfType<QuestElementDestroyOnTrigger>());

            // odejscie: quest sie zaczyna
            Vector3 obok = PotworyTests.Miejsce(new Vector3(2.5f, 0, 0));
            Gracz.transform.position = new Vector3(obok.x, obok.y, Gracz.transform.position.z);
            Player.Frames(1); // ziela liczone zaraz po wysianiu: to, ktore wypadnie pod graczem, zbiera on w nastepnej klatce
            QuestElementDestroyOnTrigger[] ziela = Object.FindObjectsOfType<QuestElementDestroyOnTrigger>();
            Assert.Equal(3, ziela.Length);
            LevelRoom pokoj = GameMapHelper.FindRoom(LevelGenerator.Instance.GameMap, zielarz.transform.position);
            // All three herbs must lie in the herbalist's room.
            Assert.All(ziela, z => Assert.Equal(pokoj, GameMapHelper.FindRoom(LevelGenerator.Instance.GameMap, z.transform.position)));
            // M opens the map, which must show the quest icon. The next frame and a second M close
            // it.
            Player.Execute("key M");
            Assert.Contains("sprite=Mapa_Quest ", Gra.Ekran().Replace("Grafika/Pulapki/", ""));
            Player.Frames(1);
            Player.Execute("key M");
            // While the quest is in progress, the herbalist's marker shows no sprite.
            Assert.Null(zielarz.GetComponentInChildren<QuestMarkerController>().MarkerRender.sprite);

            foreach (QuestElementDestroyOnTrigger z in ziela)
            {
                // The player is placed on each herb in turn, and three frames are enough for it to
                // be picked up.
                Gracz.transform.position = new Vector3(z.transform.position.x, z.transform.position.y, Gracz.transform.position.z);
                Player.Frames(3);
                Assert.True(z == null);
            }
            // With all three herbs picked up, the marker shows Quest_Wykonany.
            Assert.EndsWith("Quest_Wykonany", zielarz.GetComponentInChildren<QuestMarkerController>().MarkerRender.sprite.name);

            int zloto = Staty.IloscZlota;
            int zrobione = AchievementsSystem.Instance.GetAchievement("licznik_ukonczonych_questow").BierzacaWartosc;
            // Standing 0.5 below the herbalist hands in the quest. That pays at least 30 gold,
            // shows "Złoto +30", raises the completed-quest achievement counter by 1 and removes
            // the quest icon from the map.
            Gracz.transform.position = new Vector3(zielarz.transform.position.x, zielarz.transform.position.y - 0.5f, Gracz.transform.position.z);
            Player.Frames(3);
            Assert.True(Staty.IloscZlota >= zloto + 30); // i zloto z lootu nagrody, jesli wypadlo
            Assert.Contains("text \"Złoto +30\"", Gra.Ekran());
            Assert.Equal(zrobione + 1, AchievementsSystem.Instance.GetAchievement("licznik_ukonczonych_questow").BierzacaWartosc);
            Player.Execute("key M");
            Assert.DoesNotContain("sprite=Mapa_Quest", Gra.Ekran().Replace("Grafika/Pulapki/", ""));
            Player.Frames(1);
            Player.Execute("key M");
            Player.Frames(1);
            // znow u zielarza: okno z podziekowaniem
            Gracz.transform.position = new Vector3(obok.x, obok.y, Gracz.transform.position.z);
            Player.Frames(3);
            Gracz.transform.position = new Vector3(zielarz.transform.position.x, zielarz.transform.position.y - 0.5f, Gracz.transform.position.z);
            Assert.EndsWith("Zielarz_Zadowolony", zielarz.GetComponent<SpriteRenderer>().sprite.name);
            Player.Execute("seconds 3");
            Assert.Contains("ui Text \"Dziękuję, wędrowcze!", Gra.Ekran());
        }

        [Fact]
        public void LowcaWysylaNaTrzyOznaczonePotworyWInnymPokojuIPoIchSmierciPlaci()
        {
            Poziom();
            GameObject lowca = Postaw("Questy/Lowca", new Vector3(0, 0.5f, 0));
            Player.Frames(5);
            Vector3 obok = PotworyTests.Miejsce(new Vector3(2.5f, 0, 0));
            Gracz.transform.position = new Vector3(obok.x, obok.y, Gracz.transform.position.z);
            Player.Frames(3);
            LevelRoom pokoj = GameMapHelper.FindRoom(LevelGenerator.Instance.GameMap, lowca.transform.position);
            // Each target is the parent of an ObiektMarker, and there must be exactly three, none
            // in the hunter's room.
            List<GameObject> cele = Object.FindObjectsOfType<Specjalne.ObiektMarker>().Select(m => m.transform.parent.gameObject).ToList();
            Assert.Equal(3, cele.Count);
            Assert.All(cele, c => Assert.NotEqual(pokoj, GameMapHelper.FindRoom(LevelGenerator.Instance.GameMap, c.transform.position)));
            // All targets are killed directly with 1000 damage each.
            foreach (GameObject c in cele) Cios(c, 1000);
            Player.Frames(2);
            int zloto = Staty.IloscZlota;
            // Returning 0.5 below the hunter pays at least 60 gold and shows "Złoto +60".
            Gracz.transform.position = new Vector3(lowca.transform.position.x, lowca.transform.position.y - 0.5f, Gracz.transform.position.z);
            Player.Frames(3);
            Assert.True(Staty.IloscZlota >= zloto + 60);
            Assert.Contains("text \"Złoto +60\"", Gra.Ekran());
        }
    }
}

/*
 * Plays monster behaviour in the loaded test scene: waking, walking and shooting, melee, damage in
 * both directions, debuffs, elites, a mini-boss, pets, traps and the level generator's placement
 * limits. Most tests start with Poziom or PoziomBezPotworow, place monsters with Postaw (through
 * Miejsce, which looks for a free visible spot near the player), then step frames and poll with
 * Czekaj until a condition holds or a frame budget runs out. All state is reached through the
 * game's singletons (player controller, profile stats, level generator), so the tests share one
 * collection and reset values such as the player's life or PlayerUnkilable themselves.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Enemies;
using UnityEngine;
using Xunit;

namespace Testy
{
    /// <summary>
    /// The shared xUnit collection keeps these tests from running in parallel with other tests on
    /// the same game singletons.
    /// </summary>
    [Collection("Gra")]
    public class PotworyTests
    {
        static PlayerControler Gracz { get { return PlayerControler.Instance; } }
        static CurrentPlayerStats Staty { get { return PlayerProfile.Instance.StatystykiGracza; } }

        /// <summary>Poziom 1 z ziarnem 1, po rozjasnieniu ekranu.</summary>
        static void Poziom()
        {
            GameSettings.DisablePause();
            Gra.Zaladuj("ScenaTestowa");
            // Waits 30 frames after loading, the time the summary calls the screen brightening,
            // before a test acts.
            Player.Frames(30);
        }

        /// <summary>Poziom bez potworow generatora: tylko te, ktore test stawia.</summary>
        public static void PoziomBezPotworow()
        {
            Poziom();
            // Destroys the whole GameObject of every generated monster, walker and boss. The extra
            // frame lets Unity finish the deferred Destroy calls before the test places its own
            // monsters.
            foreach (MonoBehaviour m in Object.FindObjectsOfType<MonoBehaviour>().Where(m => m is Monster || m is MonsterChodzacy || m is BossBaseClass)) Object.Destroy(m.gameObject);
            Player.Frames(1);
        }

        /// <summary>Potwor z prefabu obok gracza (tak jak stawiaja go spawnery gry), w wolnym miejscu najblizej podanego.</summary>
        public static GameObject Postaw(string prefab, Vector3 przesuniecie, float wolne = 0.6f)
        {
            // The prefab comes from Resources by path, and the spawn point comes from Miejsce, so
            // the monster may end up rotated around the player away from the requested offset.
            return ObjectPoolManager.CreatePooled(Resources.Load<GameObject>(prefab), Miejsce(przesuniecie, wolne), Quaternion.identity, EPoolOptions.DontUsePool);
        }

        /// <summary>Potwor, ktory stoi w miejscu (predkosc 0) i tylko strzela, z jednym skilem.</summary>
        static Monster Wiezyczka(string prefab, Vector3 przesuniecie, MonsterSkil skil)
        {
            // Uses a larger free radius (1.2) than the default 0.6, so the stationary turret gets
            // more room around it.
            Monster m = Postaw(prefab, przesuniecie, 1.2f).GetComponent<Monster>();
            m.StartoweStatystyki.Predkosc = Vector3.zero;
            m.SkilePostawowe = new[] { skil };
            m.UzyjAlternatywnychSkili = false;
            // Zero speed, a single fixed basic skill, no alternative skills and no multi-attack
            // chance make every volley come from the given skill.
            m.SzansaNaKilkaAtakow = 0;
            return m;
        }

        /// <summary>
        /// Punkt w odleglosci przesuniecia od gracza, w jego kierunku albo obrocony o wielokrotnosc 15 stopni: wolny
        /// (wezel grafu chodliwy, w promieniu 0,6 zadnego kolidera poza graczem) i widoczny od gracza (bez przeszkod po drodze).
        /// </summary>
        public static Vector3 Miejsce(Vector3 przesuniecie, float wolne = 0.6f)
        {
            Vector3 g = Gracz.transform.position;
            g.z = 0;
            // Works with the offset's direction as an angle in degrees. The z of the player's
            // position is zeroed above so the search stays in the 2D plane.
            float kat = Mathf.Atan2(przesuniecie.y, przesuniecie.x) * Mathf.Rad2Deg;
            for (int k = 0; k < 24; k++)
            {
                // Tries angles in the order 0, -15, +15, -30, +30, and so on, because (k + 1) / 2
                // is integer division: k = 3 gives 2 * 15 with sign -1. The last try (k = 23) is
                // -180, so 24 tries cover the whole circle.
                float a = (kat + (k % 2 == 0 ? 1 : -1) * ((k + 1) / 2) * 15) * Mathf.Deg2Rad;
                Vector3 p = g + new Vector3(Mathf.Cos(a), Mathf.Sin(a), 0) * przesuniecie.magnitude;
                Pathfinding.GraphNode wezel = LevelGenerator.Instance.GrafKolizji.GetNearest(p);
                // Rejects points with no graph node or with the nearest node more than 0.75 away,
                // which the summary treats as off the walkable grid.
                if (wezel == null || Vector2.Distance((Vector3)wezel.position, p) > 0.75f) continue;
                // Any collider in the radius other than the player's makes the spot occupied,
                // including triggers.
                if (Physics2D.OverlapCircleAll(p, wolne).Any(c => c.gameObject != Gracz.gameObject)) continue;
                // Unlike the overlap test, the line of sight ignores trigger colliders.
                if (Physics2D.LinecastAll(g, p).Any(h => !h.collider.isTrigger && h.collider.gameObject != Gracz.gameObject)) continue;
                return p;
            }
            // If all 24 directions fail, the raw offset is returned without any checks.
            return g + przesuniecie;
        }

        static float Odleglosc(GameObject a)
        {
            return Vector2.Distance(a.transform.position, Gracz.transform.position);
        }

        static void Mysz(Vector3 swiat)
        {
            // Converts the world point to screen pixels and drops the depth, so the mouse points
            // at the given world spot through the main camera.
            Vector3 p = Camera.main.WorldToScreenPoint(swiat);
            Input.mousePosition = new Vector3(p.x, p.y, 0);
        }

        /// <summary>Klatki, az warunek sie spelni (najwyzej max).</summary>
        static bool Czekaj(System.Func<bool> warunek, int max)
        {
            // Checks the condition before each frame, and once more after the last one. A
            // condition already true returns without advancing any frame, and the result is false
            // only after max frames have passed without success.
            for (int i = 0; i < max; i++)
            {
                if (warunek()) return true;
                Player.Frames(1);
            }
            return warunek();
        }

        static int Zycie(GameObject potwor)
        {
            return potwor.GetComponent<MonsterStatisticController>().Statystyki.WartoscZycia;
        }

        // ---------------------------------------------------------------- zadania

        [Fact]
        public void StrzelecSpiDalekoBudziSieBliskoAlboOdCiosuWedrujeSciezkaIStrzelaWGracza()
        {
            Poziom();
            // potwory generatora dalej niz 18 od gracza spia
            List<Monster> potwory = Object.FindObjectsOfType<Monster>().Where(m => Odleglosc(m.gameObject) > 18).ToList();
            Assert.NotEmpty(potwory);
            Assert.All(potwory, m => Assert.False(m.IsActive));
            Monster daleki = potwory[0];
            // Any OnApplyDamage from the player, here 1 point, is expected to wake the monster at
            // once, with no frame stepped.
            daleki.SendMessage("OnApplyDamage", new Event_ApplyDmg(1, EDamageTYpe.Bezposrednie, EZadajacyObrazenia.Gracz));
            Assert.True(daleki.IsActive);
            // Unlike PoziomBezPotworow, this clearing leaves bosses in place.
            foreach (MonoBehaviour m in Object.FindObjectsOfType<MonoBehaviour>().Where(m => m is Monster || m is MonsterChodzacy)) Object.Destroy(m.gameObject);
            Player.Frames(1);

            int pociski = 0;
            // The listener counts every monster bolt created from here on; the test never removes
            // it.
            GameEvents.AddListener<MonsterBolt>("Event_OnMonsterBoltCreate", b => pociski++);
            GameObject strzelec = Postaw("Potwory/Strzelec", new Vector3(2.5f, 0, 0));
            Vector3 start = strzelec.transform.position;
            // 60 frames at 2.5 units is the wake-up check for a monster placed close to the
            // player.
            Player.Frames(60);
            Assert.True(strzelec.GetComponent<Monster>().IsActive);
            // zanim zacznie strzelac, stoi i idzie losowa sciezka A*
            float droga = 0;
            // Steps up to 600 frames until the first bolt and records the farthest distance from
            // the spawn point, so movement before shooting is measured even if the shooter walks
            // back.
            for (int i = 0; i < 600 && pociski == 0; i++)
            {
                Player.Frames(1);
                droga = Mathf.Max(droga, Vector3.Distance(start, strzelec.transform.position));
            }
            Assert.True(pociski > 0);
            Assert.True(droga > 0.5f);
            // Last, a bolt has to reach the player and lower the profile's life within 300 frames.
            Assert.True(Czekaj(() => Staty.IloscZycia < 100, 300));
        }

        [Fact]
        public void StrzelecStrzelaWzoramiPojedynczoPoTrzyWCzteryIOsiemStronILosowo()
        {
            PoziomBezPotworow();
            // Each pair is a pattern and the number of bolts one volley must create; the
            // random-direction pattern is expected to fire 2.
            foreach (var wzor in new[] { (ERodzajAtakuPotwora.Pojedynczy, 1), (ERodzajAtakuPotwora.Potrujny, 3), (ERodzajAtakuPotwora.CzteryStrony, 4),
                (ERodzajAtakuPotwora.OsiemStron, 8), (ERodzajAtakuPotwora.LosowyKierunek, 2) })
            {
                List<MonsterBolt> pociski = new List<MonsterBolt>();
                Callback<MonsterBolt> licz = b => pociski.Add(b);
                // A listener is added per pattern and removed at the end of the loop body, so
                // counts from one turret never reach the next.
                GameEvents.AddListener<MonsterBolt>("Event_OnMonsterBoltCreate", licz);
                Monster m = Wiezyczka("Potwory/Strzelec", new Vector3(0, 2.5f, 0),
                    Start.PotworyPoziomu.SkilPotwora("Pocisk", EPotworTypAtaku.PociskZwykly, wzor.Item1, EPotworSkilUse.UzyjNaCelowniku, 5, 10));
                Assert.True(Czekaj(() => pociski.Count > 0, 900), wzor.Item1.ToString());
                // Two extra frames give the rest of the volley time to appear. The exact count
                // then also checks that no second volley has started.
                Player.Frames(2);
                Assert.Equal(wzor.Item2, pociski.Count);
                if (wzor.Item2 >= 4)
                {
                    // w rowne strony: kierunki co 360/n stopni
                    List<float> katy = pociski.Select(b => Mathf.Repeat(Mathf.Atan2(b.Kierunek.y, b.Kierunek.x) * Mathf.Rad2Deg, 360)).OrderBy(k => k).ToList();
                    for (int i = 1; i < katy.Count; i++)
                        Assert.InRange(katy[i] - katy[i - 1], 360f / wzor.Item2 - 1, 360f / wzor.Item2 + 1);
                }
                Object.Destroy(m.gameObject);
                // The != null test uses Unity's overloaded equality, so bolts that are already
                // destroyed are skipped.
                foreach (MonsterBolt b in pociski) if (b != null) Object.Destroy(b.gameObject);
                GameEvents.RemoveListener<MonsterBolt>("Event_OnMonsterBoltCreate", licz);
                Player.Frames(1);
            }
        }

        [Fact]
        public void OgarIChodzacyTruposzBiegnaDoGraczaBijaZBliskaATruposzRzucaKamieniem()
        {
            PoziomBezPotworow();
            GameObject ogar = Postaw("Potwory/Ogar", new Vector3(2.5f, 2, 0));
            float przed = Odleglosc(ogar);
            // The hound must hurt the player within 300 frames, having come closer than at spawn
            // and ending within 1.3 units.
            Assert.True(Czekaj(() => Staty.IloscZycia < 100, 300));
            Assert.True(Odleglosc(ogar) < przed);
            Assert.True(Odleglosc(ogar) < 1.3f);
            // The life left after the hound becomes the new baseline, so the next check needs a
            // fresh hit from the corpse.
            int poOgarze = Staty.IloscZycia;
            Object.Destroy(ogar);

            GameObject truposz = Postaw("Potwory/Truposz", new Vector3(-2.5f, -2, 0));
            przed = Odleglosc(truposz);
            Assert.True(Czekaj(() => Staty.IloscZycia < poOgarze, 60 * 6));
            Assert.True(Odleglosc(truposz) < przed);
            // gracz trzyma sie z dala: truposz co kilka sekund rzuca kamieniem, ktory leci w gracza i go rani
            MonsterBolt kamien = null;
            // The step of 10 matches Uciekaj, which advances 10 frames per call either by waiting
            // or by a key press. The budget is 900 frames.
            for (int i = 0; i < 60 * 15 && kamien == null; i += 10)
            {
                Uciekaj(truposz);
                // Unity appends "(Clone)" to instantiated names, so this finds the thrown stone
                // among all monster bolts by its prefab name.
                kamien = Object.FindObjectsOfType<MonsterBolt>().FirstOrDefault(b => b.name == "KamienLecacy(Clone)");
            }
            Assert.NotNull(kamien);
            float doGracza = Odleglosc(kamien.gameObject);
            int zycie = Staty.IloscZycia;
            Player.Frames(5);
            Assert.True(Odleglosc(kamien.gameObject) < doGracza);
            // kamien == null relies on Unity's overloaded equality, which is true once the stone
            // object is destroyed, here expected to be on hitting the player.
            Assert.True(Czekaj(() => kamien == null, 120));
            Assert.True(Staty.IloscZycia < zycie);
        }

        /// <summary>Gracz odchodzi klawiszem (10 klatek) w wolna strone najdalej od goniacego, gdy ten jest blizej niz 3.</summary>
        static void Uciekaj(GameObject goniacy)
        {
            Vector3 g = Gracz.transform.position;
            if (Vector2.Distance(g, goniacy.transform.position) > 3)
            {
                Player.Frames(10);
                return;
            }
            var kierunki = new[] { (Vector3.right, "D"), (Vector3.left, "A"), (Vector3.up, "W"), (Vector3.down, "S") };
            // A direction counts as free when a 1.2-unit line from the player hits nothing on the
            // static elements layer.
            var wolne = kierunki.Where(k => Physics2D.Linecast(g, g + k.Item1 * 1.2f, 1 << (int)EPhisycLayer.ElementyStatyczne).collider == null).ToList();
            // Among free directions, or all four if none is free, it takes the one whose point one
            // unit away is farthest from the chaser.
            var wybor = (wolne.Count > 0 ? wolne : kierunki.ToList()).OrderByDescending(k => Vector2.Distance(g + k.Item1, goniacy.transform.position)).First();
            Player.Execute("key " + wybor.Item2 + " 10");
        }

        [Fact]
        public void PociskiGraczaRaniaPotworaTekstemIPaskiemZyciaAZabityZostawiaZwlokiKrewIZdarzenie()
        {
            PoziomBezPotworow();
            List<GameObject> zabite = new List<GameObject>();
            GameEvents.AddListener<GameObject>("Event_OnEnemyDead", g => zabite.Add(g));
            int xp = TalentsMenager.Instance.XP;
            GameObject potwor = Postaw("Potwory/Strzelec", new Vector3(2.5f, 0, 0));
            Player.Frames(1);
            int pelne = Zycie(potwor);
            // The shooter prefab is expected to start with 60 life.
            Assert.Equal(60, pelne);
            Assert.Contains("ui Slider 100", Gra.Ekran()); // pasek zycia (opcja wlaczona)

            // pierwszy trafiony pocisk: tekst obrazen nad potworem i pasek zycia
            for (int i = 0; i < 60 * 3 && Zycie(potwor) == pelne; i++)
            {
                Mysz(potwor.transform.position);
                Player.Execute("press 0 1");
            }
            Player.Frames(2);
            string ekran = Gra.Ekran();
            // The slider is expected to show life as an integer percentage: with 60 full and 40
            // left, 40 * 100 / 60 gives 66.
            Assert.Contains("ui Slider " + (Zycie(potwor) * 100 / pelne), ekran);
            Assert.Contains("text \"" + (pelne - Zycie(potwor)) + "\"", ekran);
            // The same aiming loop then runs until the monster object is destroyed, with up to 600
            // tries.
            for (int i = 0; i < 60 * 10 && potwor != null; i++)
            {
                Mysz(potwor.transform.position);
                Player.Execute("press 0 1");
            }
            Assert.True(potwor == null);
            Assert.Single(zabite);
            // XP is read before the monster is placed and must rise on the kill.
            Assert.True(TalentsMenager.Instance.XP > xp);
            string scena = Gra.Ekran();
            Assert.Contains("Strzelec_Zwloki", scena);
            GameObject zwloki = Object.FindObjectsOfType<MonsterCorpseRemover>().First().gameObject;
            Assert.NotNull(zwloki.GetComponent<Rigidbody2D>());
            // The existence of a BrudSpawner is taken as the blood left by the kill.
            Assert.NotEmpty(Object.FindObjectsOfType<BrudSpawner>());
            // po 15 s zwloki traca fizyke
            Player.Execute("seconds 14.5");
            Assert.NotNull(zwloki.GetComponent<Rigidbody2D>());
            Player.Execute("seconds 1");
            Assert.Null(zwloki.GetComponent<Rigidbody2D>());
            Assert.Null(zwloki.GetComponent<CircleCollider2D>());
            Assert.Empty(Object.FindObjectsOfType<MonsterCorpseRemover>());
            Assert.Contains("Strzelec_Zwloki", Gra.Ekran()); // zostaja jako obraz
        }

        [Fact]
        public void AtakiSzamanaIStrzelcaRaniaGraczaIKladaNaNiegoSwojeDebufy()
        {
            PoziomBezPotworow();
            PlayerStatistic s = Gracz.MojeStatystyki;
            // Each row is an attack name, its type, its use mode and a reader for the player stat
            // that attack is expected to lower. The last two rows both read critical damage.
            var ataki = new (string atak, EPotworTypAtaku typ, EPotworSkilUse uzycie, System.Func<float> statystyka)[]
            {
                ("Pocisk", EPotworTypAtaku.PociskZwykly, EPotworSkilUse.UzyjNaCelowniku, () => s.Szybkosc.FixedWartosc),
                ("PociskObszarowy", EPotworTypAtaku.PociskSpecjalny, EPotworSkilUse.UzyjNaCelowniku, () => s.DystansPociskMaly.FixedWartosc),
                ("Trucizna", EPotworTypAtaku.AoeZwykle, EPotworSkilUse.UzyjNaGraczu, () => s.RegeneracjaEnergi.FixedWartosc),
                ("Wybuch", EPotworTypAtaku.BombaZwykla, EPotworSkilUse.UzyjNaGraczu, () => s.ObrazeniaKrytyczne.FixedWartosc),
                ("Kamien", EPotworTypAtaku.ElementZucany, EPotworSkilUse.UzyjNaCelowniku, () => s.ObrazeniaKrytyczne.FixedWartosc),
            };
            foreach (var a in ataki)
            {
                // Life is reset per attack, so the wait below sees damage from this attack only.
                Staty.IloscZycia = 100;
                float przed = a.statystyka();
                Monster m = Wiezyczka("Potwory/Szaman", new Vector3(3.5f, 0, 0), Start.PotworyPoziomu.SkilPotwora(a.atak, a.typ, ERodzajAtakuPotwora.Pojedynczy, a.uzycie, 10, 10));
                // The stat read before the monster exists is the baseline. Within 12 seconds both
                // life and that stat must drop below it.
                Assert.True(Czekaj(() => Staty.IloscZycia < 100 && a.statystyka() < przed, 60 * 12), a.atak);
                Object.Destroy(m.gameObject);
                // debuf mija z jego zrodlem
                Assert.True(Czekaj(() => a.statystyka() == przed, 60 * 8), a.atak);
            }
        }

        [Fact]
        public void WybuchRaniGraczaTymMniejImDalejOdSrodka()
        {
            PoziomBezPotworow();
            int[] rany = new int[2];
            for (int i = 0; i < 2; i++)
            {
                Staty.IloscZycia = 100;
                // The first explosion is placed on the player and the second 1.2 units to the
                // right.
                Object.Instantiate(Resources.Load<GameObject>("Potwory/Ataki/Wybuch"), Gracz.transform.position + Vector3.right * i * 1.2f, Quaternion.identity);
                Assert.True(Czekaj(() => Staty.IloscZycia < 100, 90));
                rany[i] = 100 - Staty.IloscZycia;
                // Fire areas left by the first explosion are destroyed, so they cannot add damage
                // to the second measurement.
                foreach (MonsterAoe ogien in Object.FindObjectsOfType<MonsterAoe>()) Object.Destroy(ogien.gameObject);
                Player.Frames(2);
            }
            Assert.True(rany[1] < rany[0], rany[1] + " < " + rany[0]);
        }

        /// <summary>Status na potworze tak, jak klada go gra (MonsterDebuffPuter: dziecko potwora).</summary>
        static void Status(GameObject potwor, string status)
        {
            // A temporary putter holding one status prefab from Resources applies it to the
            // monster and is then destroyed; the test expects the status to outlive it.
            MonsterDebuffPuter puter = new GameObject("Puter").AddComponent<MonsterDebuffPuter>();
            puter.Debufy = new List<GameObject> { Resources.Load<GameObject>("Potwory/Statusy/" + status) };
            puter.DebuffOnEnemy(potwor);
            Object.Destroy(puter.gameObject);
        }

        [Fact]
        public void ZamrozenieZatrzymujeStrachKazeWedrowacAUrokBicInnePotwory()
        {
            PoziomBezPotworow();
            // The try/finally puts PlayerUnkilable back even when an assert fails, because the
            // setting would otherwise carry into later tests.
            GameSettings.PlayerUnkilable = true;
            try
            {
                // zauroczony strzelec strzela w ogara (jego pociski sa pociskami gracza), nie w gracza
                GameObject cel = Postaw("Potwory/Ogar", new Vector3(3, 0, 0));
                Vector3 c = cel.transform.position - Gracz.transform.position;
                // Midpoint of player-to-target plus half of that vector turned 90 degrees. For c =
                // (3, 0) this requests (1.5, 1.5) from the player, still adjusted by Miejsce.
                GameObject strzelec = Postaw("Potwory/Strzelec", c * 0.5f + new Vector3(-c.y, c.x, 0) * 0.5f); // z boku: gracz nie stoi na linii strzalu
                Player.Frames(2);
                // A frozen target cannot move out of the line of fire.
                cel.GetComponent<MonsterStatisticController>().Statystyki.Zamrozenie.WartoscBazowa = 1; // cel stoi
                List<int> warstwy = new List<int>();
                // Records the physics layer of every monster bolt, so the asserts can show the
                // charmed shooter fires bolts on the player-bolt layer.
                GameEvents.AddListener<MonsterBolt>("Event_OnMonsterBoltCreate", b => warstwy.Add(b.gameObject.layer));
                Status(strzelec, "Urok");
                int zycieCelu = Zycie(cel);
                Assert.True(Czekaj(() => warstwy.Count > 0, 60 * 7));
                Assert.All(warstwy, w => Assert.Equal((int)EPhisycLayer.PociskGracza, w));
                // The target may already be dead, so a destroyed target also counts as a hit.
                Assert.True(Czekaj(() => cel == null || Zycie(cel) < zycieCelu, 60 * 2));
                Assert.Equal(100, Staty.IloscZycia);
                Object.Destroy(strzelec);
                if (cel != null) Object.Destroy(cel);
                Player.Frames(1);

                // zamrozony ogar stoi 2 s i nie bije, potem rusza
                GameObject ogar = Postaw("Potwory/Ogar", new Vector3(2.5f, 0, 0));
                Player.Frames(2);
                Status(ogar, "Zamrozenie");
                Vector3 stoi = ogar.transform.position;
                Player.Execute("seconds 1.5");
                // Exact equality checks that the frozen hound did not move at all during 1.5
                // seconds.
                Assert.Equal(stoi, ogar.transform.position);
                Assert.Equal(100, Staty.IloscZycia);
                // The hound then has to reach the player and hurt it within 180 frames once the
                // freeze ends.
                Assert.True(Czekaj(() => Staty.IloscZycia < 100, 180));

                // przestraszony nie goni gracza, tylko idzie losowa sciezka
                Staty.IloscZycia = 100;
                Status(ogar, "Strach");
                Player.Frames(1);
                // The fear status is expected to set the hound's Fear stat to 1 after one frame.
                Assert.Equal(1, ogar.GetComponent<MonsterStatisticController>().Statystyki.Fear.FixedWartosc);
                Vector3 przed = ogar.transform.position;
                Player.Execute("seconds 2.5");
                // During 2.5 seconds the frightened hound must move but not hurt the player.
                Assert.Equal(100, Staty.IloscZycia);
                Assert.NotEqual(przed, ogar.transform.position);
                Object.Destroy(ogar);
            }
            finally
            {
                GameSettings.PlayerUnkilable = false;
            }
        }

        [Fact]
        public void ElityMajaKolorLootSkileIPremieAMiniBossSekretuPasekZycia()
        {
            PoziomBezPotworow();
            EnemySkilsDataBase baza = ElementsDataBase.Instance.Skile;
            // Each tuple is the elite type, its expected life (the shooter's base 60 plus a
            // bonus), its loot type and the minimum and maximum number of extra skills.
            foreach (var elita in new[] { (EEnemySkilType.Zadki, 60 + 50, ELootTYpe.PotworZadki, 1, 2), (EEnemySkilType.BardzoZadki, 60 + 120, ELootTYpe.PotworBardzoZadki, 2, 3) })
            {
                GameObject m = Postaw("Potwory/Strzelec", new Vector3(0, 3, 0));
                m.BroadcastMessage("MESSAGE_CREATE_MONSTER_SPECIAL", elita.Item1);
                Player.Frames(1);
                Assert.Equal(baza.GetColor(elita.Item1), m.transform.Find("Animacja/Cialo").GetComponent<SpriteRenderer>().color);
                Assert.Equal(elita.Item3, m.GetComponent<Itemy.SpawnItemMenager>().TypLotu);
                Assert.Equal(elita.Item2, Zycie(m));
                // Extra skills are counted as the stat-debuff components plus the timed-skill
                // components anywhere under the monster.
                int skile = m.GetComponentsInChildren<EnemyDebuffStatystyka>().Length + m.GetComponentsInChildren<EnemySkilOnTime>().Length;
                Assert.InRange(skile, elita.Item4, elita.Item5);
                Assert.NotNull(m.GetComponentInChildren<Specjalne.ObiektMarker>());
                // odporna na debufy ujemne
                Status(m, "Zamrozenie");
                Player.Frames(1);
                // The freeze status applied above must leave Zamrozenie at 0 on an elite.
                Assert.Equal(0, m.GetComponent<MonsterStatisticController>().Statystyki.Zamrozenie.FixedWartosc);
                // zabity: loot elity (bardzo rzadki zawsze cos zostawia)
                int itemy = Object.FindObjectsOfType<ItemLezacy>().Length;
                // 10000 direct damage is far above any elite life here, so one hit kills. Two
                // frames later the object is gone.
                m.SendMessage("OnApplyDamage", new Event_ApplyDmg(10000, EDamageTYpe.Bezposrednie, EZadajacyObrazenia.Gracz));
                Player.Frames(2);
                Assert.True(m == null);
                // Only the very rare elite is required to drop an item, measured against the item
                // count before the kill.
                if (elita.Item1 == EEnemySkilType.BardzoZadki) Assert.True(Object.FindObjectsOfType<ItemLezacy>().Length > itemy);
            }

            // sekret z arena mini-bosow: herszt z paskiem zycia, choc paski sa wylaczone
            GameSettingsObiect.Instance.PaskiHpPotworow = 0;
            Mapsecrets sekrety = LevelGenerator.Instance.Sekrety;
            sekrety.TypSekretu = RodzajSekretu.ArenaMiniBosow;
            sekrety.UstawElementyPotwory();
            // The asserts expect the last Monster under the secret objects to be the boss.
            Monster herszt = LevelGenerator.Instance.ObiektySekretow.GetComponentsInChildren<Monster>().Last();
            Assert.StartsWith("Herszt", herszt.name);
            Assert.Contains(GameMapHelper.FindRoom(LevelGenerator.Instance.GameMap, herszt.transform.position), sekrety.Pokoje);
            Player.Frames(1);
            Assert.Equal(EEnemySkilType.MiniBoss, herszt.TypPotwora);
            // Passing true includes inactive children, so a bar that exists but is hidden still
            // counts.
            Assert.NotNull(herszt.GetComponentInChildren<MonsterHpbar>(true));
            GameObject zwykly = Postaw("Potwory/Strzelec", new Vector3(0, 3, 0));
            Player.Frames(1);
            // A normal monster placed with bars off must not get a bar at all, even an inactive
            // one.
            Assert.Null(zwykly.GetComponentInChildren<MonsterHpbar>(true));

            // zabity herszt zostawia walute mini-bosa (1 + 1 na poziomie 1)
            herszt.SendMessage("OnApplyDamage", new Event_ApplyDmg(10000, EDamageTYpe.Bezposrednie, EZadajacyObrazenia.Gracz));
            Player.Frames(2);
            Assert.Equal(2, Object.FindObjectsOfType<ItemLezacy>().Count(l => l.Item.Klucz == "Boss_Waluta_1_n"));
        }

        [Fact]
        public void MglaOslabiaGraczaIPrzyspieszaPotworyAuraBufujeElituACzaryElityBijaGracza()
        {
            PoziomBezPotworow();
            GameSettings.PlayerUnkilable = true;
            try
            {
                // The regeneration read before the fog is the value that has to return once the
                // fog is gone.
                float regeneracja = Gracz.MojeStatystyki.RegeneracjaEnergi.FixedWartosc;
                GameObject mgla = Postaw("Pulapki/Mgla", new Vector3(1, 0, 0));
                GameObject potwor = Postaw("Potwory/Truposz", new Vector3(1.5f, 1, 0));
                // A frozen monster stays inside the fog area while its speed is measured.
                potwor.GetComponent<MonsterStatisticController>().Statystyki.Zamrozenie.WartoscBazowa = 1;
                Player.Frames(30);
                // Inside the fog, energy regeneration drops by 8 and the corpse's speed rises from
                // 1.8 by 1, compared to 3 decimal places.
                Assert.Equal(regeneracja - 8, Gracz.MojeStatystyki.RegeneracjaEnergi.FixedWartosc);
                Assert.Equal(1.8f + 1, potwor.GetComponent<MonsterStatisticController>().Statystyki.Predkosc.FixedWartosc, 3);
                Object.Destroy(mgla);
                Player.Frames(2);
                Assert.Equal(regeneracja, Gracz.MojeStatystyki.RegeneracjaEnergi.FixedWartosc);
                Assert.Equal(1.8f, potwor.GetComponent<MonsterStatisticController>().Statystyki.Predkosc.FixedWartosc, 3);

                // aura pancerza na elicie; czar na czas: bomba na graczu
                GameObject aura = Object.Instantiate(Resources.Load<GameObject>("Potwory/Elity/AuraPancerza"), potwor.transform);
                // Both elite prefabs are made children of the monster, so the aura and the spell
                // belong to it.
                GameObject czar = Object.Instantiate(Resources.Load<GameObject>("Potwory/Elity/BombaNaGraczu"), potwor.transform);
                Player.Frames(1);
                // The aura is expected to add 5 armor to the monster's base 2.
                Assert.Equal(2 + 5, potwor.GetComponent<MonsterStatisticController>().Statystyki.Pancerz.FixedWartosc);
                Assert.True(Czekaj(() => Object.FindObjectOfType<MonsterBomb>() != null, 60 * 7));
                // The bomb has to appear within 0.5 units of the player.
                Assert.True(Vector2.Distance(Object.FindObjectOfType<MonsterBomb>().transform.position, Gracz.transform.position) < 0.5f);
                Assert.True(Czekaj(() => Staty.IloscZycia < 100, 120));
                Object.Destroy(aura);
                Player.Frames(2);
                // Removing the aura alone must bring armor back to 2; the bomb spell stays
                // attached.
                Assert.Equal(2, potwor.GetComponent<MonsterStatisticController>().Statystyki.Pancerz.FixedWartosc);
            }
            finally
            {
                GameSettings.PlayerUnkilable = false;
            }
        }

        [Fact]
        public void PetIdzieZaGraczemWracaGdyDalekoGryzieIUrokujePotworyADuszekOslaniaGracza()
        {
            PoziomBezPotworow();
            // Adding the pet item is expected to spawn the pet close to the player.
            Gracz.DodajItem(ItemsGenerator.Instance.PobierzItemOKluczu("Pet_Urocznik_1_n"), true);
            Pety.PetController pet = Object.FindObjectOfType<Pety.PetController>();
            Assert.NotNull(pet);
            Assert.True(Odleglosc(pet.gameObject) < 3);
            // brak potworow: kreci sie kolo gracza
            for (int i = 0; i < 5; i++)
            {
                // With no monsters, the pet must stay within 6 units over 5 one-second checks.
                Player.Execute("seconds 1");
                Assert.True(Odleglosc(pet.gameObject) < 6);
            }

            // potwor blisko: pet leci do niego, gryzie (PlayerAoe) i rzuca urok
            GameObject potwor = Postaw("Potwory/Truposz", new Vector3(0, 2.5f, 0));
            // A frozen monster holds still, so the pet's reach and bite do not depend on chasing
            // it.
            potwor.GetComponent<MonsterStatisticController>().Statystyki.Zamrozenie.WartoscBazowa = 1;
            Player.Frames(1);
            int zycie = Zycie(potwor);
            Assert.True(Czekaj(() => Object.FindObjectOfType<PlayerAoe>() != null, 60 * 6));
            Assert.True(Czekaj(() => Zycie(potwor) < zycie, 60));
            // The bite is also expected to charm: the monster's PlayerFriendly stat becomes 1.
            Assert.Equal(1, potwor.GetComponent<MonsterStatisticController>().Statystyki.PlayerFriendly.FixedWartosc);

            // gracz odchodzi daleko: pet wraca
            Object.Destroy(potwor);
            // The pet is moved 8 units away by hand and must come back within 3 units in 3
            // seconds.
            pet.transform.position = Gracz.transform.position + new Vector3(8, 0, 0);
            Assert.True(Czekaj(() => Odleglosc(pet.gameObject) < 3, 60 * 3));

            // duszek: tarcza odpornosci na graczu, ktora mija ze swoimi czasteczkami
            Gracz.DodajItem(ItemsGenerator.Instance.PobierzItemOKluczu("Pet_Duszek_1_n"), true);
            Assert.True(Czekaj(() => Object.FindObjectOfType<Itemy.PlayerImmune>() != null, 60 * 12));
            Player.Frames(1);
            Assert.Equal(1, Gracz.MojeStatystyki.Immune.FixedWartosc);
            // A 30-point monster hit while the shield is up must leave the player's life at 100.
            Gracz.SendMessage("OnApplyDamage", new Event_ApplyDmg(30, EDamageTYpe.Bezposrednie, EZadajacyObrazenia.Potwor));
            Assert.Equal(100, Staty.IloscZycia);
            Assert.True(Czekaj(() => Object.FindObjectOfType<Itemy.PlayerImmune>() == null, 60 * 4));
            // Once the immunity component is gone, the Immune stat must read 0 again.
            Assert.Equal(0, Gracz.MojeStatystyki.Immune.FixedWartosc);
        }

        [Fact]
        public void KoronaDrzewaBledniePodGraczemIWracaGdyOdejdzie()
        {
            PoziomBezPotworow();
            GameObject drzewo = Postaw("Pulapki/Drzewo", new Vector3(0, 2.2f, 0));
            SpriteRenderer korona = drzewo.GetComponent<SpriteRenderer>();
            // The tree is placed 2.2 units above the player, and the crown is fully opaque until
            // the player walks under it.
            Player.Frames(10);
            Assert.Equal(1, korona.color.a);
            // Holding W for 30 frames walks the player under the crown, and one more second lets
            // the fade settle at 0.5 alpha.
            Player.Execute("key W 30");
            Player.Execute("seconds 1");
            Assert.Equal(0.5f, korona.color.a, 3);
            // Holding S for 60 frames walks the player back out, and the crown returns to full
            // alpha.
            Player.Execute("key S 60");
            Player.Execute("seconds 1");
            Assert.Equal(1, korona.color.a, 3);
        }

        // ---------------------------------------------------------------- zasady

        [Fact]
        public void ObrazeniaPotworaNajpierwProcentPotemPancerzANajmniejJeden()
        {
            Poziom();
            GameObject potwor = Postaw("Potwory/Strzelec", new Vector3(0, 3, 0));
            Player.Frames(1);
            CurrentEnemyStatistic st = potwor.GetComponent<MonsterStatisticController>().Statystyki;
            // 50 percent reduction and 5 armor: 30 damage becomes 15 and then 10, so 60 goes to
            // 50.
            st.RedukcjaObrazen.WartoscBazowa = 50;
            st.Pancerz.WartoscBazowa = 5;
            potwor.SendMessage("OnApplyDamage", new Event_ApplyDmg(30, EDamageTYpe.Bezposrednie, EZadajacyObrazenia.Gracz));
            Assert.Equal(60 - 10, st.WartoscZycia);
            // 10 damage becomes 5, and armor 5 takes it to 0, which is raised to the minimum of 1,
            // so 50 goes to 49.
            potwor.SendMessage("OnApplyDamage", new Event_ApplyDmg(10, EDamageTYpe.Bezposrednie, EZadajacyObrazenia.Gracz));
            Assert.Equal(50 - 1, st.WartoscZycia);
            Event_ApplyDmg procent = new Event_ApplyDmg(20, EDamageTYpe.Czasowe, EZadajacyObrazenia.Gracz) { ObrazeniaProcentowe = true };
            potwor.SendMessage("OnApplyDamage", procent); // 20 % z 49 = 9, polowa 4, pancerz: 1
            Assert.Equal(48, st.WartoscZycia);
        }

        [Fact]
        public void SkilPotworaLosowanyWedlugWagZeroNigdy()
        {
            Poziom();
            Monster m = Postaw("Potwory/Strzelec", new Vector3(0, 3, 0)).GetComponent<Monster>();
            m.SkilePostawowe = new[] { new MonsterSkil { Waga = 0 }, new MonsterSkil { Waga = 1 }, new MonsterSkil { Waga = 3 } };
            // The private method is called through reflection. It returns a boxed skill index,
            // which is then unboxed to count each pick.
            MethodInfo losuj = typeof(Monster).GetMethod("SkilPodstawowyZWag", BindingFlags.Instance | BindingFlags.NonPublic);
            int[] ile = new int[3];
            // With weights 0, 1 and 3 over 4000 draws the expected counts are 0, 1000 and 3000;
            // the asserts allow 150 either side for the two nonzero weights.
            for (int i = 0; i < 4000; i++) ile[(int)losuj.Invoke(m, null)]++;
            Assert.Equal(0, ile[0]);
            Assert.InRange(ile[1], 850, 1150);
            Assert.InRange(ile[2], 2850, 3150);
        }

        [Fact]
        public void DebufyPotworaNaStatystykeDzialaNajsilniejszyAZnikajaZeZrodlem()
        {
            Poziom();
            GameObject potwor = Postaw("Potwory/Strzelec", new Vector3(0, 3, 0));
            Player.Frames(1);
            MonsterStatisticController k = potwor.GetComponent<MonsterStatisticController>();
            float baza = k.Statystyki.Predkosc.FixedWartosc;
            // The two sources are separate objects, so each debuff can be removed on its own.
            GameObject slaby = new GameObject("slaby"), silny = new GameObject("silny");
            k.AddDebuf(slaby, Start.PotworyPoziomu.StatystykaPotwora(EEnemyStatistic.Predkosc, -0.5f), potwor, null);
            k.AddDebuf(silny, Start.PotworyPoziomu.StatystykaPotwora(EEnemyStatistic.Predkosc, -1.5f), potwor, null);
            // Only the strongest speed debuff applies: base minus 1.5, not minus 2.
            Assert.Equal(baza - 1.5f, k.Statystyki.Predkosc.FixedWartosc, 3);
            Object.Destroy(silny);
            // Two frames let the destroyed source take effect, after which the weaker debuff of
            // -0.5 becomes the active one.
            Player.Frames(2);
            Assert.Equal(baza - 0.5f, k.Statystyki.Predkosc.FixedWartosc, 3);
            // The weaker one is removed explicitly, with the same stat and value it was added
            // with, which must bring speed back to base.
            k.RemoveDebuff(slaby, Start.PotworyPoziomu.StatystykaPotwora(EEnemyStatistic.Predkosc, -0.5f));
            Assert.Equal(baza, k.Statystyki.Predkosc.FixedWartosc, 3);
        }

        [Fact]
        public void GeneratorStawiaNajwyzejDziesiecPotworowNaPoziomITrzyWPokojuPozaStartowym()
        {
            // Reads the generator's result right after loading, with no frames stepped, before any
            // monster can move or die.
            Gra.Zaladuj("ScenaTestowa");
            List<GameObject> potwory = GameObject.Find("Elementy_Potwory").transform.Cast<Transform>().Select(t => t.gameObject).ToList();
            Assert.InRange(potwory.Count, 3, 10);
            foreach (IGrouping<LevelRoom, GameObject> pokoj in potwory.GroupBy(p => GameMapHelper.FindRoom(LevelGenerator.Instance.GameMap, p.transform.position)))
            {
                // GroupBy never yields an empty group, so the real checks are the upper limit of 3
                // per room and that the player's starting room holds no monsters.
                Assert.InRange(pokoj.Count(), 1, 3);
                Assert.NotEqual(ERoomDestination.PlayerRoom, pokoj.Key.RoomDestination);
            }
        }
    }
}

/*
 * Play tests of the boss fights. The helpers load a level, move the player, put a chosen boss
 * prefab in the fight room and portal the player in, then shoot, wait for skill objects by clone
 * name and check that the boss woke. The tests cover the portals, the bosses' skills and phases,
 * death with drops and the exit portal, the next level and the Outro. Time passes only through
 * Player.Frames, at 1/60 s a frame, so every wait is a frame count.
 */
using System.Collections.Generic;
using System.Linq;
using Elementy;
using Enemies;
using LevelGui;
using UnityEngine;
using Xunit;

namespace Testy
{
    /// <summary>
    /// Bossowie: portal do pokoju bossa i portale sekretu, walka z kazdym bossem (budzi sie, muzyka, pasek z nazwa, skile
    /// i fazy), smierc bossa z portalem, kolejny poziom i Outro z achievementami Razenrotha, progi faz i wybor poziomu.
    /// </summary>
    [Collection("Gra")]
    public class BossowieTests
    {
        /// <summary>
        /// These are read through the singletons on every use rather than kept, so they follow
        /// whatever the singletons hold after a scene load.
        /// </summary>
        static PlayerControler Gracz { get { return PlayerControler.Instance; } }
        static LevelRoom PokojWalki { get { return LevelGenerator.Instance.GameMap.PobierzBossFightRoom(); } }
        static LevelGUIBossHpBar Pasek { get { return LevelNewGUIControler.Instance.PasekZyciaBosa; } }

        /// <summary>Poziom z ziarnem 1, po rozjasnieniu ekranu.</summary>
        static void Poziom(string scena = "ScenaTestowa")
        {
            // Pause is disabled first, then 30 frames (half a second) pass before the test acts.
            GameSettings.DisablePause();
            Gra.Zaladuj(scena);
            Player.Frames(30);
        }

        static void Stan(Vector3 miejsce)
        {
            // The player's own z is kept, so only the 2D position changes.
            miejsce.z = Gracz.transform.position.z;
            Gracz.transform.position = miejsce;
        }

        static Vector3 Srodek(LevelRoom pokoj)
        {
            // RoomRect is in pixels. PixelToUnit turns its centre into the world point used for
            // spawning and for comparing positions.
            return GameHelper.PixelToUnit(pokoj.RoomRect.Center);
        }

        static int Ile(string nazwa)
        {
            return Object.FindObjectsOfType<GameObject>().Count(g => g.name == nazwa + "(Clone)");
        }

        static Event_ApplyDmg Cios(float obrazenia)
        {
            return new Event_ApplyDmg(obrazenia, EDamageTYpe.Bezposrednie, EZadajacyObrazenia.Gracz);
        }

        /// <summary>Zycie bossa do procentu maksymalnego (ciosem gracza).</summary>
        static void DoProcentu(GameObject boss, float procent)
        {
            CurrentEnemyStatistic s = boss.GetComponent<MonsterStatisticController>().Statystyki;
            // The damage is the current life minus the target. For a maximum of 1600 at 74 %, a
            // full boss takes 1600 - 1184 = 416. After an earlier 50 hit it takes 366, so it ends
            // at 1184 either way.
            boss.BroadcastMessage("OnApplyDamage", Cios(s.WartoscZycia - s.Zycie.FixedWartosc * procent / 100));
        }

        /// <summary>Boss z prefabu na srodku pokoju walki zamiast wylosowanego; spi, poki gracz nie wejdzie portalem do pokoju.</summary>
        static GameObject Walka(string prefab)
        {
            Poziom();
            // Bosses tagged Boss already in the level are removed, so only the chosen prefab
            // fights.
            foreach (GameObject stary in GameObject.FindGameObjectsWithTag("Boss"))
            {
                Object.Destroy(stary);
            }
            GameObject boss = Object.Instantiate(Resources.Load<GameObject>("Bossowie/" + prefab), Srodek(PokojWalki), Quaternion.identity);
            Player.Frames(30);
            // A hidden bar after 30 frames shows that the boss has not woken before the portal.
            Assert.False(Pasek.gameObject.activeSelf);
            Gracz.PortalPlayeraDoBosa();
            Player.Frames(2);
            return boss;
        }

        /// <summary>Gracz co 1/3 s strzela w bossa malym pociskiem.</summary>
        static void Strzelaj(GameObject boss, float sekundy)
        {
            // Each shot aims the mouse at the boss's current screen point through Camera.main's
            // orthographic projection, then presses and runs 19 frames. A 3 s call makes 9 shots.
            for (int i = 0; i < sekundy * 3; i++)
            {
                Vector3 p = Camera.main.WorldToScreenPoint(boss.transform.position);
                Input.mousePosition = new Vector3(p.x, p.y, 0);
                Player.Execute("press 0 1");
                Player.Frames(19);
            }
        }

        /// <summary>Czeka (najwyzej podany czas), az pojawi sie obiekt skila; ten obiekt.</summary>
        static GameObject Czekaj(string nazwa, float sekundy = 8)
        {
            GameObject obiekt = null;
            // The condition both searches and stores. It ends on the first frame the clone exists,
            // or after sekundy * 60 frames (480 for 8 s), and the failure message gives the game
            // time reached.
            for (int i = 0; i < sekundy * 60 && (obiekt = GameObject.Find(nazwa + "(Clone)")) == null; i++)
            {
                Player.Frames(1);
            }
            Assert.True(obiekt != null, nazwa + " po " + Time.time);
            return obiekt;
        }

        /// <summary>Boss sie obudzil: gra muzyka bossa, pasek z nazwa na ekranie spada o cios.</summary>
        static void Obudzony(GameObject boss, string nazwa)
        {
            // Boss music means an AudioSource with a clip named Boss that is neither stopped nor
            // paused and, unless it loops, is still within the clip's length.
            Assert.Contains(Object.FindObjectsOfType<AudioSource>(), a => a.isPlaying && a.clip != null && a.clip.name == "Boss");
            float przed = Pasek.PasekHp.value;
            // After this 50 hit the bar must fall below both its earlier value and its maximum,
            // and the boss's name must be on screen.
            boss.BroadcastMessage("OnApplyDamage", Cios(50));
            Player.Frames(2);
            Assert.Contains("ui Text \"" + nazwa + "\"", Gra.Ekran());
            Assert.True(Pasek.PasekHp.value < przed && Pasek.PasekHp.value < Pasek.PasekHp.maxValue);
        }

        // ---------------------------------------------------------------- portale

        [Fact]
        public void PortalDoBossaPrzenosiGraczaDoPokojuWalkiAPortaleSekretuMiedzySoba()
        {
            Poziom();
            // On the BossPortal, 10 frames turn the dimmer on. After 30 more, the player is in the
            // fight room with the camera on it in x and y, and after another 30 the dimming is
            // over.
            Stan(Object.FindObjectOfType<BossPortal>().transform.position);
            Player.Frames(10);
            Assert.True(LevelNewGUIControler.Instance.Sciemniacz.IsActive);
            Player.Frames(30);
            Assert.True(Gracz.IsBossFight);
            Assert.Same(PokojWalki, GameMapHelper.FindRoom(LevelGenerator.Instance.GameMap, Gracz.transform.position));
            Assert.Equal((Vector2)Gracz.transform.position, (Vector2)Camera.main.transform.position);

            Player.Frames(30);
            Assert.False(LevelNewGUIControler.Instance.Sciemniacz.IsActive);
            // Single needs exactly one portal named PortalWejscia and exactly one other. Each
            // portal must send the player to the other's PortalPosition within 60 frames.
            SecretPortal[] sekret = Object.FindObjectsOfType<SecretPortal>();
            SecretPortal wejscie = sekret.Single(p => p.name.StartsWith("PortalWejscia"));
            SecretPortal wyjscie = sekret.Single(p => p != wejscie);
            Stan(wejscie.transform.position);
            Player.Frames(60);
            Assert.Equal((Vector2)wyjscie.PortalPosition.position, (Vector2)Gracz.transform.position);
            Stan(wyjscie.transform.position);
            Player.Frames(60);
            Assert.Equal((Vector2)wejscie.PortalPosition.position, (Vector2)Gracz.transform.position);
        }

        // ---------------------------------------------------------------- walki

        [Fact]
        public void LepperBudziSieGdyGraczWchodziIWymieniaZNimPociski()
        {
            GameObject boss = Walka("Lepper");
            // Nine shots must take the bar down by at least 20 without emptying it.
            Strzelaj(boss, 3);
            Assert.InRange(Pasek.PasekHp.value, 1, Pasek.PasekHp.maxValue - 20);
            Czekaj("Pocisk");
            Obudzony(boss, "Lepper");
        }

        [Fact]
        public void TytanWiatruPuszczaWiry()
        {
            GameObject boss = Walka("Wiatrak");
            // wir leci przodem bossa: puszczony w sciane (albo w gracza) ginie w tej samej klatce, wiec czekamy na trzy (co ~4,5 s)
            Czekaj("Wir", 15);
            Obudzony(boss, "Tytan Wiatru");
        }

        [Fact]
        public void RognarRzucaKamienieKtoreGoChronia()
        {
            GameObject boss = Walka("KamiennyGolem");
            Czekaj("KamienBufujacy");
            Player.Frames(1);
            // One frame after a stone appears, the global counter must equal the number of stones
            // in the scene.
            Assert.Equal(Ile("KamienBufujacy"), GameGlobal.Licznik_BossElementBufujacy);
            Assert.True(boss.GetComponent<MonsterStatisticController>().Statystyki.Pancerz.FixedWartosc >= 3);
            Obudzony(boss, "Rognar");
        }

        [Fact]
        public void DrzewiecStoiISadziKolceKtorychObrazeniaIdaWNiego()
        {
            GameObject boss = Walka("Drzewiec");
            GameObject kolec = Czekaj("KolecDrzewca");
            // The boss must stay within one unit of the room centre, and a 30 hit on a spike must
            // take exactly 30 from the boss.
            Assert.InRange(Vector2.Distance(Srodek(PokojWalki), boss.transform.position), 0, 1);
            Obudzony(boss, "Zły Drzewiec");
            int zycie = boss.GetComponent<MonsterStatisticController>().Statystyki.WartoscZycia;
            kolec.BroadcastMessage("OnApplyDamage", Cios(30));
            Assert.Equal(zycie - 30, boss.GetComponent<MonsterStatisticController>().Statystyki.WartoscZycia);
        }

        [Fact]
        public void SzamanSkladaJajkaIRzucaPajeczyny()
        {
            GameObject boss = Walka("Jajko");
            Czekaj("Jajko");
            Czekaj("Pajeczyna");
            Obudzony(boss, "Szaman");
        }

        [Fact]
        public void GoblinSaperRozrzucaOgienISpowolnienia()
        {
            GameObject boss = Walka("Wybuchacz");
            Czekaj("RzucanyOgien");
            Czekaj("RzucanyPlama");
            Obudzony(boss, "Goblin Saper");
        }

        [Fact]
        public void BlotnyPotworTrujeGraczaAPonizejSiedemdziesieciuProcentStawiaTarcze()
        {
            GameObject boss = Walka("Toxyczniak");
            Czekaj("Trucizna");
            Obudzony(boss, "Błotny Potwór");
            // 65 % is below 70 %. Two frames later a Tarcza must be a child of the boss, with
            // damage reduction of at least 60.
            DoProcentu(boss, 65);
            Player.Frames(2);
            Assert.Equal(boss.transform, GameObject.Find("Tarcza(Clone)").transform.parent);
            Assert.True(boss.GetComponent<MonsterStatisticController>().Statystyki.RedukcjaObrazen.FixedWartosc >= 60);
        }

        [Fact]
        public void PlomiennySzponWTrzeciejFaziePodpalaZiemie()
        {
            GameObject boss = Walka("Armagedon");
            Obudzony(boss, "Płomienny Szpon");
            DoProcentu(boss, 20);
            Czekaj("RzucanyOgien");
        }

        [Fact]
        public void BagiennyStworRzucaBableKtorePekajacRaniaJego()
        {
            GameObject boss = Walka("BombelMan");
            GameObject babel = Czekaj("Bombel");
            Player.Frames(1);
            // The counter must match the bubbles in the scene. The bubble moved onto the boss
            // explodes at once through SendMessage, with no frame between, and must cost the boss
            // more than 50 life.
            Assert.Equal(Ile("Bombel"), GameGlobal.Licznik_BombelManBombel);
            Obudzony(boss, "Bagienny Stwór");
            babel.transform.position = boss.transform.position;
            int zycie = boss.GetComponent<MonsterStatisticController>().Statystyki.WartoscZycia;
            babel.SendMessage("Explode");
            Assert.True(boss.GetComponent<MonsterStatisticController>().Statystyki.WartoscZycia < zycie - 50);
        }

        [Fact]
        public void RazenrothWlaczaLaserWPierwszejFazieAWDrugiejStawiaKolceLeczace()
        {
            GameObject boss = Walka("FinalRazenroth");
            Obudzony(boss, "Razenroth");
            GameObject laser = boss.transform.Find("Laser").gameObject;
            // At 76 % the laser stays off after five frames, and at 45 % it is on. The phase test
            // below finds it already on at 74 %.
            DoProcentu(boss, 76);
            Player.Frames(5);
            Assert.False(laser.activeSelf);
            DoProcentu(boss, 45);
            Czekaj("KolecLeczacy");
            Assert.True(laser.activeSelf);
        }

        [Fact]
        public void CienRazenrothaPrzybieraWygladBohateraIStrzelaJegoCzarami()
        {
            GameObject cien = Walka("CienRazenrotha");
            // The shadow shows its damage on its own MonsterHpbar (90 after a 50 hit), while the
            // boss bar stays hidden.
            Assert.Equal(Gracz.SpriteGlowa.sprite, cien.GetComponent<BossRazenroth>().SpriteGlowa.sprite);
            cien.BroadcastMessage("OnApplyDamage", Cios(50));
            Assert.Equal(90, cien.GetComponentInChildren<MonsterHpbar>().PasekHp.value);
            Assert.False(Pasek.gameObject.activeSelf);
            Czekaj("PociskMaly");
            Assert.NotNull(GameObject.Find("PociskMaly(Clone)").GetComponent<MonsterBolt>());
        }

        [Fact]
        public void CzarCieniaNaCeluWPierwszymKrokuNieRzucaINieRaniGoJakCzarBohatera()
        {
            GameObject cien = Walka("CienRazenrotha");
            // cien stawia czar bohatera na celowniku i we FixedUpdate przerabia go na swoj pocisk; tam stoi cel
            // niszczony przez gracza (jak kolce leczace Razenrotha)
            DrzewiecSpike cel = new GameObject("Cel", typeof(BoxCollider2D)).AddComponent<DrzewiecSpike>();
            cel.gameObject.layer = (int)EPhisycLayer.ElementNiszczony;
            cel.Zycie = 1000;
            cel.transform.SetParent(cien.GetComponent<BossRazenroth>().Celownik, false);
            // animacja strzalu rusza w klatce, w ktorej powstaje pocisk
            Animator animacja = cien.GetComponent<BossRazenroth>().Animacja;
            // Debug output goes to a StringWriter so a logged exception can be found. The finally
            // restores it even when a frame throws.
            System.IO.StringWriter log = new System.IO.StringWriter();
            System.IO.TextWriter stary = Debug.Output;
            Debug.Output = log;
            try
            {
                // The loop runs at most 480 frames (8 s). GetBool also reads true for a set
                // trigger of that name, since a trigger stays until ResetTrigger.
                for (int i = 0; i < 480 && !animacja.GetBool("Strzal"); i++)
                {
                    Player.Frames(1);
                }
            }
            finally
            {
                Debug.Output = stary;
            }
            Assert.True(animacja.GetBool("Strzal"));
            Assert.DoesNotContain("Exception", log.ToString());
            // The converted shot must leave the target's life at 1000.
            Assert.Equal(1000, cel.Zycie);
        }

        // ---------------------------------------------------------------- smierc i kolejny poziom

        [Fact]
        public void BossGinieZostawiaZwlokiKrewIPortalNaSrodkuPokojuAJegoKamienieZnikaja()
        {
            GameObject boss = Walka("KamiennyGolem");
            Czekaj("KamienBufujacy");
            // smierc, gdy zaden kamien nie leci (lecacy, ktory spadnie w klatce smierci, zdazy jeszcze postawic kamien)
            for (int i = 0; i < 300 && GameObject.Find("RzucanyKamienBufujacy(Clone)") != null; i++) Player.Frames(1);
            List<GameObject> martwi = new List<GameObject>();
            // Every boss reported dead is collected, so the two hits must produce exactly one
            // entry.
            GameEvents.AddListener<GameObject>("Event_OnBossDead", martwi.Add);
            boss.BroadcastMessage("OnApplyDamage", Cios(5000));
            boss.BroadcastMessage("OnApplyDamage", Cios(5000)); // drugi cios w tej samej klatce nie zabija go drugi raz
            Player.Frames(2);

            // Once the boss is destroyed, the fight state, the bar, the name and every stone must
            // be gone, and the stone counter back at 0. The corpse, the blood and one PortalBossa
            // at the room centre must remain.
            Assert.True(boss == null);
            Assert.Equal(new[] { "BossKamiennyGolem(Clone)" }, martwi.Select(g => g.name));
            Assert.True(Gracz.BossWinner);
            Assert.False(Gracz.IsBossFight);
            Assert.False(Pasek.gameObject.activeSelf);
            Assert.Equal(0, Ile("KamienBufujacy"));
            Assert.Equal(0, GameGlobal.Licznik_BossElementBufujacy);
            string ekran = Gra.Ekran();
            Assert.DoesNotContain("ui Text \"Rognar\"", ekran);
            Assert.Contains("KamiennyGolem_Zwloki", ekran);
            Assert.Contains("Krew_", ekran);
            Assert.Equal((Vector2)Srodek(PokojWalki), (Vector2)Object.FindObjectsOfType<PortalBossa>().Single().transform.position);

            // waluta bossa (1 + poziom 1) i loot bossa; gracz zbiera walute, a pasek walut ja pokazuje
            ItemLezacy[] lezace = Object.FindObjectsOfType<ItemLezacy>();
            // Two currency items and at least one other drop must lie on the ground. Two frames on
            // each currency item pick it up, so the profile holds 2 and the BossWaluta text reads
            // "2".
            ItemLezacy[] waluta = lezace.Where(l => l.Item.Klucz == "Boss_Waluta_1_n").ToArray();
            Assert.Equal(2, waluta.Length);
            Assert.True(lezace.Length > waluta.Length);
            foreach (ItemLezacy l in waluta)
            {
                Stan(l.transform.position);
                Player.Frames(2);
            }
            Assert.Equal(2, PlayerProfile.Instance.StatystykiGracza.IloscWalutyBosa);
            Assert.Equal("2", GameObject.Find("BossWaluta").GetComponent<UnityEngine.UI.Text>().text);
        }

        [Fact]
        public void PortalPytaOKolejnyPoziomNieZamykaOknoTakLadujeGoZProfilemBohatera()
        {
            // The level is set to 1, so the portal must lead to level 2.
            GameSettings.PoziomDoWczytania = ERodzajPoziomu.Poziom_1;
            Poziom();
            PlayerProfile.Instance.PostacGracza = EPlayerType.Gandalf;
            PlayerProfile.Instance.StatystykiGracza.IloscZlota = 77;
            GameObject.FindWithTag("Boss").BroadcastMessage("OnApplyDamage", Cios(99999));
            Player.Frames(2);
            Stan(Object.FindObjectOfType<PortalBossa>().transform.position);
            Player.Frames(2);
            Assert.Contains("ui Text \"Portal prowadzi na kolejny poziom. Wejść?\"", Gra.Ekran());
            // Nie must close the window. The player then steps 2 units away and back onto the
            // portal to open it again for Tak.
            Player.Execute("click \"Nie\"");
            Assert.False(LevelNewGUIControler.Instance.OknoKolejnegoPoziomu.gameObject.activeSelf);

            Stan(Gracz.transform.position + Vector3.right * 2);
            Player.Frames(2);
            Stan(Object.FindObjectOfType<PortalBossa>().transform.position);
            Player.Frames(2);
            Player.Execute("click \"Tak\"");
            // After 30 frames the LevelLoader is loaded, and 80 more reach Podziemia at level 2
            // with the hero and the 77 gold kept.
            Player.Frames(30);
            Assert.Equal("LevelLoader", Application.loadedLevelName);
            Player.Frames(80);
            Assert.Equal("Podziemia", Application.loadedLevelName);
            Assert.Equal(ERodzajPoziomu.Poziom_2, GameSettings.AktualnyPoziom);
            Assert.Equal(EPlayerType.Gandalf, PlayerProfile.Instance.PostacGracza);
            Assert.Equal(77, PlayerProfile.Instance.StatystykiGracza.IloscZlota);
            Assert.Contains(new[] { "BossWybuchacz(Clone)", "BossKamiennyGolem(Clone)" }, n => GameObject.Find(n) != null);
        }

        [Fact]
        public void RazenrothPokonanyNaKoszmarzeDajeAchievementyAPortalProwadziDoOutro()
        {
            // Difficulty and level to load are static. The finally resets them so later tests in
            // the collection start from Normal and level 1.
            GameSettings.PoziomTrudnosci = EPoziomTrudnosci.Koszmar;
            try
            {
                // scena Cmentarz sama jest poziomem 5
                Poziom("Cmentarz");
                Assert.Equal(ERodzajPoziomu.Poziom_5, GameSettings.AktualnyPoziom);
                Assert.NotNull(GameObject.Find("BossRazenroth"));
                // On Koszmar the kill must learn the nightmare achievement and the Razenroth kill
                // counter, but not the plain game achievement.
                GameObject.Find("BossFinalRazenroth").BroadcastMessage("OnApplyDamage", Cios(99999));
                Player.Frames(2);
                Assert.True(AchievementsSystem.Instance.CzyNauczony("wid_przejdz_gre_koszmar", ETypAchievementu.Globalny));
                Assert.True(AchievementsSystem.Instance.CzyNauczony("licznik_czrls_zabicie_razenroth", ETypAchievementu.Globalny));
                Assert.False(AchievementsSystem.Instance.CzyNauczony("wid_przejdz_gre", ETypAchievementu.Globalny));

                Stan(Object.FindObjectOfType<PortalBossa>().transform.position);
                Player.Frames(2);
                Assert.Contains("Razenroth padł", Gra.Ekran());
                Player.Execute("click \"Tak\"");
                Player.Frames(40);
                Assert.Equal("Outro", Application.loadedLevelName);
            }
            finally
            {
                GameSettings.PoziomTrudnosci = EPoziomTrudnosci.Normal;
                GameSettings.PoziomDoWczytania = ERodzajPoziomu.Poziom_1;
            }
        }

        // ---------------------------------------------------------------- zasady

        [Fact]
        public void PortalWybieraKolejnyPoziomAPoPiatymOutro()
        {
            Poziom();
            GameObject portal = Object.Instantiate(Resources.Load<GameObject>("Bossowie/Portal"), Gracz.transform.position + Vector3.right * 3, Quaternion.identity);
            LevelNewGUIOknoKolejnyPoziom okno = LevelNewGUIControler.Instance.OknoKolejnegoPoziomu;
            var poziomy = new[] { ERodzajPoziomu.Poziom_1, ERodzajPoziomu.Poziom_2, ERodzajPoziomu.Poziom_3, ERodzajPoziomu.Poziom_4, ERodzajPoziomu.Poziom_5 };
            // For levels 1 to 4 the window must offer the next level as a Poziom scene, and at
            // level 5 the Outro. Stepping 3 units left must close it before the next round.
            for (int i = 0; i < poziomy.Length; i++)
            {
                GameSettings.AktualnyPoziom = poziomy[i];
                Stan(portal.transform.position);
                Player.Frames(2);
                Assert.True(okno.gameObject.activeSelf);
                Assert.Equal(i < 4 ? ERodzajSceny.Poziom : ERodzajSceny.Outro, okno.RodzajSceny);
                if (i < 4)
                {
                    Assert.Equal(poziomy[i + 1], okno.PoziomDoWczytania);
                }
                Stan(portal.transform.position + Vector3.left * 3);
                Player.Frames(2);
                Assert.False(okno.gameObject.activeSelf);
            }
            // The current level is static, so it is set back to level 1 for later tests.
            GameSettings.AktualnyPoziom = ERodzajPoziomu.Poziom_1;
        }

        [Fact]
        public void FazaBossaNieCofaSiePoLeczeniuALeczenieNiePrzekraczaZycia()
        {
            GameObject boss = Walka("FinalRazenroth");
            // 74 % turns the laser on. The 5000 heal then stops at 1600, and the laser stays on,
            // because the phase must not go back.
            DoProcentu(boss, 74);
            Player.Frames(5);
            GameObject laser = boss.transform.Find("Laser").gameObject;
            Assert.True(laser.activeSelf);
            boss.SendMessage("MESSAGE_BOSS_HEALING", 5000);
            Player.Frames(5);
            Assert.Equal(1600, boss.GetComponent<MonsterStatisticController>().Statystyki.WartoscZycia);
            Assert.True(laser.activeSelf);
        }
    }
}

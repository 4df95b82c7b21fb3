/*
 * Exercises the new-game screen and what it starts. This covers hero and difficulty selection, the
 * achievements and statistics panels, the level loader and the resets made when a run begins. It
 * also covers achievement counters, the save file and the Steam calls. NowaGra() resets the static
 * difficulty and the Steam stats before each load, since both outlive scene changes and every test
 * in the collection shares them. Counters are then set through AchievementsSystem and read back
 * after clicks and frames.
 */
using System.IO;
using System.Linq;
using GameGUI;
using LevelGui;
using Sceny.Menu;
using Steamworks;
using UnityEngine;
using Xunit;

namespace Testy
{
    [Collection("Gra")]
    public class NowaGraTests
    {
        /// <summary>Ekran nowej gry po rozjasnieniu (0.4 s), z trudnoscia jak po uruchomieniu gry i czystym kontem Steam.</summary>
        static void NowaGra()
        {
            GameSettings.PoziomTrudnosci = EPoziomTrudnosci.Normal;
            SteamUserStats.Reset();
            Gra.Zaladuj("NowaGra");
            Player.Frames(30);
        }

        static void Kliknij(string tekst)
        {
            Player.Execute("click \"" + tekst + "\"");
        }

        /// <summary>
        /// Asks the Steam stats API whether an achievement is unlocked for the current account; the
        /// answer comes back through the out parameter.
        /// </summary>
        static bool Steam(string klucz)
        {
            bool zdobyty;
            SteamUserStats.GetAchievement(klucz, out zdobyty);
            return zdobyty;
        }

        [Fact]
        public void StrzalkiPrzechodzaPrzezBohaterowZablokowanyMaKlodkeIWymaganieBezGraj()
        {
            NowaGra();
            // Each > steps through Ogniomistrz, Szkielet, Dziadek, Golem and Czarls in turn. Only
            // Czarls is unlocked, shown without the lock and with Graj.
            foreach (string imie in new[] { "Ogniomistrz", "Szkielet", "Dziadek", "Golem", "Czarls" })
            {
                Kliknij(">");
                string ekran = Gra.Ekran();
                bool zablokowany = imie != "Czarls";
                Assert.Contains("ui Text \"" + imie + "\"", ekran);
                Assert.Equal(zablokowany, ekran.Contains("ui Image Klodka"));
                Assert.Equal(!zablokowany, ekran.Contains("ui Button \"Graj\""));
            }
            // Stepping back from Czarls lands on Golem. The profile's hero changes even for a
            // locked one, and its unlock requirement is displayed.
            Kliknij("<");
            Assert.Equal(EPlayerType.Golem, PlayerProfile.Instance.PostacGracza);
            Assert.Contains("ui Text \"Przejdź grę na poziomie Piekło, by odblokować.\"", Gra.Ekran());
        }

        [Fact]
        public void ZablokowanegoBohateraNieMoznaWybracDoGryAOdblokowanyIdzieDoPoziomu()
        {
            NowaGra();
            Kliknij(">");
            // For the locked Ogniomistrz, no start button of any kind is offered: neither Graj nor
            // any of the three difficulty buttons.
            foreach (string start in new[] { "Graj", "Normalny", "Koszmar", "Piekło" })
            {
                Assert.DoesNotContain("ui Button \"" + start + "\"", Gra.Ekran());
            }

            AchievementsSystem.Instance.NauczAchievement("wid_przejdz_gre", 1);
            // The test steps back and forth so that the screen reads the lock state for
            // Ogniomistrz again before Graj is clicked.
            Kliknij("<");
            Kliknij(">");
            Kliknij("Graj");
            Player.Frames(30);
            Assert.Equal("LevelLoader", Application.loadedLevelName);
            Assert.Equal(EPlayerType.Ogniomistrz, PlayerProfile.Instance.PostacGracza);
        }

        [Fact]
        public void StrzalkiTrudnosciIdaNormalKoszmarPieklo()
        {
            NowaGra();
            // The >> button cycles Normal, Koszmar and Piekło, then wraps to Normal; << from
            // Normal wraps back to Piekło. The label always sits at the rect (540, 220, 200, 50).
            foreach (var (strzalka, trudnosc, napis) in new[] { (">>", EPoziomTrudnosci.Koszmar, "Koszmar"), (">>", EPoziomTrudnosci.Pieklo, "Piekło"),
                (">>", EPoziomTrudnosci.Normal, "Normalny"), ("<<", EPoziomTrudnosci.Pieklo, "Piekło") })
            {
                Kliknij(strzalka);
                Assert.Equal(trudnosc, GameSettings.PoziomTrudnosci);
                Assert.Contains("ui Text \"" + napis + "\" (540, 220, 200, 50)", Gra.Ekran());
            }
        }

        [Fact]
        public void WsteczSciemniaIWracaDoMenu()
        {
            NowaGra();
            Kliknij("Wstecz");
            Player.Frames(10);
            Assert.Contains("ui Image Sciemniacz", Gra.Ekran());
            Player.Frames(20);
            Assert.Equal("Menu", Application.loadedLevelName);
        }

        [Fact]
        public void GrajSciemniaIWczytujePierwszyPoziom()
        {
            NowaGra();
            GameSettings.PoziomDoWczytania = ERodzajPoziomu.Poziom_3;
            Kliknij("Graj");
            // Graj fades out first: at 10 frames NowaGra is still loaded, and at 30 the loader is.
            // The level to load is reset to Poziom_1 whatever it was before.
            Player.Frames(10);
            Assert.Equal("NowaGra", Application.loadedLevelName);
            Player.Frames(20);
            Assert.Equal("LevelLoader", Application.loadedLevelName);
            Assert.Equal(ERodzajPoziomu.Poziom_1, GameSettings.PoziomDoWczytania);
        }

        [Fact]
        public void PrzyciskiTrudnosciUstawiajaJaIOdRazuWczytujaPierwszyPoziom()
        {
            foreach (var (przycisk, trudnosc) in new[] { ("Piekło", EPoziomTrudnosci.Pieklo), ("Koszmar", EPoziomTrudnosci.Koszmar), ("Normalny", EPoziomTrudnosci.Normal) })
            {
                NowaGra();
                // For Normal the difficulty is first set to Piekło. NowaGra already leaves it at
                // Normal, so without this the click would show no change.
                if (trudnosc == EPoziomTrudnosci.Normal)
                    GameSettings.PoziomTrudnosci = EPoziomTrudnosci.Pieklo;
                GameSettings.PoziomDoWczytania = ERodzajPoziomu.Poziom_4;
                Kliknij(przycisk);
                // These buttons load LevelLoader within the click itself, with no frame advanced.
                Assert.Equal("LevelLoader", Application.loadedLevelName);
                Assert.Equal(trudnosc, GameSettings.PoziomTrudnosci);
                Assert.Equal(ERodzajPoziomu.Poziom_1, GameSettings.PoziomDoWczytania);
            }
        }

        [Fact]
        public void OsiagnieciaPokazujaWszystkiePoNumerzeNiezdobyteZasloniete()
        {
            NowaGra();
            AchievementsSystem.Instance.NauczAchievement("wid_przejdz_gre_koszmar", 1);
            Kliknij("Osiągnięcia");
            MenuAchievementItem[] wiersze = MenuAchievementVisible.Instance.Content.GetComponentsInChildren<MenuAchievementItem>();
            // All rows appear in numbered order, earned or not. The overlay alpha is 0.5 on
            // unearned rows and 0 on the sixth row, the earned Koszmar achievement.
            Assert.Equal(new[] { "Łowca potworów", "Pogromca bossów", "Skarbnik", "Pomocna dłoń", "Pogromca Razenrotha", "Koszmar się kończy",
                "Powrót z piekła", "Uwolniony Dziadek" }, wiersze.Select(w => w.Tytol.text));
            Assert.Equal(new[] { 0.5f, 0.5f, 0.5f, 0.5f, 0.5f, 0f, 0.5f, 0.5f }, wiersze.Select(w => w.AchievementUnrearned.color.a));
            Assert.Contains("ui Text \"Przejdź grę na poziomie Koszmar.\"", Gra.Ekran());

            Kliknij("Wstecz");
            string ekran = Gra.Ekran();
            Assert.Contains("ui Button \"Graj\"", ekran);
            Assert.DoesNotContain("Łowca potworów", ekran);
        }

        [Fact]
        public void StatystykiPokazujaLicznikiAchievementow()
        {
            NowaGra();
            AchievementsSystem.Instance.NauczAchievement("licznik_zabicie_potwora", 42);
            AchievementsSystem.Instance.NauczAchievement("czas_las", 3725);
            Kliknij("Statystyki");
            LevelGUIOknoStatAchiecements okno = LevelGUIOknoStatAchiecements.Instance;
            // 3725 seconds is 1 h 2 min 5 s, printed as 1:02:05. The 42 kills head the beasts
            // column, which holds one value per line.
            Assert.StartsWith("42\n0\n0\n\n", okno.Bestie.Wartosci.text);
            Assert.StartsWith("1:02:05\n\n1:02:05\n0:00:00", okno.Czasy.Wartosci.text);
            Assert.Contains("ui Text \"Zabite potwory", Gra.Ekran());

            Kliknij("Wstecz");
            Assert.Contains("ui Button \"Graj\"", Gra.Ekran());
        }

        [Fact]
        public void WczytywaniePoSekundzieLadujeScenePoziomu()
        {
            GameSettings.PoziomDoWczytania = ERodzajPoziomu.Poziom_1;
            Gra.Zaladuj("LevelLoader");
            GUILevelLoadingControler ekran = Object.FindObjectOfType<GUILevelLoadingControler>();
            // At 58 frames the background for Poziom_1 is Las and the loading field is hidden.
            // Three frames later the level scene ScenaTestowa has replaced the loader.
            Player.Frames(58);
            Assert.Equal("Las", ekran.BgWczytywania.sprite.name);
            Assert.False(ekran.PoleLoading.gameObject.activeSelf);
            Player.Frames(3);
            Assert.Equal("ScenaTestowa", Application.loadedLevelName);

            // Each level pairs a scene with a loader background. The background is set within the
            // first frame, and the scene is loaded within 61 more.
            foreach (var (poziom, scena, tlo) in new[] { (ERodzajPoziomu.Poziom_2, "Podziemia", "Podziemia"), (ERodzajPoziomu.Poziom_3, "Level_2", "Bagna"),
                (ERodzajPoziomu.Poziom_4, "Pustkowia", "Pustkowia"), (ERodzajPoziomu.Poziom_5, "Cmentarz", "Cmentarz") })
            {
                GameSettings.PoziomDoWczytania = poziom;
                Application.LoadLevel("LevelLoader");
                Player.Frames(1);
                Assert.Equal(tlo, Object.FindObjectOfType<GUILevelLoadingControler>().BgWczytywania.sprite.name);
                Player.Frames(61);
                Assert.Equal(scena, Application.loadedLevelName);
            }
        }

        [Fact]
        public void PierwszyPoziomZerujeLicznikiGryTalentyIProfilKolejnyTylkoLicznikiPoziomu()
        {
            NowaGra();
            GameAchievement zabicia = AchievementsSystem.Instance.GetAchievement("licznik_zabicie_potwora");
            TalentOpis talent = TalentsMenager.Instance.PobierzTalentOpis("talent_berserker");
            AchievementsSystem.Instance.NauczAchievement("licznik_zabicie_potwora", 5);
            TalentsMenager.Instance.DodajPoziom(2);
            talent.IsEarned = true;
            PlayerProfile.Instance.StatystykiGracza.IloscZlota = 50;

            // Starting level 1 zeroes the game and level counters while the total of 5 stays. It
            // also clears earned talents, the talent level and points, and the gold.
            Kliknij("Graj");
            Player.Frames(32);
            Assert.Equal("LevelLoader", Application.loadedLevelName);
            Assert.Equal((5, 0, 0), (zabicia.BierzacaWartosc, zabicia.BierzacaWarstoscGry, zabicia.BierzacaWartoscLevelu));
            Assert.False(talent.IsEarned);
            Assert.Equal((0, 0, 0), (TalentsMenager.Instance.Poziom, TalentsMenager.Instance.PunktyTalentow, TalentsMenager.Instance.PunktyStatystyk));
            Assert.Equal(0, PlayerProfile.Instance.StatystykiGracza.IloscZlota);

            AchievementsSystem.Instance.NauczAchievement("licznik_zabicie_potwora", 3);
            talent.IsEarned = true;
            PlayerProfile.Instance.StatystykiGracza.IloscZlota = 50;
            GameSettings.PoziomDoWczytania = ERodzajPoziomu.Poziom_2;
            Application.LoadLevel("LevelLoader");
            Player.Frames(2);
            // Loading level 2 resets only the level counter. Three more kills give a total of 5 +
            // 3 = 8 and a game count of 0 + 3 = 3, while talents and gold stay.
            Assert.Equal((8, 3, 0), (zabicia.BierzacaWartosc, zabicia.BierzacaWarstoscGry, zabicia.BierzacaWartoscLevelu));
            Assert.True(talent.IsEarned);
            Assert.Equal(50, PlayerProfile.Instance.StatystykiGracza.IloscZlota);
        }

        [Fact]
        public void LicznikDochodzacyDoCeluNauczaAchievementZapisujeGoIDajeSteamowi()
        {
            NowaGra();
            AchievementsSystem system = AchievementsSystem.Instance;
            Player.Frames(1); // Steam odpowiada w pierwszej klatce systemu
            string zapis = GameFilesPaths.GameSaveFile;
            // The save path lies under the system temp folder, and no file exists there yet.
            Assert.StartsWith(Path.GetTempPath(), zapis);
            Assert.False(File.Exists(zapis));

            // NauczAchievement returns true on the call that reaches the target. Nineteen points
            // leave the achievement unearned. The 20th earns it, makes it the sole newly earned
            // entry and unlocks it on Steam at once.
            Assert.False(system.NauczAchievement("licznik_ukonczonych_questow", 19));
            Assert.False(Steam("licznik_ukonczonych_questow"));
            Assert.True(system.NauczAchievement("licznik_ukonczonych_questow", 1));
            Assert.Same(system.GetAchievement("licznik_ukonczonych_questow"), system.AktualnieNauczone.Single());
            Assert.True(Steam("licznik_ukonczonych_questow"));

            // The file is written on the next frame, after which the SaveGame flag is cleared.
            Player.Frames(1);
            Assert.True(File.Exists(zapis));
            Assert.False(system.SaveGame);
        }

        [Fact]
        public void ZapisWracaPoPonownymUruchomieniuISteamGoDostaje()
        {
            NowaGra();
            AchievementsSystem.Instance.BossWaluta = 12;
            AchievementsSystem.Instance.NauczAchievement("wid_przejdz_gre", 1);
            AchievementsSystem.Instance.NauczAchievement("licznik_zabicie_potwora", 40);
            // This frame writes the save that the reload below reads.
            Player.Frames(1);

            SteamUserStats.Reset(); // konto Steam, ktore jeszcze go nie zna
            Player.Load("NowaGra"); // ponowne uruchomienie: nowy system achievementow czyta zapis
            Player.Frames(30);
            Kliknij(">");
            Assert.Contains("ui Button \"Graj\"", Gra.Ekran()); // Ogniomistrz odblokowany
            AchievementsSystem system = AchievementsSystem.Instance;
            Assert.Equal(12, system.BossWaluta);
            Assert.Equal(40, system.GetAchievement("licznik_zabicie_potwora").BierzacaWartosc);
            // The reloaded progress reaches the reset Steam account one frame after load, not
            // immediately.
            Assert.False(Steam("wid_przejdz_gre"));
            Player.Frames(1);
            Assert.True(Steam("wid_przejdz_gre"));
        }

        [Fact]
        public void TrudnoscMenagerOdpowiadaOpisemWybranejTrudnosciIPoziomu()
        {
            NowaGra();
            // One >> selects Koszmar before Graj is clicked.
            Kliknij(">>");
            Kliknij("Graj");
            Player.Frames(30);
            TrudnoscMenager menager = TrudnoscMenager.Instance;
            Assert.Same(menager.Poziom_1, menager.BierzacyPoziom);
            Assert.Equal(150, menager.ObliczHPPotwora(100));

            // BierzacyPoziom follows GameSettings.PoziomDoWczytania as soon as that value changes,
            // without a reload.
            GameSettings.PoziomDoWczytania = ERodzajPoziomu.Poziom_3;
            Assert.Same(menager.Poziom_3, menager.BierzacyPoziom);
            Assert.Equal(225, menager.ObliczDMGPotwora(100));
        }
    }
}

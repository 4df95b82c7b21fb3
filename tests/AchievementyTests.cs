using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Testy
{
    [Collection("Gra")]
    public class AchievementyTests
    {
        const string ZABICIA = "licznik_zabicie_potwora";
        const string GRA = "wid_przejdz_gre";

        /// <summary>
        /// Zapis gry idzie do Dokumentow uzytkownika (GameFilesPaths), a bez nich do biezacego folderu:
        /// test dostaje wlasny dom i folder, zeby nie czytac ani nie zostawiac cudzych zapisow.
        /// </summary>
        static void WeWlasnymFolderze(Action test)
        {
            string folder = Path.Combine(Path.GetTempPath(), "razenroth-zapis-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string dom = Environment.GetEnvironmentVariable("HOME");
            string biezacy = Directory.GetCurrentDirectory();
            try
            {
                Environment.SetEnvironmentVariable("HOME", folder);
                Directory.SetCurrentDirectory(folder);
                test();
            }
            finally
            {
                Directory.SetCurrentDirectory(biezacy);
                Environment.SetEnvironmentVariable("HOME", dom);
                Directory.Delete(folder, true);
            }
        }

        /// <summary>Swiezy system achievementow z prefabu (lista widocznych) i jego inicjalizacja przez Instance.</summary>
        static AchievementsSystem SystemAchievementow()
        {
            AchievementsSystem system = new GameObject("AchievemenSystem").AddComponent<AchievementsSystem>();
            system.Widoczne.Add(new GameAchievement { Klucz = ZABICIA, Numer = 1, WartoscAchievementu = 3 });
            system.Gra.Add(new GameAchievement { Klucz = GRA, Numer = 2, WartoscAchievementu = 1 });
            Assert.Same(system, AchievementsSystem.Instance);
            return system;
        }

        [Fact]
        public void AchievementLiczyDoWartosciINauczaSieRaz()
        {
            WeWlasnymFolderze(() =>
            {
                Gra.Zaladuj("EkranStartowy");
                AchievementsSystem system = SystemAchievementow();

                Assert.False(system.NauczAchievement(ZABICIA, 1));
                Assert.False(system.NauczAchievement(ZABICIA, 1));
                Assert.False(system.CzyNauczony(ZABICIA, ETypAchievementu.Globalny));
                Assert.Empty(system.AktualnieNauczone);

                Assert.True(system.NauczAchievement(ZABICIA, 1));
                Assert.False(system.NauczAchievement(ZABICIA, 1)); // juz nauczony: licznik rosnie dalej
                Assert.Equal(4, system.GetAchievement(ZABICIA).BierzacaWartosc);
                Assert.Single(system.AktualnieNauczone);
                Assert.True(system.SaveGame);

                system.ResetAchievementyPoziomu();
                Assert.False(system.CzyNauczony(ZABICIA, ETypAchievementu.Poziom));
                Assert.True(system.CzyNauczony(ZABICIA, ETypAchievementu.Gra));

                system.ResetAchievementyGry();
                Assert.False(system.CzyNauczony(ZABICIA, ETypAchievementu.Gra));
                Assert.True(system.CzyNauczony(ZABICIA, ETypAchievementu.Globalny));
            });
        }

        [Fact]
        public void ZapisGryWracaDoNowegoSystemuAchievementow()
        {
            WeWlasnymFolderze(() =>
            {
                Gra.Zaladuj("EkranStartowy");
                AchievementsSystem system = SystemAchievementow();
                system.NauczAchievement(ZABICIA, 5);
                system.NauczAchievement(GRA, 1);
                system.BossWaluta = 12;
                system.SaveGameState();
                Assert.False(system.SaveGame);

                Gra.Zaladuj("EkranStartowy");
                AchievementsSystem wczytany = SystemAchievementow();

                Assert.Equal(12, wczytany.BossWaluta);
                Assert.Equal(5, wczytany.GetAchievement(ZABICIA).BierzacaWartosc);
                Assert.True(wczytany.CzyNauczony(GRA, ETypAchievementu.Globalny));
                Assert.False(wczytany.CzyNauczony(GRA, ETypAchievementu.Gra)); // zapisany jest tylko licznik globalny
                Assert.Empty(wczytany.AktualnieNauczone);
            });
        }
    }
}

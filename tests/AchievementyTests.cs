using UnityEngine;
using Xunit;

namespace Testy
{
    [Collection("Gra")]
    public class AchievementyTests
    {
        const string ZABICIA = "licznik_zabicie_potwora";
        const string GRA = "wid_przejdz_gre";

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
        }

        [Fact]
        public void ZapisGryWracaDoNowegoSystemuAchievementow()
        {
            Gra.Zaladuj("EkranStartowy");
            AchievementsSystem system = SystemAchievementow();
            system.NauczAchievement(ZABICIA, 5);
            system.NauczAchievement(GRA, 1);
            system.BossWaluta = 12;
            system.SaveGameState();
            Assert.False(system.SaveGame);

            Player.Load("EkranStartowy"); // ponowne uruchomienie: te same dokumenty
            AchievementsSystem wczytany = SystemAchievementow();

            Assert.Equal(12, wczytany.BossWaluta);
            Assert.Equal(5, wczytany.GetAchievement(ZABICIA).BierzacaWartosc);
            Assert.True(wczytany.CzyNauczony(GRA, ETypAchievementu.Globalny));
            Assert.False(wczytany.CzyNauczony(GRA, ETypAchievementu.Gra)); // zapisany jest tylko licznik globalny
            Assert.Empty(wczytany.AktualnieNauczone);
        }
    }
}

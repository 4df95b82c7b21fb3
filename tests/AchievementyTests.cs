/*
 * Tests the achievement counters: kills, mini-boss and boss kills, and play time counted in a
 * running level and brought back by a reload. They also test the count-to-value rule with its
 * level, game and global scopes, and a save carried into a fresh system. The helpers read counters
 * through AchievementsSystem.Instance, so a scene must be loaded first.
 */
using UnityEngine;
using Xunit;

namespace Testy
{
    /// <summary>
    /// Sharing the "Gra" collection keeps these tests from running in parallel with the other
    /// scene-loading tests of that collection.
    /// </summary>
    [Collection("Gra")]
    public class AchievementyTests
    {
        const string ZABICIA = "licznik_zabicie_potwora";
        const string GRA = "wid_przejdz_gre";

        /// <summary>Swiezy system achievementow z prefabu (lista widocznych) i jego inicjalizacja przez Instance.</summary>
        static AchievementsSystem SystemAchievementow()
        {
            AchievementsSystem system = new GameObject("AchievemenSystem").AddComponent<AchievementsSystem>();
            // ZABICIA is learned once its counter reaches 3, and GRA, in the Gra list, at 1.
            system.Widoczne.Add(new GameAchievement { Klucz = ZABICIA, Numer = 1, WartoscAchievementu = 3 });
            system.Gra.Add(new GameAchievement { Klucz = GRA, Numer = 2, WartoscAchievementu = 1 });
            // Licznik reads through Instance, not through this local, so the new component must be
            // the one Instance returns, also when it is built again after a scene load.
            Assert.Same(system, AchievementsSystem.Instance);
            return system;
        }

        static int Licznik(string klucz)
        {
            return AchievementsSystem.Instance.GetAchievement(klucz).BierzacaWartosc;
        }

        static void Zabij(GameObject cel)
        {
            // One 99999 hit from the player must kill. Two frames let the death run, and the
            // target must be gone afterwards.
            cel.BroadcastMessage("OnApplyDamage", new Event_ApplyDmg(99999, EDamageTYpe.Bezposrednie, EZadajacyObrazenia.Gracz));
            Player.Frames(2);
            Assert.True(cel == null);
        }

        [Fact]
        public void ZabiciaPotworowMiniBossaIKazdegoBossaOrazCzasGryLiczaSieWStatystykachIWracajaZZapisu()
        {
            PotworyTests.PoziomBezPotworow();
            GameObject herszt = PotworyTests.Postaw("Potwory/Herszt", new Vector3(0, 3, 0));
            GameObject truposz = PotworyTests.Postaw("Potwory/Truposz", new Vector3(-3, 0, 0));
            // Only the Herszt is marked as mini boss, so both kills add to ZABICIA and only this
            // one adds to the mini-boss counter.
            herszt.BroadcastMessage("MESSAGE_CREATE_MONSTER_SPECIAL", Enemies.EEnemySkilType.MiniBoss);
            Player.Frames(1);
            Zabij(truposz);
            Zabij(herszt);
            Assert.Equal(2, Licznik(ZABICIA));
            Assert.Equal(1, Licznik("licznik_zabicia_mini_bosa"));

            // kazdy boss swoim kluczem (Lepper, wzor, tylko w sumie); cien Razenrotha sie nie liczy
            var bossowie = new[] { ("Drzewiec", "bos_drzewiec_smierc"), ("Toxyczniak", "bos_toxyczny_smierc"), ("Wybuchacz", "bos_wybuchacz_smierc"),
                ("KamiennyGolem", "bos_kemienny_golem_smierc"), ("BombelMan", "bos_bombel_man_smierc"), ("Jajko", "bos_jajko_smierc"),
                ("Armagedon", "bos_armagedon_smierc"), ("Wiatrak", "bos_wiatrak_smierc"), ("FinalRazenroth", "bos_razenroth_smierc"), ("Lepper", null), ("CienRazenrotha", null) };
            // Nine bosses have their own key, and each must read 1. Together with Lepper they make
            // the boss total 9 + 1 = 10.
            foreach (var (prefab, klucz) in bossowie)
            {
                Zabij(Object.Instantiate(Resources.Load<GameObject>("Bossowie/" + prefab), PlayerControler.Instance.transform.position + Vector3.right * 4, Quaternion.identity));
                if (klucz != null) Assert.Equal(1, Licznik(klucz));
            }
            Assert.Equal(10, Licznik("licznik_zabicia_bosa"));

            // czas gry na poziomie 1 bohaterem z profilu (Czarls), pelne sekundy
            int las = Licznik("czas_las");
            // 300 frames at 1/60 s are 5 s of game time. Counted in whole seconds, the gain is 4
            // or 5, depending on the fraction already started. The hero's counter must match the
            // level's counter exactly.
            Player.Frames(300);
            Assert.InRange(Licznik("czas_las") - las, 4, 5);
            Assert.Equal(Licznik("czas_las"), Licznik("czas_postac_czarls"));

            Player.Frames(1);
            // After the load the counters come from the save, so play time must keep at least 5.
            Player.Load("EkranStartowy"); // ponowne uruchomienie: liczniki wracaja z zapisu
            Assert.Equal(2, Licznik(ZABICIA));
            Assert.Equal(10, Licznik("licznik_zabicia_bosa"));
            Assert.Equal(1, Licznik("bos_wiatrak_smierc"));
            Assert.True(Licznik("czas_las") >= 5);
        }

        [Fact]
        public void AchievementLiczyDoWartosciINauczaSieRaz()
        {
            Gra.Zaladuj("EkranStartowy");
            AchievementsSystem system = SystemAchievementow();

            // With a target of 3, the first two calls raise the counter to 1 and 2 and return
            // false, and nothing is learned in any scope.
            Assert.False(system.NauczAchievement(ZABICIA, 1));
            Assert.False(system.NauczAchievement(ZABICIA, 1));
            Assert.False(system.CzyNauczony(ZABICIA, ETypAchievementu.Globalny));
            Assert.Empty(system.AktualnieNauczone);

            // The third call reaches 3 and returns true. The fourth returns false but still
            // counts, giving 4, and the learn is listed once and sets SaveGame.
            Assert.True(system.NauczAchievement(ZABICIA, 1));
            Assert.False(system.NauczAchievement(ZABICIA, 1)); // juz nauczony: licznik rosnie dalej
            Assert.Equal(4, system.GetAchievement(ZABICIA).BierzacaWartosc);
            Assert.Single(system.AktualnieNauczone);
            Assert.True(system.SaveGame);

            // Each reset clears only its own scope: the level reset leaves Gra, and the game reset
            // leaves Globalny.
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
            // Adding 5 against a target of 3 learns ZABICIA and leaves its counter at 5.
            system.NauczAchievement(ZABICIA, 5);
            system.NauczAchievement(GRA, 1);
            system.BossWaluta = 12;
            system.SaveGameState();
            Assert.False(system.SaveGame);

            Player.Load("EkranStartowy"); // ponowne uruchomienie: te same dokumenty
            // Built after the load, the new system must read the saved currency and counter, with
            // nothing counted as newly learned.
            AchievementsSystem wczytany = SystemAchievementow();

            Assert.Equal(12, wczytany.BossWaluta);
            Assert.Equal(5, wczytany.GetAchievement(ZABICIA).BierzacaWartosc);
            Assert.True(wczytany.CzyNauczony(GRA, ETypAchievementu.Globalny));
            Assert.False(wczytany.CzyNauczony(GRA, ETypAchievementu.Gra)); // zapisany jest tylko licznik globalny
            Assert.Empty(wczytany.AktualnieNauczone);
        }
    }
}

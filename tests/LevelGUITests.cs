/*
 * Checks two level HUD pieces in a loaded start screen. One is the floating damage texts that
 * LevelGUI spawns, with their prefab, colour and lifetime. The other is the boss health bar, whose
 * slider follows the current value against the maximum given at initialisation.
 */
using System.Linq;
using LevelGui;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Testy
{
    [Collection("Gra")]
    public class LevelGUITests
    {
        /// <summary>
        /// Builds a text prefab asset with TextMesh and GUISImpleTextCUE, the two components the
        /// test reads back from each spawned cue.
        /// </summary>
        static GameObject PrefabTekstu(string nazwa)
        {
            return Engine.BuildAsset(() => new GameObject(nazwa, typeof(TextMesh), typeof(GUISImpleTextCUE)));
        }

        [Fact]
        public void TekstWLocieMaKolorZeSwojegoRodzajuKrytycznyWlasnyPrefabIZnika()
        {
            Gra.Zaladuj("EkranStartowy");
            // Later calls go through LevelGUI.Instance and expect it to be this new component.
            // Both of its prefab fields must be set before any cue is shown.
            LevelGUI gui = new GameObject("LevelGUI").AddComponent<LevelGUI>();
            gui.TextCue = PrefabTekstu("TextCue");
            gui.TextCueKrytyczny = PrefabTekstu("TextCueKrytyczny");

            LevelGUI.Instance.WyswietlTextCue("12", new Vector3(3f, 4f, 0f), EGuiColorTextCue.ObrazeniaOtrzymane);
            // The overload with the extra number spawns from TextCueKrytyczny. The name check
            // below detects this because the clone's name starts with its prefab's name.
            LevelGUI.Instance.WyswietlTextCue("Krytyk! 30", 2, new Vector3(3f, 4f, 0f), EGuiColorTextCue.CriticalZadany);
            Player.Frames(5);

            GUISImpleTextCUE[] teksty = Object.FindObjectsOfType<GUISImpleTextCUE>();
            Assert.Equal(2, teksty.Length);
            GUISImpleTextCUE zwykly = teksty.Single(t => t.GetComponent<TextMesh>().text == "12");
            GUISImpleTextCUE krytyczny = teksty.Single(t => t.GetComponent<TextMesh>().text == "Krytyk! 30");
            Assert.DoesNotContain("Krytyczny", zwykly.name);
            Assert.StartsWith("TextCueKrytyczny", krytyczny.name);
            Assert.Equal(gui.KolorObrazeniaOtrzymane, zwykly.Kolor);
            Assert.Equal(gui.KolorCriticalZadany, krytyczny.Kolor);

            // pojawia sie i gasnie w pol sekundy
            Player.Frames(30);
            Assert.Empty(Object.FindObjectsOfType<GUISImpleTextCUE>());
        }

        [Fact]
        public void PasekZyciaBosaIdzieZaZyciemINieSchodziPonizejZera()
        {
            Gra.Zaladuj("EkranStartowy");
            GameObject obiekt = new GameObject("PasekZyciaBosa");
            LevelGUIBossHpBar pasek = obiekt.AddComponent<LevelGUIBossHpBar>();
            pasek.Nazwa = new GameObject("Nazwa").AddComponent<Text>();
            pasek.PasekHp = new GameObject("HPBar").AddComponent<Slider>();

            // Worked ratios: 200 of 200 fills the bar and 50 of 200 gives 0.25. A negative value
            // ends at 0. Re-initialising with 60 of 80 gives 0.75 against the new maximum.
            pasek.Inicjalizuj("Rognar", 200, 200);
            Assert.Equal("Rognar", pasek.Nazwa.text);
            Assert.Equal(1f, pasek.PasekHp.normalizedValue);

            pasek.UpdateHp(50);
            Assert.Equal(0.25f, pasek.PasekHp.normalizedValue);

            pasek.UpdateHp(-30);
            Assert.Equal(0f, pasek.PasekHp.value);

            // kolejny boss: nowe maksimum
            pasek.Inicjalizuj("Drzewiec", 80, 60);
            Assert.Equal("Drzewiec", pasek.Nazwa.text);
            Assert.Equal(0.75f, pasek.PasekHp.normalizedValue);
        }
    }
}

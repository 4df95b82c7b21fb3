/*
 * Checks LangMenager: switching Jezyk retranslates live GUITextSeter texts, a missing key shows as
 * the key in square brackets, and the chosen language survives destroying the manager. Napis
 * builds one text object the way a prefab would and returns its Text, so each test reads the
 * translation straight from text.
 */
using System.Collections.Generic;
using GameGUI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Testy
{
    [Collection("Gra")]
    public class JezykTests
    {
        /// <summary>Napis z GUITextSeter (nieaktywny do ustawienia pol, jak prefab), Awake po wlaczeniu.</summary>
        static Text Napis(string klucz)
        {
            GameObject obiekt = new GameObject("Napis");
            obiekt.SetActive(false);
            Text text = obiekt.AddComponent<Text>();
            GUITextSeter seter = obiekt.AddComponent<GUITextSeter>();
            seter.Texty = new List<GUISimpleText> { new GUISimpleText { PoleTextowe = text, TextKey = klucz } };
            // Activating runs Awake, which must fill text from TextKey; the first assert of each
            // test depends on this.
            obiekt.SetActive(true);
            return text;
        }

        [Fact]
        public void ZmianaJezykaPrzepisujeNapisyKtoreSluchaja()
        {
            Gra.Zaladuj("EkranStartowy");
            // Setting Polski first makes the starting language known, whatever an earlier test
            // stored.
            LangMenager.Instance.Jezyk = "Polski";
            Text trudnosc = Napis("g_new_game_hard");
            Assert.Equal("Piekło", trudnosc.text);

            // Nothing touches trudnosc after this, so the change to Hell must come from the setter
            // reacting to the language switch.
            LangMenager.Instance.Jezyk = "Angielski";

            Assert.Equal("Angielski", LangMenager.Instance.Jezyk);
            Assert.Equal("Hell", trudnosc.text);
        }

        [Fact]
        public void BrakujacyKluczWidacWNawiasach()
        {
            Gra.Zaladuj("EkranStartowy");
            Text napis = Napis("g_klucz_ktorego_nie_ma");
            Assert.Equal("[g_klucz_ktorego_nie_ma]", napis.text);
            Assert.Equal("[g_klucz_ktorego_nie_ma]", LangMenager.Instance.GetLangString("g_klucz_ktorego_nie_ma"));
        }

        [Fact]
        public void WybranyJezykZostajePoPonownymUruchomieniu()
        {
            Gra.Zaladuj("EkranStartowy");
            // Polski then Angielski makes the final assignment a real change, so it is the choice
            // that gets stored.
            LangMenager.Instance.Jezyk = "Polski";
            LangMenager.Instance.Jezyk = "Angielski";

            // nowy menager (jak po ponownym uruchomieniu gry) czyta wybor z PlayerPrefs
            Object.DestroyImmediate(LangMenager.Instance.gameObject);

            Assert.Equal("Angielski", LangMenager.Instance.Jezyk);
            // This checks that translations are loaded for the restored language, not just its
            // name.
            Assert.Equal("Critical!", LangMenager.Instance.GetLangString("s_critical"));
        }
    }
}

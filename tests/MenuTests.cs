/*
 * Drives the Menu, Credits and Outro scenes through Player commands: clicking controls by text or
 * by screen position, pressing keys and advancing frames or seconds. Results are read from the
 * screen dump, the loaded scene name and the settings objects. Settings tests change a value,
 * restart the game through Uruchom and check that the value comes back from storage.
 */
using System.Globalization;
using System.Linq;
using GameGUI;
using Sceny.Menu;
using UnityEngine;
using Xunit;

namespace Testy
{
    [Collection("Gra")]
    public class MenuTests
    {
        /// <summary>Klikniecie w kontrolke sceny, w miejscu u (0..1) jej szerokosci.</summary>
        public static void Kliknij(Component kontrolka, float u = 0.5f)
        {
            // The click point comes from the control's screen rectangle: x lies at fraction u of
            // its width from the left edge, y at its vertical centre. For example, u = 0.4 on a
            // slider lands at 40 % of its track.
            Rect r = ((RectTransform)kontrolka.transform).ScreenRect();
            // Invariant culture keeps a dot as the decimal separator in the command text under any
            // current culture.
            Player.Execute(string.Format(CultureInfo.InvariantCulture, "click {0} {1}", r.x + u * r.width, r.center.y));
        }

        /// <summary>Ponowne uruchomienie gry: te same dane gracza, PlayerPrefs czytane od nowa.</summary>
        public static void Uruchom(string scena)
        {
            Application.persistentDataPath = Application.persistentDataPath;
            Player.Load(scena);
        }

        static void Opcje(string zakladka)
        {
            Player.Execute("click \"Opcje\"");
            Player.Execute("click \"" + zakladka + "\"");
            // One frame lets the chosen tab appear before the tests look up its component.
            Player.Frames(1);
        }

        [Fact]
        public void OpcjeOtwierajaOknoAWsteczWracaDoMenu()
        {
            Gra.Zaladuj("Menu");
            Player.Execute("click \"Opcje\"");
            string ekran = Gra.Ekran();
            // Opening options replaces the main buttons, so Wstecz is shown and Nowa gra is gone.
            // Clicking Wstecz reverses that.
            Assert.Contains("ui Button \"Wstecz\"", ekran);
            Assert.DoesNotContain("\"Nowa gra\"", ekran);

            Player.Execute("click \"Wstecz\"");
            ekran = Gra.Ekran();
            Assert.Contains("ui Button \"Nowa gra\"", ekran);
            Assert.DoesNotContain("\"Wstecz\"", ekran);
        }

        [Theory]
        [InlineData("Autorzy", "Credits")]
        [InlineData("Nowa gra", "NowaGra")]
        public void PrzyciskSciemniaEkranILadujeScene(string przycisk, string scena)
        {
            Gra.Zaladuj("Menu");
            Player.Execute("click \"" + przycisk + "\"");
            // After 10 frames the fade image is on screen but Menu is still loaded. The target
            // scene is loaded by 20 frames later.
            Player.Frames(10);
            Assert.Equal("Menu", Application.loadedLevelName);
            Assert.Contains("ui Image Sciemniacz", Gra.Ekran());
            Player.Frames(20);
            Assert.Equal(scena, Application.loadedLevelName);
        }

        [Fact]
        public void SuwakiZmieniajaGlosnoscIZostajaPoPonownymUruchomieniu()
        {
            Gra.Zaladuj("Menu");
            Opcje("Dźwięk");
            MenuTabSoundsGUI dzwieki = Object.FindObjectOfType<MenuTabSoundsGUI>();
            AudioSource muzyka = GameMusic.Instance.GetComponentInChildren<AudioSource>();
            // Clicks at 0.4, 0.7 and 0.1 of the slider widths give values 40, 70 and 10. Music
            // volume is the value divided by 100, so 40 gives 0.4 and the label reads 40%.
            Kliknij(dzwieki.MusicSlider, 0.4f);
            Kliknij(dzwieki.SoundSlider, 0.7f);
            Kliknij(dzwieki.AmbienceSlider, 0.1f);

            Assert.True(muzyka.isPlaying);
            Assert.Equal(0.4f, muzyka.volume, 3);
            Assert.Equal("40%", dzwieki.MusicSliderText.text);

            // glosnosci obowiazuja po zmianie sceny i od startu gry, zanim ktos otworzy opcje
            Application.LoadLevel("Credits");
            Player.Frames(2);
            Assert.Equal(70, GameSounds.Volume);
            Assert.Equal(10, GameAmbience.Volume);
            // After the restart, music already plays at 0.4 before the options are opened. The
            // sliders then show the stored values.
            Uruchom("Menu");
            Player.Frames(1);
            Assert.Equal(0.4f, GameMusic.Instance.GetComponentInChildren<AudioSource>().volume, 3);
            Opcje("Dźwięk");
            dzwieki = Object.FindObjectOfType<MenuTabSoundsGUI>();
            Assert.Equal(40, dzwieki.MusicSlider.value);
            Assert.Equal(70, dzwieki.SoundSlider.value);
            Assert.Equal(10, dzwieki.AmbienceSlider.value);
            Assert.Equal(0.4f, GameMusic.Instance.GetComponentInChildren<AudioSource>().volume, 3);
        }

        [Fact]
        public void GlosnosciWracajaZPlayerPrefsPoPonownymUruchomieniu()
        {
            Gra.Zaladuj("EkranStartowy");
            GameSettingsObiect.Instance.MusicVolume = 35;
            // The sound volume is set to 120 but comes back as 100 after the restart, so it is
            // capped at 100. The values 35 and 5 survive unchanged.
            GameSettingsObiect.Instance.SoundVolume = 120;
            GameSettingsObiect.Instance.AmbienceVolume = 5;

            Uruchom("EkranStartowy");

            Assert.Equal(35, GameSettingsObiect.Instance.MusicVolume);
            Assert.Equal(100, GameSettingsObiect.Instance.SoundVolume);
            Assert.Equal(5, GameAmbience.Volume);
        }

        [Fact]
        public void UstawieniaKrwiKolorowIPaskowZostajaPoPonownymUruchomieniu()
        {
            Gra.Zaladuj("Menu");
            Player.Execute("click \"Opcje\"");
            Player.Execute("click \"Ogólne\"");
            MenuTabGeneralGUI ogolne = Object.FindObjectOfType<MenuTabGeneralGUI>();
            // A click at 0.75 of the blood slider gives 75, and a click at the middle of the
            // strength slider gives 150.
            Kliknij(ogolne.BloodSlider, 0.75f);
            Kliknij(ogolne.BlodStrengthSlider, 0.5f);
            // Selecting Realistyczna krew turns off the BlodSmall toggle, and Mieszane turns off
            // KolorCiemny; both are checked before the restart.
            Player.Execute("click \"Realistyczna krew\"");
            Player.Execute("click \"Krew znika\"");
            Player.Execute("click \"Mieszane\"");
            Player.Execute("click \"Paski życia potworów\"");

            Assert.Equal("75%", ogolne.BloodSliderText.text);
            Assert.False(ogolne.BlodSmall.isOn);
            Assert.False(ogolne.KolorCiemny.isOn);

            Uruchom("Menu");
            GameSettingsObiect ustawienia = GameSettingsObiect.Instance;
            Assert.Equal(75, ustawienia.BloodValue);
            Assert.Equal(150, ustawienia.BloodStrength);
            Assert.Equal(1, ustawienia.BloodType);
            Assert.Equal(0, ustawienia.BloodDestroy);
            Assert.Equal(2, ustawienia.LevelColors);
            Assert.Equal(0, ustawienia.PaskiHpPotworow);

            // Only Opcje is clicked here, yet MenuTabGeneralGUI is found. Its controls are rebuilt
            // from the stored settings: Mieszane and the large-blood toggle are on, and strength
            // is 150.
            Player.Execute("click \"Opcje\"");
            ogolne = Object.FindObjectOfType<MenuTabGeneralGUI>();
            Assert.True(ogolne.KolorMixed.isOn);
            Assert.True(ogolne.BlodBig.isOn);
            Assert.Equal(150, ogolne.BlodStrengthSlider.value);
        }

        [Fact]
        public void KlawiszPrzypisanyDoAkcjiZnikaZInnejIJaSteruje()
        {
            Gra.Zaladuj("Menu");
            Opcje("Sterowanie");
            MenuTabControlsButton mikstura = Object.FindObjectsOfType<MenuTabControlsButton>()
                .Single(b => b.InputModule == "Drink" && b.TypPrzycisku == EgameInputType.PositiveButton);
            // Clicking the button puts it into capture mode, shown by the Naciśnij klawisz prompt,
            // and the next key press is assigned to it.
            Kliknij(mikstura);
            Assert.Contains("ui Text \"Naciśnij klawisz\"", Gra.Ekran());

            // E was Book's positive key, as Domyślne shows below. Assigning it to Drink clears it
            // from Book, and Drink reacts to E in the same frame the key goes down.
            Player.Execute("key E");
            Assert.Equal("E", mikstura.TextPrzycisku.text);
            Assert.Equal(KeyCode.None, GameInputMenager.GetInputDescription("Book").PositiveButton);
            Assert.True(GameInputMenager.GetKeyDown("Drink"));
            Assert.DoesNotContain("Naciśnij klawisz", Gra.Ekran());

            Uruchom("Menu");
            Assert.Equal(KeyCode.E, GameInputMenager.GetInputDescription("Drink").PositiveButton);
            // Q is Drink's default key, and after the reassignment is reloaded it no longer
            // triggers Drink.
            Player.Execute("key Q");
            Assert.False(GameInputMenager.GetKeyDown("Drink"));

            Opcje("Sterowanie");
            Player.Execute("click \"Domyślne\"");
            Assert.Equal(KeyCode.Q, GameInputMenager.GetInputDescription("Drink").PositiveButton);
            Assert.Equal(KeyCode.E, GameInputMenager.GetInputDescription("Book").PositiveButton);
        }

        [Fact]
        public void KlawiszDwochAkcjiZostajePrzyOstatniej()
        {
            Gra.Zaladuj("EkranStartowy");
            GameInputDescription mapa = GameInputMenager.GetInputDescription("Map");
            GameInputDescription ruch = GameInputMenager.GetInputDescription("Horizontal");

            // A key belongs to one binding only. Giving D to Map's alternate slot clears it from
            // Horizontal's alternate slot and leaves Horizontal's RightArrow untouched.
            GameInputMenager.SetInputKeyCode(mapa, EgameInputType.AltPositiveButton, KeyCode.D);

            Assert.Equal(KeyCode.D, mapa.AltPositiveButton);
            Assert.Equal(KeyCode.None, ruch.AltPositiveButton);
            Assert.Equal(KeyCode.RightArrow, ruch.PositiveButton);
            // na tej samej akcji klawisz tez jest tylko raz
            GameInputMenager.SetInputKeyCode(mapa, EgameInputType.PositiveButton, KeyCode.D);
            Assert.Equal(KeyCode.D, mapa.PositiveButton);
            Assert.Equal(KeyCode.None, mapa.AltPositiveButton);
        }

        [Fact]
        public void OsRuchuMaZnakKlawisza()
        {
            Gra.Zaladuj("EkranStartowy");
            GameInputMenager menager = GameInputMenager.Instance;
            // Holding A moves Horizontal to -1 in both the raw and the smoothed reading, so A
            // carries the negative sign.
            Player.Execute("key A 30");
            Assert.Equal(-1f, GameInputMenager.GetAxisRaw("Horizontal"));
            Assert.Equal(-1f, GameInputMenager.GetAxis("Horizontal"));
        }

        [Fact]
        public void JezykZmieniaNapisyMenuOdRazuIZostaje()
        {
            Gra.Zaladuj("Menu");
            Opcje("Język");
            // The labels switch to English without a reload, while the language name Angielski
            // itself stays in Polish.
            Player.Execute("click \"Angielski\"");
            string ekran = Gra.Ekran();
            Assert.Contains("ui Button \"Back\"", ekran);
            Assert.Contains("ui Text \"Language\"", ekran);
            Assert.Contains("ui Text \"Angielski\"", ekran);

            // The chosen language is stored, so after the restart the main menu shows Options.
            Uruchom("Menu");
            Player.Frames(1);
            Assert.Contains("ui Button \"Options\"", Gra.Ekran());
        }

        [Fact]
        public void NowaRozdzielczoscWracaPoNieIPoDziesieciuSekundach()
        {
            Gra.Zaladuj("Menu");
            try
            {
                Opcje("Obraz");
                // From 1280, > moves to the next resolution (1366 wide) and < to the previous one
                // (1024 wide). Zastosuj applies it at once and shows a confirmation with Nie.
                Player.Execute("click \">\"");
                Player.Execute("click \"Zastosuj\"");
                Assert.Equal(1366, Screen.width);
                Assert.Contains("ui Button \"Nie\"", Gra.Ekran());

                Player.Execute("click \"Nie\"");
                Assert.Equal(1280, Screen.width);
                Assert.DoesNotContain("\"Nie\"", Gra.Ekran());

                Player.Execute("click \"<\"");
                Player.Execute("click \"Zastosuj\"");
                Assert.Equal(1024, Screen.width);
                // If not confirmed, the change still holds at 9.5 seconds and is back at 1280 x
                // 720 by 10.5 seconds.
                Player.Execute("seconds 9.5");
                Assert.Equal(1024, Screen.width);
                Player.Execute("seconds 1");
                Assert.Equal(1280, Screen.width);
                Assert.Contains("ui Text \"1280 x 720\"", Gra.Ekran());
            }
            finally
            {
                // Restores the resolution even when an assertion failed, so later tests in the
                // collection start at 1280 x 720.
                Screen.SetResolution(1280, 720, true);
            }
        }

        [Fact]
        public void AutorzyPrzewijajaSieIPoKoncuWracajaDoMenu()
        {
            Gra.Zaladuj("Credits");
            CreditsGUIControler autorzy = Object.FindObjectOfType<CreditsGUIControler>();
            Player.Frames(1);
            float y = autorzy.CreditsTextTransform.anchoredPosition.y;
            Player.Execute("seconds 1");
            // The credits text rises about 100.2 units per second, compared to one decimal place,
            // and the scene returns to Menu within 12 seconds.
            Assert.Equal(y + 100.2f, autorzy.CreditsTextTransform.anchoredPosition.y, 1);

            Player.Execute("seconds 11");
            Assert.Equal("Menu", Application.loadedLevelName);
        }

        [Fact]
        public void EscapeKonczyAutorow()
        {
            Gra.Zaladuj("Credits");
            Player.Execute("seconds 1");
            // Escape ends the credits early, and half a second later Menu is loaded.
            Player.Execute("key Escape");
            Player.Execute("seconds 0.5");
            Assert.Equal("Menu", Application.loadedLevelName);
        }

        [Theory]
        [InlineData("Escape")]
        [InlineData("KeypadEnter")]
        [InlineData("Space")]
        public void KlawiszKonczyOutro(string klawisz)
        {
            Gra.Zaladuj("Outro");
            Player.Frames(5);
            // Once the outro text is shown, any of Escape, KeypadEnter or Space leaves for Menu
            // within one frame.
            Assert.Contains("Razenroth został pokonany.", Gra.Ekran());
            Player.Execute("key " + klawisz);
            Player.Frames(1);
            Assert.Equal("Menu", Application.loadedLevelName);
        }
    }
}

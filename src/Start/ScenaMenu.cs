/*
 * Builds the whole main-menu scene in code: camera, event system, music, a canvas with the main
 * menu, the options window and a scene fader. Every label is registered with Kanwa.Klucz into one
 * shared list, which GUITextSeter receives once the menu and all options tabs are built. The
 * options window hosts GUIOptionsWindow on the canvas, one panel per tab, and a back button. Each
 * tab builder adds its own settings script to its panel and wires sliders, toggles and buttons to
 * that script's event handlers. The resolution confirmation box is built first so the video tab
 * can be given it.
 */
using System.Collections.Generic;
using GameGUI;
using LevelGui;
using Sceny.Menu;
using UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Start
{
    /// <summary>
    /// Scena Menu: menu glowne (nowa gra, opcje, autorzy), okno opcji z zakladkami (ogolne, dzwiek, sterowanie,
    /// jezyk, obraz) i oknem potwierdzenia rozdzielczosci, sciemniacz przejsc. Napisy przez GUITextSeter.
    /// </summary>
    public static class ScenaMenu
    {
        /// <summary>Zakladki okna opcji, w kolejnosci przyciskow (indeks dla GUIOptionsWindow.Event_OnZakladkaClick).</summary>
        static readonly string[] Zakladki = { "m_ogolne", "m_dzwiek", "m_sterowanie", "m_jezyk", "m_obraz" };

        /// <summary>Wiersze zakladki sterowania: napis, akcja GameInputMenager, klawisz glowny i zapasowy.</summary>
        static readonly (string klucz, string akcja, EgameInputType glowny, EgameInputType zapasowy)[] Akcje =
        {
            ("m_prawo", "Horizontal", EgameInputType.PositiveButton, EgameInputType.AltPositiveButton),
            ("m_lewo", "Horizontal", EgameInputType.NegativeButton, EgameInputType.AltNegativeButoon),
            ("m_gora", "Vertical", EgameInputType.PositiveButton, EgameInputType.AltPositiveButton),
            ("m_dol", "Vertical", EgameInputType.NegativeButton, EgameInputType.AltNegativeButoon),
            ("m_mikstura", "Drink", EgameInputType.PositiveButton, EgameInputType.AltPositiveButton),
            ("m_ksiega", "Book", EgameInputType.PositiveButton, EgameInputType.AltPositiveButton),
            ("m_mapa", "Map", EgameInputType.PositiveButton, EgameInputType.AltPositiveButton),
            ("m_talenty", "Talents", EgameInputType.PositiveButton, EgameInputType.AltPositiveButton),
            ("m_statystyki", "Statistic", EgameInputType.PositiveButton, EgameInputType.AltPositiveButton),
        };

        /// <summary>
        /// Builds the scene from scratch, so every object it needs is created here.
        /// </summary>
        public static void Menu()
        {
            // Scene type, camera resolution handling and menu music are set up before the UI; the
            // EventSystem is needed for buttons and sliders to receive input.
            GameSettings.RodzajSceny = ERodzajSceny.Menu;
            SceneStartowe.Kamera().AddComponent<CameraResolution>();
            Definicje.Obiekt("EventSystem", null, typeof(EventSystem));
            Definicje.Obiekt("Muzyka", null, typeof(MusicPlayer)).GetComponent<MusicPlayer>().MuzykaPoziomu = Resources.Load<AudioClip>("Muzyka/Menu");

            // All labels created below are collected in teksty and handed to GUITextSeter at the
            // end.
            GameObject kanwa = Kanwa.Nowa("Menu");
            List<GUISimpleText> teksty = new List<GUISimpleText>();

            GameObject menu = Kanwa.Pelny("MenuGlowne", kanwa.transform).gameObject;
            Kanwa.Napis("Tytul", menu.transform, 340, 540, 600, 100, "Razenroth", 64).alignment = TextAnchor.MiddleCenter;
            Button nowaGra = Kanwa.Przycisk("NowaGra", menu.transform, 540, 400, 200, 50, "", null);
            Button opcje = Kanwa.Przycisk("Opcje", menu.transform, 540, 330, 200, 50, "", null);
            Button autorzy = Kanwa.Przycisk("Autorzy", menu.transform, 540, 260, 200, 50, "", null);
            Kanwa.Klucz(teksty, nowaGra, "m_nowa_gra");
            Kanwa.Klucz(teksty, opcje, "m_opcje");
            Kanwa.Klucz(teksty, autorzy, "m_autorzy");

            // Built before the fader, so the fader is a later canvas child and draws over both the
            // menu and the options.
            GameObject okno = OknoOpcji(kanwa, menu, teksty);
            UISciemniacz sciemniacz = SceneStartowe.Sciemniacz(kanwa.transform);

            // wpisy OnClick: Sciemniacz.SetLevel(scena); okno opcji SetActive(true), menu SetActive(false)
            nowaGra.onClick.AddListener(() => sciemniacz.SetLevel("NowaGra"));
            // New game and credits go through the fader by scene name rather than loading scenes
            // directly.
            autorzy.onClick.AddListener(() => sciemniacz.SetLevel("Credits"));
            // Opening options hides the main menu; returning is handled by GUIOptionsWindow's back
            // button.
            opcje.onClick.AddListener(() => { okno.SetActive(true); menu.SetActive(false); });

            // Added last so the list already holds the keys collected by the menu and by every
            // options tab.
            kanwa.AddComponent<GUITextSeter>().Texty = teksty;
        }

        /// <summary>Okno opcji (nieaktywne) pod kanwa; GUIOptionsWindow na kanwie, powrot do menu.</summary>
        public static GameObject OknoOpcji(GameObject kanwa, GameObject menu, List<GUISimpleText> teksty)
        {
            // Full-screen, nearly opaque panel that covers the menu while options are open.
            RectTransform okno = Kanwa.Pelny("OknoOpcji", kanwa.transform);
            Kanwa.Obraz(okno, new Color(0.05f, 0.05f, 0.08f, 0.95f));
            Text tytul = Kanwa.Napis("Tytul", okno, 440, 640, 400, 50, "", 36);
            tytul.alignment = TextAnchor.MiddleCenter;
            Kanwa.Klucz(teksty, tytul, "m_opcje");

            GUIOptionsWindow skrypt = kanwa.AddComponent<GUIOptionsWindow>();
            skrypt.Opcje = okno.gameObject;
            skrypt.MainMenu = menu;
            skrypt.Zakladki = new List<GameObject>();
            List<RectTransform> zakladki = new List<RectTransform>();
            for (int i = 0; i < Zakladki.Length; i++)
            {
                // The loop variable is shared by all lambdas, so without this copy every tab
                // button would pass 5, one past the last tab index.
                int indeks = i;
                // Tab buttons step 200 along x with width 180: x = 150, 350, 550, 750, 950,
                // leaving 20-unit gaps.
                Button przycisk = Kanwa.Przycisk("Zakladka_" + Zakladki[i], okno, 150 + i * 200, 575, 180, 45, "",
                    () => skrypt.Event_OnZakladkaClick(indeks));
                Kanwa.Klucz(teksty, przycisk, Zakladki[i]);
                RectTransform zakladka = Kanwa.Panel(Zakladki[i], okno, 100, 110, 1080, 440);
                // Only the first tab panel starts visible; all five panels share the same 1080x440
                // area.
                zakladka.gameObject.SetActive(i == 0);
                skrypt.Zakladki.Add(zakladka.gameObject);
                zakladki.Add(zakladka);
            }
            Button wstecz = Kanwa.Przycisk("Wstecz", okno, 540, 40, 200, 50, "", skrypt.Event_OnOptionBackClick);
            Kanwa.Klucz(teksty, wstecz, "m_wstecz");

            ZakladkaOgolna(zakladki[0], teksty);
            ZakladkaDzwieku(zakladki[1], teksty);
            ZakladkaSterowania(zakladki[2], teksty);
            ZakladkaJezyka(zakladki[3], teksty);
            // The confirmation box is created here so the video tab can receive it; it is an
            // options-window child added after the tabs, so it draws above them.
            ZakladkaObrazu(zakladki[4], OknoRozdzielczosci(okno, teksty), teksty);

            // The finished window is hidden until the Options button shows it.
            okno.gameObject.SetActive(false);
            return okno.gameObject;
        }

        /// <summary>
        /// Rows run top to bottom: blood sliders at y 380 and 320, blood toggles at 250, colour
        /// scheme at 170, and the HP-bar toggle at 90.
        /// </summary>
        static void ZakladkaOgolna(RectTransform zakladka, List<GUISimpleText> teksty)
        {
            MenuTabGeneralGUI skrypt = zakladka.gameObject.AddComponent<MenuTabGeneralGUI>();
            // The out parameter stores the value label straight into the script's field, so the
            // slider and its text arrive together; blood amount runs 0-100 and strength 0-300.
            skrypt.BloodSlider = Wiersz(zakladka, teksty, "m_krew_ilosc", 380, 100, skrypt.Event_OnBoodSliderChange, out skrypt.BloodSliderText);
            skrypt.BlodStrengthSlider = Wiersz(zakladka, teksty, "m_krew_sila", 320, 300, skrypt.Event_OnBoodSliderStrenghtChange, out skrypt.BlodStrengthSliderText);

            ToggleGroup plamy = Definicje.Obiekt("Plamy", zakladka, typeof(ToggleGroup)).GetComponent<ToggleGroup>();
            // Small and big blood share the "Plamy" group, so only one of them can be on at a
            // time; the vanish toggle has no group and is independent.
            skrypt.BlodSmall = Przelacznik(zakladka, teksty, "m_krew_male", 60, 250, 300, skrypt.Event_OnBloodTogleSmallChange, plamy);
            skrypt.BlodBig = Przelacznik(zakladka, teksty, "m_krew_duze", 380, 250, 300, skrypt.Event_OnBloodTogleBigChange, plamy);
            skrypt.BloodDestroy = Przelacznik(zakladka, teksty, "m_krew_znika", 700, 250, 300, skrypt.Event_OnBloodTogleDestroyChange, null);

            Kanwa.Klucz(teksty, Kanwa.Napis("Napis_m_kolory", zakladka, 60, 170, 260, 40, ""), "m_kolory");
            // The three colour modes share one group, which keeps one mode selected at a time.
            ToggleGroup kolory = Definicje.Obiekt("Kolory", zakladka, typeof(ToggleGroup)).GetComponent<ToggleGroup>();
            skrypt.KolorCiemny = Przelacznik(zakladka, teksty, "m_kolor_ciemny", 340, 170, 200, skrypt.Event_OnKolorDark, kolory);
            skrypt.KolorJasny = Przelacznik(zakladka, teksty, "m_kolor_jasny", 560, 170, 200, skrypt.Event_OnKolorLight, kolory);
            skrypt.KolorMixed = Przelacznik(zakladka, teksty, "m_kolor_mieszany", 780, 170, 200, skrypt.Event_OnKolorMixed, kolory);

            skrypt.PaskiHpPotworow = Przelacznik(zakladka, teksty, "m_paski_hp", 60, 90, 400, skrypt.Event_OnPaskiHPTogleDestroyChange, null);
        }

        static Toggle Przelacznik(RectTransform zakladka, List<GUISimpleText> teksty, string klucz, float x, float y, float szer,
            UnityEngine.Events.UnityAction<bool> akcja, ToggleGroup grupa)
        {
            // The label is set through the translation key, so the empty text here is replaced by
            // GUITextSeter.
            Toggle przelacznik = Kanwa.Przelacznik("Przelacznik_" + klucz, zakladka, x, y, szer, 40, "", akcja, grupa);
            Kanwa.Klucz(teksty, przelacznik, klucz);
            return przelacznik;
        }

        static void ZakladkaDzwieku(RectTransform zakladka, List<GUISimpleText> teksty)
        {
            MenuTabSoundsGUI skrypt = zakladka.gameObject.AddComponent<MenuTabSoundsGUI>();
            // Sound, music and ambience rows sit 100 apart, each 0-100.
            skrypt.SoundSlider = Wiersz(zakladka, teksty, "m_efekty", 320, 100, skrypt.Event_OnSliderSoundsChange, out skrypt.SoundSliderText);
            skrypt.MusicSlider = Wiersz(zakladka, teksty, "m_muzyka", 220, 100, skrypt.Event_OnSliderMusicChange, out skrypt.MusicSliderText);
            skrypt.AmbienceSlider = Wiersz(zakladka, teksty, "m_otoczenie", 120, 100, skrypt.Event_OnSliderAmbienceChange, out skrypt.AmbienceSliderText);
        }

        /// <summary>Wiersz: napis, suwak od 0 do max i jego wartosc.</summary>
        static Slider Wiersz(RectTransform zakladka, List<GUISimpleText> teksty, string klucz, float y, float max,
            UnityEngine.Events.UnityAction<float> akcja, out Text wartosc)
        {
            // Row layout: label at x 60, slider from 340 to 840, value text at 860.
            Kanwa.Klucz(teksty, Kanwa.Napis("Napis_" + klucz, zakladka, 60, y, 260, 40, ""), klucz);
            wartosc = Kanwa.Napis("Wartosc_" + klucz, zakladka, 860, y, 120, 40, "");
            return Kanwa.Suwak("Suwak_" + klucz, zakladka, 340, y, 500, 40, 0, max, akcja);
        }

        static void ZakladkaSterowania(RectTransform zakladka, List<GUISimpleText> teksty)
        {
            MenuTabControls skrypt = zakladka.gameObject.AddComponent<MenuTabControls>();
            skrypt.Przyciski = new List<MenuTabControlsButton>();
            for (int i = 0; i < Akcje.Length; i++)
            {
                // Rows step down 46 from y 390; with nine actions the last sits at 22, level with
                // the Default button.
                float y = 390 - i * 46;
                Kanwa.Klucz(teksty, Kanwa.Napis("Napis_" + Akcje[i].klucz, zakladka, 40, y, 240, 40, ""), Akcje[i].klucz);
                // Buttons are added in pairs, primary then alternative, giving 18 entries in the
                // order of Akcje.
                skrypt.Przyciski.Add(Klawisz(skrypt, zakladka, Akcje[i].akcja, Akcje[i].glowny, 300, y));
                skrypt.Przyciski.Add(Klawisz(skrypt, zakladka, Akcje[i].akcja, Akcje[i].zapasowy, 520, y));
            }
            // The "press a key" text and the cancel button are handed to the script, which uses
            // them while a key is being changed.
            skrypt.ChangeText = Kanwa.Napis("NacisnijKlawisz", zakladka, 760, 300, 300, 40, "");
            Kanwa.Klucz(teksty, skrypt.ChangeText, "m_nacisnij_klawisz");
            skrypt.LeaveChange = Kanwa.Przycisk("Anuluj", zakladka, 760, 240, 200, 40, "", skrypt.Event_OnLeaveButtonClick);
            Kanwa.Klucz(teksty, skrypt.LeaveChange, "m_anuluj");
            Kanwa.Klucz(teksty, Kanwa.Przycisk("Domyslne", zakladka, 760, 22, 200, 40, "", skrypt.Event_OnDeafaultButtonClick), "m_domyslne");
        }

        /// <summary>Przycisk klawisza jednej akcji; napis (nazwe klawisza) ustawia MenuTabControlsButton.</summary>
        static MenuTabControlsButton Klawisz(MenuTabControls zakladka, RectTransform rodzic, string akcja, EgameInputType typ, float x, float y)
        {
            Button przycisk = Kanwa.Przycisk(akcja + "_" + typ, rodzic, x, y, 200, 40, "", null);
            MenuTabControlsButton klawisz = przycisk.gameObject.AddComponent<MenuTabControlsButton>();
            klawisz.Zakladka = zakladka;
            klawisz.Przycisk = przycisk;
            klawisz.TextPrzycisku = Kanwa.NapisKontrolki(przycisk);
            klawisz.InputModule = akcja;
            klawisz.TypPrzycisku = typ;
            przycisk.onClick.AddListener(klawisz.Event_OnButtonChangeClick);
            return klawisz;
        }

        static void ZakladkaJezyka(RectTransform zakladka, List<GUISimpleText> teksty)
        {
            MenuTabLanguages skrypt = zakladka.gameObject.AddComponent<MenuTabLanguages>();
            Kanwa.Klucz(teksty, Kanwa.Napis("Napis", zakladka, 60, 360, 260, 40, ""), "m_jezyk");
            skrypt.CurrentCang = Kanwa.Napis("Biezacy", zakladka, 340, 360, 300, 40, "");
            // Language buttons are stacked by the vertical layout with 10 units between them; the
            // script fills this panel as Content.
            RectTransform lista = Kanwa.Panel("Jezyki", zakladka, 340, 100, 300, 230);
            lista.gameObject.AddComponent<VerticalLayoutGroup>().spacing = 10;
            skrypt.Content = lista.gameObject;
            // The language button is built once as an asset from PrzyciskJezyka and given to the
            // tab as a template.
            skrypt.ButtonLang = Engine.BuildAsset(PrzyciskJezyka);
        }

        /// <summary>Prefab przycisku jezyka: napis to nazwa jezyka, klikniecie go wybiera.</summary>
        static GameObject PrzyciskJezyka()
        {
            // It has no parent and position 0,0 because the vertical layout of the list it ends up
            // in places it.
            Button przycisk = Kanwa.Przycisk("PrzyciskJezyka", null, 0, 0, 300, 50, "", null);
            MenuTablanguageButton jezyk = przycisk.gameObject.AddComponent<MenuTablanguageButton>();
            // The button's own text becomes LangName, where the language name is shown.
            jezyk.LangName = Kanwa.NapisKontrolki(przycisk);
            przycisk.onClick.AddListener(jezyk.Event_ONButtonLangClick);
            return przycisk.gameObject;
        }

        static void ZakladkaObrazu(RectTransform zakladka, MenuRezSave potwierdzenie, List<GUISimpleText> teksty)
        {
            MenuTabVideoGUI skrypt = zakladka.gameObject.AddComponent<MenuTabVideoGUI>();
            skrypt.OknoPotwierdzenia = potwierdzenie;
            Kanwa.Klucz(teksty, Kanwa.Napis("Napis", zakladka, 60, 320, 260, 40, ""), "m_rozdzielczosc");
            // The "<" and ">" buttons keep literal labels and are not registered for translation.
            Kanwa.Przycisk("Poprzednia", zakladka, 340, 320, 60, 40, "<", skrypt.Event_OnRozdzielczoscLeftClick);
            skrypt.RozdzielczoscText = Kanwa.Napis("Rozdzielczosc", zakladka, 410, 320, 240, 40, "");
            skrypt.RozdzielczoscText.alignment = TextAnchor.MiddleCenter;
            Kanwa.Przycisk("Nastepna", zakladka, 660, 320, 60, 40, ">", skrypt.Event_OnRozdzielczoscRightClick);
            // Apply is handed to the script, which holds the confirmation box given above.
            Kanwa.Klucz(teksty, Kanwa.Przycisk("Zastosuj", zakladka, 340, 220, 200, 40, "", skrypt.Event_OnApplyClick), "m_zastosuj");
        }

        /// <summary>Okno potwierdzenia nowej rozdzielczosci (nieaktywne), na srodku ekranu nad oknem opcji.</summary>
        static MenuRezSave OknoRozdzielczosci(RectTransform okno, List<GUISimpleText> teksty)
        {
            RectTransform ramka = Kanwa.Panel("PotwierdzenieRozdzielczosci", okno, 0, 0, 500, 220);
            // Centre anchors and pivot with position 0,0 put the 500x220 box in the middle of the
            // options window whatever its size.
            ramka.anchorMin = ramka.anchorMax = ramka.pivot = new Vector2(0.5f, 0.5f);
            Kanwa.Obraz(ramka, new Color(0.1f, 0.1f, 0.1f), true);
            MenuRezSave skrypt = ramka.gameObject.AddComponent<MenuRezSave>();
            Kanwa.Klucz(teksty, Kanwa.Napis("Pytanie", ramka, 20, 150, 460, 50, ""), "m_rez_pytanie");
            // The counter is given to MenuRezSave, and Yes and No call its handlers.
            skrypt.Counter = Kanwa.Napis("Licznik", ramka, 200, 95, 100, 45, "", 36);
            skrypt.Counter.alignment = TextAnchor.MiddleCenter;
            Kanwa.Klucz(teksty, Kanwa.Przycisk("Tak", ramka, 50, 20, 180, 50, "", skrypt.Event_OnYes), "m_tak");
            Kanwa.Klucz(teksty, Kanwa.Przycisk("Nie", ramka, 270, 20, 180, 50, "", skrypt.EventOnNo), "m_nie");
            // Hidden until it is needed; the video tab gets it through OknoPotwierdzenia.
            ramka.gameObject.SetActive(false);
            return skrypt;
        }
    }
}

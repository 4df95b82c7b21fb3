/*
 * Builds the new-game menu and the level-loading screen as scene builders that Engine can call by
 * name. NowaGra lays out one canvas: a title, a hero carousel backed by NGWyburPostaci, a
 * difficulty row, a start group, and navigation buttons that call into GUINewGameControler.
 * LevelLoader builds one object that carries the background renderer and GUILevelLoadingControler,
 * then adds a separate canvas with the hidden loading caption. In both builders every localized
 * text is collected into one list with its key, and that list is handed to a GUITextSeter on the
 * canvas after all controls exist.
 */
using System.Collections.Generic;
using GameGUI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Start
{
    /// <summary>
    /// Scena NowaGra (wybor bohatera i trudnosci, okna achievementow i statystyk z Resources) i scena LevelLoader
    /// (ekran wczytywania poziomu), z prefabami danych i okien, ktore ich skrypty laduja.
    /// </summary>
    public static class ScenaNowaGra
    {
        /// <summary>Bohaterowie w kolejnosci strzalek: typ, klucz imienia, achievement, ktory go odblokowuje (pusty: dostepny od poczatku).</summary>
        public static readonly (EPlayerType typ, string klucz, string wymagany)[] Postacie =
        {
            (EPlayerType.Czarls, "g_postac_czarls", ""),
            (EPlayerType.Ogniomistrz, "g_postac_ogniomistrz", "wid_przejdz_gre"),
            (EPlayerType.Szkieletor, "g_postac_szkielet", "wid_przejdz_gre_koszmar"),
            (EPlayerType.Gandalf, "g_postac_dziadek", "licznik_czrls_zabicie_razenroth"),
            (EPlayerType.Golem, "g_postac_golem", "wid_przejdz_gre_pieklo"),
        };

        /// <summary>
        /// Registers the two builders under the names "NowaGra" and "LevelLoader", then lets
        /// NowaGraDane and NowaGraOkna register their own parts.
        /// </summary>
        public static void Zarejestruj()
        {
            Engine.RegisterScene("NowaGra", NowaGra);
            Engine.RegisterScene("LevelLoader", LevelLoader);
            NowaGraDane.Zarejestruj();
            NowaGraOkna.Zarejestruj();
        }

        public static void NowaGra()
        {
            // The scene kind is set before anything is built, so it already holds while the
            // camera, canvas and scripts are created.
            GameSettings.RodzajSceny = ERodzajSceny.NowaGra;
            SceneStartowe.Kamera();
            Definicje.Obiekt("EventSystem", null, typeof(EventSystem));

            // teksty gathers each text together with its localization key through Kanwa.Klucz; it
            // is only handed to GUITextSeter at the end of this method.
            GameObject kanwa = Kanwa.Nowa("NowaGra");
            List<GUISimpleText> teksty = new List<GUISimpleText>();
            RectTransform menu = Kanwa.Pelny("MenuGlowne", kanwa.transform);
            // The title is centred on x = 340 + 600 / 2 = 640, which is also the centre of the
            // start group (330 + 620 / 2).
            Text tytul = Kanwa.Napis("Tytul", menu, 340, 620, 600, 70, "", 48);
            tytul.alignment = TextAnchor.MiddleCenter;
            Kanwa.Klucz(teksty, tytul, "m_nowa_gra");

            // The selector has to exist before Bohater and Trudnosc run, because both wire its
            // fields and arrow events.
            NGWyburPostaci wybor = menu.gameObject.AddComponent<NGWyburPostaci>();
            Bohater(wybor, menu, teksty);
            Trudnosc(wybor, menu, teksty);

            // The controller is created before the buttons below because their click handlers are
            // its methods.
            GUINewGameControler kontroler = kanwa.AddComponent<GUINewGameControler>();
            kontroler.MainMenu = menu.gameObject;

            // grupa startu (PlayButton): chowana razem z nim, gdy bohater jest zablokowany
            RectTransform start = Kanwa.Panel("Start", menu, 330, 40, 620, 135);
            wybor.PlayButton = start.gameObject;
            // Inside the 620-wide start group, Graj sits at x 210 with width 200, so its centre is
            // 310, the middle of the group. The three difficulty buttons below it start at 0, 210
            // and 420, leaving gaps of 10.
            Kanwa.Klucz(teksty, Kanwa.Przycisk("Graj", start, 210, 75, 200, 60, "", kontroler.Event_OnPlayButtonClick), "g_new_game_graj");
            Kanwa.Klucz(teksty, Kanwa.Przycisk("Latwy", start, 0, 0, 200, 50, "", kontroler.Event_OnEasyClick), "g_new_game_easy");
            Kanwa.Klucz(teksty, Kanwa.Przycisk("Sredni", start, 210, 0, 200, 50, "", kontroler.Event_OnNormalClick), "g_new_game_normal");
            Kanwa.Klucz(teksty, Kanwa.Przycisk("Trudny", start, 420, 0, 200, 50, "", kontroler.Event_OnHardClick), "g_new_game_hard");

            Kanwa.Klucz(teksty, Kanwa.Przycisk("Wstecz", menu, 40, 40, 200, 50, "", kontroler.Event_OnBackClick), "m_wstecz");
            Kanwa.Klucz(teksty, Kanwa.Przycisk("Osiagniecia", menu, 1040, 110, 200, 50, "", kontroler.Event_OnAchievementButtonClick), "g_new_game_osiagniecia");
            Kanwa.Klucz(teksty, Kanwa.Przycisk("Statystyki", menu, 1040, 40, 200, 50, "", kontroler.Event_OnStatystykiButtonClick), "g_new_game_statystyki");

            // A single dimmer object is created and assigned to both the controller and the
            // selector, so both scripts act on the same dimmer.
            kontroler.Sciemniacz = wybor.Sciemniacz = SceneStartowe.Sciemniacz(kanwa.transform);
            // This runs last, after every Kanwa.Klucz call in this method and in Trudnosc has
            // added its text.
            kanwa.AddComponent<GUITextSeter>().Texty = teksty;
        }

        /// <summary>Bohater: strzalki, ikona z czerwona nakladka i klodka (zablokowany), imie, dymek z wymaganiem.</summary>
        static void Bohater(NGWyburPostaci wybor, RectTransform menu, List<GUISimpleText> teksty)
        {
            // The arrows, 60 wide at x 460 and 760, frame the 200-wide icon at 540–740 with a gap
            // of 20 on each side.
            Kanwa.Przycisk("PostacLewo", menu, 460, 430, 60, 60, "<", wybor.Event_OnLeftCharacterChange);
            Kanwa.Przycisk("PostacPrawo", menu, 760, 430, 60, 60, ">", wybor.Event_OnRightCharacterChange);
            RectTransform ikona = Kanwa.Panel("IkonaPostaci", menu, 540, 360, 200, 200);
            wybor.IkonaPostaciImage = Kanwa.Obraz(ikona, Color.white);
            RectTransform nakladka = Kanwa.Pelny("NakladkaCzerwona", ikona);
            Kanwa.Obraz(nakladka, new Color(1, 0, 0, 0.5f));
            // The overlay fills the icon, so a 60-wide lock at 70 is centred: 70 + 30 = 100, which
            // is half of 200.
            Kanwa.Obraz(Kanwa.Panel("Klodka", nakladka, 70, 70, 60, 60), Color.white).sprite = Definicje.Sprite("NowaGra/Klodka");
            // The overlay is stored as a whole object, so hiding it removes the red tint and the
            // lock together.
            wybor.NakladkaCzerwona = nakladka.gameObject;
            wybor.NazwaPostaciText = Kanwa.Napis("NazwaPostaci", menu, 490, 310, 300, 40, "", 28);
            wybor.NazwaPostaciText.alignment = TextAnchor.MiddleCenter;

            RectTransform dymek = Kanwa.Panel("TooltipPostaci", menu, 860, 380, 360, 130);
            Kanwa.Obraz(dymek, new Color(0.25f, 0.05f, 0.05f, 0.9f));
            wybor.TooltipPostaci = dymek.gameObject;
            wybor.ToltipPostaciOpis = Kanwa.Napis("Wymaganie", dymek, 10, 10, 340, 110, "", 20);

            // Each tuple becomes one WyburPostaciCue, and the order of Postacie is the order the
            // arrows step through.
            foreach (var p in Postacie)
            {
                // For Golem this gives the icon "Postacie/Golem", the name "Golem" and the
                // requirement text key "g_postac_golem_wymaganie". WylaczWymagania is true only
                // where the required achievement is the empty string, which is Czarls alone.
                wybor.Postacie.Add(new WyburPostaciCue
                {
                    TypGracza = p.typ, KluczPostaci = p.klucz, NazwaPostaci = p.typ.ToString(), Ikona = Definicje.Sprite("Postacie/" + p.typ),
                    WylaczWymagania = p.wymagany == "", WymaganyAchievement = p.wymagany, OpisWymagan = p.klucz + "_wymaganie",
                });
            }
        }

        /// <summary>
        /// The difficulty row at y 220 reuses the hero column layout: arrows at 460 and 760 with
        /// the value text between them at 540–740.
        /// </summary>
        static void Trudnosc(NGWyburPostaci wybor, RectTransform menu, List<GUISimpleText> teksty)
        {
            Kanwa.Klucz(teksty, Kanwa.Napis("NapisTrudnosc", menu, 290, 220, 160, 50, ""), "g_new_game_trudnosc");
            Kanwa.Przycisk("TrudnoscLewo", menu, 460, 220, 60, 50, "<<", wybor.Event_OnTrudnoscLeftClick);
            wybor.TrudnoscText = Kanwa.Napis("Trudnosc", menu, 540, 220, 200, 50, "", 28);
            wybor.TrudnoscText.alignment = TextAnchor.MiddleCenter;
            Kanwa.Przycisk("TrudnoscPrawo", menu, 760, 220, 60, 50, ">>", wybor.Event_OnTrudnoscRightClick);
        }

        /// <summary>Ekran wczytywania: tlo poziomu, napis po sekundzie, potem scena poziomu.</summary>
        public static void LevelLoader()
        {
            // The scene kind is set first, as in NowaGra.
            GameSettings.RodzajSceny = ERodzajSceny.LevelLoader;
            SceneStartowe.Kamera();
            // One object carries both the background renderer and the loading script, and the next
            // two lines connect the two.
            GameObject kontroler = Definicje.Obiekt("LevelLoader", null, typeof(SpriteRenderer), typeof(GUILevelLoadingControler));
            GUILevelLoadingControler wczytywanie = kontroler.GetComponent<GUILevelLoadingControler>();
            wczytywanie.BgWczytywania = kontroler.GetComponent<SpriteRenderer>();
            // There are five backgrounds, one per level, named like the Nazwa values in
            // ScenaPoziomu.Poziomy (Las, Podziemia, Bagna, Pustkowia, Cmentarz).
            wczytywanie.Level_1 = Definicje.Sprite("Wczytywanie/Las");
            wczytywanie.Level_2 = Definicje.Sprite("Wczytywanie/Podziemia");
            wczytywanie.Level_3 = Definicje.Sprite("Wczytywanie/Bagna");
            wczytywanie.Level_4 = Definicje.Sprite("Wczytywanie/Pustkowia");
            wczytywanie.Level_5 = Definicje.Sprite("Wczytywanie/Cmentarz");

            GameObject kanwa = Kanwa.Nowa("Wczytywanie");
            wczytywanie.PoleLoading = Kanwa.Napis("Napis", kanwa.transform, 940, 30, 300, 50, "", 32);
            List<GUISimpleText> teksty = new List<GUISimpleText>();
            // The caption is registered for localization before it is hidden, so it gets its text
            // even while inactive.
            Kanwa.Klucz(teksty, wczytywanie.PoleLoading, "g_wczytywanie");
            wczytywanie.PoleLoading.gameObject.SetActive(false); // pokazuje go skrypt po sekundzie
            kanwa.AddComponent<GUITextSeter>().Texty = teksty;
        }
    }
}

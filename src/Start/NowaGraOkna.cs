/*
 * Builds two hidden window prefabs in code, an achievement list and an achievement statistics
 * screen, and registers their builder functions with Engine under resource paths. Both builders
 * start from Kanwa_, which makes the canvas, the dark full-size window panel, the title, and the
 * GUI_CanvasObject and GUITextSeter components. Each builder then adds its controller script to
 * the window and wires its content, scroll bar and back button into it. It deactivates the window
 * and returns the canvas root, so the window begins hidden under an active canvas.
 */
using System.Collections.Generic;
using GameGUI;
using LevelGui;
using Sceny.Menu;
using UnityEngine;
using UnityEngine.UI;

namespace Start
{
    /// <summary>
    /// Okna ladowane z Resources przez swoje singletony (ekran nowej gry i menu Esc poziomu): lista achievementow
    /// z prefabem wiersza i statystyki achievementow. Korzen to kanwa z GUI_CanvasObject, okno (nieaktywne) to jej dziecko.
    /// </summary>
    public static class NowaGraOkna
    {
        public static void Zarejestruj()
        {
            Engine.RegisterPrefab("Globalne/GUI_OknoAchievementow", OknoAchievementow);
            Engine.RegisterPrefab("Globalne/GUI_Statystyki", OknoStatystyk);
        }

        /// <summary>Kanwa okna: GUI_CanvasObject wskazuje okno, GUITextSeter ustawia napisy.</summary>
        static RectTransform Kanwa_(string nazwa, string klucz, List<GUISimpleText> teksty)
        {
            GameObject kanwa = Kanwa.Nowa(nazwa);
            // Sorting order 10 draws this canvas above canvases left at a lower order.
            kanwa.GetComponent<Canvas>().sortingOrder = 10;
            RectTransform okno = Kanwa.Pelny("Okno", kanwa.transform);
            Kanwa.Obraz(okno, new Color(0.05f, 0.05f, 0.08f, 0.97f), true);
            // GUI_CanvasObject gets the window child rather than the canvas, so it toggles the
            // panel while the canvas object stays active.
            kanwa.AddComponent<GUI_CanvasObject>().Obiekt = okno.gameObject;
            // The setter holds the same list instance as the builder, so entries that later
            // Kanwa.Klucz calls add (the back button key, for instance) still reach it after this
            // line.
            kanwa.AddComponent<GUITextSeter>().Texty = teksty;
            // The title starts empty because its text comes from the key registered on the next
            // lines.
            Text tytul = Kanwa.Napis("Tytul", okno, 440, 640, 400, 50, "", 36);
            tytul.alignment = TextAnchor.MiddleCenter;
            Kanwa.Klucz(teksty, tytul, klucz);
            return okno;
        }

        static GameObject OknoAchievementow()
        {
            List<GUISimpleText> teksty = new List<GUISimpleText>();
            // The empty teksty list goes through Kanwa_ and is filled by each Klucz call in this
            // builder.
            RectTransform okno = Kanwa_("GUI_OknoAchievementow", "g_new_game_osiagniecia", teksty);
            MenuAchievementVisible skrypt = okno.gameObject.AddComponent<MenuAchievementVisible>();
            skrypt.MainObject = okno.gameObject;
            RectTransform lista = Kanwa.Panel("Lista", okno, 240, 110, 780, 510);
            // Rows added under Lista stack vertically with 6 units between them.
            lista.gameObject.AddComponent<VerticalLayoutGroup>().spacing = 6;
            skrypt.Content = lista.gameObject;
            // The row template is built as a separate root object from WierszAchievementu, not as
            // a child of this window.
            skrypt.ContentAchievement = Engine.BuildAsset(WierszAchievementu);
            skrypt.PasekPrzewijania = Pasek(okno, 1030, 110, 510);
            Kanwa.Klucz(teksty, Kanwa.Przycisk("Wstecz", okno, 540, 40, 200, 50, "", skrypt.Event_OnOptionBackClick), "m_wstecz");
            okno.gameObject.SetActive(false);
            // This returns the canvas root, the parent of the window, not the deactivated window.
            return okno.parent.gameObject;
        }

        /// <summary>Prefab wiersza listy: tlo, ikona, tytul, opis i zaslona niezdobytego.</summary>
        static GameObject WierszAchievementu()
        {
            // A null parent leaves the row as its own root, so it can serve as a standalone
            // template; its 780 width matches the Lista panel.
            RectTransform wiersz = Kanwa.Panel("Achievement", null, 0, 0, 780, 58);
            MenuAchievementItem skrypt = wiersz.gameObject.AddComponent<MenuAchievementItem>();
            skrypt.backGroundImage = Kanwa.Obraz(wiersz, new Color(0.15f, 0.15f, 0.2f));
            skrypt.Icon = Kanwa.Obraz(Kanwa.Panel("Ikona", wiersz, 5, 5, 48, 48), Color.white);
            skrypt.DomyslnaIkona = Definicje.Sprite("Achievementy/Domyslna");
            skrypt.Tytol = Kanwa.Napis("Tytul", wiersz, 65, 30, 700, 26, "", 20);
            skrypt.Opis = Kanwa.Napis("Opis", wiersz, 65, 4, 700, 24, "", 16);
            // The veil is created last, so it is drawn over the icon and both texts as a
            // half-transparent black cover across the whole row.
            skrypt.AchievementUnrearned = Kanwa.Obraz(Kanwa.Pelny("Zaslona", wiersz), new Color(0, 0, 0, 0.5f));
            return wiersz.gameObject;
        }

        static Scrollbar Pasek(RectTransform okno, float x, float y, float wys)
        {
            // The bar is 20 units wide; callers give x so it sits just right of the content, e.g.
            // list at 240 plus 780 wide ends at 1020, bar at 1030.
            RectTransform r = Kanwa.Panel("Pasek", okno, x, y, 20, wys);
            Scrollbar pasek = r.gameObject.AddComponent<Scrollbar>();
            pasek.targetGraphic = Kanwa.Obraz(r, new Color(0.3f, 0.3f, 0.3f), true);
            return pasek;
        }

        static GameObject OknoStatystyk()
        {
            List<GUISimpleText> teksty = new List<GUISimpleText>();
            RectTransform okno = Kanwa_("GUI_Statystyki", "g_new_game_statystyki", teksty);
            LevelGUIOknoStatAchiecements skrypt = okno.gameObject.AddComponent<LevelGUIOknoStatAchiecements>();
            skrypt.MainObject = okno.gameObject;
            // Four 300-wide columns at x 20, 330, 640 and 950 leave 10-unit gaps; the last ends at
            // 1250, where the scroll bar starts.
            skrypt.Czasy = Sekcja("Czasy", okno, 20);
            skrypt.Smierci = Sekcja("Smierci", okno, 330);
            skrypt.Bestie = Sekcja("Bestie", okno, 640);
            skrypt.Inne = Sekcja("Inne", okno, 950);
            skrypt.PasekPrzewijania = Pasek(okno, 1250, 140, 460);
            Kanwa.Klucz(teksty, Kanwa.Przycisk("Wstecz", okno, 540, 40, 200, 50, "", skrypt.Event_OnOptionBackClick), "m_wstecz");
            okno.gameObject.SetActive(false);
            return okno.parent.gameObject;
        }

        /// <summary>Kolumna statystyk: napisy i wartosci wiersz w wiersz.</summary>
        static LevelGUIOknoStatystykCue Sekcja(string nazwa, RectTransform okno, float x)
        {
            // Every column starts at y 140 and is 460 high, matching the scroll bar's 140 and 460.
            RectTransform r = Kanwa.Panel(nazwa, okno, x, 140, 300, 460);
            LevelGUIOknoStatystykCue sekcja = r.gameObject.AddComponent<LevelGUIOknoStatystykCue>();
            // Labels take the left 210 units and values the right 90, together filling the
            // 300-wide column.
            sekcja.Opis = Kanwa.Napis("Opis", r, 0, 0, 210, 460, "", 15);
            sekcja.Opis.alignment = TextAnchor.UpperLeft;
            sekcja.Wartosci = Kanwa.Napis("Wartosci", r, 210, 0, 90, 460, "", 15);
            // Left-aligned labels and right-aligned values with the same font size and top
            // alignment keep each label on the same line as its value.
            sekcja.Wartosci.alignment = TextAnchor.UpperRight;
            return sekcja;
        }
    }
}

/*
 * Builds the level scene's interface from code: a separate LevelGUI object for floating text cues,
 * and a canvas carrying LevelNewGUIControler, whose fields Zbuduj fills with the HUD scripts,
 * windows and tooltips built by the helpers below. Every text that needs a translation key is
 * added through Kanwa.Klucz to one shared list, which goes to GUITextSeter only after all builders
 * have run. Each window, tooltip and the boss bar is switched off once built, so nothing but the
 * HUD shows at start. ZdarzenieAnimacji sends a named message to its object's scripts a fixed
 * unscaled time after each activation; the death window uses it to learn when its appearance has
 * finished.
 */
using System.Collections.Generic;
using GameGUI;
using LevelGui;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Start
{
    /// <summary>
    /// GUI poziomu: LevelGUI (latajace teksty) i kanwa z LevelNewGUIControler - pasek speli (zycie, energia, XP, pociski,
    /// mikstura, ksiega, skil pasywny), pasek walut z bufami i petami, plecak, przyciski okien, ostrzezenie o niskim zyciu,
    /// okna (mapa, talenty, statystyki, menu Escape z opcjami, smierc gracza; sklepy, quest, hazard, kolejny poziom
    /// dla kolejnych etapow), dymki i sciemniacz. Okna i dymki sa nieaktywne, otwiera je kontroler.
    /// </summary>
    public static class ScenaPoziomuGui
    {
        /// <summary>Napisy statystyk w oknie talentow wg statystyki gracza, ktora podnosi punkt.</summary>
        static readonly Dictionary<EStatystykaGraczaTyp, string> NapisyStatystyk = new Dictionary<EStatystykaGraczaTyp, string>
        {
            { EStatystykaGraczaTyp.Zycie, "g_stats_level_hp" },
            { EStatystykaGraczaTyp.Energia, "g_stats_level_mana" },
            { EStatystykaGraczaTyp.Szybkosc, "g_stats_level_szybkosc" },
            { EStatystykaGraczaTyp.ObrazeniaPociskMaly, "g_stats_level_obrazeniapociskmaly" },
            { EStatystykaGraczaTyp.ObrazeniaPociskDuzy, "g_stats_level_obrazeniapociskduzy" },
            { EStatystykaGraczaTyp.SzansaNaKrytyczne, "g_stats_level_crit_chance" },
            { EStatystykaGraczaTyp.RegeneracjaEnergi, "g_stats_level_regeneracjaenergi" },
            { EStatystykaGraczaTyp.Pancerz, "g_stats_level_armor" },
        };

        /// <summary>
        /// Background of every Okno panel: a very dark blue-grey at 95 % opacity, so the world
        /// behind shows only faintly.
        /// </summary>
        static readonly Color Tlo = new Color(0.08f, 0.08f, 0.1f, 0.95f);

        public static void Zbuduj()
        {
            // The text cue prefabs live on their own LevelGUI object, not on the canvas built
            // below.
            LevelGUI stareGui = Definicje.Obiekt("LevelGUI", null, typeof(LevelGUI)).GetComponent<LevelGUI>();
            stareGui.TextCue = Resources.Load<GameObject>("Poziom/TextCue");
            stareGui.TextCueKrytyczny = Resources.Load<GameObject>("Poziom/TextCueKrytyczny");

            GameObject kanwa = Kanwa.Nowa("GUI_Poziomu");
            // Each builder appends its text and key pairs to this single list, so it must be the
            // same instance through the whole build.
            List<GUISimpleText> teksty = new List<GUISimpleText>();
            // The controller has to exist before the buttons below, because their callbacks are
            // method groups bound to this instance, and a delegate cannot be made from a null
            // target.
            LevelNewGUIControler gui = kanwa.AddComponent<LevelNewGUIControler>();

            PasekSpeli(kanwa.transform);
            PasekWalut(kanwa.transform);
            Plecak(kanwa.transform);
            // Labels start empty and get their text from the key. The three buttons stack 45 px
            // apart on the right edge, at y 670, 625 and 580.
            Kanwa.Klucz(teksty, Kanwa.Przycisk("Mapa", kanwa.transform, 1080, 670, 190, 40, "", gui.Event_OnMapButtonClick), "g_hud_mapa");
            Kanwa.Klucz(teksty, Kanwa.Przycisk("Talenty", kanwa.transform, 1080, 625, 190, 40, "", gui.Event_OnTalentsButtonClick), "g_hud_talenty");
            Kanwa.Klucz(teksty, Kanwa.Przycisk("Statystyki", kanwa.transform, 1080, 580, 190, 40, "", gui.Event_OnStatystykiButtonClick), "g_hud_statystyki");
            NiskieZycie(kanwa.transform);

            // Windows are built after the HUD, so as later children of the canvas they draw over
            // it when opened.
            gui.MapWindow = Mapa(kanwa.transform, teksty);
            gui.OknoTalentow = Talenty(kanwa.transform, teksty);
            gui.OknoStatystyk = Statystyki(kanwa.transform, teksty);
            gui.PasekZyciaBosa = PasekBosa(kanwa.transform);
            // These windows get only an empty panel and their script, and all share the 700x500
            // rect of the map window.
            gui.OknoSklepu = Puste<LevelGUISklep>(kanwa.transform, "OknoSklepu");
            gui.SklepNpc = Puste<LevelGUISklepGry>(kanwa.transform, "SklepNpc");
            gui.OknoQuestu = Puste<LevelGUIQuestWindow>(kanwa.transform, "OknoQuestu");
            gui.OknoWymianyWalut = Puste<LevelGuiOknoWymianyWalut>(kanwa.transform, "OknoWymianyWalut");
            gui.OknoHazardu = Puste<LevelGUIOknoHazardu>(kanwa.transform, "OknoHazardu");
            gui.OknoKolejnegoPoziomu = Puste<LevelNewGUIOknoKolejnyPoziom>(kanwa.transform, "OknoKolejnegoPoziomu");
            gui.TooltipItemu = Puste<LevelGUITooltipItemuNajechanego>(kanwa.transform, "TooltipItemu");
            gui.TooltipItemuPodniesionego = ItemPodniesiony(kanwa.transform);
            gui.TooltipNowyPoziom = NowyPoziom(kanwa.transform, teksty);
            gui.TooltipAchievementuNauczonego = Achievement(kanwa.transform);
            gui.OknoPlayerDie = Smierc(kanwa.transform, teksty);

            // Escape must come before OknoOpcji, because it is what sets gui.EscapeWindowMenu,
            // which the options window is then given.
            Escape(kanwa.transform, gui, teksty);
            ScenaMenu.OknoOpcji(kanwa, gui.EscapeWindowMenu, teksty);
            gui.Sciemniacz = SceneStartowe.Sciemniacz(kanwa.transform);
            // Added last, once every key is already in teksty.
            kanwa.AddComponent<GUITextSeter>().Texty = teksty;
        }

        // ---------------------------------------------------------------- pomocnicy

        /// <summary>Obraz bez lapania klikniec (ikona, tlo paska).</summary>
        static Image Obrazek(string nazwa, Transform rodzic, float x, float y, float szer, float wys, string sprite = null)
        {
            // With no sprite path the Image stays a plain white rectangle until something assigns
            // a sprite.
            Image obraz = Kanwa.Obraz(Kanwa.Panel(nazwa, rodzic, x, y, szer, wys), Color.white);
            if (sprite != null)
            {
                obraz.sprite = Definicje.Sprite(sprite);
            }
            return obraz;
        }

        /// <summary>Pasek wartosci (suwak tylko do pokazywania: nie lapie klikniec).</summary>
        static Slider Pasek(string nazwa, Transform rodzic, float x, float y, float szer, float wys)
        {
            RectTransform r = Kanwa.Panel(nazwa, rodzic, x, y, szer, wys);
            // The dark red colour goes on the slider's own rect and acts as the empty part of the
            // bar.
            Kanwa.Obraz(r, new Color(0.3f, 0.1f, 0.1f));
            Slider pasek = r.gameObject.AddComponent<Slider>();
            // Not interactable, so the player cannot drag a value bar.
            pasek.interactable = false;
            return pasek;
        }

        static Text Napis(string nazwa, Transform rodzic, float x, float y, float szer, float wys, int rozmiar = 18, TextAnchor wyrownanie = TextAnchor.MiddleLeft)
        {
            // Text starts empty; a translation key or the owning script fills it later.
            Text napis = Kanwa.Napis(nazwa, rodzic, x, y, szer, wys, "", rozmiar);
            napis.alignment = wyrownanie;
            return napis;
        }

        /// <summary>Okno na srodku ekranu (nieaktywne po zbudowaniu sceny), z tlem, ktore zaslania swiat przed kliknieciami.</summary>
        static RectTransform Okno(string nazwa, Transform rodzic, float x, float y, float szer, float wys)
        {
            RectTransform okno = Kanwa.Panel(nazwa, rodzic, x, y, szer, wys);
            // The third argument lets the background catch clicks, so clicks inside an open window
            // do not reach the game behind it.
            Kanwa.Obraz(okno, Tlo, true);
            return okno;
        }

        static Text Tytul(RectTransform okno, List<GUISimpleText> teksty, string klucz)
        {
            // The title sits 50 px below the window's top and spans its full width. For a 560 px
            // tall window it covers y 510 to 550.
            Text tytul = Napis("Tytul", okno, 0, okno.sizeDelta.y - 50, okno.sizeDelta.x, 40, 30, TextAnchor.MiddleCenter);
            Kanwa.Klucz(teksty, tytul, klucz);
            return tytul;
        }

        static Button Przycisk(string nazwa, Transform rodzic, float x, float y, float szer, float wys, List<GUISimpleText> teksty, string klucz, UnityAction akcja)
        {
            Button przycisk = Kanwa.Przycisk(nazwa, rodzic, x, y, szer, wys, "", akcja);
            Kanwa.Klucz(teksty, przycisk, klucz);
            return przycisk;
        }

        /// <summary>Okno innego etapu gry (sklep, quest...): sam skrypt na nieaktywnym obiekcie, pola ustawia jego etap.</summary>
        static T Puste<T>(Transform rodzic, string nazwa) where T : Component
        {
            // On a 1280x720 layout this rect is centred: (1280 - 700) / 2 = 290 and (720 - 500) /
            // 2 = 110.
            RectTransform okno = Okno(nazwa, rodzic, 290, 110, 700, 500);
            // The object is deactivated before the script is added, so Unity delays that script's
            // Awake until the window is first opened.
            okno.gameObject.SetActive(false);
            return okno.gameObject.AddComponent<T>();
        }

        // ---------------------------------------------------------------- HUD

        static void PasekSpeli(Transform kanwa)
        {
            // Bottom-left bar. The HP and energy texts lie exactly over their sliders, so each
            // value reads on top of its bar.
            RectTransform pasek = Kanwa.Panel("PasekSpeli", kanwa, 10, 10, 620, 115);
            LevelGUIPasekSpeli skrypt = pasek.gameObject.AddComponent<LevelGUIPasekSpeli>();
            skrypt.SliderHP = Pasek("PasekZycia", pasek, 10, 82, 260, 24);
            skrypt.HpValue = Napis("Zycie", pasek, 10, 82, 260, 24, 16, TextAnchor.MiddleCenter);
            skrypt.SliderMana = Pasek("PasekEnergii", pasek, 10, 52, 260, 24);
            skrypt.ManaValue = Napis("Energia", pasek, 10, 52, 260, 24, 16, TextAnchor.MiddleCenter);
            // The XP bar is half as tall (12 px) and sits just under the energy bar.
            skrypt.SliderXP = Pasek("PasekXP", pasek, 10, 34, 260, 12);

            // The slot icons are 56 px wide and 66 px apart: x 290, 356, 422, 488, 554, with the
            // last ending at 610 inside the 620 px bar.
            skrypt.MalyPociskImage = Obrazek("MalyPocisk", pasek, 290, 40, 56, 56);
            skrypt.DuzyPociskImage = Obrazek("DuzyPocisk", pasek, 356, 40, 56, 56);
            // Cooldown bars share the x and bottom edge of their icon and are only 8 px tall, so
            // they cover the icon's bottom strip.
            skrypt.DuzyPociskSliderCD = Pasek("DuzyPocisk_CD", pasek, 356, 40, 56, 8);
            skrypt.PotionImage = Obrazek("Mikstura", pasek, 422, 40, 56, 56);
            // Key hints fill the 26 px under the icon row, from y 10 to 36, just below the icons
            // that begin at y 40.
            skrypt.ControlPotion = Napis("Mikstura_Klawisz", pasek, 422, 10, 56, 26, 16, TextAnchor.MiddleCenter);
            skrypt.KsiazkaImage = Obrazek("Ksiega", pasek, 488, 40, 56, 56);
            skrypt.KsiazkaSliderCD = Pasek("Ksiega_CD", pasek, 488, 40, 56, 8);
            skrypt.ControlBook = Napis("Ksiega_Klawisz", pasek, 488, 10, 56, 26, 16, TextAnchor.MiddleCenter);
            skrypt.SkilPasywny = Obrazek("SkilPasywny", pasek, 554, 40, 56, 56);
        }

        static void PasekWalut(Transform kanwa)
        {
            // Top-left bar. Each currency is a fixed 28 px icon with its count text starting 32 px
            // to the right.
            RectTransform pasek = Kanwa.Panel("PasekWalut", kanwa, 10, 580, 520, 130);
            LevelGUIPasekWalut skrypt = pasek.gameObject.AddComponent<LevelGUIPasekWalut>();
            Obrazek("Klucze_Ikona", pasek, 0, 95, 28, 28, "GUI/Klucz");
            skrypt.KluczeText = Napis("Klucze", pasek, 32, 95, 60, 28);
            Obrazek("Zloto_Ikona", pasek, 100, 95, 28, 28, "GUI/Zloto");
            skrypt.ZlotoText = Napis("Zloto", pasek, 132, 95, 80, 28);
            Obrazek("BossWaluta_Ikona", pasek, 220, 95, 28, 28, "GUI/BossWaluta");
            skrypt.BossWalutaText = Napis("BossWaluta", pasek, 252, 95, 80, 28);
            // The script takes the rows as GameObjects, hence .gameObject. The buff row has 12
            // slots of 34 px and the pet row 15 slots of 26 px.
            skrypt.PasekBufow = Sloty("PasekBufow", pasek, 0, 55, 12, 34).gameObject;
            skrypt.PasekPetow = Sloty("PasekPetow", pasek, 0, 20, 15, 26).gameObject;
        }

        /// <summary>Rzad ikon b_0..b_(n-1) (bufy, pety); puste ikony skrypt robi przezroczyste.</summary>
        static RectTransform Sloty(string nazwa, Transform rodzic, float x, float y, int ilosc, float bok)
        {
            // The row is exactly ilosc * bok wide, e.g. 12 * 34 = 408 px. Each icon is bok - 2 px,
            // which leaves a 2 px gap between neighbours.
            RectTransform rzad = Kanwa.Panel(nazwa, rodzic, x, y, ilosc * bok, bok);
            for (int i = 0; i < ilosc; i++)
            {
                Obrazek("b_" + i, rzad, i * bok, 0, bok - 2, bok - 2);
            }
            return rzad;
        }

        static void Plecak(Transform kanwa)
        {
            // Bottom-right block. The four equipment icons are 50 px and step 55 px along its top.
            RectTransform plecak = Kanwa.Panel("Plecak", kanwa, 950, 10, 320, 200);
            LevelGUIPlecak skrypt = plecak.gameObject.AddComponent<LevelGUIPlecak>();
            skrypt.Glowa = Obrazek("Glowa", plecak, 0, 145, 50, 50);
            skrypt.Zbroja = Obrazek("Zbroja", plecak, 55, 145, 50, 50);
            skrypt.Plaszcz = Obrazek("Plaszcz", plecak, 110, 145, 50, 50);
            skrypt.Buty = Obrazek("Buty", plecak, 165, 145, 50, 50);
            skrypt.SlotyPlecaka = Kanwa.Panel("SlotyPlecaka", plecak, 0, 0, 320, 140);
            // One row of six 40 px slots at a 42 px step, 6 * 42 = 252 px, which matches the row's
            // width.
            RectTransform wiersz = Kanwa.Panel("Grupa_0", skrypt.SlotyPlecaka, 0, 95, 252, 40);
            for (int i = 0; i < 6; i++)
            {
                Obrazek("Slot_" + i, wiersz, i * 42, 0, 40, 40);
            }
            skrypt.PlecakWiersz = wiersz.gameObject;
        }

        /// <summary>Czerwona poswiata na caly ekran przy zyciu ponizej 20 %.</summary>
        static void NiskieZycie(Transform kanwa)
        {
            RectTransform obiekt = Kanwa.Pelny("NiskieZycie", kanwa);
            LevelGUIPlayerLowHP skrypt = obiekt.gameObject.AddComponent<LevelGUIPlayerLowHP>();
            // The glow covers the whole screen but starts fully transparent (alpha 0), so it shows
            // only when its script raises the alpha.
            skrypt.Poswiata = Kanwa.Obraz(Kanwa.Pelny("Poswiata", obiekt), new Color(1, 0, 0, 0));
            skrypt.Dzwiek = Resources.Load<AudioClip>("Dzwieki/bicie_serca");
        }

        // ---------------------------------------------------------------- okna

        static GUILevelMap Mapa(Transform kanwa, List<GUISimpleText> teksty)
        {
            // Same centred 700x500 rect as the other windows.
            RectTransform okno = Okno("OknoMapy", kanwa, 290, 110, 700, 500);
            Tytul(okno, teksty, "m_mapa");
            GUILevelMap mapa = okno.gameObject.AddComponent<GUILevelMap>();
            mapa.PanelMapy = okno.gameObject;
            // Partly discovered rooms are greyer and half transparent; special rooms use a violet
            // tint at the same two levels.
            mapa.Odkryta = new Color(0.85f, 0.85f, 0.85f, 1);
            mapa.CzesciowoOdkryta = new Color(0.5f, 0.5f, 0.5f, 0.5f);
            mapa.Special_Odkryta = new Color(0.8f, 0.7f, 1, 1);
            mapa.Special_CzesciowoOdkryta = new Color(0.5f, 0.4f, 0.6f, 0.5f);
            // The three clip areas and the player layer share one 420x420 square, centred
            // horizontally ((700 - 420) / 2 = 140). The ones created later, ending with the player
            // icon, draw on top.
            mapa.MapClipArea = Kanwa.Panel("ObszarMapy", okno, 140, 25, 420, 420);
            mapa.ItemsClipArea = Kanwa.Panel("IkonyItemow", okno, 140, 25, 420, 420);
            mapa.QuestClipArea = Kanwa.Panel("IkonyQuestow", okno, 140, 25, 420, 420);
            mapa.ObrazekMapy = PrefabyPoziomu.ObrazekMapy("PokojMapy", new Vector2(10, 10));
            mapa.IkonaItemu = PrefabyPoziomu.ObrazekMapy("IkonaItemu", new Vector2(12, 12));
            mapa.IkonaQuesta = PrefabyPoziomu.ObrazekMapy("IkonaQuesta", new Vector2(16, 16));
            RectTransform gracz = Kanwa.Panel("GraczNaMapie", okno, 140, 25, 420, 420);
            // Only the player marker is instantiated here. Room, item and quest images stay as
            // prefabs handed to the map script.
            GameObject ikona = Object.Instantiate(PrefabyPoziomu.ObrazekMapy("IkonaGracza", new Vector2(14, 14)), gracz);
            ikona.name = "IkonaGracza";
            mapa.IkonaGracza = (RectTransform)ikona.transform;
            mapa.IkonaGraczaImage = ikona.GetComponent<Image>();
            okno.gameObject.SetActive(false);
            return mapa;
        }

        static LevelGUITalents Talenty(Transform kanwa, List<GUISimpleText> teksty)
        {
            // Centred 900x560 window: (1280 - 900) / 2 = 190 and (720 - 560) / 2 = 80.
            RectTransform okno = Okno("OknoTalentow", kanwa, 190, 80, 900, 560);
            Tytul(okno, teksty, "m_talenty");
            LevelGUITalents skrypt = okno.gameObject.AddComponent<LevelGUITalents>();
            skrypt.PoziomLabel = Napis("Poziom", okno, 20, 465, 380, 30, 22);
            skrypt.PunktyStatystyk = Napis("PunktyStatystyk", okno, 20, 430, 380, 30);

            // The talents asset is read only for its stat and talent lists. If it is not found,
            // both loops are skipped and the script gets empty arrays instead of nulls.
            TalentsMenager wzor = Resources.Load<TalentsMenager>("Globalne/TalentsMenager");
            List<LevelGUIStatystykaLabel> etykiety = new List<LevelGUIStatystykaLabel>();
            List<Button> plusy = new List<Button>();
            List<LevelGUITalentOpis> opisy = new List<LevelGUITalentOpis>();
            if (wzor != null)
            {
                for (int i = 0; i < wzor.Statystyki.Count; i++)
                {
                    TalentStatystyka stat = wzor.Statystyki[i];
                    string klucz = stat.Klucz;
                    // Stat rows step 40 px downward: row 0 at y 385, row 1 at 345, row 2 at 305.
                    float y = 385 - i * 40;
                    string napis;
                    // The label key comes from NapisyStatystyk by stat type. Stats whose type is
                    // not listed there show their own Klucz as the key.
                    if (!NapisyStatystyk.TryGetValue(stat.RodzajStatystyki.Typ, out napis))
                    {
                        napis = klucz;
                    }
                    Kanwa.Klucz(teksty, Napis("Napis_" + klucz, okno, 20, y, 220, 34), napis);
                    etykiety.Add(new LevelGUIStatystykaLabel { Klucz = klucz, Etykieta = Napis("Wartosc_" + klucz, okno, 250, y, 80, 34) });
                    // klucz is a new local in each iteration, so each "+" button's lambda sends
                    // its own stat key rather than the last one.
                    plusy.Add(Kanwa.Przycisk("Plus_" + klucz, okno, 340, y, 40, 34, "+", () => skrypt.Event_OnStatystykaButtonClick(klucz)));
                }
                for (int i = 0; i < wzor.Talenty.Count; i++)
                {
                    string klucz = wzor.Talenty[i].Klucz;
                    // Talents fill a three-column grid, 155 px by 50 px. For example i = 4 gives
                    // column 1 and row 1, so x = 575 and y = 410.
                    float x = 420 + (i % 3) * 155, y = 460 - (i / 3) * 50;
                    // The highlight is 3 px larger than the button on each side. It is created
                    // first, so the button draws over it and only its border shows.
                    Image poswiata = Kanwa.Obraz(Kanwa.Panel("Poswiata_" + klucz, okno, x - 3, y - 3, 156, 50), new Color(1, 1, 0.5f, 0.8f));
                    Button przycisk = Przycisk("Talent_" + klucz, okno, x, y, 150, 44, teksty, wzor.Talenty[i].Tytol, () => skrypt.Event_OnTalentButtonClick(klucz));
                    opisy.Add(new LevelGUITalentOpis { Klucz = klucz, Poswiata = poswiata, Przycisk = przycisk });
                }
            }
            // The arrays keep the order of the asset's lists, one entry per stat or talent.
            skrypt.LabeleStatystyk = etykiety.ToArray();
            skrypt.PrzyciskiStatystyk = plusy.ToArray();
            skrypt.Talenty = opisy.ToArray();

            // The reset button and its price share one parent object, so the script can show or
            // hide them together through ResetStatisticButton.
            RectTransform reset = Kanwa.Panel("ResetStatystyk", okno, 20, 60, 380, 40);
            skrypt.ResetStatisticButton = reset.gameObject;
            skrypt.ButResetStatystyk = Przycisk("Reset", reset, 0, 0, 200, 40, teksty, "g_talent_reset", skrypt.Event_OnStatisticResetButtonClick);
            skrypt.CenaResetuStatystyk = Napis("CenaResetu", reset, 210, 0, 120, 40);

            skrypt.TalentyKoszt = Napis("KosztTalentu", okno, 420, 60, 230, 30);
            skrypt.TalentyPoints = Napis("PunktyTalentow", okno, 660, 60, 230, 30);
            // Talent description box. It holds the icon, name, description, the learn button and
            // the unlearn group.
            RectTransform dymek = Kanwa.Panel("OpisTalentu", okno, 420, 100, 460, 150);
            Kanwa.Obraz(dymek, new Color(0.15f, 0.15f, 0.2f));
            skrypt.Toltip = dymek.gameObject;
            skrypt.TooltioIcon = Obrazek("Ikona", dymek, 10, 80, 60, 60);
            skrypt.TooltipTytol = Napis("Nazwa", dymek, 80, 110, 370, 30, 20);
            skrypt.TooltioOpis = Napis("Opis", dymek, 80, 60, 370, 50, 16);
            skrypt.LearnButton = Przycisk("Naucz", dymek, 10, 10, 150, 40, teksty, "g_talent_naucz", skrypt.Event_OnButtonLearnClick);
            // The unlearn button and its price are grouped the same way as reset, under
            // OduczenieTalentuGrup.
            RectTransform oduczenie = Kanwa.Panel("Oduczenie", dymek, 170, 10, 280, 40);
            skrypt.OduczenieTalentuGrup = oduczenie.gameObject;
            skrypt.ButtonOduczeniatalentu = Przycisk("Oducz", oduczenie, 0, 0, 150, 40, teksty, "g_talent_oducz", skrypt.Event_OnButtonUnLearnClick);
            skrypt.OduczenieTalentuGrup_PriceLabel = Napis("CenaOduczenia", oduczenie, 160, 0, 110, 40);
            okno.gameObject.SetActive(false);
            return skrypt;
        }

        static LevelGUIOknoStatystyk Statystyki(Transform kanwa, List<GUISimpleText> teksty)
        {
            // Centred 800x560 window. Four sections in two columns, plus a 20 px scrollbar along
            // the right edge.
            RectTransform okno = Okno("OknoStatystyk", kanwa, 240, 80, 800, 560);
            Tytul(okno, teksty, "m_statystyki");
            LevelGUIOknoStatystyk skrypt = okno.gameObject.AddComponent<LevelGUIOknoStatystyk>();
            skrypt.Podstawowe = Sekcja("Podstawowe", okno, 20, 330, 360, 140);
            skrypt.Atak = Sekcja("Atak", okno, 400, 250, 360, 220);
            skrypt.Obrona = Sekcja("Obrona", okno, 20, 170, 360, 120);
            skrypt.Dodatkowe = Sekcja("Dodatkowe", okno, 400, 120, 360, 100);
            RectTransform suwak = Kanwa.Panel("Przewijanie", okno, 770, 20, 20, 450);
            skrypt.Scroll = suwak.gameObject.AddComponent<Scrollbar>();
            okno.gameObject.SetActive(false);
            return skrypt;
        }

        static LevelGUIOknoStatystykCue Sekcja(string nazwa, Transform okno, float x, float y, float szer, float wys)
        {
            RectTransform sekcja = Kanwa.Panel(nazwa, okno, x, y, szer, wys);
            LevelGUIOknoStatystykCue skrypt = sekcja.gameObject.AddComponent<LevelGUIOknoStatystykCue>();
            // Left part of the section for descriptions, width szer - 100. The last 100 px hold
            // right-aligned values, so each value ends on the section edge.
            skrypt.Opis = Napis("Opis", sekcja, 0, 0, szer - 100, wys, 16, TextAnchor.UpperLeft);
            skrypt.Wartosci = Napis("Wartosci", sekcja, szer - 100, 0, 100, wys, 16, TextAnchor.UpperRight);
            return skrypt;
        }

        /// <summary>Menu Escape: powrot do gry, opcje, achievementy, statystyki, nowa gra, menu glowne.</summary>
        static void Escape(Transform kanwa, LevelNewGUIControler gui, List<GUISimpleText> teksty)
        {
            // Full-screen layer dimmed to 60 % black that catches clicks. The menu panel sits on
            // it, 300 px wide and centred horizontally ((1280 - 300) / 2 = 490).
            RectTransform okno = Kanwa.Pelny("OknoEscape", kanwa);
            Kanwa.Obraz(okno, new Color(0, 0, 0, 0.6f), true);
            RectTransform menu = Okno("MenuEscape", okno, 490, 140, 300, 420);
            // The six buttons are 44 px tall and 55 px apart, from y 350 down to 75.
            Przycisk("Wznow", menu, 20, 350, 260, 44, teksty, "g_esc_wznow", gui.Event_OnEscapeButtonClick);
            Przycisk("Opcje", menu, 20, 295, 260, 44, teksty, "m_opcje", gui.Event_OnOptionsButtonClick);
            Przycisk("Osiagniecia", menu, 20, 240, 260, 44, teksty, "g_new_game_osiagniecia", gui.Event_OnAchievementsButtonClick);
            Przycisk("StatystykiGry", menu, 20, 185, 260, 44, teksty, "g_new_game_statystyki", gui.Event_OnOknoStatystykAchieButtonClick);
            Przycisk("NowaGra", menu, 20, 130, 260, 44, teksty, "m_nowa_gra", gui.Event_OnNowaGraButtonClick);
            Przycisk("Menu", menu, 20, 75, 260, 44, teksty, "g_esc_menu", gui.Event_OnMenuButtonClick);
            // EscapeWindow is the whole dimmed layer and EscapeWindowMenu only its inner panel,
            // which Zbuduj then passes to the options window.
            gui.EscapeWindow = okno.gameObject;
            gui.EscapeWindowMenu = menu.gameObject;
            okno.gameObject.SetActive(false);
        }

        /// <summary>Okno smierci gracza: napis, pulsujaca poswiata; przyciski dzialaja po koncu animacji pojawienia.</summary>
        static LevelGUIPlayerDie Smierc(Transform kanwa, List<GUISimpleText> teksty)
        {
            RectTransform okno = Kanwa.Pelny("OknoSmierci", kanwa);
            LevelGUIPlayerDie skrypt = okno.gameObject.AddComponent<LevelGUIPlayerDie>();
            // Full-screen dark red glow, transparent at first, that also catches clicks on the
            // game behind.
            skrypt.Poswiata = Kanwa.Obraz(Kanwa.Pelny("Poswiata", okno), new Color(0.6f, 0, 0, 0), true);
            skrypt.NapisDie = Napis("NapisSmierci", okno, 340, 400, 600, 80, 48, TextAnchor.MiddleCenter);
            Kanwa.Klucz(teksty, skrypt.NapisDie, "g_smierc_napis");
            skrypt.ButtonNowaGra = Przycisk("NowaGra", okno, 430, 250, 200, 50, teksty, "m_nowa_gra", skrypt.Event_OnNowaGraButtonClick);
            skrypt.ButtonMenu = Przycisk("Menu", okno, 650, 250, 200, 50, teksty, "g_esc_menu", skrypt.Event_OnMenuButtonClick);
            ZdarzenieAnimacji koniec = okno.gameObject.AddComponent<ZdarzenieAnimacji>();
            // PojawienieButtonMenu is copied now as a float, so changing that field later does not
            // change when the message fires.
            koniec.Czas = skrypt.PojawienieButtonMenu;
            // SendMessage delivers this name to every script on the window's object, including
            // LevelGUIPlayerDie.
            koniec.Wiadomosc = "KoniecAnimacji";
            okno.gameObject.SetActive(false);
            return skrypt;
        }

        static LevelGUIBossHpBar PasekBosa(Transform kanwa)
        {
            // Top-centre bar: (1280 - 500) / 2 = 390, with the boss name above the 24 px HP
            // slider.
            RectTransform pasek = Kanwa.Panel("PasekZyciaBosa", kanwa, 390, 650, 500, 60);
            LevelGUIBossHpBar skrypt = pasek.gameObject.AddComponent<LevelGUIBossHpBar>();
            skrypt.Nazwa = Napis("Nazwa", pasek, 0, 30, 500, 30, 20, TextAnchor.MiddleCenter);
            skrypt.PasekHp = Pasek("HPBar", pasek, 0, 0, 500, 24);
            pasek.gameObject.SetActive(false);
            return skrypt;
        }

        static LevelNewGUITooltipItemu ItemPodniesiony(Transform kanwa)
        {
            // Item pickup tooltip, 400x110, centred horizontally ((1280 - 400) / 2 = 440).
            RectTransform dymek = Okno("TooltipItemuPodniesionego", kanwa, 440, 470, 400, 110);
            dymek.gameObject.AddComponent<Animator>();
            LevelNewGUITooltipItemu skrypt = dymek.gameObject.AddComponent<LevelNewGUITooltipItemu>();
            skrypt.Ikona = Obrazek("Ikona", dymek, 10, 25, 60, 60);
            skrypt.ZdobytyItem = Napis("ZdobytyItem", dymek, 80, 80, 310, 24, 14);
            skrypt.Tytol = Napis("Nazwa", dymek, 80, 50, 310, 30, 20);
            skrypt.Opis = Napis("Opis", dymek, 80, 5, 310, 45, 14);
            dymek.gameObject.SetActive(false);
            return skrypt;
        }

        static LevelGUITooltipNewPoziom NowyPoziom(Transform kanwa, List<GUISimpleText> teksty)
        {
            // Level-up notice, 300x60. Its only text is keyed, so its script has no text field to
            // fill.
            RectTransform dymek = Okno("TooltipNowyPoziom", kanwa, 490, 500, 300, 60);
            dymek.gameObject.AddComponent<Animator>();
            Kanwa.Klucz(teksty, Napis("Napis", dymek, 0, 0, 300, 60, 26, TextAnchor.MiddleCenter), "g_nowy_poziom");
            LevelGUITooltipNewPoziom skrypt = dymek.gameObject.AddComponent<LevelGUITooltipNewPoziom>();
            dymek.gameObject.SetActive(false);
            return skrypt;
        }

        static LevelGUIAchievementNauczony Achievement(Transform kanwa)
        {
            // Achievement notice. It has the same layout as the item tooltip but near the bottom
            // of the screen, with a default icon for achievements that have none.
            RectTransform dymek = Okno("TooltipAchievementu", kanwa, 440, 20, 400, 110);
            dymek.gameObject.AddComponent<Animator>();
            LevelGUIAchievementNauczony skrypt = dymek.gameObject.AddComponent<LevelGUIAchievementNauczony>();
            skrypt.Ikona = Obrazek("Ikona", dymek, 10, 25, 60, 60);
            skrypt.DomyslnaIkona = Definicje.Sprite("Achievementy/Domyslna");
            skrypt.Naglowek = Napis("Naglowek", dymek, 80, 80, 310, 24, 14);
            skrypt.Tytol = Napis("Tytul", dymek, 80, 50, 310, 30, 20);
            skrypt.Opis = Napis("Opis", dymek, 80, 5, 310, 45, 14);
            dymek.gameObject.SetActive(false);
            return skrypt;
        }
    }

    /// <summary>
    /// Zdarzenie animacji okna (Animation Event klipu pojawienia): po Czas sekundach od wlaczenia obiektu wysyla
    /// Wiadomosc do jego skryptow, raz na kazde wlaczenie. Czas realny - animacje GUI ida tez w pauzie.
    /// </summary>
    public class ZdarzenieAnimacji : MonoBehaviour
    {
        /// <summary>
        /// Seconds to wait after each activation before sending Wiadomosc.
        /// </summary>
        public float Czas = 1;
        public string Wiadomosc = string.Empty;
        float Uplynelo;
        bool Wyslane;

        void OnEnable()
        {
            // Resetting here makes every new activation restart the count and allow one new send.
            Uplynelo = 0;
            Wyslane = false;
        }

        void Update()
        {
            if (Wyslane)
            {
                return;
            }
            // Unscaled time keeps the count running while Time.timeScale is 0, for example in
            // pause.
            Uplynelo += Time.unscaledDeltaTime;
            // The send happens on the first frame the sum reaches Czas. With Czas 1.5 and 0.4 s
            // frames, it fires on the fourth frame, at 1.6 s.
            if (Uplynelo >= Czas)
            {
                // The flag is set before the send, so even if the message handler takes long, a
                // later frame cannot fire a second time.
                Wyslane = true;
                SendMessage(Wiadomosc, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}

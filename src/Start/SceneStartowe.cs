/*
 * Builds each non-gameplay scene from code. Every public scene method first records the scene kind
 * in GameSettings.RodzajSceny, then creates a tagged main camera with Kamera, then assembles its
 * own objects. EkranStartowy shows the logo and names Intro as the next scene. Intro wires a video
 * player, a subtitle label and an animator. Credits and Outro each build a canvas text whose
 * content comes from a text key through Teksty. Credits also gets a hidden fade screen from
 * Sciemniacz.
 */
using System.Collections.Generic;
using GameGUI;
using LevelGui;
using UnityEngine;
using UnityEngine.UI;

namespace Start
{
    /// <summary>Sceny startowe gry: ekran z logo, intro, autorzy i zakonczenie (menu w ScenaMenu).</summary>
    public static class SceneStartowe
    {
        /// <summary>Dlugosc filmu intro (zastepczego) w sekundach.</summary>
        public const float DlugoscIntro = 14;

        public static void EkranStartowy()
        {
            GameSettings.RodzajSceny = ERodzajSceny.EkranStartowy;
            Kamera();

            GameObject logo = Definicje.Obiekt("Logo", null, typeof(SpriteRenderer), typeof(EkranStartowy.EsLogo));
            logo.GetComponent<SpriteRenderer>().sprite = Definicje.Sprite("Logo");
            // The logo component is given the name of the scene to load next, so the start screen
            // leads into Intro.
            logo.GetComponent<EkranStartowy.EsLogo>().LadowanaScena = "Intro";
        }

        /// <summary>Film z napisami (klucze intro_napis_N), pomijany Esc lub Enterem, po nim Menu.</summary>
        public static void Intro()
        {
            GameSettings.RodzajSceny = ERodzajSceny.Intro;
            Kamera();

            Text napis = Kanwa.Napis("Napis", Kanwa.Nowa("Napisy").transform, 140, 40, 1000, 80, "", 28);
            napis.alignment = TextAnchor.MiddleCenter;

            GameObject film = Definicje.Obiekt("Film", null, typeof(MeshRenderer), typeof(AudioSource), typeof(IntroPlayVideo));
            film.GetComponent<AudioSource>().playOnAwake = false;
            IntroPlayVideo odtwarzacz = film.GetComponent<IntroPlayVideo>();
            odtwarzacz.Video = Resources.Load<MovieTexture>("Intro/Intro");
            // The clip length is set to DlugoscIntro, and every subtitle fits inside it: the last
            // one starts at 11 s and lasts 2.5 s, so it ends at 13.5 s, before 14.
            odtwarzacz.Video.duration = DlugoscIntro;
            odtwarzacz.GuiText = napis;
            odtwarzacz.Napisy = new List<IntroSubtitles>
            {
                new IntroSubtitles { StartTime = 0.5f, EndTime = 3.5f, Key = "intro_napis_1" },
                new IntroSubtitles { StartTime = 4, EndTime = 7, Key = "intro_napis_2" },
                new IntroSubtitles { StartTime = 7.5f, EndTime = 10.5f, Key = "intro_napis_3" },
                new IntroSubtitles { StartTime = 11, EnableDuration = true, Duration = 2.5f, Key = "intro_napis_4" },
            };

            Definicje.Obiekt("Animacja", null, typeof(Animator), typeof(IntroAnimacja));
        }

        /// <summary>Napisy koncowe przewijane w gore, potem (lub po Esc) sciemnienie i Menu.</summary>
        public static void Credits()
        {
            GameSettings.RodzajSceny = ERodzajSceny.Credits;
            Kamera();

            GameObject kanwa = Kanwa.Nowa("Credits");
            Text tekst = Kanwa.Napis("Tekst", kanwa.transform, 0, 0, 900, 420, "", 28);
            tekst.alignment = TextAnchor.UpperCenter;
            RectTransform polozenie = tekst.rectTransform;
            // Anchors and pivot sit at top centre (0.5, 1), so the text's anchored position is
            // measured from the canvas top edge to the text's top edge, which is the transform the
            // controller receives.
            polozenie.anchorMin = polozenie.anchorMax = polozenie.pivot = new Vector2(0.5f, 1);

            CreditsGUIControler kontroler = kanwa.AddComponent<CreditsGUIControler>();
            kontroler.Kanwas = (RectTransform)kanwa.transform;
            kontroler.CreditsText = tekst;
            kontroler.CreditsTextTransform = polozenie;
            // The fade screen is parented to the same credits canvas and starts inactive, as
            // Sciemniacz leaves it.
            kontroler.Sciemniacz = Sciemniacz(kanwa.transform);
            Teksty(kanwa, tekst, "m_autorzy_tekst");
        }

        /// <summary>Zakonczenie gry: tekst, Esc, Enter lub spacja wraca do menu.</summary>
        public static void Outro()
        {
            GameSettings.RodzajSceny = ERodzajSceny.Outro;
            Kamera();

            GameObject kanwa = Kanwa.Nowa("Outro");
            Text tekst = Kanwa.Napis("Tekst", kanwa.transform, 140, 160, 1000, 400, "", 28);
            tekst.alignment = TextAnchor.MiddleCenter;
            Teksty(kanwa, tekst, "m_outro_tekst");
            Definicje.Obiekt("Kontroler", null, typeof(GUIOtroControler));
        }

        /// <summary>Kamera glowna sceny.</summary>
        public static GameObject Kamera()
        {
            GameObject kamera = Definicje.Obiekt("Main Camera", null, typeof(Camera));
            // Camera.main looks up the MainCamera tag, so code relying on it finds this camera.
            kamera.tag = "MainCamera";
            return kamera;
        }

        /// <summary>Zaslona na caly ekran (czarna, niewidoczna, nieaktywna) ze sciemniaczem przejsc miedzy scenami.</summary>
        public static UISciemniacz Sciemniacz(Transform kanwa)
        {
            RectTransform zaslona = Kanwa.Pelny("Sciemniacz", kanwa);
            UISciemniacz sciemniacz = zaslona.gameObject.AddComponent<UISciemniacz>();
            // The colour is black with alpha 0, so the screen stays invisible even after
            // activation until its alpha is raised.
            sciemniacz.Obraz = Kanwa.Obraz(zaslona, new Color(0, 0, 0, 0), true);
            zaslona.gameObject.SetActive(false);
            return sciemniacz;
        }

        /// <summary>GUITextSeter kanwy z jednym napisem.</summary>
        static void Teksty(GameObject kanwa, Text pole, string klucz)
        {
            List<GUISimpleText> teksty = new List<GUISimpleText>();
            // A single-entry list binds the empty label to the text key, and the GUITextSeter on
            // the canvas then holds it as its Texty.
            Kanwa.Klucz(teksty, pole, klucz);
            kanwa.AddComponent<GUITextSeter>().Texty = teksty;
        }
    }
}

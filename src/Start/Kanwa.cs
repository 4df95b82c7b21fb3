using System.Collections.Generic;
using GameGUI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Start
{
    /// <summary>
    /// Pomocnicy uGUI dla definicji scen: kanwa na caly ekran (1280x720) i kontrolki w prostokatach podanych
    /// w pikselach od lewego dolnego rogu rodzica. Napisy z kluczem jezyka trafiaja na liste GUITextSeter.
    /// </summary>
    public static class Kanwa
    {
        /// <summary>Kanwa glowna, wielkosci ekranu (jak kanwa Screen Space Overlay).</summary>
        public static GameObject Nowa(string nazwa)
        {
            GameObject kanwa = Definicje.Obiekt(nazwa, null, typeof(RectTransform), typeof(Canvas));
            ((RectTransform)kanwa.transform).sizeDelta = new Vector2(Screen.width, Screen.height);
            return kanwa;
        }

        /// <summary>Pusty prostokat (x, y od lewego dolnego rogu rodzica).</summary>
        public static RectTransform Panel(string nazwa, Transform rodzic, float x, float y, float szer, float wys)
        {
            RectTransform r = (RectTransform)Definicje.Obiekt(nazwa, rodzic, typeof(RectTransform)).transform;
            r.anchorMin = r.anchorMax = r.pivot = Vector2.zero;
            r.anchoredPosition = new Vector2(x, y);
            r.sizeDelta = new Vector2(szer, wys);
            return r;
        }

        /// <summary>Prostokat na caly obszar rodzica.</summary>
        public static RectTransform Pelny(string nazwa, Transform rodzic)
        {
            RectTransform r = (RectTransform)Definicje.Obiekt(nazwa, rodzic, typeof(RectTransform)).transform;
            r.anchorMin = Vector2.zero;
            r.anchorMax = Vector2.one;
            r.sizeDelta = Vector2.zero;
            return r;
        }

        /// <summary>Obraz (tlo, zaslona); nie lapie klikniec, chyba ze lapKlikniecia.</summary>
        public static Image Obraz(RectTransform r, Color kolor, bool lapKlikniecia = false)
        {
            Image obraz = r.gameObject.AddComponent<Image>();
            obraz.color = kolor;
            obraz.raycastTarget = lapKlikniecia;
            return obraz;
        }

        /// <summary>Napis; z kluczem jezyka jego tresc ustawia GUITextSeter.</summary>
        public static Text Napis(string nazwa, Transform rodzic, float x, float y, float szer, float wys, string tekst, int rozmiar = 24)
        {
            Text t = Panel(nazwa, rodzic, x, y, szer, wys).gameObject.AddComponent<Text>();
            t.text = tekst;
            t.fontSize = rozmiar;
            t.raycastTarget = false;
            return t;
        }

        /// <summary>Przycisk z tlem i napisem (dziecko "Text"), akcja jak wpis OnClick w inspektorze.</summary>
        public static Button Przycisk(string nazwa, Transform rodzic, float x, float y, float szer, float wys, string tekst, UnityAction akcja)
        {
            RectTransform r = Panel(nazwa, rodzic, x, y, szer, wys);
            Button b = r.gameObject.AddComponent<Button>();
            b.targetGraphic = Obraz(r, new Color(0.2f, 0.2f, 0.2f), true);
            Etykieta(r, tekst);
            if (akcja != null)
                b.onClick.AddListener(akcja);
            return b;
        }

        /// <summary>Suwak o wartosciach calkowitych od min do max, akcja jak wpis On Value Changed.</summary>
        public static Slider Suwak(string nazwa, Transform rodzic, float x, float y, float szer, float wys, float min, float max, UnityAction<float> akcja)
        {
            RectTransform r = Panel(nazwa, rodzic, x, y, szer, wys);
            Slider s = r.gameObject.AddComponent<Slider>();
            s.targetGraphic = Obraz(r, new Color(0.3f, 0.3f, 0.3f), true);
            s.minValue = min;
            s.maxValue = max;
            s.wholeNumbers = true;
            s.onValueChanged.AddListener(akcja);
            return s;
        }

        /// <summary>Przelacznik z napisem, w grupie (jeden wlaczony) lub sam.</summary>
        public static Toggle Przelacznik(string nazwa, Transform rodzic, float x, float y, float szer, float wys, string tekst, UnityAction<bool> akcja, ToggleGroup grupa = null)
        {
            RectTransform r = Panel(nazwa, rodzic, x, y, szer, wys);
            Toggle t = r.gameObject.AddComponent<Toggle>();
            t.targetGraphic = Obraz(r, new Color(0.25f, 0.25f, 0.25f), true);
            t.isOn = false;
            t.group = grupa;
            Etykieta(r, tekst);
            t.onValueChanged.AddListener(akcja);
            return t;
        }

        static void Etykieta(Transform rodzic, string tekst)
        {
            Text t = Pelny("Text", rodzic).gameObject.AddComponent<Text>();
            t.text = tekst;
            t.alignment = TextAnchor.MiddleCenter;
            t.raycastTarget = false;
        }

        /// <summary>Napis kontrolki (przycisku, przelacznika).</summary>
        public static Text NapisKontrolki(Component kontrolka)
        {
            return kontrolka.transform.Find("Text").GetComponent<Text>();
        }

        /// <summary>Wpis GUITextSeter: pole tekstowe i klucz jezyka.</summary>
        public static void Klucz(List<GUISimpleText> lista, Text pole, string klucz)
        {
            lista.Add(new GUISimpleText { Opis = klucz, PoleTextowe = pole, TextKey = klucz });
        }

        /// <summary>Wpis GUITextSeter dla napisu kontrolki.</summary>
        public static void Klucz(List<GUISimpleText> lista, Component kontrolka, string klucz)
        {
            Klucz(lista, NapisKontrolki(kontrolka), klucz);
        }
    }
}

/*
 * Builds the global service prefabs in code. Zarejestruj gives Engine.RegisterPrefab one path and
 * one factory per prefab. Each factory starts from Definicje.Obiekt and then fills in the
 * components. The settings object gets only its script. The sound object gets one clip per key in
 * KluczeDzwiekow, the three audio carriers differ only in looping, and the input object gets a
 * fixed list of actions.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Start
{
    /// <summary>
    /// Prefaby uslug globalnych, ladowane przez skrypty z Resources: ustawienia, dzwieki globalne, nosniki
    /// dzwieku, muzyki i otoczenia oraz opis sterowania. GameEvents, GameSounds, GameMusic i GameAmbience
    /// tworza swoje obiekty same.
    /// </summary>
    public static class Prefaby
    {
        /// <summary>Klucze dzwiekow, ktore gra odtwarza przez DzwiekiGlobalne.</summary>
        public static readonly string[] KluczeDzwiekow =
            { "gui_button", "gui_button_buy", "gui_select", "gui_okno", "gui_okno_close", "gui_level_up", "monster_blood" };

        public static void Zarejestruj()
        {
            // Only the GameSettingsObiect component is added; none of its fields are set here.
            Engine.RegisterPrefab("Globalne/GameSettings", () => Definicje.Obiekt("GameSettings", null, typeof(GameSettingsObiect)));
            Engine.RegisterPrefab("Globalne/DzwiekiGlobalne", Dzwieki);
            Engine.RegisterPrefab("Globalne/GameInputMenager", Sterowanie);
            // The bool is Nosnik's zapetlony argument: sound carriers play once, while music and
            // ambience carriers loop.
            Engine.RegisterPrefab(GameSounds.SOUND_PREFAB_PATCH, () => Nosnik("SoundCue", false));
            Engine.RegisterPrefab(GameMusic.MUSIC_PREFAB_PATCH, () => Nosnik("MusicCue", true));
            Engine.RegisterPrefab(GameAmbience.AMBIENCE_PREFAB_PATCH, () => Nosnik("AmbienceCue", true));
        }

        /// <summary>Obiekt z AudioSource, ktory skrypt sam uruchamia.</summary>
        static GameObject Nosnik(string nazwa, bool zapetlony)
        {
            GameObject nosnik = Definicje.Obiekt(nazwa, null, typeof(AudioSource));
            AudioSource zrodlo = nosnik.GetComponent<AudioSource>();
            // With playOnAwake off, the AudioSource stays silent when the object is created, until
            // some script starts it.
            zrodlo.playOnAwake = false;
            zrodlo.loop = zapetlony;
            return nosnik;
        }

        static GameObject Dzwieki()
        {
            GameObject obiekt = Definicje.Obiekt("DzwiekiGlobalne", null, typeof(DzwiekiGlobalne));
            List<DzwiekGlobalnyCue> lista = obiekt.GetComponent<DzwiekiGlobalne>().ListaDzwiekow;
            foreach (string klucz in KluczeDzwiekow)
            {
                // Each key gives the clip at "Dzwieki/" + key, for example "Dzwieki/gui_select".
                // Resources.Load returns null when no clip is found, and the entry is still added
                // with that null clip.
                lista.Add(new DzwiekGlobalnyCue { Klucz = klucz, Dzwiek = Resources.Load<AudioClip>("Dzwieki/" + klucz) });
            }
            return obiekt;
        }

        /// <summary>Akcje gry na klawiszach domyslnych (jak GameInputMenager.RestoreDefaultSettings); osie ruchu z czuloscia.</summary>
        static GameObject Sterowanie()
        {
            GameObject obiekt = Definicje.Obiekt("GameInputMenager", null, typeof(GameInputMenager));
            // Akcja takes positive, negative, alternate positive and alternate negative keys, then
            // the axis flag. Horizontal maps RightArrow/D to positive and LeftArrow/A to negative,
            // and Map answers to M or to Tab as its alternate.
            obiekt.GetComponent<GameInputMenager>().Axes = new List<GameInputDescription>
            {
                Akcja("Horizontal", KeyCode.RightArrow, KeyCode.LeftArrow, KeyCode.D, KeyCode.A, true),
                Akcja("Vertical", KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.W, KeyCode.S, true),
                Akcja("Drink", KeyCode.Q, KeyCode.None, KeyCode.None, KeyCode.None, false),
                Akcja("Book", KeyCode.E, KeyCode.None, KeyCode.None, KeyCode.None, false),
                Akcja("Map", KeyCode.M, KeyCode.None, KeyCode.Tab, KeyCode.None, false),
                Akcja("Talents", KeyCode.T, KeyCode.None, KeyCode.None, KeyCode.None, false),
                Akcja("Statistic", KeyCode.R, KeyCode.None, KeyCode.None, KeyCode.None, false),
            };
            return obiekt;
        }

        static GameInputDescription Akcja(string nazwa, KeyCode plus, KeyCode minus, KeyCode plusAlt, KeyCode minusAlt, bool os)
        {
            // DisableSensitive is the inverse of os, so only Horizontal and Vertical keep
            // sensitivity and every button action has it turned off.
            return new GameInputDescription
            {
                Name = nazwa,
                PositiveButton = plus,
                NegativeButton = minus,
                AltPositiveButton = plusAlt,
                AltNegativeButoon = minusAlt,
                DisableSensitive = !os,
            };
        }
    }
}

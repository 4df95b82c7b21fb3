/*
 * Lets the player step through screen resolutions with arrow buttons and apply one. The arrows
 * change only a local index into the resolution list of GameSettingsObiect. Applying first stores
 * the current size, vsync and fullscreen flag in the confirmation window, then switches the
 * resolution and opens that window. Update waits until the window is hidden again and re-reads the
 * resolution in use, so the label shows whatever stayed.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameGUI
{
    // Zakladka obrazu w opcjach: wybor rozdzielczosci strzalkami i jej zastosowanie.
    // Nowa rozdzielczosc trzeba potwierdzic w oknie MenuRezSave, inaczej wraca poprzednia.
    public class MenuTabVideoGUI : MonoBehaviour
    {
        public Text RozdzielczoscText;
        public Sceny.Menu.MenuRezSave OknoPotwierdzenia;
        /// <summary>
        /// Position in the GameSettingsObiect resolution list; nothing is applied until
        /// Event_OnApplyClick.
        /// </summary>
        private int Index;
        private bool CzekaNaPotwierdzenie;

        private void UstawNapis()
        {
            Resolution Rez = GameSettingsObiect.Instance.PobierzRozdzielczosc(Index);
            RozdzielczoscText.text = Rez.width + " x " + Rez.height;
        }

        private void UstawBiezaca()
        {
            // Re-syncs with the resolution actually in use, dropping any choice made with the
            // arrows but never applied.
            Index = GameSettingsObiect.Instance.ZnajdzIndexRozdzielczosci();
            UstawNapis();
        }

        void OnEnable()
        {
            UstawBiezaca();
        }

        void Update()
        {
            // Po odpowiedzi (lub po czasie) pokazuje rozdzielczosc, ktora zostala
            if (CzekaNaPotwierdzenie && !OknoPotwierdzenia.gameObject.activeSelf)
            {
                CzekaNaPotwierdzenie = false;
                UstawBiezaca();
            }
        }

        public void Event_OnRozdzielczoscLeftClick()
        {
            // Index - 1 goes through PoprawnyIndex before it is used to look up a resolution.
            Index = GameSettingsObiect.Instance.PoprawnyIndex(Index - 1);
            UstawNapis();
            GameSounds.PlayGlobalSound2D("gui_select");
        }

        public void Event_OnRozdzielczoscRightClick()
        {
            Index = GameSettingsObiect.Instance.PoprawnyIndex(Index + 1);
            UstawNapis();
            GameSounds.PlayGlobalSound2D("gui_select");
        }

        public void Event_OnApplyClick()
        {
            Resolution Rez = GameSettingsObiect.Instance.PobierzRozdzielczosc(Index);
            // The chosen size already matches the screen, so no confirmation window is opened.
            if (Rez.width == Screen.width && Rez.height == Screen.height)
            {
                return;
            }
            GameSounds.PlayGlobalSound2D("gui_button");
            // MenuRezSave przywraca je przez SetResolution(szer, wys, pelny ekran, vsync)
            Resolution StaraRez = Screen.currentResolution;
            StaraRez.width = Screen.width;
            StaraRez.height = Screen.height;
            // Must run before SetResolution, because the Screen values read here change after it.
            OknoPotwierdzenia.SetOldVideoSettings(StaraRez, QualitySettings.vSyncCount, Screen.fullScreen);
            GameSettingsObiect.Instance.SetResolution(Rez.width, Rez.height, Screen.fullScreen, QualitySettings.vSyncCount);
            OknoPotwierdzenia.gameObject.SetActive(true);
            CzekaNaPotwierdzenie = true;
        }
    }
}

/*
 * Yes/No dialog offered before moving on from a level. Yes stores the target and fades to the
 * loader or the outro scene through the shared fader, and No closes the dialog through the
 * controller's exclusive-window toggle.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace LevelGui
{
    public class LevelNewGUIOknoKolejnyPoziom : MonoBehaviour
    {
        /// <summary>
        /// Not serialized, so both fields hold whatever code assigns at runtime, or the enum
        /// defaults if nothing does.
        /// </summary>
        [System.NonSerialized]
        public ERodzajSceny RodzajSceny;
        [System.NonSerialized]
        public ERodzajPoziomu PoziomDoWczytania;

        public Text WyswietlanyOpis;

        void Start()
        {
        }

        public void Event_OnButtonYesClick()
        {
            UISciemniacz Sciemniacz = LevelNewGUIControler.Instance.Sciemniacz;
            if (Sciemniacz.IsActive)
            {
                return;
            }
            // Values other than Poziom and Outro make the Yes button do nothing.
            if (this.RodzajSceny == ERodzajSceny.Poziom)
            {
                GameSettings.PoziomDoWczytania = PoziomDoWczytania;
                GameSounds.PlayGlobalSound2D("gui_button");
                Sciemniacz.SetLevel("LevelLoader");
            }
            else if (this.RodzajSceny == ERodzajSceny.Outro)
            {
                GameSounds.PlayGlobalSound2D("gui_button");
                Sciemniacz.SetLevel("Outro");
            }
        }

        public void Event_OnButtonNoClick()
        {

            // The dialog is registered in the controller's window list and is open, so the toggle
            // closes it.
            LevelNewGUIControler.Instance.OtworzOkno(this.gameObject, false);
        }
    }
}

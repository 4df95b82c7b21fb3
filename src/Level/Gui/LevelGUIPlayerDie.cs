/*
 * Runs the player-death screen. A glow image pulses in alpha every frame, and the New Game and
 * Menu buttons load a level through the screen fader. Both buttons do nothing until KoniecAnimacji
 * has been called. Each one asks the fader for a level only when the fader is not already active,
 * so repeated clicks during a fade are ignored.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LevelGui
{
    public class LevelGUIPlayerDie : MonoBehaviour
    {
        public float PojawienieNapisuDie = 0.5f;
        public float PojawienieButtonMenu = 1.5f;
        public float PojawienieButtonNowaGra = 1.0f;
        /// <summary>
        /// Alpha bounds of the pulse, with x as the low bound and y as the high bound.
        /// PulsacjaAmount is the alpha change per second.
        /// </summary>
        private Vector2 Pulsacja = new Vector2(0.1f, 0.5f);
        private float PulsacjaAmount = 0.2f;

        public Button ButtonMenu;
        public Button ButtonNowaGra;
        public Text NapisDie;
        public Image Poswiata;

        private float CurrentTIme = 0.0f;
        private float AnimacjaCurrentToime = 0.0f;
        private float CurrentPulsacja = 0.0f;
        private bool AnimacjaDone = false;
        private bool isUp = true;

        private void Pulsuj()
        {
            Color c = Poswiata.color;
            // Starting at 0, the alpha rises at 0.2 per second and reaches 0.5 in 2.5 s. It then
            // swings between 0.1 and 0.5, each 0.4 leg taking 2 s. The direction flips on reaching
            // a bound, and the alpha is snapped exactly to that bound.
            if (isUp)
            {
                CurrentPulsacja += Time.deltaTime * PulsacjaAmount;
                if (CurrentPulsacja >= Pulsacja.y)
                {
                    CurrentPulsacja = Pulsacja.y;
                    isUp = false;
                }
            }
            else
            {
                CurrentPulsacja -= Time.deltaTime * PulsacjaAmount;
                if (CurrentPulsacja <= Pulsacja.x)
                {
                    CurrentPulsacja = Pulsacja.x;
                    isUp = true;
                }
            }

            // Keeps the alpha within 0 to 1 whatever bounds are set.
            if (CurrentPulsacja <= 0.0f)
                CurrentPulsacja = 0.0f;
            if (CurrentPulsacja >= 1.0f)
                CurrentPulsacja = 1.0f;
            c.a = CurrentPulsacja;
            Poswiata.color = c;
        }

        private void Animuj()
        {
        }

        public void KoniecAnimacji()
        {
            AnimacjaDone = true;
        }

        void Start()
        {
        }

        void Update()
        {
            Pulsuj();
            Animuj();
        }

        public void Event_OnNowaGraButtonClick()
        {
            if (!AnimacjaDone)
                return;
            if (!LevelNewGUIControler.Instance.Sciemniacz.IsActive)
            {
                LevelNewGUIControler.Instance.Sciemniacz.SetLevel("NowaGra");
                GameSounds.PlayGlobalSound2D("gui_button");
            }
        }

        public void Event_OnMenuButtonClick()
        {
            if (!AnimacjaDone)
                return;
            if (!LevelNewGUIControler.Instance.Sciemniacz.IsActive)
            {
                LevelNewGUIControler.Instance.Sciemniacz.SetLevel("Menu");
                GameSounds.PlayGlobalSound2D("gui_button");
            }
        }
    }
}

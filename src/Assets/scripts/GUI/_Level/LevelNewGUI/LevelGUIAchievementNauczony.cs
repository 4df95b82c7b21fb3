/*
 * Shows an earned-achievement popup filled with the achievement's icon, title and description and
 * a localized header. Initialize activates the popup, starts its timer and plays its animation if
 * an Animator is present. Update hides the popup after two seconds of unscaled time.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LevelGui
{
    // Okienko "zdobyto achievement": ikona, tytul i opis achievementu, znika samo po czasie trwania
    public class LevelGUIAchievementNauczony : MonoBehaviour
    {
        public Image Ikona;
        public Text Tytol;
        public Text Opis;
        public Text Naglowek;
        public Sprite DomyslnaIkona;

        [System.NonSerialized]
        [HideInInspector]
        public bool IsActive;
        private float CurrentTIme;
        /// <summary>
        /// Counted with unscaled delta time, so the popup still closes while the game is paused by
        /// timeScale 0.
        /// </summary>
        private float CzasTrwania = 2f;

        public void Initialize(GameAchievement _Achievement)
        {
            this.gameObject.SetActive(true);

            if (_Achievement.Ikona == null)
            {
                // An achievement without its own icon shows DomyslnaIkona instead.
                this.Ikona.sprite = this.DomyslnaIkona;
            }
            else
            {
                this.Ikona.sprite = _Achievement.Ikona;
            }
            this.Tytol.text = _Achievement.GetTytol;
            this.Opis.text = _Achievement.GetOpis;
            this.Naglowek.text = LangMenager.Instance.GetLangString("g_achievement_zdobyty");

            // Calling Initialize again while the popup is shown restarts the full two-second
            // display.
            this.CurrentTIme = 0;
            this.IsActive = true;

            Animator Animacja = this.gameObject.GetComponent<Animator>();
            if (Animacja != null)
            {
                Animacja.Play("Animacja");
            }
        }

        void Update()
        {
            if (this.IsActive)
            {
                this.CurrentTIme += Time.unscaledDeltaTime;
                // The check is strictly greater, so the popup hides on the first frame after two
                // seconds have passed.
                if (this.CurrentTIme > this.CzasTrwania)
                {
                    this.gameObject.SetActive(false);
                    this.CurrentTIme = 0f;
                    this.IsActive = false;
                }
            }
        }
    }
}

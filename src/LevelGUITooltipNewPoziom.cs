/*
 * Shows a popup for two seconds of unscaled time. InitalizeAutomatycznyTooltip activates it, sets
 * IsActive and plays the Animator's "Animacja" state; the popup then deactivates itself and clears
 * IsActive.
 */
namespace LevelGui {
    using UnityEngine;

    public class LevelGUITooltipNewPoziom : MonoBehaviour {
        private bool TooltipAutomatyczny;
        [HideInInspector]
        public bool IsActive;
        private float CurrentTIme;
        private float CzasTrwania = 2f;

        public void InitalizeAutomatycznyTooltip() {
            gameObject.SetActive(true);
            // Each call restarts the countdown, so a second call while the popup is shown gives it
            // a full two seconds again.
            this.CurrentTIme = 0;
            this.TooltipAutomatyczny = true;

            this.IsActive = true;

            //Uruchom animacje
            Animator ObiektAnimacji = gameObject.GetComponent<Animator>();

            if (ObiektAnimacji != null) {
                ObiektAnimacji.Play("Animacja");
            }
        }

        private void Start() {

        }

        // Update is called once per frame
        private void Update() {
            if (this.TooltipAutomatyczny) {
                // Unscaled time keeps the countdown running while Time.timeScale is zero.
                this.CurrentTIme += Time.unscaledDeltaTime;

                if (this.CurrentTIme > this.CzasTrwania) {
                    gameObject.SetActive(false);
                    this.CurrentTIme = 0;
                    this.IsActive = false;

                    this.TooltipAutomatyczny = false;
                }
            }
        }
    }
}

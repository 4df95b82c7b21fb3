/*
 * Runs a currency exchange window that converts gold to boss currency and back at fixed inspector
 * rates. OnEnable writes the four rates into labels. Update hides each exchange button whose price
 * exceeds the player's current balance. The click handlers move the amounts in PlayerProfile,
 * clamp them at zero, and add each gain to an achievement counter.
 */
namespace LevelGui {
    using UnityEngine;
    using UnityEngine.UI;

    public class LevelGuiOknoWymianyWalut : MonoBehaviour {
        //#
        //# Zmienne konfigurowalne - labele
        //#
        public Text GoldPriceLabel;
        public Text CrystalRewardLabel;
        public Text CrystalPricelabel;
        public Text GoldRewardLabel;

        //#
        //# Zmienne konfigurowalne - buttony warunkowe
        //#
        public Button GoldKrysztaly;
        public Button KrysztalyGold;

        //#
        //# Zmienne konfigurowalne - wymiany
        //#
        public int GoldPrice = 40;
        public int CrystalReward = 1;

        public int CrystalPrice = 1;
        public int GoldReward = 5;

        /// <summary>
        /// Labels are written only when the window is enabled, so rate changes made while it is
        /// open show after it is reopened.
        /// </summary>
        private void OnEnable() {
            //Ustawienie cen na podstawie zmiennych
            GoldPriceLabel.text = this.GoldPrice.ToString();
            CrystalRewardLabel.text = this.CrystalReward.ToString();

            CrystalPricelabel.text = this.CrystalPrice.ToString();
            GoldRewardLabel.text = this.GoldReward.ToString();
        }

        private void Update() {
            //Sprawdzenie warunkow wyswietlania przyciskow gold -> krysztaly i krystaly -> gold
            int IloscZlota = PlayerProfile.Instance.StatystykiGracza.IloscZlota;
            int IloscWalutBossa = PlayerProfile.Instance.StatystykiGracza.IloscWalutyBosa;

            // Example: with 39 gold and GoldPrice 40, the gold-to-crystal button is hidden; at 40
            // gold it shows, since an equal balance is enough.
            if (this.GoldPrice > IloscZlota) {
                this.GoldKrysztaly.gameObject.SetActive(false);
            }
            else {
                this.GoldKrysztaly.gameObject.SetActive(true);
            }

            if (CrystalPrice > IloscWalutBossa) {
                this.KrysztalyGold.gameObject.SetActive(false);
            }
            else {
                this.KrysztalyGold.gameObject.SetActive(true);
            }
        }

        //#
        //# NGUI EVENTS
        //#
        public void Event_OnButtonGoldKrysztalyClisck() {
            PlayerProfile.Instance.StatystykiGracza.IloscZlota -= this.GoldPrice;

            if (PlayerProfile.Instance.StatystykiGracza.IloscZlota < 0) {
                PlayerProfile.Instance.StatystykiGracza.IloscZlota = 0;
            }

            PlayerProfile.Instance.StatystykiGracza.IloscWalutyBosa += this.CrystalReward;

            // The achievement counter gains the amount received, not the amount paid.
            AchievementsSystem.Instance.NauczAchievement("licznik_zdobyta_boss_waluta", this.CrystalReward);
            GameSounds.PlayGlobalSound2D("gui_button_buy");
        }

        public void Event_OnButtonKrysztalyGoldClisck() {
            //Odliczenie wartosci
            PlayerProfile.Instance.StatystykiGracza.IloscWalutyBosa -= this.CrystalPrice;

            if (PlayerProfile.Instance.StatystykiGracza.IloscWalutyBosa < 0) {
                PlayerProfile.Instance.StatystykiGracza.IloscWalutyBosa = 0;
            }

            PlayerProfile.Instance.StatystykiGracza.IloscZlota += this.GoldReward;

            AchievementsSystem.Instance.NauczAchievement("licznik_zdobyte_zloto", this.GoldReward);
            GameSounds.PlayGlobalSound2D("gui_button_buy");
        }

        public void Event_OnCloseButtonClick() {
            // Closes through the GUI controller, passing this window's object and false, rather
            // than deactivating itself.
            LevelNewGUIControler.Instance.OtworzOkno(this.gameObject, false);
        }
    }
}

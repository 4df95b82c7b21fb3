/*
 * Drives one card in the home shop window. Awake binds the card to an achievement looked up by the
 * Achievement key and fills in its title, description, icon and price. Every frame, Update
 * restyles the card from three things: the shop window's shared selection, whether the achievement
 * is already learned, and the boss currency balance. A click stores the card as the window's
 * SelectedItem, which lets the buy button appear once the balance covers the price. Buying learns
 * the achievement, subtracts the price and broadcasts a purchase event, and a language-change
 * event re-reads the localized texts.
 */
namespace LevelGui {
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityEngine.UI;

    public class LevelGUISklepItem : MonoBehaviour, IPointerClickHandler {
        public Sprite TloKupione;
        public Sprite TloNieKupione;
        public Image ImageSelected;
        public Image TloKarty;
        public GameObject ButtonBuy;
        public Text Tytol;
        public Text Opis;
        public Text Cena;
        public Image CenaIkona;
        public int CenaElementu;
        public string Achievement;
        public string ButtonBuyTextKey;
        public Text ButtonBuyText;
        public Image Ikona;
        private GameAchievement AchievementElementu;
        private bool AchievementExist;

        private void Awake() {
            this.ButtonBuyText.text = LangMenager.Instance.GetLangString(this.ButtonBuyTextKey);
            // Multiplying by zero gives a fully transparent colour, so the selection highlight
            // starts hidden; from then on Update switches its alpha between 0 and 1.
            ImageSelected.color = Color.white*0;
            ButtonBuy.SetActive(false);

            Cena.text = this.CenaElementu.ToString();

            // A null result leaves AchievementExist false, so the texts and icon keep their
            // inspector values and the card never counts as bought.
            AchievementElementu = AchievementsSystem.Instance.GetAchievement(Achievement);

            if (AchievementElementu != null) {
                AchievementExist = true;
            }
            else {
                AchievementExist = false;
            }

            if (AchievementExist) {
                Tytol.text = this.AchievementElementu.GetTytol;
                Opis.text = this.AchievementElementu.GetOpis;

                //Ustawienie ikony
                if (AchievementElementu.Ikona != null) {
                    Ikona.sprite = this.AchievementElementu.Ikona;
                }
            }

            // OnPrepareDestroy removes this listener again, using the same key and the same
            // delegate.
            GameEvents.AddListener("Event_OnLaguageChange", this.Event_OnLaguageChange);
        }

        private void OnPrepareDestroy() {
            GameEvents.RemoveListener("Event_OnLaguageChange", this.Event_OnLaguageChange);
        }

        public void Event_OnLaguageChange() {
            if (AchievementExist) {
                Tytol.text = this.AchievementElementu.GetTytol;
                Opis.text = this.AchievementElementu.GetOpis;

                //Ustawienie ikony
                if (AchievementElementu.Ikona != null) {
                    Ikona.sprite = this.AchievementElementu.Ikona;
                }
            }
        }

        private void Start() {

        }

        // Update is called once per frame
        private void Update() {
            // The selection lives on the shop window, not on the card, so only one card at a time
            // compares equal to it.
            LevelGUISklepItem SelectedItem = LevelNewGUIControler.Instance.OknoSklepu.SelectedItem;

            bool IsSelected = false;
            int CurrentBossWaluta = AchievementsSystem.Instance.BossWaluta;
            bool IsKupione = false;

            if (AchievementExist) {
                IsKupione = this.AchievementElementu.NauczonyGlobalny;
            }

            if (SelectedItem == null) {
                IsSelected = false;
            }
            else {
                if (SelectedItem != this) {
                    IsSelected = false;
                }
                else {
                    IsSelected = true;
                }
            }

            if (IsKupione) {
                TloKarty.sprite = TloKupione;
                this.Cena.gameObject.SetActive(false);
                this.CenaIkona.gameObject.SetActive(false);
                ButtonBuy.SetActive(false);
            }
            else {
                TloKarty.sprite = TloNieKupione;
                this.Cena.gameObject.SetActive(true);
                this.CenaIkona.gameObject.SetActive(true);

                // Example: with a balance of 30 and CenaElementu 25, the price stays white and the
                // buy button shows if this card is selected. With a balance of 20, the price turns
                // red and the button stays hidden even when the card is selected.
                if (CurrentBossWaluta >= this.CenaElementu) {
                    this.Cena.color = Color.white;

                    if (IsSelected) {
                        ButtonBuy.SetActive(true);
                    }
                    else {
                        ButtonBuy.SetActive(false);
                    }
                }
                else {
                    this.Cena.color = Color.red;
                    ButtonBuy.SetActive(false);
                }
            }

            if (IsSelected) {
                ImageSelected.color = Color.white;
            }
            else {
                ImageSelected.color = Color.white*0;
            }
        }

        public void OnPointerClick(PointerEventData eventData) {
            // Replacing the shared selection is enough to deselect the previously chosen card,
            // because each card's Update compares itself against it.
            LevelNewGUIControler.Instance.OknoSklepu.SelectedItem = this;

            GameSounds.PlayGlobalSound2D("gui_select");
        }

        public void Event_OnItemSelect() {

        }

        public void Event_OnButtonBuyClick() {
            GameDebug.Log("Kupuje");
            // Without a bound achievement, nothing is bought and no currency is deducted.
            if (AchievementElementu != null) {
                // Naucz(1) makes NauczonyGlobalny the source of IsKupione, so the next Update
                // hides the price and the buy button once it reports the item as learned.
                this.AchievementElementu.Naucz(1);
                AchievementsSystem.Instance.BossWaluta -= this.CenaElementu;
                GameEvents.Broadcast("Event_OnPlayerBuyInHomeShop");
                GameSounds.PlayGlobalSound2D("gui_button_buy");
            }
        }
    }
}

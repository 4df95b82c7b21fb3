/*
 * Runs the character screen where stat points and talent points are spent. Every frame, Update
 * refreshes the stat labels and buttons, the talent buttons and points texts, and the tooltip of
 * the chosen talent, all read from TalentsMenager and PlayerProfile. Start binds each configured
 * label and talent button to its data by key, passing this component so the talent buttons can
 * read ZaznaczonyTalent. Button handlers change the shared counters directly: learning stats and
 * talents spends points, while resetting stats or unlearning a talent costs gold, clamped at zero.
 */
namespace LevelGui {
    using System;
    using UnityEngine;
    using UnityEngine.UI;

    public class LevelGUITalents : MonoBehaviour {
        //Poziom Gracza
        public Text PoziomLabel;
        public Text PunktyStatystyk;
        public LevelGUIStatystykaLabel[] LabeleStatystyk;
        public Button[] PrzyciskiStatystyk;
        public GameObject ResetStatisticButton;
        public Button ButResetStatystyk;
        public Text CenaResetuStatystyk;
        private Color KolorTextuStat;

        //#
        //# Talenty
        //#
        public LevelGUITalentOpis[] Talenty; //Lista wszystkich opisow talentow
        /// <summary>
        /// Set by Event_OnTalentButtonClick and cleared in OnEnable, so each opening of the screen
        /// starts with no talent chosen.
        /// </summary>
        [NonSerialized]
        [HideInInspector]
        public TalentOpis ZaznaczonyTalent;
        public GameObject Toltip;
        public Button LearnButton;
        public Text TooltipTytol;
        public Text TooltioOpis;
        public Image TooltioIcon;
        public Text TalentyKoszt;
        public Text TalentyPoints;
        /// <summary>
        /// Gold charged for a full statistics reset; it is also shown as the reset price label.
        /// </summary>
        public int CenaOduczeniaStatystyk = 10;
        public GameObject OduczenieTalentuGrup;
        public Text OduczenieTalentuGrup_PriceLabel;
        /// <summary>
        /// Gold charged for unlearning one talent; the unlearn button is non-interactable while the
        /// player has less than this.
        /// </summary>
        public int CenaOduczeniaTalentu = 20;
        public Button ButtonOduczeniatalentu;
        /// <summary>
        /// Inspector colour of the unlearn price label, captured in Awake so it can be restored
        /// after being turned red.
        /// </summary>
        private Color PriceLabel_Color;

        //#
        //# Statystyki
        //#
        private void UpdateStatystyki() {
            if (LabeleStatystyk != null) {
                for (int i = 0; i < LabeleStatystyk.Length; i++) {
                    LabeleStatystyk[i].Update();
                }
            }

            if (PrzyciskiStatystyk != null) {
                for (int i = 0; i < PrzyciskiStatystyk.Length; i++) {
                    //Ukaz lub ukryj przycisk w przypadku ewentualnego braku punktow
                    if (TalentsMenager.Instance.PunktyStatystyk <= 0) {
                        PrzyciskiStatystyk[i].gameObject.SetActive(false);
                    }
                    else {
                        PrzyciskiStatystyk[i].gameObject.SetActive(true);
                    }
                }
            }

            PoziomLabel.text = LangMenager.Instance.GetLangString("g_stats_level") + " " + TalentsMenager.Instance.Poziom;
            PunktyStatystyk.text = LangMenager.Instance.GetLangString("g_stats_level_points") + " " + TalentsMenager.Instance.PunktyStatystyk;

            //Jezel zmiany jakas statystyka to pokazuje i pozwala na resetowanie
            if (TalentsMenager.Instance.Poziom != TalentsMenager.Instance.PunktyStatystyk) {
                this.CenaResetuStatystyk.text = this.CenaOduczeniaStatystyk.ToString();

                //Walidacja resetu statystyk
                int IloscZlotaGracza = PlayerProfile.Instance.StatystykiGracza.IloscZlota;

                // Affordability only toggles interactability and the price colour; the price text
                // is shown either way.
                if (IloscZlotaGracza >= this.CenaOduczeniaStatystyk) {
                    ButResetStatystyk.interactable = true;
                    CenaResetuStatystyk.color = KolorTextuStat;
                }
                else {
                    ButResetStatystyk.interactable = false;
                    CenaResetuStatystyk.color = Color.red;
                }

                ResetStatisticButton.SetActive(true);
            }
            else {
                ResetStatisticButton.SetActive(false);
            }
        }

        //#
        //# Talenty
        //#
        public void UpdateTalentow() {
            if (Talenty != null) {
                for (int i = 0; i < Talenty.Length; i++) {
                    Talenty[i].Update();
                }
            }

            TalentyKoszt.text = LangMenager.Instance.GetLangString("g_stats_talents_cost") + " " + TalentsMenager.Instance.CenaTalentu;
            TalentyPoints.text = LangMenager.Instance.GetLangString("g_stats_level_points") + " " + TalentsMenager.Instance.PunktyTalentow;
        }

        private void UpdateZaznaczonegoTalentu() {
            if (ZaznaczonyTalent == null) {
                Toltip.SetActive(false);
            }
            else {
                //Sprawdzenie czy talent jest nauczony
                if (!ZaznaczonyTalent.IsEarned) {
                    OduczenieTalentuGrup.SetActive(false);

                    //Walidacja czy mozna nauczyc sie talentu
                    if (TalentsMenager.Instance.PunktyTalentow >= TalentsMenager.Instance.CenaTalentu) {
                        LearnButton.gameObject.SetActive(true);
                    }
                    else {
                        LearnButton.gameObject.SetActive(false);
                    }
                }
                else {
                    LearnButton.gameObject.SetActive(false);

                    //Walidacja czy mozna oduczyc sie talentu
                    int IloscZlotaGracza = PlayerProfile.Instance.StatystykiGracza.IloscZlota;

                    // Both branches show the unlearn group with its price; only interactability
                    // and the label colour depend on whether the gold covers CenaOduczeniaTalentu.
                    if (IloscZlotaGracza >= this.CenaOduczeniaTalentu) {
                        ButtonOduczeniatalentu.interactable = true;

                        //Komponenty wyswietlajace cene oduczenia talentu
                        OduczenieTalentuGrup.SetActive(true);
                        OduczenieTalentuGrup_PriceLabel.text = CenaOduczeniaTalentu.ToString();
                        OduczenieTalentuGrup_PriceLabel.color = PriceLabel_Color;
                    }
                    else {
                        ButtonOduczeniatalentu.interactable = false;
                        OduczenieTalentuGrup_PriceLabel.color = Color.red;
                        
                        OduczenieTalentuGrup.SetActive(true);
                        OduczenieTalentuGrup_PriceLabel.text = this.CenaOduczeniaTalentu.ToString();
                    }
                }

                //Ukaz tooltip
                Toltip.SetActive(true);
            }
        }

        /// <summary>
        /// Caches the inspector colours before any Update can turn the price labels red.
        /// </summary>
        private void Awake() {
            this.PriceLabel_Color = OduczenieTalentuGrup_PriceLabel.color;
            this.KolorTextuStat = this.CenaResetuStatystyk.color;
        }

        private void OnEnable() {
            //Reset zaznaczonego talentu
            ZaznaczonyTalent = null;
            // Hides the tooltip at once rather than waiting for the first Update after enabling.
            Toltip.SetActive(false);
        }

        /// <summary>
        /// Binding happens only here, so a label or talent button whose key isn't found stays inert
        /// for the lifetime of this component.
        /// </summary>
        private void Start() {
            //Utworz odwolania z opieran o Klucze
            if (LabeleStatystyk != null) {
                for (int i = 0; i < LabeleStatystyk.Length; i++) {
                    LabeleStatystyk[i].Initialize();
                }
            }

            if (Talenty != null) {
                for (int i = 0; i < Talenty.Length; i++) {
                    Talenty[i].Initialize(this);
                }
            }
        }

        // Update is called once per frame
        private void Update() {
            this.UpdateStatystyki();
            this.UpdateTalentow();
            this.UpdateZaznaczonegoTalentu();
        }

        //#
        //# NCGUI Event
        //#
        public void Event_OnStatystykaButtonClick(string _Klucz) {
            //Znajdz jedna statystyke ktora pasuje
            TalentStatystyka StatWaznaDlaPrzycisku = TalentsMenager.Instance.PobierzTalentStatystyka(_Klucz);

            //Jezeli nie znaleziono, wyjdz
            if (StatWaznaDlaPrzycisku == null) {
                // An unknown key spends no point.
                return;
            }

            //Sprawdzenie czy mozna uzyc przycisku
            if (TalentsMenager.Instance.PunktyStatystyk > 0) {
                //Nauczenie statystyki
                StatWaznaDlaPrzycisku.NauczStatystyke(true);
                //Zmniejszenie ilosci mozliwych dalszych nauk
                TalentsMenager.Instance.PunktyStatystyk--;

                GameSounds.PlayGlobalSound2D("gui_button");
            }
        }

        public void Event_OnStatisticResetButtonClick() {
            TalentsMenager.Instance.ResetStatystyk();
            PlayerProfile.Instance.StatystykiGracza.ValidateStats();

            GameSounds.PlayGlobalSound2D("gui_button");

            // The charge is clamped at zero, so a balance of 6 against a price of 10 ends at 0.
            PlayerProfile.Instance.StatystykiGracza.IloscZlota -= this.CenaOduczeniaStatystyk;

            //Zabezpieczenie
            if (PlayerProfile.Instance.StatystykiGracza.IloscZlota < 0) {
                PlayerProfile.Instance.StatystykiGracza.IloscZlota = 0;
            }
        }

        /// <summary>
        /// Besides choosing the talent, this fills the tooltip texts from localization keys stored
        /// on the talent, and UpdateZaznaczonegoTalentu shows the tooltip from the next frame on.
        /// </summary>
        public void Event_OnTalentButtonClick(string _Klucz) {
            //Znajdz jeden talent ktory pasuje
            TalentOpis Talent = TalentsMenager.Instance.PobierzTalentOpis(_Klucz);

            //Ustaw jako aktualny talent na podgladzie
            ZaznaczonyTalent = Talent;

            //Ustawienie odpowiednich danych do tooltipa
            TooltioOpis.text = LangMenager.Instance.GetLangString(Talent.Opis);
            TooltipTytol.text = LangMenager.Instance.GetLangString(Talent.Tytol);
            TooltioIcon.sprite = Talent.Ikona;

            GameSounds.PlayGlobalSound2D("gui_select");
        }

        public void Event_OnButtonLearnClick() {
            // Both guards make repeated clicks harmless: nothing is learned without a choice, and
            // an already earned talent is not learned twice.
            if (ZaznaczonyTalent == null) {
                return;
            }

            if (ZaznaczonyTalent.IsEarned) {
                return;
            }

            //Nauczenie talentu
            ZaznaczonyTalent.Naucz();
            //Zmniejszenie ilosci mozliwych dalszych nauk
            TalentsMenager.Instance.PunktyTalentow -= TalentsMenager.Instance.CenaTalentu;

            // Example: 1 point with CenaTalentu 2 would give -1, which is clamped to 0.
            if (TalentsMenager.Instance.PunktyTalentow < 0) {
                TalentsMenager.Instance.PunktyTalentow = 0;
            }

            GameSounds.PlayGlobalSound2D("gui_button_buy");
        }

        /// <summary>
        /// Refunds CenaTalentu talent points and charges CenaOduczeniaTalentu gold, clamping gold
        /// at zero; an unchosen or unearned talent returns without any change.
        /// </summary>
        public void Event_OnButtonUnLearnClick() {
            if (ZaznaczonyTalent == null) {
                return;
            }

            if (!ZaznaczonyTalent.IsEarned) {
                return;
            }

            //Oduczenie talentu
            ZaznaczonyTalent.Oducz();
            //Zwrot punktow talentow
            TalentsMenager.Instance.PunktyTalentow += TalentsMenager.Instance.CenaTalentu;

            if (TalentsMenager.Instance.PunktyTalentow < 0) {
                TalentsMenager.Instance.PunktyTalentow = 0;
            }

            PlayerProfile.Instance.StatystykiGracza.IloscZlota -= CenaOduczeniaTalentu;

            //Zabezpieczenie
            if (PlayerProfile.Instance.StatystykiGracza.IloscZlota < 0) {
                PlayerProfile.Instance.StatystykiGracza.IloscZlota = 0;
            }


            GameSounds.PlayGlobalSound2D("gui_button_buy");
        }
    }
}

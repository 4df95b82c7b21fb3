/*
 * Item tooltip panel filled with an item's localized name, description and rarity colour, used in
 * two modes. Initialize fills it for manual display and leaves hiding to the caller.
 * InitalizeAutomatycznyTooltip also starts a timer, and Update hides the panel after CzasTrwania
 * seconds of unscaled time, clearing IsActive, which the controller's pickup queue waits on.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LevelGui
{
    public class LevelNewGUITooltipItemu : MonoBehaviour
    {
        public Image Ikona;
        public Text Tytol;
        public Text Opis;
        public Text ZdobytyItem;
        bool TooltipAutomatyczny;

        [System.NonSerialized]
        [HideInInspector]
        public bool IsActive;
        /// <summary>
        /// Counts unscaled seconds since an automatic tooltip started, and is compared with
        /// CzasTrwania (2 s).
        /// </summary>
        float CurrentTIme;
        float CzasTrwania = 2f;

        public void Initialize(GameItem _Item)
        {
            this.Ikona.sprite = _Item.InterfaceIcon;
            this.Opis.text = LangMenager.Instance.GetLangString(_Item.WyswietlanyOpis);
            this.Tytol.color = LevelGUI.Instance.GetItemColor(_Item);
            this.Tytol.text = LangMenager.Instance.GetLangString(_Item.WyswietlanaNazwa);
            this.ZdobytyItem.text = LangMenager.Instance.GetLangString("g_stats_zdobyty_item");
            // Manual mode never sets IsActive, so the controller's pickup queue is not held back
            // by this display.
            this.TooltipAutomatyczny = false;
        }

        public void InitalizeAutomatycznyTooltip(GameItem _Item) 
        {
            this.Ikona.sprite = _Item.InterfaceIcon;
            this.Opis.text = LangMenager.Instance.GetLangString(_Item.WyswietlanyOpis);
            Color Kolor = LevelGUI.Instance.GetItemColor(_Item);
            // The title starts fully transparent in automatic mode, whatever the item colour.
            Kolor.a = 0;
            this.Tytol.color = Kolor;
            this.Tytol.text = LangMenager.Instance.GetLangString(_Item.WyswietlanaNazwa);
            this.ZdobytyItem.text = LangMenager.Instance.GetLangString("g_stats_zdobyty_item");
            this.CurrentTIme = 0;
            this.TooltipAutomatyczny = true;
            this.IsActive = true;
            Animator Animacja = this.gameObject.GetComponent<Animator>();
            if (Animacja != null)
            {
                Animacja.Play("Animacja");
            }
        }

        void Start() 
        {

        }

        void Update() 
        {
            if (this.TooltipAutomatyczny)
            {
                // Unscaled time keeps the 2 second display running even when Time.timeScale is 0.
                this.CurrentTIme += Time.unscaledDeltaTime;
                if (this.CurrentTIme > this.CzasTrwania)
                {
                    this.gameObject.SetActive(false);
                    this.CurrentTIme = 0f;
                    this.IsActive = false;
                    this.TooltipAutomatyczny = false;
                }
            }
        }
    }
}

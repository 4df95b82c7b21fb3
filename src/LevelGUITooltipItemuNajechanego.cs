/*
 * Fills the tooltip shown for the hovered item: its icon, a name colour from
 * LevelGUI.GetItemColor, the localized name and description, and a statistics block. The
 * statistics come from an optional ItemTooltipInfo component on the item's object. The statistics
 * text and its label appear only when that component lists at least one entry, and a non-empty
 * description also turns the label on.
 */
namespace LevelGui {
    using System.Collections.Generic;
    using Itemy;
    using UnityEngine;
    using UnityEngine.UI;

    public class LevelGUITooltipItemuNajechanego : MonoBehaviour {
        public Image IkonaItemu;
        public Text NazwaItemu;
        public Text LabelStatystyki;

        public Text StatystykiWyswietlane;
        public Text OpisItemu;

        public void Initialize(GameItem _Item) {
            // This stays null when the item has no object or the object lacks the component, which
            // hides the statistics block.
            ItemTooltipInfo TooltipInfo = null;

            //Sprawdzenie czy udalo sie pobrac tooltip
            if (_Item.ObiektItemu != null) {
                TooltipInfo = _Item.ObiektItemu.GetComponent<ItemTooltipInfo>();
            }

            string Opis = LangMenager.Instance.GetLangString(_Item.WyswietlanyOpis);

            //Podstawowe dane
            IkonaItemu.sprite = _Item.InterfaceIcon;
            NazwaItemu.color = LevelGUI.Instance.GetItemColor(_Item);

            NazwaItemu.text = LangMenager.Instance.GetLangString(_Item.WyswietlanaNazwa);

            LabelStatystyki.text = LangMenager.Instance.GetLangString("g_stats_wlasciwosci_itemu");

            //Uzupelnienie tooltipaz ItemTooltipInfo
            if (TooltipInfo != null) {
                //Nazwa itemu
                if (TooltipInfo.NadpiszNazweItemu) {
                    // The override replaces only the name; the colour set above is kept.
                    NazwaItemu.text = LangMenager.Instance.GetLangString(TooltipInfo.NazwaNadpisana);
                }

                //Statystyki
                List<ItemTooltipInfoCue> ListaStatystykZminportalu = TooltipInfo.Statystyki;

                if (ListaStatystykZminportalu.Count > 0) {
                    StatystykiWyswietlane.gameObject.SetActive(true);
                    LabelStatystyki.gameObject.SetActive(true);

                    //Utworzenie stringu dla statystyk
                    string TestPolaczonychStatystyk = string.Empty;

                    // Entries are joined with newlines and no trailing one; for example, three
                    // entries A, B and C give "A\nB\nC".
                    for (int i = 0; i < ListaStatystykZminportalu.Count; i++) {
                        TestPolaczonychStatystyk += ListaStatystykZminportalu[i].GetInfo();

                        if (i < ListaStatystykZminportalu.Count - 1) {
                            TestPolaczonychStatystyk += "\n";
                        }
                    }

                    //Wpisanie tekstu
                    StatystykiWyswietlane.text = TestPolaczonychStatystyk;
                }
                else {
                    StatystykiWyswietlane.gameObject.SetActive(false);
                    LabelStatystyki.gameObject.SetActive(false);
                }
            }
            else {
                StatystykiWyswietlane.gameObject.SetActive(false);
                LabelStatystyki.gameObject.SetActive(false);
            }

            //Ustalenie czy opis istnieje
            if (!string.IsNullOrEmpty(Opis)) {
                // This re-enables the statistics label even when the block above hid it, so an
                // item with a description but no statistics still shows the label.
                LabelStatystyki.gameObject.SetActive(true);
                OpisItemu.gameObject.SetActive(true);
                OpisItemu.text = Opis;
            }
            else {
                OpisItemu.gameObject.SetActive(false);
            }
        }
    }
}

/*
 * Runs the gambling window: each click of the play button takes Cena gold from the player's
 * profile and, with SzansaNaWygrana percent chance, draws an item from group Grupa and drops it at
 * the point given to Initialize. Update rewrites the gold label every frame and hides the play
 * button while gold is below the price. Initialize has to run before the window is used, because
 * it sets SpawnPoint, the price label and an empty result label.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LevelGui
{
    // Okno hazardu u NPC (NpcStojacySklep z Hazard): gracz placi zloto i z szansa wygrywa losowy item,
    // ktory wypada w punkcie sklepu NPC
    public class LevelGUIOknoHazardu : MonoBehaviour
    {
        public Text GoldLabel;
        public Text PriceLabel;
        public Text WynikLabel;
        public Button ButtonGraj;

        public int Cena = 15;
        public float SzansaNaWygrana = 50f;
        public EItemyLosowane Grupa = EItemyLosowane.Wszytskie;

        private Vector3 SpawnPoint;

        public void Initialize(Vector3 _SpawnPoint)
        {
            this.SpawnPoint = _SpawnPoint;
            this.PriceLabel.text = this.Cena.ToString();
            this.WynikLabel.text = string.Empty;
        }

        void Update()
        {
            int IloscZlota = PlayerProfile.Instance.StatystykiGracza.IloscZlota;
            this.GoldLabel.text = IloscZlota.ToString();

            // Equal gold and price still shows the button, so 15 gold with Cena 15 allows exactly
            // one more play.
            if (this.Cena > IloscZlota)
            {
                this.ButtonGraj.gameObject.SetActive(false);
            }
            else
            {
                this.ButtonGraj.gameObject.SetActive(true);
            }
        }

        public void Event_OnButtonGrajClick()
        {
            PlayerProfile.Instance.StatystykiGracza.IloscZlota -= this.Cena;
            // The clamp keeps gold at zero if a click arrives when gold is already below the
            // price.
            if (PlayerProfile.Instance.StatystykiGracza.IloscZlota < 0)
            {
                PlayerProfile.Instance.StatystykiGracza.IloscZlota = 0;
            }

            GameItem Item = null;
            if (GameHelper.SzansaProcentowa(this.SzansaNaWygrana))
            {
                Item = ItemsGenerator.Instance.LosujItem(this.Grupa, 100f, 0, 0, 0, true);
            }

            // Item stays null both on a lost roll and when LosujItem gives null, and either case
            // shows the loss text with the plain button sound.
            if (Item != null)
            {
                ItemsGenerator.Instance.LoasujItemWypadajacy(Item, this.SpawnPoint, true);
                this.WynikLabel.text = LangMenager.Instance.GetLangString("g_hazard_wygrana");
                GameSounds.PlayGlobalSound2D("gui_button_buy");
            }
            else
            {
                this.WynikLabel.text = LangMenager.Instance.GetLangString("g_hazard_przegrana");
                GameSounds.PlayGlobalSound2D("gui_button");
            }
        }

        public void Event_OnCloseButtonClick()
        {
            LevelNewGUIControler.Instance.OtworzOkno(this.gameObject, false);
        }
    }
}

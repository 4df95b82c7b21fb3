/*
 * Drives one slot of the NPC shop: it shows an item's icon and reduced price, and sells the item.
 * NpcShop.PokazSklep gives the slot its NpcShopItem, shop and drop position through Initialize.
 * Update then redraws the slot every frame, so affordability follows the player's gold. A purchase
 * drops the item at the stored position, takes the gold, marks the item bought and saves the shop;
 * the next redraw then disables the slot.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

namespace LevelGui
{
    public class LevelGUISklepGrySlot : MonoBehaviour
    {
        public Button ButtonBuy;
        public Image ItemIcon;
        public Image Tlo;

        public Image GoldIcon;
        public Text PriceLabel;

        [System.NonSerialized]
        public GameObject Npc;

        [System.NonSerialized]
        public Vector3 SpawnPosytion;

        [System.NonSerialized]
        public NpcShopItem Item;

        [System.NonSerialized]
        public NpcShop Sklep;

        public string ButtonBuyTextKey;
        public UnityEngine.UI.Text ButtonBuyText; 

        public void Initialize(GameObject _NPC, Vector3 _Pozycja, NpcShopItem _Item, NpcShop _Sklep)
        {
            Npc = _NPC;
            SpawnPosytion = _Pozycja;
            Item = _Item;
            Sklep = _Sklep;
            UpdateSlot();
        }

        private void UpdateSlot()
        {
            if (Item == null)
            {
                DisableSlot();
                return;
            }

            if (Item.Kupiony)
            {
                DisableSlot();
                return;
            }

            Int32 Zloto = PlayerProfile.Instance.StatystykiGracza.IloscZlota;

            Tlo.color = Color.white;
            ItemIcon.gameObject.SetActive(true);
            GoldIcon.gameObject.SetActive(true);
            PriceLabel.gameObject.SetActive(true);

            ItemIcon.sprite = Item.Item.InterfaceIcon;

            // The amount GameHelper.WartoscProcentowaZLiczby returns for the price and the
            // purchase-cost reduction stat is rounded up and subtracted, with a floor of 1. For
            // example, a price of 10 and an amount of 2.3 give 10 - 3 = 7. The buy handler repeats
            // this, so the charged price matches the shown one.
            Int32 Price = Item.CenaItemu;
            //%
            Price -= (Int32)Mathf.Ceil(GameHelper.WartoscProcentowaZLiczby(Price, PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.RedukcjaKosztuKupna.FixedWartosc));
            if (Price < 1)
                Price = 1;

            PriceLabel.text = Price.ToString();

            // Unaffordable items stay visible with a red price, but their buy button is hidden.
            if (Price <= Zloto)
            {
                PriceLabel.color = Color.white;
                ButtonBuy.gameObject.SetActive(true);
            }
            else
            {
                PriceLabel.color = Color.red;
                ButtonBuy.gameObject.SetActive(false);
            }
        }

        private void DisableSlot()
        {
            ButtonBuy.gameObject.SetActive(false);
            ItemIcon.gameObject.SetActive(false);
            GoldIcon.gameObject.SetActive(false);
            PriceLabel.gameObject.SetActive(false);
            Tlo.color = (Color.white * 0.0f);
        }

        void Awake()
        {
            // The button caption is translated once, from ButtonBuyTextKey.
            ButtonBuyText.text = LangMenager.Instance.GetLangString(ButtonBuyTextKey);
        }

        void Update()
        {
            UpdateSlot();
        }

        public void Event_OnButtonBuyClick()
        {
            if (Item == null)
                return;
            if (Item.Kupiony)
                return;

            // The bought item is handed to ItemsGenerator to drop at SpawnPosytion, the position
            // PokazSklep passed in.
            ItemsGenerator.Instance.LoasujItemWypadajacy(Item.Item, SpawnPosytion, true);

            Int32 Price = Item.CenaItemu;
            //%
            Price -= (Int32)Mathf.Ceil(GameHelper.WartoscProcentowaZLiczby(Price, PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.RedukcjaKosztuKupna.FixedWartosc));
            if (Price < 1)
                Price = 1;

            // Gold is clamped at 0 if the price exceeds it.
            PlayerProfile.Instance.StatystykiGracza.IloscZlota -= Price;
            if (PlayerProfile.Instance.StatystykiGracza.IloscZlota < 0)
                PlayerProfile.Instance.StatystykiGracza.IloscZlota = 0;

            // Marking the item bought makes the next UpdateSlot disable this slot and makes the
            // save record it as ItemNull.
            Item.Kupiony = true;
            if (Sklep != null)
            {
                Sklep.ZapiszSkle();
            }
            GameSounds.PlayGlobalSound2D("gui_button_buy");
            AchievementsSystem.Instance.NauczAchievement("licznik_kupionych_przedmiotow", 1);
        }

        public void Event_OnMouseEnterIcon()
        {
            // An empty slot hides any open tooltip instead of showing one.
            if (Item == null)
            {
                LevelNewGUIControler.Instance.ShowajTooltipItemu();
                return;
            }

            LevelNewGUIControler.Instance.WyswietlTooltipItemu(Item.Item);
        }

        public void Event_OnMOuseExitIcon()
        {
            LevelNewGUIControler.Instance.ShowajTooltipItemu();
        }
    }
}

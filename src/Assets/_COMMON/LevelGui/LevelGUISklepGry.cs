/*
 * Sets up the NPC shop: which items an NPC sells, at what price, and saving which ones were
 * already bought. NpcShop.PokazSklep first restores a saved state if SaveShop is set. It then lets
 * each NpcShopItem pick its item once, packs the unbought items into the window's
 * LevelGUISklepGrySlot list, saves and opens the window. ShopSave and ShopSaveValue form the saved
 * snapshot, one value per shop item by position, recording whether the item is gone, its key and
 * its price. LevelGUISklepGry is the window itself, with its title and a live gold display.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

namespace LevelGui
{
    [Serializable]
    public class NpcShopItem
    {
        public EItemyLosowane Grupa = EItemyLosowane.Specjalne;
        public String KluczItemu = String.Empty;
        public String Nazwa;
        public Int32 Cena = 5;
        public Boolean ItemKlucz = false;
        public Boolean CenaAutomatyczna = false;
        [NonSerialized]
        public Boolean Kupiony = false;

        [NonSerialized]
        public GameItem Item;
        private Boolean Zainicjalizowany = false;
        /// <summary>
        /// When CenaAutomatyczna is set and an item was chosen, the price comes from
        /// TrudnoscMenager by the item's group and rarity; otherwise the fixed Cena is used.
        /// </summary>
        public Int32 CenaItemu
        {
            get
            {
                if (CenaAutomatyczna)
                {
                    if (Item != null)
                        return TrudnoscMenager.Instance.PobierzKosztItemu(Item.Grupa, Item.Rarity);
                    else
                        return Cena;
                }
                else
                    return Cena;
            }
        }

        /// <summary>
        /// Runs once per instance. Later calls, including the second one in PokazSklep, return at
        /// once, so an item keeps the same pick for the life of the instance.
        /// </summary>
        public void Create()
        {
            if (Zainicjalizowany)
                return;

            if (ItemKlucz)
            {
                Item = ItemsGenerator.Instance.PobierzItemOKluczu(KluczItemu);
            }
            else
            {
                // A random pick of kind Energia is dropped, leaving the slot empty. If the group
                // yields nothing, one retry is made from Wszytskie under the same rule.
                Item = ItemsGenerator.Instance.LosujItem(Grupa, 100.0f, 0, 0, 0, true);
                if (Item != null)
                {
                    if (Item.Rodzaj == ERodzajItemu.Energia)
                        Item = null;
                }
                else
                {
                    Item = ItemsGenerator.Instance.LosujItem(EItemyLosowane.Wszytskie, 100.0f, 0, 0, 0, true);
                    if (Item != null && Item.Rodzaj == ERodzajItemu.Energia)
                        Item = null;
                }
            }

            // An item that could not be chosen is marked as bought, which keeps it out of the shop
            // and makes it save as empty.
            if (Item == null)
                Kupiony = true;
            else
                Kupiony = false;

            Zainicjalizowany = true;
        }

        public void Restore(ShopSaveValue _Val)
        {
            // Ignored once Create or Restore has run, so a saved state applies only if it comes
            // before the first Create. This is why PokazSklep calls RestoreSklep first.
            if (Zainicjalizowany)
                return;

            if (_Val.ItemNull)
            {
                Kupiony = true;
                Cena = _Val.Cena;
                Item = null;
            }
            else
            {
                Item = ItemsGenerator.Instance.PobierzItemOKluczu(_Val.KluczItemu);
                Kupiony = false;
                Cena = _Val.Cena;
            }
            Zainicjalizowany = true;
        }
    }

    public class ShopSaveValue
    {
        public Boolean ItemNull;
        public String KluczItemu = String.Empty;
        public Int32 Cena;

        /// <summary>
        /// Bought or empty items are saved as ItemNull with no key, and the others save their item
        /// key. The saved price is Cena, not the computed CenaItemu.
        /// </summary>
        public ShopSaveValue(NpcShopItem _Item)
        {
            if (_Item.Kupiony)
            {
                ItemNull = true;
                KluczItemu = String.Empty;
                Cena = _Item.Cena;
            }
            else
            {
                ItemNull = false;
                KluczItemu = _Item.Item.Klucz;
                Cena = _Item.Cena;
            }
        }
    }

    public class ShopSave
    {
        public String Klucz = String.Empty;
        public List<ShopSaveValue> Itemy;

        public ShopSave(NpcShop _Sklep)
        {
            Refresh(_Sklep);
        }

        /// <summary>
        /// Rebuilds the list from scratch, one value per shop item in order. RestoreSklep matches
        /// the values back by index, so item order must stay the same.
        /// </summary>
        public void Refresh(NpcShop _Sklep)
        {
            Klucz = _Sklep.Key;

            Itemy = new List<ShopSaveValue>();
            for (Int32 i = 0; i < _Sklep.Itemy.Count; i++)
            {
                NpcShopItem it = _Sklep.Itemy[i];
                ShopSaveValue a = new ShopSaveValue(it);
                Itemy.Add(a);
            }
        }
    }
    [Serializable]
    public class NpcShop
    {
        public String Key = String.Empty;
        public Boolean SaveShop = false;
        public String ShopLabel;
        public List<NpcShopItem> Itemy = new List<NpcShopItem>();
        public void PokazSklep(GameObject _NPC, Vector3 _Pozycja)
        {
            LevelGUISklepGry lGUISklep = LevelNewGUIControler.Instance.SklepNpc;
            
            // Does nothing if the window has no slot list or the shop has no items.
            if (lGUISklep.Sloty == null)
                return;
            if (Itemy == null)
                return;

            RestoreSklep();

            List<NpcShopItem> NieKupione = new List<NpcShopItem>();
            for (Int32 i = 0; i < Itemy.Count; i++)
            {
                NpcShopItem ite = Itemy[i];
                ite.Create();
                if (ite.Kupiony == false)
                {
                    NieKupione.Add(ite);
                }
            }

            // Unbought items fill the slots from the first one with no gaps, and leftover slots
            // get null and show as disabled. Unbought items beyond the slot count are not shown.
            // For example, items A, B (bought) and C with four slots give A, C, empty, empty.
            for (Int32 i = 0; i < lGUISklep.Sloty.Count; i++)
            {
                LevelGUISklepGrySlot Slot = lGUISklep.Sloty[i];
                if (i < NieKupione.Count)
                {
                    NpcShopItem ite = NieKupione[i];
                    ite.Create();
                    Slot.Initialize(_NPC, _Pozycja, ite, this);
                }
                else
                {
                    Slot.Initialize(_NPC, _Pozycja, null, this);
                }
            }

            // Saved after Create so that randomly chosen items are kept for the next visit.
            ZapiszSkle(); 
            LevelNewGUIControler.Instance.OtworzOkno(lGUISklep.gameObject, true);
            lGUISklep.SetLabel(ShopLabel);
        }

        public void ZapiszSkle()
        {
            if (SaveShop == false)
                return;
            AchievementsSystem.Instance.ZapiszSkle(this);
        }

        public void RestoreSklep()
        {
            if (SaveShop == false)
                return;

            ShopSave CapturedSklep = AchievementsSystem.Instance.PobierzSklep(Key);
            // No saved entry means a first visit, and the items are left to Create.
            if (CapturedSklep == null)
                return;

            for (Int32 i = 0; i < Itemy.Count; i++)
            {
                NpcShopItem ite = Itemy[i];
                if (i < CapturedSklep.Itemy.Count)
                {
                    ShopSaveValue shs = CapturedSklep.Itemy[i];
                    ite.Restore(shs);
                }
                else
                {
                    // A save with fewer values than the shop has items is reported through
                    // GameDebug.ThrowException with the shop key.
                    GameDebug.ThrowException("LevelGuisKlepyGry: Nie zgodnosc ilsoci slotow w sklepie zapisanym: Skle -  " + Key);
                }
            }
        }

        public void UkryjSklep()
        {
            LevelGUISklepGry lGUISklep = LevelNewGUIControler.Instance.SklepNpc;
            // The item tooltip is hidden even when the window is already closed.
            LevelNewGUIControler.Instance.ShowajTooltipItemu();
            if (lGUISklep.gameObject.activeInHierarchy)
            {
                LevelNewGUIControler.Instance.OtworzOkno(lGUISklep.gameObject, false);
            }
        }
    }

    public class LevelGUISklepGry : MonoBehaviour
    {
        public List<LevelGUISklepGrySlot> Sloty;
        public Text GoldLabel;
        public Text ShopLabel;

        void Start()
        {
        }

        public void SetLabel(String _Text)
        {
            String Label = "g_merchant";
            // A null or empty label falls back to the language key g_merchant.
            if (String.IsNullOrEmpty(_Text))
            {
                ShopLabel.text = LangMenager.Instance.GetLangString(Label);
            }
            else
            {
                ShopLabel.text = LangMenager.Instance.GetLangString(_Text);
            }
        }

        void Update()
        {
            // Gold is reread every frame so that purchases show at once.
            GoldLabel.text = PlayerProfile.Instance.StatystykiGracza.IloscZlota.ToString();
        }

        public void Event_OnCloseButtonClick()
        {
            LevelNewGUIControler.Instance.OtworzOkno(gameObject, false);
        }
    }
}

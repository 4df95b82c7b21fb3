/*
 * Keeps the level HUD's currency texts and two icon bars in step with game state by polling every
 * frame. Update reads the key, gold and boss currency counts from PlayerProfile, the buff list
 * from LevelNewGUIControler and the pet list from the player's ActivePlayerItems. It rewrites a
 * Text or a row of Images only when the value or list count differs from the cached one. Start
 * must run first, because it caches the item container and looks up the Image components that the
 * bar updates index into.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

namespace LevelGui
{
    public class LevelGUIPasekWalut : MonoBehaviour
    {
        public Text KluczeText;
        public Text ZlotoText;
        public Text BossWalutaText;
        public GameObject PasekBufow;
        public GameObject PasekPetow;
        private Image[] RenderyBufow;
        private Image[] RenderyPetow;
        private ActivePlayerItems Itemy;


        /// <summary>
        /// Slot counts of the two bars. Start looks up exactly this many children, so the buff bar
        /// needs children b_0 to b_11 and the pet bar b_0 to b_14. List entries past these counts
        /// are not drawn.
        /// </summary>
        private int IloscBufow = 12;
        private int IloscPetow = 15;
        /// <summary>
        /// Last drawn values. The -1 start makes the first Update write every text and redraw both
        /// bars, unless the game value is itself -1.
        /// </summary>
        private Int32 Keys = -1;
        private Int32 Gold = -1;
        private Int32 BossWaluta = -1;
        private Int32 Pety = -1;
        private Int32 Bufy = -1;

        private void UpdatujWartosci()
        {
            Int32 TmpK = PlayerProfile.Instance.StatystykiGracza.IloscKluczy;
            // Text is reassigned only on change, so ToString and the UI text update run only when
            // the count moves.
            if (TmpK != Keys)
            {
                Keys = TmpK;
                KluczeText.text = TmpK.ToString();
            }

            Int32 TmpG = PlayerProfile.Instance.StatystykiGracza.IloscZlota;
            if (TmpG != Gold)
            {
                Gold = TmpG;
                ZlotoText.text = TmpG.ToString();
            }

            Int32 TmpBW = PlayerProfile.Instance.StatystykiGracza.IloscWalutyBosa;
            if (TmpBW != BossWaluta)
            {
                BossWaluta = TmpBW;
                BossWalutaText.text = TmpBW.ToString();
            }
        }

        private void UpdatePasekBufow()
        {
            Int32 Ilosc = LevelNewGUIControler.Instance.PasekBufow.Count;
            // Redraw is keyed on the list count only, so a list that changes its contents but
            // keeps its length is not redrawn.
            if (Ilosc != Bufy)
            {
                Bufy = Ilosc;
                List<MixtureBar> ListaBufow = LevelNewGUIControler.Instance.PasekBufow;
                for (Int32 i = 0; i < IloscBufow; i++)
                {
                    if (i < ListaBufow.Count)
                    {
                        RenderyBufow[i].sprite = ListaBufow[i].Ikona;
                        RenderyBufow[i].color = Color.white;
                    }
                    else
                    {
                        RenderyBufow[i].sprite = null;
                        // White times zero is (0,0,0,0), a fully transparent slot. For example,
                        // with 3 buffs, slots 0 to 2 show icons and slots 3 to 11 are cleared this
                        // way.
                        RenderyBufow[i].color = (Color.white * 0.0f);
                    }
                }
            }
        }

        private void UpdatePasekPetow()
        {
            Int32 Ilosc = Itemy.Pety.Count;
            if (Ilosc != Pety)
            {
                Pety = Ilosc;

                List<ActiveItem> ListaPetow = Itemy.Pety;
                for (Int32 i = 0; i < IloscPetow; i++)
                {
                    if (i < ListaPetow.Count)
                    {
                        RenderyPetow[i].sprite = ListaPetow[i].Item.InterfaceIcon;
                        RenderyPetow[i].color = Color.white;
                    }
                    else
                    {
                        RenderyPetow[i].sprite = null;
                        RenderyPetow[i].color = (Color.white * 0.0f);
                    }
                }
            }
        }

        private void UstawieniaPoczatkowe()
        {
            for (Int32 i = 0; i < IloscPetow; i++)
            {
            }

            for (Int32 i = 0; i < IloscBufow; i++)
            {
            }
        }

        void Start()
        {
            Itemy = PlayerControler.Instance.AktywneItemy;

            //Bufy.
            RenderyBufow = new Image[IloscBufow];
            for (Int32 i = 0; i < IloscBufow; i++)
            {
                String Nazwa = "b_" + i.ToString();
                // Transform.Find returns null for a missing child, and calling GetComponent on
                // that null would throw, so the child names must match exactly.
                RenderyBufow[i] = PasekBufow.transform.Find(Nazwa).GetComponent<Image>();
            }

            //Pety
            RenderyPetow = new Image[IloscPetow];
            for (Int32 i = 0; i < IloscPetow; i++)
            {
                String Nazwa = "b_" + i.ToString();
                RenderyPetow[i] = PasekPetow.transform.Find(Nazwa).GetComponent<Image>();
            }

            UstawieniaPoczatkowe();
        }

        void Update()
        {
            UpdatujWartosci();
            UpdatePasekBufow();
            UpdatePasekPetow();
        }
    }
}

/*
 * Draws the player's equipment and backpack in the level GUI by polling ActivePlayerItems every
 * frame. PlecakGUISloty wraps one row object with six Image slots named Slot_0 to Slot_5 and fills
 * them from a window of the backpack list. LevelGUIPlecak starts with the row assigned in
 * PlecakWiersz and clones further rows below it as the backpack grows. It shows or hides rows so
 * that each visible row covers six consecutive items. The four equipment Images are refreshed
 * separately every frame.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

namespace LevelGui
{
    /// <summary>
    /// A row holds exactly six slots. The six is repeated in WypelnSloty, UpatePlecak and
    /// DostawPlecak, and all of them must agree.
    /// </summary>
    public class PlecakGUISloty
    {
        public Image[] Rendery;
        public GameObject Grupa;

        public PlecakGUISloty(GameObject _Grupa)
        {
            Grupa = _Grupa;

            Rendery = new Image[6];
            for (Int32 i = 0; i < 6; i++)
            {
                String Nazwa = "Slot_" + i.ToString();
                Rendery[i] = Grupa.transform.Find(Nazwa).GetComponent<Image>();
            }
        }

        public Boolean Active
        {
            get
            {
                return Grupa.activeInHierarchy;
            }

            set
            {
                Grupa.SetActive(value);
            }
        }

        /// <summary>
        /// Shows list entries _StartIndex to _StartIndex+5 in slots 0 to 5. For example, with 8
        /// items and a start of 6, StopIndex is 8 and Dlug is 2, so slots 0 and 1 show items 6 and
        /// 7 and slots 2 to 5 are cleared. A start past the end of the list makes Dlug negative and
        /// clears all six.
        /// </summary>
        public void WypelnSloty(ref List<ActiveItem> _Lista, Int32 _StartIndex)
        {
            Int32 StopIndex = _StartIndex + 6;
            if (StopIndex > _Lista.Count)
                StopIndex = _Lista.Count;
            Int32 Dlug = StopIndex - _StartIndex;
            for (Int32 i = 0; i < 6; i++)
            {
                if (i < Dlug)
                {
                    // Entries whose JestAktywny is false keep their slot position but are drawn
                    // empty.
                    if (_Lista[i + _StartIndex].JestAktywny())
                    {
                        Rendery[i].sprite = _Lista[i + _StartIndex].Item.InterfaceIcon;
                        Rendery[i].color = Color.white;
                    }
                    else
                    {
                        Rendery[i].sprite = null;
                        Rendery[i].color = (Color.white * 0.0f);
                    }
                }
                else
                {
                    Rendery[i].sprite = null;
                    Rendery[i].color = (Color.white * 0.0f);
                }
            }
        }
    }

    public class LevelGUIPlecak : MonoBehaviour
    {
        private RectTransform Pozycja;
        private List<PlecakGUISloty> Plecaki = new List<PlecakGUISloty>();
        private ActivePlayerItems Itemy;

        public Image Glowa;
        public Image Zbroja;
        public Image Plaszcz;
        public Image Buty;
        public GameObject PlecakWiersz;
        public RectTransform SlotyPlecaka;
        private RectTransform Ubrania;
        /// <summary>
        /// Backpack count seen at the last redraw. The -1 start makes the first Update redraw.
        /// Contents are redrawn only when this count changes.
        /// </summary>
        private Int32 Plec = -1;

        public void UpatePlecak()
        {
            Int32 Ilosc = Itemy.Plecak.Count;
            if (Ilosc != Plec)
            {
                Plec = Ilosc;
            }
            else
                return;

            List<ActiveItem> Plackai = Itemy.Plecak;

            // Czy wymaga dodania nowego plevka;
            Int32 DluProwa = 6;
            // Adds cloned rows until rows times six covers the item count. For example, 13 items
            // with one row adds two rows, giving 18 slots. Rows are never removed; surplus rows
            // are hidden further down.
            if (Plackai.Count > Plecaki.Count * DluProwa)
            {
                Boolean ok = false;
                while (ok == false)
                {
                    if (Plackai.Count > Plecaki.Count * DluProwa)
                    {
                        DostawPlecak();
                    }
                    else
                        ok = true;
                } 
            }

            Int32 Index = 0;
            for (Int32 i = 0; i < Plecaki.Count; i++)
            {
                PlecakGUISloty p = Plecaki[i];
                // The first row stays active even when the backpack is empty, so its six empty
                // slots are always shown.
                if (i == 0)
                {
                    if (p.Active == false)
                    {
                        p.Active = true;
                    }
                    p.WypelnSloty(ref Plackai, Index);
                }
                else
                {
                    // A row whose start index is at or past the count has nothing to show and is
                    // hidden. For example, after going from 13 items back to 7, row 1 (start 6)
                    // still shows item 6 and row 2 (start 12) is hidden.
                    if (Plackai.Count <= Index)
                    {
                        if (p.Active)
                        {
                            p.Active = false;
                        }
                    }
                    else
                    {
                        if (p.Active == false)
                        {
                            p.Active = true;
                        }
                        p.WypelnSloty(ref Plackai, Index);
                    }
                }
                Index += 6;
            }
        }

        private void DostawPlecak()
        {
            // Clones the last row, so Plecaki must not be empty. Start adds the first row before
            // any Update can call this.
            PlecakGUISloty p = Plecaki[Plecaki.Count - 1];
            Int32 j = Plecaki.Count;
            Int32 Nr = Plecaki.Count;

            RectTransform rect = p.Grupa.transform as RectTransform;
            Vector3 Pos = rect.anchoredPosition;
            // Each new row sits 41.5 units below the previous one in anchored coordinates.
            Pos.y += -41.5f;

            GameObject g = ObjectPoolManager.CreatePooled(p.Grupa, Pos, Quaternion.identity, EPoolOptions.DontUsePool);
            g.name = "Grupa_" + Nr.ToString();

            for (Int32 i = 0; i < 6; i++)
            {
                LevelGUIMouseEnterTooltip lGMEnt = g.transform.Find("Slot_" + i.ToString()).GetComponent<LevelGUIMouseEnterTooltip>();
                if (lGMEnt != null)
                {
                    lGMEnt.TypSlotuItemu = ETypSlotu.Plecak;
                    // The tooltip index is the absolute backpack index: row j, slot i maps to
                    // j*6+i. For example, the third row (j = 2) covers indexes 12 to 17.
                    lGMEnt.Index = ((j * 6) + i);
                }
            }

            // SetParent keeps the world transform by default, which can change local scale and
            // position under the new parent, so both are set again afterwards.
            g.transform.SetParent(SlotyPlecaka.transform);
            RectTransform trans = g.transform as RectTransform;
            trans.localScale = new UnityEngine.Vector3(1, 1, 1);
            trans.anchoredPosition = Pos;

            // The wrapper looks up the clone's own Slot_ children, so the new row draws into the
            // cloned images and not into the template's.
            PlecakGUISloty pny = new PlecakGUISloty(g);
            Plecaki.Add(pny);
        }

        /// <summary>
        /// Equipment slots follow the same rule as backpack slots: the icon on white when
        /// JestAktywny is true, and an empty, transparent image otherwise.
        /// </summary>
        private void UpdateGlowa()
        {
            if (Itemy.Glowa.JestAktywny())
            {
                Glowa.sprite = Itemy.Glowa.Item.InterfaceIcon;
                Glowa.color = Color.white;
            }
            else
            {
                Glowa.sprite = null;
                Glowa.color = (Color.white * 0.0f);
            }
        }
        private void UpdateZbroja()
        {
            if (Itemy.Zbroja.JestAktywny())
            {
                Zbroja.sprite = Itemy.Zbroja.Item.InterfaceIcon;
                Zbroja.color = Color.white;
            }
            else
            {
                Zbroja.sprite = null;
                Zbroja.color = (Color.white * 0.0f);
            }
        }
        private void UpdatePlaszcz()
        {
            if (Itemy.Peleryna.JestAktywny())
            {
                // The Plaszcz image is filled from the Peleryna item.
                Plaszcz.sprite = Itemy.Peleryna.Item.InterfaceIcon;
                Plaszcz.color = Color.white;
            }
            else
            {
                Plaszcz.sprite = null;
                Plaszcz.color = (Color.white * 0.0f);
            }
        }
        private void UpdateButy()
        {
            if (Itemy.Buty.JestAktywny())
            {
                Buty.sprite = Itemy.Buty.Item.InterfaceIcon;
                Buty.color = Color.white;
            }
            else
            {
                Buty.sprite = null;
                Buty.color = (Color.white * 0.0f);
            }
        }

        void Start()
        {
            Itemy = PlayerControler.Instance.AktywneItemy;
            PlecakGUISloty p = new PlecakGUISloty(PlecakWiersz);
            Plecaki.Add(p);
        }

        void Update()
        {
            UpatePlecak();
            UpdateGlowa();
            UpdatePlaszcz();
            UpdateZbroja();
            UpdateButy();
        }
    }
}

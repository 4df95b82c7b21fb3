/*
 * Fills UI Text fields with localized strings looked up by key in LangMenager. It covers both a
 * flat list and lists grouped by category. It runs in Awake and again on each
 * "Event_OnLaguageChange" event, skipping null lists and entries without a Text field.
 * OnPrepareDestroy removes the listener registered in Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace GameGUI
{
    [System.Serializable]
    public class GUITextCategory
    {
        public string Kategoria;
        public List<GUISimpleText> Texty;
    }

    [System.Serializable]
    public class GUISimpleText
    {
        /// <summary>
        /// Only PoleTextowe and TextKey are read here: the field receives the localized string for
        /// the key.
        /// </summary>
        public string Opis;
        public Text PoleTextowe;
        public string TextKey;
    }

    public class GUITextSeter : MonoBehaviour
    {
        public List<GUISimpleText> Texty;
        public List<GUITextCategory> Kategorie;

        void InicjalizujeTexty()
        {
            if (Texty != null)
            {
                for (int i = 0; i < Texty.Count; i++)
                {
                    GUISimpleText ST = Texty[i];
                    if (ST.PoleTextowe != null)
                        ST.PoleTextowe.text = LangMenager.Instance.GetLangString(ST.TextKey);
                }
            }

            if (Kategorie != null)
            {
                for (int j = 0; j < Kategorie.Count; j++)
                {
                    if (Kategorie[j].Texty != null)
                    {
                        for (int i = 0; i < Kategorie[j].Texty.Count; i++)
                        {
                            GUISimpleText ST = Kategorie[j].Texty[i];
                            if (ST.PoleTextowe != null)
                                ST.PoleTextowe.text = LangMenager.Instance.GetLangString(ST.TextKey);
                        }
                    }
                }
            }
        }
        void Awake()
        {
            InicjalizujeTexty();
            GameEvents.AddListener("Event_OnLaguageChange", Event_OnLaguageChange);
        }
        void Start()
        {

        }
        void OnPrepareDestroy()
        {
            GameEvents.RemoveListener("Event_OnLaguageChange", Event_OnLaguageChange);
        }
        public void Event_OnLaguageChange()
        {
            InicjalizujeTexty();
        }
    }
}

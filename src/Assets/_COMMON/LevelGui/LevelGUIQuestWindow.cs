/*
 * Shows a quest dialog with a typewriter effect. QuestGry holds a quest's name, icon and two
 * descriptions. PokazQuest passes the description that matches QuestComplete to the shared
 * LevelGUIQuestWindow and then opens the window through LevelNewGUIControler; ShowajQuest closes
 * it only if it is active. Initialize resets the window state and translates the name and text
 * through LangMenager. Update then appends the translated text one character at a time.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

namespace LevelGui
{
    [Serializable]
    public class QuestGry
    {
        public String OpisWykonany = String.Empty;
        public String Nazwa;
        public String OpisNieWykonany;
        public Sprite Ikona;

        /// <summary>
        /// Not serialized, so it starts false on each load and is set only at runtime.
        /// </summary>
        [NonSerialized]
        public Boolean QuestComplete = false;

        public void PokazQuest()
        {
            LevelGUIQuestWindow lGUIQuest = LevelNewGUIControler.Instance.OknoQuestu;
            if (QuestComplete)
            {
                lGUIQuest.Initialize(Nazwa, OpisWykonany, Ikona);
            }
            else
                lGUIQuest.Initialize(Nazwa, OpisNieWykonany, Ikona);
            LevelNewGUIControler.Instance.OtworzOkno(lGUIQuest.gameObject, true);
        }

        public void ShowajQuest()
        {
            LevelGUIQuestWindow lGUIQuest = LevelNewGUIControler.Instance.OknoQuestu;
            if (lGUIQuest.gameObject.activeInHierarchy)
            {
                LevelNewGUIControler.Instance.OtworzOkno(lGUIQuest.gameObject, false);
            }
        }
    }
    public class LevelGUIQuestWindow : MonoBehaviour
    {
        public Image OknoGlowne;
        public Image Ikona;
        public Text NazwaNPC;
        public Text DialogText;
        private Single CurrentTime = 0.0f;
        private Int32 index = 0;
        private float TextAmount = 4.9f;
        private float NextChar = 0.1f;
        private String Opis = String.Empty;
        private String CurrentOpis = String.Empty;

        public void Initialize(String _Nazwa, String _Opis, Sprite _Ikona)
        {
            CurrentTime = 0.0f;
            index = 0;
            NazwaNPC.text = LangMenager.Instance.GetLangString(_Nazwa);
            DialogText.text = String.Empty;
            Opis = LangMenager.Instance.GetLangString(_Opis);
            Ikona.sprite = _Ikona;
            CurrentOpis = String.Empty;
        }

        void Start()
        {
        }

        void Update()
        {
            // Stops once the whole text is shown. Before the first Initialize, Opis is empty, so
            // Update does nothing.
            if (index >= Opis.Length)
                return; 

            // Time runs 4.9 times faster than real time, and a character is added when it reaches
            // 0.1, about one character per 0.02 s. At 60 fps one frame adds about 0.082, so a
            // character appears every second frame. At most one character is added per frame, and
            // the reset drops any leftover time.
            CurrentTime += Time.deltaTime * TextAmount;
            if (CurrentTime >= NextChar)
            {
                CurrentOpis += Opis[index];
                CurrentTime = 0.0f;
                DialogText.text = CurrentOpis;
                index++;
            }
        }
    }
}

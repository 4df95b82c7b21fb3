/*
 * One language entry. A click applies the label text as LangMenager.Instance.Jezyk, plays a sound
 * and broadcasts Event_OnLaguageChange.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameGUI
{
    public class MenuTablanguageButton : MonoBehaviour 
    {
        public Text LangName;
        public MenuTablanguageButton()
        {
        }

        // Use this for initialization
        void Start () 
        {
        
        }
        
        public void Event_ONButtonLangClick()
        {
            // The label text itself is the language key. A label that does not exactly match an
            // available language is ignored.
            if(LangMenager.Instance.DostepneJezyki.Contains(LangName.text) == false)
            {
                return;
            }
            LangMenager.Instance.Jezyk = LangName.text;
            GameSounds.PlayGlobalSound2D("gui_button");
            GameEvents.Broadcast("Event_OnLaguageChange");
        }
    }
}

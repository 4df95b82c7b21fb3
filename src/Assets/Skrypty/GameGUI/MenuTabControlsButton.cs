/*
 * One row of the key-binding tab. Clicking its change button makes it the Selected row of
 * Zakladka. Its label shows the key bound to TypPrzycisku in the GameInputDescription named by
 * InputModule.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameGUI
{
    public class MenuTabControlsButton : MonoBehaviour 
    {
        public MenuTabControls Zakladka;
        public Button Przycisk;
        public Text TextPrzycisku;
        public string InputModule;
        public EgameInputType TypPrzycisku;
        /// <summary>
        /// Not serialized, so it is looked up at run time by SetLabelKey.
        /// </summary>
        [System.NonSerialized][HideInInspector]
        public GameInputDescription Description;

        public MenuTabControlsButton()
        {
        }

        public void SetLabelColor(MenuTabControlsButton _B)
        {
            if(_B == this)
            {
                TextPrzycisku.color = Color.red;
                return;
            }
            TextPrzycisku.color = Color.white;
        }

        /// <summary>
        /// The description is fetched on first use and cached. If the lookup returns null, it is
        /// tried again on the next call and the text stays as it is.
        /// </summary>
        public void SetLabelKey()
        {
            if(Description == null)
            {
                Description = GameInputMenager.GetInputDescription(InputModule);
            }
            if(Description != null)
            {
                TextPrzycisku.text = GameInputDescription.GetDisplayString(Description.GetKeyCode(TypPrzycisku));
            } 
        }
        void Start()
        {
           
        }

        /// <summary>
        /// Setting Selected makes MenuTabControls start polling keys in its Update.
        /// </summary>
        public void Event_OnButtonChangeClick()
        {
            Zakladka.Selected = this;
            Zakladka.SetLabels();
            GameSounds.PlayGlobalSound2D("gui_button");
        }
    }
}

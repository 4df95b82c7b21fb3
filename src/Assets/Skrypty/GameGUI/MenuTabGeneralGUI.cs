/*
 * Binds the general options controls to GameSettingsObiect.Instance. InitializeZakladek copies the
 * stored values into the sliders and toggles. Setting Slider.value or Toggle.isOn in code fires
 * the controls' change callbacks, so BlockEvents is raised meanwhile to stop the handlers writing
 * back or playing sounds. Each handler writes one setting. The settings are stored as ints: 0 or 1
 * flags, 0 or 1 blood type, and 0, 1 or 2 for the level colour scheme.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameGUI
{
    public class MenuTabGeneralGUI : MonoBehaviour 
    {
        public Slider BloodSlider;
        public Text BloodSliderText;
        public Toggle BlodSmall;
        public Toggle BlodBig;
        public Slider BlodStrengthSlider;
        public Text BlodStrengthSliderText;
        public Toggle BloodDestroy;
        public Toggle KolorCiemny;
        public Toggle KolorJasny;
        public Toggle KolorMixed;
        public Toggle PaskiHpPotworow;
        /// <summary>
        /// True only while InitializeZakladek fills the controls. Every handler returns at once
        /// while it is set.
        /// </summary>
        private bool BlockEvents;
        

        public MenuTabGeneralGUI()
        {
        }

        /// <summary>
        /// Called from both OnEnable and Start, so the controls match the settings each time the
        /// tab appears.
        /// </summary>
        public void InitializeZakladek()
        {
            BlockEvents = true;
            BloodSlider.value = GameSettingsObiect.Instance.BloodValue;
            BloodSliderText.text = GameSettingsObiect.Instance.BloodValue + "%";

            // Any value above 0 shows the toggle as on. Zero or a negative value shows it as off.
            if(GameSettingsObiect.Instance.PaskiHpPotworow > 0)
            {
                PaskiHpPotworow.isOn = true;
            }
            else
            {
                PaskiHpPotworow.isOn = false;
            }

            // 0 selects the small toggle. Any other value, such as 1 or 7, selects the big toggle.
            int i = GameSettingsObiect.Instance.BloodType;
            if(i == 0)
            {
                BlodSmall.isOn = true;
                BlodBig.isOn = false;
            }
            else
            {
                BlodSmall.isOn = false;
                BlodBig.isOn = true;
            }
            BlodStrengthSlider.value = GameSettingsObiect.Instance.BloodStrength;
            BlodStrengthSliderText.text = GameSettingsObiect.Instance.BloodStrength + "%"; 

            // 0 selects dark and 1 selects light. Every other value, for example 2 or 5, selects
            // mixed.
            i = GameSettingsObiect.Instance.LevelColors;
            if(i == 0)
            {
                KolorCiemny.isOn = true;
                KolorJasny.isOn = false;
                KolorMixed.isOn = false;
            }
            else if(i == 1)
            {
                KolorCiemny.isOn = false;
                KolorJasny.isOn = true;
                KolorMixed.isOn = false;
            }
            else
            {
                KolorCiemny.isOn = false;
                KolorJasny.isOn = false;
                KolorMixed.isOn = true;
            }

            // Any non-zero value shows the toggle as on.
            i = GameSettingsObiect.Instance.BloodDestroy;
            if(i == 0)
            {
                BloodDestroy.isOn = false;
            }
            else
            {
                BloodDestroy.isOn = true;
            }
            BlockEvents = false;
        }
        
        void OnEnable()
        {
            InitializeZakladek();
        }
        // Use this for initialization
        void Start () 
        {
            InitializeZakladek();
        }
        
        // Update is called once per frame
        void Update () 
        {
        
        }

        /// <summary>
        /// The cast truncates, so a slider value of 49.7 is stored as 49. The label shows the
        /// stored int, not the raw float.
        /// </summary>
        public void Event_OnBoodSliderChange(float _Value)
        {
            if(BlockEvents == true) return;
            GameSettingsObiect.Instance.BloodValue = (int)_Value;
            BloodSliderText.text = GameSettingsObiect.Instance.BloodValue + "%";
        }

        public void Event_OnBoodSliderStrenghtChange(float _Value)
        {
            if(BlockEvents == true) return;
            GameSettingsObiect.Instance.BloodStrength = (int)_Value;
            BlodStrengthSliderText.text = GameSettingsObiect.Instance.BloodStrength + "%";
        }

        /// <summary>
        /// A toggle turning off also reaches this handler with false. It stores nothing then, but
        /// it still plays the sound and, in a level scene, still regenerates the level colour.
        /// </summary>
        public void Event_OnKolorDark(bool _Value)
        {
            if(BlockEvents == true) return;
            GameSounds.PlayGlobalSound2D("gui_select");
            if(_Value == true)
            {
                GameSettingsObiect.Instance.LevelColors = 0;
            }
            // Colours are regenerated only when the current scene is a level, so a change made
            // from the menu scene only updates the stored setting.
            if(GameSettings.RodzajSceny == ERodzajSceny.Poziom)
            {
                LevelGenerator.Instance.GenerujKolorPoziomu();
            }
        }

        public void Event_OnKolorLight(bool _Value)
        {
            if(BlockEvents == true) return;
            GameSounds.PlayGlobalSound2D("gui_select");
            if(_Value == true)
            {
                GameSettingsObiect.Instance.LevelColors = 1;
            }
            if(GameSettings.RodzajSceny == ERodzajSceny.Poziom)
            {
                LevelGenerator.Instance.GenerujKolorPoziomu();
            }
        }

        public void Event_OnKolorMixed(bool _Value)
        {
            if(BlockEvents == true) return;
            GameSounds.PlayGlobalSound2D("gui_select");
            if(_Value == true)
            {
                GameSettingsObiect.Instance.LevelColors = 2;
            }
            if(GameSettings.RodzajSceny == ERodzajSceny.Poziom)
            {
                LevelGenerator.Instance.GenerujKolorPoziomu();
            }
        }

        /// <summary>
        /// Turning this toggle off stores nothing. The blood type changes only when one of the two
        /// toggles turns on.
        /// </summary>
        public void Event_OnBloodTogleSmallChange(bool _Value)
        {
            if(BlockEvents == true) return;
            GameSounds.PlayGlobalSound2D("gui_select");
            if(_Value == true)
            {
                GameSettingsObiect.Instance.BloodType = 0;
            }
        }

        public void Event_OnBloodTogleBigChange(bool _Value)
        {
            if(BlockEvents == true) return;
            GameSounds.PlayGlobalSound2D("gui_select");
            if(_Value == true)
            {
                GameSettingsObiect.Instance.BloodType = 1;
            }
        }

        /// <summary>
        /// Both states are written, as 1 for on and 0 for off.
        /// </summary>
        public void Event_OnBloodTogleDestroyChange(bool _Value)
        {
            if(BlockEvents == true) return;
            GameSounds.PlayGlobalSound2D("gui_select");
            if(_Value == true)
            {
                GameSettingsObiect.Instance.BloodDestroy = 1;
            }
            else
            {
                GameSettingsObiect.Instance.BloodDestroy = 0;
            }
        }

        /// <summary>
        /// Stores 1 or 0 the same way, in PaskiHpPotworow.
        /// </summary>
        public void Event_OnPaskiHPTogleDestroyChange(bool _Value)
        {
            if(BlockEvents == true) return;
            GameSounds.PlayGlobalSound2D("gui_select");
            if(_Value == true)
            {
                GameSettingsObiect.Instance.PaskiHpPotworow = 1;
            }
            else
            {
                GameSettingsObiect.Instance.PaskiHpPotworow = 0;
            }
        }
    }
}

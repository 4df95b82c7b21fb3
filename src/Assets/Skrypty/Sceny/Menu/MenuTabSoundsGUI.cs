/*
 * Binds the sound, music and ambience sliders to the volume ints in GameSettingsObiect.Instance.
 * The stored values are copied into the sliders with BlockEvents raised, because setting
 * Slider.value in code fires the change callbacks. The handlers then store each user change as an
 * int and show it with a percent sign.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Sceny.Menu
{
    public class MenuTabSoundsGUI : MonoBehaviour 
    {
        public Slider SoundSlider;
        public Text SoundSliderText;
        public Slider MusicSlider;
        public Text MusicSliderText;
        public Slider AmbienceSlider;
        public Text AmbienceSliderText;
        /// <summary>
        /// True only while the stored volumes are copied into the sliders. Every handler returns at
        /// once while it is set.
        /// </summary>
        private bool BlockEvents;

        public MenuTabSoundsGUI()
        {
        }

        /// <summary>
        /// The same copy runs in Start. Repeating it here refreshes the sliders each time the tab
        /// is shown again.
        /// </summary>
        private void OnEnable()
        {
            BlockEvents = true;
            SoundSlider.value = GameSettingsObiect.Instance.SoundVolume;
            SoundSliderText.text = GameSettingsObiect.Instance.SoundVolume + "%";
            MusicSlider.value = GameSettingsObiect.Instance.MusicVolume;
            MusicSliderText.text = GameSettingsObiect.Instance.MusicVolume + "%";
            AmbienceSlider.value = GameSettingsObiect.Instance.AmbienceVolume;
            AmbienceSliderText.text = GameSettingsObiect.Instance.AmbienceVolume + "%";
            BlockEvents = false;
        }
        // Use this for initialization
        void Start () 
        {
            BlockEvents = true;
            SoundSlider.value = GameSettingsObiect.Instance.SoundVolume;
            SoundSliderText.text = GameSettingsObiect.Instance.SoundVolume + "%";
            MusicSlider.value = GameSettingsObiect.Instance.MusicVolume;
            MusicSliderText.text = GameSettingsObiect.Instance.MusicVolume + "%";
            AmbienceSlider.value = GameSettingsObiect.Instance.AmbienceVolume;
            AmbienceSliderText.text = GameSettingsObiect.Instance.AmbienceVolume + "%";
            BlockEvents = false;
        }
        
        // Update is called once per frame
        void Update () 
        {
        }

        /// <summary>
        /// The cast truncates, so 72.9 is stored and shown as 72%.
        /// </summary>
        public void Event_OnSliderSoundsChange(float _Value)
        {
            if(BlockEvents == true) return;
            GameSettingsObiect.Instance.SoundVolume = (int)_Value;
            SoundSliderText.text = GameSettingsObiect.Instance.SoundVolume + "%";
        }

        public void Event_OnSliderMusicChange(float _Value)
        {
            if(BlockEvents == true) return;
            GameSettingsObiect.Instance.MusicVolume = (int)_Value;
            MusicSliderText.text = GameSettingsObiect.Instance.MusicVolume + "%";
        }

        public void Event_OnSliderAmbienceChange(float _Value)
        {
            if(BlockEvents == true) return;
            GameSettingsObiect.Instance.AmbienceVolume = (int)_Value;
            AmbienceSliderText.text = GameSettingsObiect.Instance.AmbienceVolume + "%";
        }

    }
}

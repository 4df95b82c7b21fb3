/*
 * Lets the player rebind keys. A MenuTabControlsButton click makes that button Selected. While
 * Selected is non-null, Update shows the prompt text and the leave button and calls CheckSettings
 * every frame. The first listed key pressed is stored through GameInputMenager for the selected
 * button's Description and TypPrzycisku. Then the selection is cleared, every label is refreshed
 * and the inputs are saved. OnEnable and the leave and default handlers all return the tab to the
 * "nothing selected" state.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

namespace GameGUI
{
    public class MenuTabControls : MonoBehaviour 
    {
        public Button LeaveChange;
        public Text ChangeText;
        public List<MenuTabControlsButton> Przyciski;
        /// <summary>
        /// Null means no rebind is waiting. The field is not serialized, so a selection never
        /// survives into saved scene data.
        /// </summary>
        [System.NonSerialized][HideInInspector]
        public MenuTabControlsButton Selected;
        /// <summary>
        /// Filled in Start and scanned by IsPresed. Only keys in this array can ever be bound.
        /// </summary>
        private KeyCode[] Keys;

        public MenuTabControls()
        {
        }

        /// <summary>
        /// Each button colours itself red if it is Selected and white otherwise. It then rewrites
        /// its text from its current binding, so this call also shows a newly stored key.
        /// </summary>
        public void SetLabels()
        {
            for (int i = 0; i < Przyciski.Count; i++)
            {
                Przyciski[i].SetLabelColor(Selected);
                Przyciski[i].SetLabelKey();
            }
        }

        /// <summary>
        /// Returns the first key, in array order, that went down this frame. If A and Space are
        /// both pressed in the same frame, A wins. Returns KeyCode.None when nothing listed was
        /// pressed.
        /// </summary>
        private KeyCode IsPresed()
        {
            for (int i = 0; i < Keys.Length; i++)
            {
                if(Input.GetKeyDown(Keys[i]) == true)
                {
                    return Keys[i];
                }
            }
            return KeyCode.None;
        }

        /// <summary>
        /// Update calls this only when Selected is non-null. The key must be stored before
        /// Event_OnLeaveButtonClick runs, because that call sets Selected to null. It also
        /// refreshes the labels before SaveInputs persists the change.
        /// </summary>
        public void CheckSettings()
        {
            KeyCode Tmp = IsPresed();
            if(Tmp == KeyCode.None)
            {
                return;
            }
            GameInputMenager.SetInputKeyCode(Selected.Description,Selected.TypPrzycisku,Tmp);
            Event_OnLeaveButtonClick();
            GameInputMenager.SaveInputs();
            return;
        }
        /// <summary>
        /// Reopening the tab cancels any rebind that was still waiting.
        /// </summary>
        private void OnEnable()
        {
            Selected = null;
            SetLabels();
            ChangeText.gameObject.SetActive(false);
            LeaveChange.gameObject.SetActive(false);
        }

        void Start()
        {
            // A key not listed here, such as Escape or Enter, is ignored while waiting. The prompt
            // then stays open until a listed key is pressed or the leave button is clicked.
            Keys = new KeyCode[] 
            {
                KeyCode.A,
                KeyCode.B,
                KeyCode.C,
                KeyCode.D,
                KeyCode.E,
                KeyCode.F,
                KeyCode.G,
                KeyCode.H,
                KeyCode.I,
                KeyCode.J,
                KeyCode.K,
                KeyCode.L,
                KeyCode.M,
                KeyCode.N,
                KeyCode.O,
                KeyCode.P,
                KeyCode.R,
                KeyCode.S,
                KeyCode.T,
                KeyCode.U,
                KeyCode.W, 
                KeyCode.X,
                KeyCode.Y,
                KeyCode.Z,
                KeyCode.Alpha0,
                KeyCode.Alpha1,
                KeyCode.Alpha2,
                KeyCode.Alpha3,
                KeyCode.Alpha4,
                KeyCode.Alpha5,
                KeyCode.Alpha6,
                KeyCode.Alpha7,
                KeyCode.Alpha8,
                KeyCode.Alpha9,
                KeyCode.LeftArrow,
                KeyCode.RightArrow,
                KeyCode.UpArrow,
                KeyCode.DownArrow,
                KeyCode.Tab,
                KeyCode.Keypad0,
                KeyCode.Keypad1,
                KeyCode.Keypad2,
                KeyCode.Keypad3,
                KeyCode.Keypad4,
                KeyCode.Keypad5,
                KeyCode.Keypad6,
                KeyCode.Keypad7,
                KeyCode.Keypad8,
                KeyCode.Keypad9,
                KeyCode.LeftAlt,
                KeyCode.RightAlt,
                KeyCode.LeftShift,
                KeyCode.RightShift,
                KeyCode.LeftControl,
                KeyCode.RightControl,
                KeyCode.Delete,
                KeyCode.Insert,
                KeyCode.Home,
                KeyCode.PageUp,
                KeyCode.PageDown,
                KeyCode.Plus,
                KeyCode.Minus,
                KeyCode.Space,
                KeyCode.Q,
                KeyCode.B,
                KeyCode.B,
                KeyCode.B,
            };
        }

        /// <summary>
        /// The prompt's visibility is set again every frame from Selected, so whatever sets or
        /// clears Selected controls the prompt.
        /// </summary>
        void Update()
        {
            if(Selected == null)
            {
                ChangeText.gameObject.SetActive(false);
                LeaveChange.gameObject.SetActive(false);
                return;
            }
            ChangeText.gameObject.SetActive(true);
            LeaveChange.gameObject.SetActive(true);
            CheckSettings();
        }
       
        /// <summary>
        /// Also reached from CheckSettings after a successful rebind, so the button sound plays
        /// there too.
        /// </summary>
        public void Event_OnLeaveButtonClick()
        {
            Selected = null;
            SetLabels();
            ChangeText.gameObject.SetActive(false);
            LeaveChange.gameObject.SetActive(false);
            GameSounds.PlayGlobalSound2D("gui_button");
        }

        /// <summary>
        /// Defaults are restored first so the refreshed labels show them, and only then saved.
        /// </summary>
        public void Event_OnDeafaultButtonClick()
        {
            GameInputMenager.RestoreDefaultSettings();
            Selected = null;
            SetLabels();
            ChangeText.gameObject.SetActive(false);
            LeaveChange.gameObject.SetActive(false);
            GameInputMenager.SaveInputs();
            GameSounds.PlayGlobalSound2D("gui_button");
        }
    }
}

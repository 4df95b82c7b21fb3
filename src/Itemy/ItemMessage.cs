/*
 * On Start, shows Komunikat's localized text as a colored text cue at this object's position; does
 * nothing if Komunikat is unset.
 */
using LevelGui;
using UnityEngine;

namespace Itemy
{
    public class ItemMessage : MonoBehaviour
    {
        public KomunikatGUI Komunikat;

        private void Start()
        {
            if (Komunikat != null)
            {
                LevelGUI.Instance.WyswietlTextCue(LangMenager.Instance.GetLangString(Komunikat.Komunikat),
                                                  Komunikat.TextCueID, transform.position, Komunikat.Kolor);
            }
        }
    }
}

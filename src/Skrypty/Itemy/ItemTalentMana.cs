/*
 * On each bolt hit, with chance SznasanaPrzywrucenie, refills the player's energy to its full stat
 * value. It then shows a localized text cue at this object's position.
 */
using UnityEngine;

namespace Itemy
{
    public class ItemTalentMana : MonoBehaviour
    {
        public float SznasanaPrzywrucenie = 5f;
        public KomunikatGUI Komunikat;

        /// <summary>
        /// Does nothing when no Komunikat is assigned; otherwise it passes the localized text, the
        /// cue id and the colour to the level GUI.
        /// </summary>
        void WyswietlKomunikat()
        {
            if (Komunikat != null)
            {
                LevelGui.LevelGUI.Instance.WyswietlTextCue(LangMenager.Instance.GetLangString(Komunikat.Komunikat), Komunikat.TextCueID, transform.position, Komunikat.Kolor);
            }
        }

        void Awake()
        {
            GameEvents.AddListener<GameObject>("Event_OnBoltHitEnemy", Event_OnBoltHitEnemy);
        }
        void OnPrepareDestroy()
        {
            GameEvents.RemoveListener<GameObject>("Event_OnBoltHitEnemy", Event_OnBoltHitEnemy);
        }

        public void Event_OnBoltHitEnemy(GameObject _Value)
        {
            bool szansa = GameHelper.SzansaProcentowa(SznasanaPrzywrucenie);
            if (szansa == false)
                return;
            // Energy is set, not added to, and the float stat is truncated, so a maximum of 99.9
            // gives 99.
            PlayerProfile.Instance.StatystykiGracza.IloscEnergi = (int)PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.Energia.FixedWartosc;
            WyswietlKomunikat();
        }
    }
}

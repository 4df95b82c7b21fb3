/*
 * Gold pickup that pays out in Start and then destroys itself. The amount is IloscZlota, or, when
 * GenerujLosowaWartosc is set, an int drawn from Wartosc.x up to but not including Wartosc.y; for
 * example, (5, 10) gives 5 to 9.
 */
using Achievements;
using Data;
using GameHelpers;
using LevelGui;
using UnityEngine;

namespace Itemy
{
    public class Zloto : MonoBehaviour
    {
        public int IloscZlota = 1;
        public bool GenerujLosowaWartosc;
        public Vector2 Wartosc = Vector2.zero;
        public KomunikatGUI Komunikat;

        private void WyswietlKomunikat(int wartosc)
        {
            if (Komunikat != null)
            {
                LevelGUI.Instance.WyswietlTextCue(LangMenager.Instance.GetLangString(Komunikat.Komunikat) + " +" + wartosc.ToString(), Komunikat.TextCueID, transform.position, Komunikat.Kolor);
            }
        }

        private void Start()
        {
            int wartoscDO = IloscZlota;
            if (GenerujLosowaWartosc == false)
            {
                wartoscDO = IloscZlota;
            }
            else
            {
                int x = (int)Wartosc.x;
                int y = (int)Wartosc.y;
                int randWartosc = Random.Range(x, y);
                wartoscDO = randWartosc;
            }

            // Listeners of Event_OnGoldAdd may change Value, so the amount is read back before it
            // is added to the profile, the achievement counter and the message.
            Event_Int_Value zloto = new Event_Int_Value(wartoscDO);
            GameEvents.Broadcast("Event_OnGoldAdd", zloto);
            wartoscDO = zloto.Value;
            PlayerProfile.Instance.StatystykiGracza.IloscZlota += wartoscDO;

            AchievementsSystem.Instance.NauczAchievement("licznik_zdobyte_zloto", wartoscDO);
            WyswietlKomunikat(wartoscDO);
            ObjectPoolManager.DestroyPooled(gameObject, EPoolOptions.DontUsePool);
        }
    }
}

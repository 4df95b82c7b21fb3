/*
 * When a non-trigger collider tagged "Gracz" enters, shows the localized Komunikat text with " +1"
 * at this object's position, if a message is set. It then removes the object through
 * ObjectPoolManager with EPoolOptions.DontUsePool.
 */
using UnityEngine;

namespace Questy
{
    public class QuestElementDestroyOnTrigger : MonoBehaviour
    {

        public KomunikatGUI Komunikat;


        void WyswietlKomunikat(int wartosc)
        {	
            if (Komunikat != null)
            {
                LevelGui.LevelGUI.Instance.WyswietlTextCue(LangMenager.Instance.GetLangString(Komunikat.Komunikat)+" +"+wartosc.ToString(), Komunikat.TextCueID, transform.position, Komunikat.Kolor);
            }
        }

        void OnTriggerEnter2D(Collider2D other)
        {
            if (other.isTrigger) return;

            if (other.tag == "Gracz")
            {
                WyswietlKomunikat(1);
                ObjectPoolManager.DestroyPooled(gameObject, EPoolOptions.DontUsePool);
		        
            }
        }

    }
}

/*
 * Healing pickup that applies in Start and then destroys itself. It heals either a flat amount or,
 * with WartoscProcentowa, an amount derived from max health and Wartosc. Both paths clamp current
 * health to the max stat truncated to int.
 */
using Achievements;
using Data;
using GameHelpers;
using LevelGui;
using UnityEngine;

namespace Itemy
{
    public class Zycie : MonoBehaviour
    {
        public bool WartoscProcentowa;
        public int Wartosc = 0;
        public KomunikatGUI Komunikat;
        
        private void WyswietlKomunikat(int wartosc)
        {
            if (Komunikat != null)
            {
                LevelGUI.Instance.WyswietlTextCue(LangMenager.Instance.GetLangString(Komunikat.Komunikat) + " +" + wartosc.ToString(), Komunikat.TextCueID, transform.position, Komunikat.Kolor);
            }
        }

        private void ZwiekszZycieNormalnie()
        {
            // Listeners of Event_OnHealingItemHeals may change Value, and the result overwrites
            // the Wartosc field. The percent path skips this event.
            Event_Value zycie = new Event_Value(Wartosc);
            GameEvents.Broadcast("Event_OnHealingItemHeals", zycie);
            Wartosc = (int)zycie.Value;

            int iloscZycia = PlayerProfile.Instance.StatystykiGracza.IloscZycia;
            iloscZycia += Wartosc;

            // For example, with health 90, max 100 and Wartosc 25, the total of 115 is clamped to
            // 100, yet the message still shows +25, the requested amount.
            if (iloscZycia > (int)PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.Zycie.FixedWartosc)
            {
                iloscZycia = (int)PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.Zycie.FixedWartosc;
            }

            PlayerProfile.Instance.StatystykiGracza.IloscZycia = iloscZycia;
            WyswietlKomunikat(Wartosc);
        }

        private void ZwiekszZycieProcentowo()
        {
            float maxZycie = PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.Zycie.FixedWartosc;
            // The GameHelper result is truncated to int; the message shows this value, not the
            // health actually gained after clamping.
            int leczenie = (int)GameHelper.WartoscProcentowaZLiczby(maxZycie, Wartosc);
            int iloscZycia = PlayerProfile.Instance.StatystykiGracza.IloscZycia;
            iloscZycia += leczenie;

            if (iloscZycia > (int)PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.Zycie.FixedWartosc)
            {
                iloscZycia = (int)PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.Zycie.FixedWartosc;
            }

            PlayerProfile.Instance.StatystykiGracza.IloscZycia = iloscZycia;
            WyswietlKomunikat(leczenie);
        }

        private void Start()
        {
            if (!WartoscProcentowa)
            {
                ZwiekszZycieNormalnie();
            }
            else
            {
                ZwiekszZycieProcentowo();
            }
            ObjectPoolManager.DestroyPooled(gameObject, EPoolOptions.DontUsePool);
        }
    }
}

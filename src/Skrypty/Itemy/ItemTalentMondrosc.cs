/*
 * When the player takes damage and a SzansaNaTalent roll succeeds, resets the player's books. This
 * happens only if current health is at or below a threshold derived from maximum health and
 * WartoscZadzialania.
 */
using UnityEngine;

namespace Itemy
{
    public class ItemTalentMondrosc : MonoBehaviour
    {
        public float SzansaNaTalent = 20f;
        public float WartoscZadzialania = 50f;

        void Awake()
        {
            GameEvents.AddListener<Event_PlayerTakeDamage>("Event_OnPlayerTakeDamage", Event_OnPlayerTakeDamage);
        }
        void OnPrepareDestroy()
        {
            GameEvents.RemoveListener<Event_PlayerTakeDamage>("Event_OnPlayerTakeDamage", Event_OnPlayerTakeDamage);
        }

        public void Event_OnPlayerTakeDamage(Event_PlayerTakeDamage _Enemy)
        {
            bool szansa = GameHelper.SzansaProcentowa(SzansaNaTalent);
            if (szansa == false)
                return;
            // Maximum health comes from the stat block and current health from the live counter,
            // and both are read at the moment the event fires.
            float maxhp = PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.Zycie.FixedWartosc;
            float ilehp = PlayerProfile.Instance.StatystykiGracza.IloscZycia;
            float procent = GameHelper.WartoscProcentowaZLiczby(maxhp, WartoscZadzialania);
            // Health equal to the threshold still triggers the reset; only health strictly above
            // it returns early.
            if (ilehp > procent)
                return;
            PlayerControler.Instance.ResetKsiegi();
        }

    }
}

/*
 * Raises the damage the player takes: on each Event_OnPlayerTakeDamage it adds a helper-derived
 * share of the incoming damage back onto it, listening from Awake until OnPrepareDestroy.
 */
using UnityEngine;

namespace Itemy
{
    public class ItemTalentBerserker : MonoBehaviour
    {
        public float WartoscObrazen = 20f;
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
            // The bonus comes from Obrazenia as it reaches this listener, so any listener that
            // changed it earlier also changes the size of the bonus.
            float value = GameHelper.WartoscProcentowaZLiczby(_Enemy.Obrazenia, WartoscObrazen);
            _Enemy.Obrazenia += value;
        }
    }
}

/*
 * Enlarges each healing amount passed through Event_OnHealingItemHeals by adding a helper-derived
 * share of it, with HealValue as the factor.
 */
using UnityEngine;

namespace Itemy
{
    public class ItemTalentHeler : MonoBehaviour
    {
        [Tooltip("Wartosc leczenia w procentach")]
        public float HealValue = 50f;

        void Awake()
        {
            GameEvents.AddListener<Event_Value>("Event_OnHealingItemHeals", Event_OnHealingItemHeals);
        }

        void OnPrepareDestroy()
        {
            GameEvents.RemoveListener<Event_Value>("Event_OnHealingItemHeals", Event_OnHealingItemHeals);
        }

        public void Event_OnHealingItemHeals(Event_Value _Value)
        {
            float old = _Value.Value;
            // This adds rather than subtracts, so the stored heal grows, and the bonus is measured
            // on the amount as it reaches this listener.
            old += GameHelper.WartoscProcentowaZLiczby(old, HealValue);
            _Value.Value = old;
        }
    }
}

/*
 * Shortens the cooldown passed through Event_OnBookCreateColdown by subtracting a helper-derived
 * share of it, with ColdownValue as the factor.
 */
using UnityEngine;

namespace Itemy
{
    public class ItemTalentEwolucja : MonoBehaviour
    {
        public float ColdownValue = 30f;

        void Awake()
        {
            GameEvents.AddListener<Event_Value>("Event_OnBookCreateColdown", Event_OnBookCreateColdown);
        }

        void OnPrepareDestroy()
        {
            GameEvents.RemoveListener<Event_Value>("Event_OnBookCreateColdown", Event_OnBookCreateColdown);
        }

        public void Event_OnBookCreateColdown(Event_Value _Value)
        {
            float old = _Value.Value;
            // The reduction is measured on the cooldown as received and taken off that same value
            // before it is stored back.
            old -= GameHelper.WartoscProcentowaZLiczby(old, ColdownValue);
            _Value.Value = old;
        }
    }
}

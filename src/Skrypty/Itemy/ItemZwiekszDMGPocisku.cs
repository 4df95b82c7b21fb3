/*
 * With chance SzansaProcentowa, raises each bolt's damage in Event_OnBoltCreateDmg by a
 * helper-derived share, with ZwiekszoneObrazenia as the factor.
 */
using UnityEngine;

namespace Itemy
{
    public class ItemZwiekszDMGPocisku : MonoBehaviour
    {
        public float SzansaProcentowa = 10f;
        public float ZwiekszoneObrazenia = 100f;

        void Awake()
        {
            GameEvents.AddListener<GameObject, Event_Value>("Event_OnBoltCreateDmg", Event_OnBoltCreateDmg);
        }

        void OnPrepareDestroy()
        {
            GameEvents.RemoveListener<GameObject, Event_Value>("Event_OnBoltCreateDmg", Event_OnBoltCreateDmg);
        }

        public void Event_OnBoltCreateDmg(GameObject _Hiter, Event_Value _Dmg)
        {
            // There is no tag, null or distance check here: the roll alone decides. The bonus is
            // added as a float without truncation.
            bool value = GameHelper.SzansaProcentowa(SzansaProcentowa);
            if (value == false)
                return;
            float dmg = GameHelper.WartoscProcentowaZLiczby(_Dmg.Value, ZwiekszoneObrazenia);
            _Dmg.Value += dmg;
        }
    }
}

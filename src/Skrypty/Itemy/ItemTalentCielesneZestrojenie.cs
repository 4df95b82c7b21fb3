/*
 * Boosts bolt damage against monsters and bosses near the player: on each Event_OnBoltCreateDmg it
 * checks the target's tag and its flat distance from the player. Only when that distance is below
 * Dystans does it add a helper-derived bonus to the damage value.
 */
using UnityEngine;

namespace Itemy
{
    public class ItemTalentCielesneZestrojenie : MonoBehaviour
    {
        public float WartoscObrazen = 40f;
        public float Dystans = 5f;
        void Awake()
        {
            GameEvents.AddListener<GameObject, Event_Value>("Event_OnBoltCreateDmg", Event_OnBoltCreateDmg);
        }
        void OnPrepareDestroy()
        {
            GameEvents.RemoveListener<GameObject, Event_Value>("Event_OnBoltCreateDmg", Event_OnBoltCreateDmg);
        }

        public void Event_OnBoltCreateDmg(GameObject _Enemy, Event_Value _Dmg)
        {
            // With no target object there is no distance to check, so the damage is left
            // unchanged.
            if(_Enemy == null)
            {
                return;
            }
            if(_Enemy.tag == "Potwor" || _Enemy.tag == "Boss")
            {
                Vector3 pozkax = PlayerControler.Instance.transform.position;
                // Both z values are zeroed so only x and y count, e.g. a player at (0,0,-10) and
                // an enemy at (3,4,0) are exactly 5 apart, which is not below the default Dystans
                // of 5, so no bonus.
                pozkax.z = 0f;
                Vector3 pozkax2 = _Enemy.transform.position;
                pozkax2.z = 0f;
                if(Vector3.Distance(pozkax,pozkax2) < Dystans)
                {
                    float value = GameHelper.WartoscProcentowaZLiczby(_Dmg.Value, WartoscObrazen);
                    // The cast truncates the bonus before it is added, so a result of 7.8 adds 7
                    // and anything below 1 adds nothing.
                    _Dmg.Value += (int)value;
                }
            }
        }
    }
}

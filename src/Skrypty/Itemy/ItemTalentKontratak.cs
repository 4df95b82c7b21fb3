/*
 * With chance SzansaNaTalent, each time the player takes damage it spawns the Talent prefab at the
 * position of the enemy that dealt it, bypassing the object pool.
 */
using UnityEngine;

namespace Itemy
{
    public class ItemTalentKontratak : MonoBehaviour
    {
        public GameObject Talent;
        public float SzansaNaTalent = 10f;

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
            // The roll comes first, so with no prefab or no enemy a roll is still spent and
            // nothing spawns.
            bool szansa = GameHelper.SzansaProcentowa(SzansaNaTalent);
            if (szansa == false)
                return;
            if (Talent == null)
                return;
            if (_Enemy.Enemey == null)
                return;

            Vector3 pos = _Enemy.Enemey.transform.position;
            // Flattening z puts the spawned object on the z=0 plane whatever depth the enemy is
            // at.
            pos.z = 0f;

            GameObject talent = ObjectPoolManager.CreatePooled(Talent, pos, Quaternion.identity, EPoolOptions.DontUsePool);
        }
    }
}

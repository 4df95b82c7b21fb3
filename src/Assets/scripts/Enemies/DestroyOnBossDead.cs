/*
 * Registers a listener for Event_OnBossDead in Awake, and removes it in OnPrepareDestroy. When any
 * boss death is broadcast, this object destroys itself without using the pool.
 */
using UnityEngine;

namespace Enemies
{
    public class DestroyOnBossDead : MonoBehaviour
    {
        private void Awake()
        {
            GameEvents.AddListener<GameObject>("Event_OnBossDead", Event_OnBossDead);
        }

        private void OnPrepareDestroy()
        {
            GameEvents.RemoveListener<GameObject>("Event_OnBossDead", Event_OnBossDead);
        }

        private void Event_OnBossDead(GameObject _Ob)
        {
            ObjectPoolManager.DestroyPooled(this.gameObject, EPoolOptions.DontUsePool);
        }


    }
}

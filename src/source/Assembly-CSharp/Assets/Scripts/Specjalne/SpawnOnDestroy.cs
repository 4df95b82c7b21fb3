using System;
using UnityEngine;

namespace Specjalne
{
    /// <summary>
    /// Tworzy obiekt (wybuch, efekt) w miejscu niszczonego obiektu, chyba ze ktos wylaczyl to przez DisableSpawn
    /// </summary>
    public class SpawnOnDestroy : MonoBehaviour
    {
        public GameObject Obiekt;

        [NonSerialized]
        public bool DisableSpawn = false;

        void OnPrepareDestroy()
        {
            if (DisableSpawn) return;
            if (Obiekt == null) return;

            ObjectPoolManager.CreatePooled(Obiekt, transform.position, Quaternion.identity, EPoolOptions.DontUsePool);
        }
    }
}

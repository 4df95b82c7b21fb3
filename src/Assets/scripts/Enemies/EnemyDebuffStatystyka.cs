/*
 * Applies a list of stat effects to the MonsterStatisticController on this object's parent for as
 * long as this object exists. Start adds each Debufy entry with this object as the source and the
 * parent as the target. OnPrepareDestroy removes the same entries by that source.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Enemies
{
    public class EnemyDebuffStatystyka : MonoBehaviour
    {
        [Tooltip("Wszytskie debufy i bufy jakie chcemy nalozyc na potwora")]
        public List<EnemyTypStatystyki> Debufy;
        [NonSerialized]
        public MonsterStatisticController Kontroler;
        private void OnPrepareDestroy()
        {
            if (Kontroler == null)
                return;
            if (Debufy == null)
                return;

            for (int i = 0; i < Debufy.Count; i++)
            {
                Kontroler.RemoveDebuff(this.gameObject, Debufy[i]);
            }
        }

        // Use this for initialization
        void Start()
        {
            // Start returns silently when there is no parent, no controller on it, or no list.
            // Kontroler then stays null, and OnPrepareDestroy also does nothing.
            if (transform.parent != null)
                Kontroler = transform.parent.GetComponent<MonsterStatisticController>();
            if (Kontroler == null)
                return;

            if (Debufy == null)
                return;

            for(int i = 0; i < Debufy.Count; i++)
            {
                Kontroler.AddDebuf(this.gameObject, Debufy[i], transform.parent.gameObject, Debufy[i].Effect);
            }


        }
    }
}

/*
 * Scatters loot once when the element starts. Items come from LootMenager for TypLotu when
 * UzyjLootMenagera is set, or from the Itemy array otherwise. Each item spawns at a randomly
 * picked point from PunktySpawnu, with force applied when AddForce is set.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Elementy
{
    public class ElementZadkiItemyRozzucone : MonoBehaviour
    {
        public ELootTYpe TypLotu;
        public Itemy.ItemsGeneratorType[] Itemy;
        public bool UzyjLootMenagera = true;
        public bool AddForce = true;
        public List<GameObject> PunktySpawnu = new List<GameObject>();

        

        private void SpawnItemow()
        {
            if (UzyjLootMenagera)
            {
                Itemy = LootMenager.Instance.GetLoots(TypLotu);
            }
            if (Itemy == null) return;
            // With no spawn points, no loot is spawned at all.
            if (PunktySpawnu.Count < 1) return;
            for (int i = 0; i < Itemy.Length; i++)
            {
                Itemy.ItemsGeneratorType It = Itemy[i];
                int rj = Random.Range(0, PunktySpawnu.Count);
                GameObject obj = PunktySpawnu[rj];
                It.SpawnujItem(obj.transform.position, false, 1, AddForce);
            }
        }
        
        
        // Use this for initialization
        void Start()
        {
            SpawnItemow();
        }
    }
}

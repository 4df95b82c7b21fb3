/*
 * Drops loot for this object when it is prepared for destruction. It fetches the loot entries
 * configured for TypLotu from LootMenager and asks each one to spawn at this position. Nothing
 * drops if MESSAGE_DISABLE_DROP has already set DontSpawn.
 */
using UnityEngine;

namespace Itemy
{
    public class SpawnItemMenager : MonoBehaviour
    {
        bool ItemWyspanowaney;
        public ELootTYpe TypLotu;
        public float Promien = 1f;
        public bool UzyjPromienia;
        /// <summary>
        /// Not serialized, so every instance starts with drops enabled.
        /// </summary>
        [System.NonSerialized]
        public bool DontSpawn;

        public void MESSAGE_DISABLE_DROP()
        {
            DontSpawn = true;
        }

        void OnPrepareDestroy()
        {
            if (ItemWyspanowaney) return;
            if (DontSpawn == true)
                return;
            // A null or empty list drops nothing.
            ItemsGeneratorType[] Typyloot = LootMenager.Instance.GetLoots(TypLotu);
            if (Typyloot != null && Typyloot.Length > 0)
            {
                for (int i = 0; i < Typyloot.Length; i++)
                {
                    Vector3 pos = this.transform.position;
                    ItemsGeneratorType item = Typyloot[i];
                    // The spawn result is ignored; each entry applies its own chance and position
                    // offset.
                    item.SpawnujItem(pos, UzyjPromienia, Promien);
                }
            }
        }
    }

}

/*
 * Grants a quest's rewards once. They are item drops from a local list or a global loot table,
 * achievement increments, one spawned helper object, and a list of simple currency, level or
 * experience rewards. DodajRewardy runs these in that order and then sets RewardCompleted, which
 * Awake clears, so repeated calls grant nothing more.
 */
using UnityEngine;
using System.Collections.Generic;
using Itemy;

namespace Questy
{
    public class QuestReward : MonoBehaviour
    {
        /// <summary>
        /// Not serialized, so it is not saved with the scene; Awake sets it to false each time the
        /// component loads.
        /// </summary>
        [System.NonSerialized]
        public bool RewardCompleted;


        public List<QuestRewardSimple> DodatkoweRewardy=new List<QuestRewardSimple>();

        public bool SpawnujItemy;
        public ItemsGeneratorType[] ItemySpawnowane;
        public bool UzyjGlobalnychItemow = false;
        public ELootTYpe GlobalnyLoot;

        public bool DodajAchievementy;
        public List<string> Achievementy;

        public bool SpawnujElementWykonawczy;
        public GameObject ElementWykonawczy;

        public bool SpawnujDodatkoweRewardy;

        public Transform SpawnPosition;
        public AudioClip DzwiekWypadnieciaItemu;

        private void DropItemow()
        {
            if (SpawnujItemy == false)
                return;


            ItemsGeneratorType[] itemy = ItemySpawnowane;

            // When set, the global table fully replaces ItemySpawnowane; a null or empty result
            // drops nothing.
            if (UzyjGlobalnychItemow == true)
            {
                itemy = LootMenager.Instance.GetLoots(GlobalnyLoot);
            }

            bool sound = false;

            if (itemy != null)
            {
                if (itemy.Length > 0)
                {

                    for (int i = 0; i < itemy.Length; i++)
                    {
                        // Each drop starts from SpawnPosition if one is assigned, else from this
                        // object. It then gets a random offset of up to 0.2 units in x and y, so
                        // items do not stack on one spot.
                        Vector3 itepos = transform.position;
                        if (SpawnPosition != null)
                        {
                            GameDebug.Log("Spawnuje na pozycji spawnera");
                            itepos = SpawnPosition.position;
                        }

                        ItemsGeneratorType grupa = itemy[i];

                        float pos_x_add = Random.Range(-0.2f, 0.2f);
                        float pos_y_add = Random.Range(-0.2f, 0.2f);
                        itepos.x += pos_x_add;
                        itepos.y += pos_y_add;

                        // The drop sound plays only for the first item, at that item's position,
                        // so a multi-item reward makes one sound.
                        if (sound == false)
                        {
                            GameSounds.PlaySound(DzwiekWypadnieciaItemu, itepos, false);
                            sound = true;
                        }
                        // Key entries fetch one specific item by KluczItemu and skip the weighted
                        // roll; if the key finds nothing, that entry drops nothing.
                        if (grupa.ItemKlucz == true)
                        {
                            GameItem itemklucz = ItemsGenerator.Instance.PobierzItemOKluczu(grupa.KluczItemu);
                            if (itemklucz != null)
                            {
                                ItemsGenerator.Instance.LoasujItemWypadajacy(itemklucz, itepos, true);
                            }
                            continue;
                        }

                        // Non-key entries roll within their group, using the entry's drop chance
                        // and its normal, rare and very rare weights.
                        ItemsGenerator.Instance.LoasujItemWypadajacy(grupa.Grupa, grupa.SznasaNaWypadniecie, itepos, grupa.Wspulczynnik_Normalny, grupa.Wspulczynnik_Zadki, grupa.Wspulczynnik_BardzoZadki,true);

                    }
                }

            }
        }

        private void DropAchievementy()
        {
            if (DodajAchievementy == false)
                return;
            if (Achievementy == null)
                return;
            for (int i = 0; i < Achievementy.Count; i++)
            {
                // Each listed achievement id gets one increment.
                AchievementsSystem.Instance.NauczAchievement(Achievementy[i],1);
            }
        }

        private void DropItemWykonawczy()
        {
            if (SpawnujElementWykonawczy == false)
                return;
            if (ElementWykonawczy == null)
                return;

            // Parented to this reward object, so it moves with it and is destroyed along with it.
            GameObject newObject=ObjectPoolManager.CreatePooled(ElementWykonawczy, transform.position, Quaternion.identity, EPoolOptions.DontUsePool);
            newObject.transform.parent = transform;
        }

        private void DodajDodatkowe()
        {
            if (SpawnujDodatkoweRewardy == false)
                return;
            if (DodatkoweRewardy == null)
                return;
            for (int i = 0; i < DodatkoweRewardy.Count; i++)
            {
                // Every simple reward shows its message at the player's current position, not at
                // the quest object.
                DodatkoweRewardy[i].DodajReward( PlayerControler.Instance.transform.position);
            }
        }

        public void DodajRewardy()
        {
            if (RewardCompleted == true)
                return;
            DropItemow();
            DropAchievementy();
            DropItemWykonawczy();
            DodajDodatkowe();
            RewardCompleted = true;
        }

        // Use this for initialization
        void Awake()
        {
            RewardCompleted = false;
        }

    }
}

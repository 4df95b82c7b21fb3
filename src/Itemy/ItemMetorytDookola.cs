/*
 * Gives each player bolt a chance to also spawn the Skile prefabs on nearby monsters. Awake
 * subscribes to Event_OnBoltCreate and OnPrepareDestroy unsubscribes. On a successful roll,
 * ZnajdzWrogow fills PozycjeSpawnu from monsters within Dystans, and every prefab is created at
 * every stored position.
 */
using System.Collections.Generic;
using GameHelpers;
using UnityEngine;

namespace Itemy
{
    public class ItemMetorytDookola : MonoBehaviour
    {        
        /// <summary>
        /// Percent chance per bolt, passed to GameHelper.SzansaProcentowa.
        /// </summary>
        public float SzansaNaAtakDodatkowy = 10f;
        public ETypSpawnowaniaBomby RodzajSpawnowania = ETypSpawnowaniaBomby.PojedynczaNaPotworze;
        public bool RandomRodzajSpawnu = false;
        public float Dystans = 9f;
        public List<GameObject> Skile = new List<GameObject>();
        /// <summary>
        /// Rebuilt on each ZnajdzWrogow call; holds positions, not monster references.
        /// </summary>
        private List<Vector3> PozycjeSpawnu = new List<Vector3>();

        public void ZnajdzWrogow()
        {
            Collider2D[] monsters = Physics2D.OverlapCircleAll(transform.position, Dystans, LayerHelper.Monsters);
            PozycjeSpawnu.Clear();

            if (monsters != null)
            {
                if (monsters.Length > 0)
                {
                    if (RodzajSpawnowania == ETypSpawnowaniaBomby.PojedynczaNaPotworze)
                    {
                        // Single mode picks any overlapped collider at random without checking its
                        // tag.
                        int randLOS = Random.Range(0, monsters.Length);
                        Collider2D mon = monsters[randLOS];                        
                        PozycjeSpawnu.Add(mon.transform.position);                        
                    }
                    else if (RodzajSpawnowania == ETypSpawnowaniaBomby.NaWszystkichPotworach)
                        {
                            for (int i = 0; i < monsters.Length; i++)
                            {
                                Collider2D mon = monsters[i];
                                // All-monsters mode keeps only colliders tagged Potwor or Boss.
                                if (mon.tag == "Potwor" || mon.tag == "Boss")
                                {
                                    PozycjeSpawnu.Add(mon.transform.position);
                                }
                            }
                        }
                    
                }
            }
        }

        private void Awake()
        {
           
            GameEvents.AddListener<PlayerBoolt>("Event_OnBoltCreate", Event_OnBoltCreate);
        }
        
        private void Start()
        {
        }

        private void OnPrepareDestroy()
        {
            GameEvents.RemoveListener<PlayerBoolt>("Event_OnBoltCreate", Event_OnBoltCreate);
        }

        private void Event_OnBoltCreate(PlayerBoolt _Bolt)
        {
            bool losuj = GameHelper.SzansaProcentowa(SzansaNaAtakDodatkowy);
            if (losuj)
            {
                if (RandomRodzajSpawnu)
                {
                    // Values run from 0 to 25; 23, 24 and 25 select all-monsters mode, a 3 in 26
                    // chance. The choice is written back to RodzajSpawnowania, so it stays after
                    // this bolt.
                    int rand = Random.Range(0, 26);

                    if (rand > 22)
                    {
                        RodzajSpawnowania = ETypSpawnowaniaBomby.NaWszystkichPotworach;
                    }
                    else
                    {
                        RodzajSpawnowania = ETypSpawnowaniaBomby.PojedynczaNaPotworze;
                    }
                }

                ZnajdzWrogow();
                // The spawn count is positions times prefabs; for example, three monsters and two
                // skills in all-monsters mode give six objects. Null prefab entries are skipped.
                for (int i = 0; i < PozycjeSpawnu.Count; i++) 
                {
                    for (int j = 0; j < Skile.Count; j++)
                    {
                        Vector3 pos = PozycjeSpawnu[i];
                        if (Skile[j] != null)
                        {
                            ObjectPoolManager.CreatePooled(Skile[j], pos, Quaternion.identity, EPoolOptions.DontUsePool);
                        }
                    }
                }
            }
        }
    }
}

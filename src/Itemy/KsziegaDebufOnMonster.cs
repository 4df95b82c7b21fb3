/*
 * Applies an effect prefab to monsters near it, one target per tick. Start scans a circle of
 * radius Promien once and collects Potwor/Boss objects. It keeps all of them, or only the first
 * MaxSpawnow when SpawnujNaWszytskich is off. Each time OdstepSpawnu is ready, Update spawns the
 * Spawners prefabs on the next target, parented to it, and moves on. When the list is used up it
 * removes itself.
 */
using UnityEngine;
using System.Collections.Generic;
using Enemies;

namespace Itemy
{
    public class KsziegaDebufOnMonster : MonoBehaviour
    {
        public float Promien = 9f;
        public bool SpawnWPokoju;
        public bool LosowySpawner;
        public List<GameObject> Spawners = new List<GameObject>();
        public Licznik OdstepSpawnu = new Licznik(0.2f);
        public bool SpawnujNaWszytskich = true;
        public int MaxSpawnow = 6;
        /// <summary>
        /// Incremented for every tagged monster found when the count is limited, but only the first
        /// MaxSpawnow of them are added.
        /// </summary>
        int Ilosc = 0;
        private List<GameObject> ObiektyTrafione = new List<GameObject>();
        /// <summary>
        /// Index of the next target. Update moves it forward by one on each spawn tick.
        /// </summary>
        int IndexTargetu = 0;
        public void ZnajdzCele()
        {
            // Clearing means a repeated call replaces the targets instead of appending. Ilosc,
            // however, is not reset.
            ObiektyTrafione.Clear();
            Collider2D[] Cele = Physics2D.OverlapCircleAll(transform.position, Promien, LayerHelper.Monsters);

            if (Cele != null && Cele.Length > 0)
            {
                foreach (var C in Cele)
                {
                    if (C.tag == "Potwor" || C.tag == "Boss")
                    {
                        if (SpawnujNaWszytskich)
                        {
                            ObiektyTrafione.Add(C.gameObject);
                        }
                        else
                        {
                            if (Ilosc < MaxSpawnow)
                            {
                                ObiektyTrafione.Add(C.gameObject);
                            }
                            Ilosc++;
                        }

                    }
                }
            }
        }

        void Spawn()
        {



            if (Spawners == null)
            {
                return;
            }
            if (Spawners.Count == 0)
            {
                return;
            }
            if (LosowySpawner)
            {
                int Index = Random.Range(0, Spawners.Count);
                // Update has already checked that IndexTargetu is in range before this is called.
                Spawn(ObiektyTrafione[IndexTargetu], Spawners[Index]);
            }
            else
            {
                for (int i = 0; i < Spawners.Count; i++)
                {
                    Spawn(ObiektyTrafione[IndexTargetu], Spawners[i]);
                }
            }

        }

        void Spawn(GameObject _Target, GameObject _Ob)
        {
            if (_Ob == null)
            {
                return;
            }

            // Unity's overloaded null test also catches a target destroyed since the scan, so that
            // target is skipped. Its tick is still used up.
            if (_Target == null)
            {
                return;
            }
            Vector3 Pozycja = _Target.transform.position;
            GameObject Server = ObjectPoolManager.CreatePooled(_Ob, Pozycja, Quaternion.identity, EPoolOptions.DontUsePool);
            // Parenting keeps the effect attached to the monster as it moves.
            Server.transform.parent = _Target.transform;
        }

        void Start()
        {
            if (ObiektyTrafione == null)
            {
                ObiektyTrafione = new List<GameObject>();
            }
            ZnajdzCele();
            IndexTargetu = 0;
        }

        void Update()
        {
            // If nothing was found, the object removes itself on the first frame.
            if (IndexTargetu >= ObiektyTrafione.Count)
            {
                ObjectPoolManager.DestroyPooled(this.gameObject, EPoolOptions.DontUsePool);

                return;
            }

            OdstepSpawnu.CurrentValue += Time.deltaTime;
            if (OdstepSpawnu.IsRedy)
            {

                Spawn();
                IndexTargetu++;
                OdstepSpawnu.CurrentValue = 0;
            }
        }
    }
}

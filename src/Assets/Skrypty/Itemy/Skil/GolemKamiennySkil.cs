/*
 * Spawns extra skill prefabs on monsters near this object when the player deals direct damage and
 * a roll of SzansaNaAtakDodatkowy percent succeeds. Awake registers Event_OnEnemyTakeDamage, and
 * OnPrepareDestroy removes it. ZnajdzWrogow fills PozycjeSpawnu according to RodzajSpawnowania,
 * and the handler then creates every non-null prefab in Skile at every collected position. When
 * RandomRodzajSpawnu is set, each successful roll overwrites the mode field itself, so the field
 * keeps the last drawn mode.
 */
using UnityEngine;
using System.Collections.Generic;
using CnControls;

namespace Itemy
{
    public class GolemKamiennySkil : MonoBehaviour
    {
        public ETypSpawnowaniaBomby RodzajSpawnowania;
        public bool RandomRodzajSpawnu = false;
        public float SzansaNaAtakDodatkowy = 10f;
        public float Dystans = 9f;
        public List<GameObject> Skile = new List<GameObject>();

        /// <summary>
        /// Filled by ZnajdzWrogow and read right after by the spawning loop; it is cleared at the
        /// start of every search.
        /// </summary>
        List<Vector3> PozycjeSpawnu = new List<Vector3>();

        public void ZnajdzWrogow()
        {
            Collider2D[] ObiektyDookola = Physics2D.OverlapCircleAll(transform.position, Dystans, LayerHelper.Monsters);
            PozycjeSpawnu.Clear();
            if (ObiektyDookola != null && ObiektyDookola.Length > 0)
            {
                // Single mode picks any collider on the monster layer without checking its tag, so
                // it adds at most one position.
                if (RodzajSpawnowania == ETypSpawnowaniaBomby.PojedynczaNaPotworze)
                {
                   Collider2D Obiekt = ObiektyDookola[Random.Range(0,ObiektyDookola.Length)];
                   PozycjeSpawnu.Add(Obiekt.transform.position);
                    
                }
                else if (RodzajSpawnowania == ETypSpawnowaniaBomby.NaWszystkichPotworach)
                {
                    // All-monsters mode adds one position for each collider tagged as monster or
                    // boss.
                    foreach (var iterator in ObiektyDookola)
                    {
                        if (iterator.tag == "Potwor" || iterator.tag == "Boss")
                        {
                            PozycjeSpawnu.Add(iterator.transform.position);
                        }
                    }
                }
            }
        }

        void Awake()
        {
            GameEvents.AddListener<GameObject, Event_ApplyDmg>("Event_OnEnemyTakeDamage", Event_OnEnemyTakeDamage);

        }

        // Use this for initialization
        void Start()
        {

        }

        void OnPrepareDestroy()
        {
            GameEvents.RemoveListener<GameObject, Event_ApplyDmg>("Event_OnEnemyTakeDamage", Event_OnEnemyTakeDamage);  
        }

        public void Event_OnEnemyTakeDamage(GameObject _Sender, Event_ApplyDmg _Dmg)
        {
            // Hits that the player did not deal, or that are not direct damage, never roll the
            // chance.
            if (_Dmg.KtoZadaalObrazenia != EZadajacyObrazenia.Gracz) return;
            if (_Dmg.TypObrazen != EDamageTYpe.Bezposrednie) return;
            bool Szansa = GameHelper.SzansaProcentowa(SzansaNaAtakDodatkowy);
            if (Szansa == true)
            {
                if (RandomRodzajSpawnu)
                {
                    // Draws a value from 0 to 25. The values 23, 24 and 25 switch to all monsters
                    // (3 in 26), and the other 23 values switch to a single monster.
                    int Losuj = Random.Range(0, 26);
                    if (Losuj > 22)
                    {
                        RodzajSpawnowania = ETypSpawnowaniaBomby.NaWszystkichPotworach;
                    }
                    else
                    {
                        RodzajSpawnowania = ETypSpawnowaniaBomby.PojedynczaNaPotworze;
                    }
                }
                ZnajdzWrogow();
                // Every prefab is spawned at every position, so 3 monsters and 2 prefabs give 6
                // objects. Null entries in Skile are skipped.
                for (int j = 0; j < PozycjeSpawnu.Count; j++)
                {
                    for (int i = 0; i < Skile.Count; i++)
                    {

                        Vector3 SpawnPos = PozycjeSpawnu[j];
                        if (Skile[i] != null)
                        {
                            ObjectPoolManager.CreatePooled(Skile[i], SpawnPos, Quaternion.identity, EPoolOptions.DontUsePool);
                        }
                    }
                }
            }

        }


        void Event_OnBoltCreate(PlayerBoolt _Bolt)
        {
            bool Szansa = GameHelper.SzansaProcentowa(SzansaNaAtakDodatkowy);
            if (Szansa == true)
            {
                if (RandomRodzajSpawnu)
                {
                    int Losuj = Random.Range(0, 26);
                    if (Losuj > 22)
                    {
                        RodzajSpawnowania = ETypSpawnowaniaBomby.NaWszystkichPotworach;
                    }
                    else
                    {
                        RodzajSpawnowania = ETypSpawnowaniaBomby.PojedynczaNaPotworze;
                    }
                }
                ZnajdzWrogow();
                for (int j = 0; j < PozycjeSpawnu.Count; j++)
                {
                    for (int i = 0; i < Skile.Count; i++)
                    {

                        Vector3 SpawnPos = PozycjeSpawnu[j];
                        if (Skile[i] != null)
                        {
                            ObjectPoolManager.CreatePooled(Skile[i], SpawnPos, Quaternion.identity, EPoolOptions.DontUsePool);
                        }
                    }
                    }
            } 
        }
    }
}

/*
 * Gives the player a chance to fire an extra bolt when the player deals direct damage that is
 * flagged as a small-projectile hit. Awake subscribes Event_OnEnemyTakeDamage to the global event,
 * and OnPrepareDestroy unsubscribes it. On each qualifying hit the handler rolls SzansaNaPocisk,
 * then ZnajdzWrogow fills PozycjeSpawnu with the positions of tagged monsters within
 * Dystansszukania. SpawnujPocisk then picks one of those positions at random and launches a bolt
 * from the player toward it. The two methods share PozycjeSpawnu, so ZnajdzWrogow must run first.
 */
using UnityEngine;
using System.Collections.Generic;
using CnControls;
using System.Linq;

namespace Itemy
{
    public class CzarsSkil : MonoBehaviour
    {
        public bool RandomPocisk = false;
        public bool UzyjDuzegoPocisku = true;
        public float SzansaNaPocisk = 5f;
        public float Dystansszukania = 8f;

        /// <summary>
        /// Holds the monster and boss positions found by the last ZnajdzWrogow call. The list is
        /// cleared on every search, so an empty list means there is no target and no bolt.
        /// </summary>
        List<Vector3> PozycjeSpawnu = new List<Vector3>();

        public void ZnajdzWrogow()
        {
            Collider2D[] ObiektyDookola = Physics2D.OverlapCircleAll(transform.position, Dystansszukania, LayerHelper.Monsters);
            PozycjeSpawnu.Clear();
            if (ObiektyDookola != null && ObiektyDookola.Length > 0)
            {
                foreach (var iterator in ObiektyDookola)
                {
                    // Only colliders tagged as monster or boss become targets; anything else on
                    // the monster layer is skipped.
                    if (iterator.tag == "Potwor" || iterator.tag == "Boss")
                    {
                        PozycjeSpawnu.Add(iterator.transform.position);
                    }
                }
            }
        }

        private void SpawnujPocisk()
        {
            if (PozycjeSpawnu.Count == 0) return;

            // Integer Random.Range excludes its upper bound, so every index from 0 to Count - 1
            // can be drawn.
            int PozycjaDoSpawnu = Random.Range(0, PozycjeSpawnu.Count);

            Vector3 Cel = PozycjeSpawnu[PozycjaDoSpawnu];
            // Both points are flattened to z = 0 so the normalized direction lies in the 2D plane
            // and a depth difference cannot shorten its x and y.
            Cel.z = 0;
            Vector3 Gracz = PlayerControler.Instance.transform.position;
            Gracz.z = 0;
            Vector3 Dystans = Cel - Gracz;
            Vector3 Kierunek = Dystans.normalized;

            GameObject ObiektSpawnu = null;

            if (RandomPocisk == false)
            {
                if (UzyjDuzegoPocisku == true)
                {
                    ObiektSpawnu = PlayerControler.Instance.AktywneItemy.CzarDuzy.Item.ObiektItemu;
                }
                else
                {
                    ObiektSpawnu = PlayerControler.Instance.AktywneItemy.CzarMaly.Item.ObiektItemu;
                }
            }
            else
            {
                // Draws a value from 0 to 7. The values 5, 6 and 7 pick the big bolt (3 in 8), and
                // the other five pick the small one.
                int Wylosowana = Random.Range(0, 8);
                if (Wylosowana > 4 )
                {
                    ObiektSpawnu = PlayerControler.Instance.AktywneItemy.CzarDuzy.Item.ObiektItemu;
                }
                else
                {
                    ObiektSpawnu = PlayerControler.Instance.AktywneItemy.CzarMaly.Item.ObiektItemu;
                }
            }
           
   
            if(ObiektSpawnu == null)
            {
                return;
            }
        

            // The bolt starts at the player, not at the target, and gets its direction through a
            // broadcast. DontRequireReceiver lets a prefab without that handler pass without
            // error.
            GameObject Pocisk = ObjectPoolManager.CreatePooled(ObiektSpawnu, Gracz, Quaternion.identity, EPoolOptions.DontUsePool);
            Pocisk.BroadcastMessage("OnBoltCreateDirection", Kierunek, SendMessageOptions.DontRequireReceiver);
            Pocisk.BroadcastMessage("OnDisableSpawnSound", SendMessageOptions.DontRequireReceiver);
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
            // Only direct damage dealt by the player on a small-projectile hit reaches the chance
            // roll. Every other hit returns before any search.
            if (_Dmg.KtoZadaalObrazenia != EZadajacyObrazenia.Gracz) return;
            if (_Dmg.TypObrazen != EDamageTYpe.Bezposrednie) return;
            //Uzyjemy tylko malego pocisku 
            //Bo duzy jest roznza od oryginalnego - wiec nie osiagniemy lepszych efektow
            if (_Dmg.MalyPocisk == false) return;

            bool Szansa = GameHelper.SzansaProcentowa(SzansaNaPocisk);
            if (Szansa == false) return;

            ZnajdzWrogow();
            SpawnujPocisk();
        }
    }
}

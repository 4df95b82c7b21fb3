/*
 * Drops loot near a damaged enemy. Start subscribes to Event_OnEnemyTakeDamage, and each hit that
 * is not time-based passes the sender object to SpawnujItemy. SpawnujItemy asks ItemsGenerator to
 * roll one falling item for each configured generator entry. OnPrepareDestroy removes the listener
 * using the same key and delegate.
 */
using GameHelpers;
using UnityEngine;

namespace Itemy
{
    public class IntemOnMonsterHit : MonoBehaviour
    {
        /// <summary>
        /// Each entry gets one roll on every qualifying hit; a null or empty array drops nothing.
        /// </summary>
        public ItemsGeneratorType[] Itemy;
 
        public void SpawnujItemy(GameObject _Sender)
        {
            if (_Sender == null)
            {
                return;
            }

            if (Itemy != null && Itemy.Length > 0)
            {
                for (int i = 0; i < Itemy.Length; i++)
                {
                    // The position is read fresh on each pass, so offsets do not add up; each drop
                    // lands within ±0.2 on x and y of the sender.
                    Vector3 pos = _Sender.transform.position;
                    ItemsGeneratorType itemGenerator = Itemy[i];

                    float randX = Random.Range(-0.2f, 0.2f);
                    float randY = Random.Range(-0.2f, 0.2f);

                    pos.x += randX;
                    pos.y += randY;

                    ItemsGenerator.Instance.LoasujItemWypadajacy(itemGenerator.Grupa,
                                                                 itemGenerator.SznasaNaWypadniecie, 
                                                                 pos, 
                                                                 itemGenerator.Wspulczynnik_Normalny,
                                                                 itemGenerator.Wspulczynnik_Zadki,
                                                                 itemGenerator.Wspulczynnik_BardzoZadki, true);
                }
            }            
        }

        public void Event_OnEnemyTakeDamage(GameObject _Sender, Event_ApplyDmg _Dmg ) 
        {
            // Damage of type Czasowe is skipped, so ticking damage does not cause drops.
            if (_Dmg.TypObrazen == EDamageTYpe.Czasowe)
            {
                return;
            }
            SpawnujItemy(_Sender);
        }

        private void Start() 
        {
            GameEvents.AddListener<GameObject, Event_ApplyDmg>("Event_OnEnemyTakeDamage", Event_OnEnemyTakeDamage);
        }

        private void OnPrepareDestroy() 
        {
            GameEvents.RemoveListener<GameObject,Event_ApplyDmg>("Event_OnEnemyTakeDamage", Event_OnEnemyTakeDamage);
        }
    }
}

/*
 * Spawns the Spawner prefab near enemies in two cases. It rolls SzansaPrzyUderzeniu percent on a
 * direct hit by the player, and SzansaPrzySmierci percent when an enemy dies. Both handlers are
 * registered in Awake and removed in OnPrepareDestroy, and both offset the enemy position at
 * random before calling SpawnObiect.
 */
using UnityEngine;
using CnControls;

namespace Itemy
{
    public class KosciotrupSkil : MonoBehaviour
    {
        public GameObject Spawner;
        public float SzansaPrzyUderzeniu = 5f;
        public float SzansaPrzySmierci = 20f;
        public float PromienSpawnu = 6f;

        private void SpawnObiect(Vector3 _Pozycja)
        {
            if(Spawner == null)
            {
                return;
            }

            Vector3 Pozycja = _Pozycja;
            // The depth comes from ZMenager rather than from the enemy, so only x and y follow the
            // target.
            Pozycja.z = ZMenager.Instance.Z_Random;
            GameObject obiekt = ObjectPoolManager.CreatePooled(Spawner, Pozycja, Quaternion.identity, EPoolOptions.DontUsePool);
           
        }

        void Awake()
        {
            GameEvents.AddListener<GameObject, Event_ApplyDmg>("Event_OnEnemyTakeDamage", Event_OnEnemyTakeDamage);
            GameEvents.AddListener<GameObject>("Event_OnEnemyDead", Event_OnEnemyDead);    
        }

        // Use this for initialization
        void Start()
        {
            
        }

        void OnPrepareDestroy()
        {
            GameEvents.RemoveListener<GameObject, Event_ApplyDmg>("Event_OnEnemyTakeDamage", Event_OnEnemyTakeDamage);
            GameEvents.RemoveListener<GameObject>("Event_OnEnemyDead", Event_OnEnemyDead);              
        }

        public void Event_OnEnemyTakeDamage(GameObject _Sender,Event_ApplyDmg _Dmg)
        {
            if (_Dmg.KtoZadaalObrazenia != EZadajacyObrazenia.Gracz) return;
            if (_Dmg.TypObrazen != EDamageTYpe.Bezposrednie) return;
            bool Szansa = GameHelper.SzansaProcentowa(SzansaPrzyUderzeniu);
            if (Szansa == false) return;

            if(_Sender == null)
            {
                return;
            }

            Vector3 Pozycja = _Sender.transform.position;
            // X and Y are drawn independently, so the spawn lands in a square of side 2 ×
            // PromienSpawnu around the enemy. With the default of 6, the offset can reach (6, 6),
            // about 8.5 units away.
            float X = Random.Range(-PromienSpawnu, PromienSpawnu);
            float Y = Random.Range(-PromienSpawnu, PromienSpawnu);
            Pozycja.x = Pozycja.x + X;
            Pozycja.y = Pozycja.y + Y;

            SpawnObiect(Pozycja);
        }

        public void Event_OnEnemyDead(GameObject _Enemy)
        {
            // The chance is rolled before the null check, so a missing enemy still uses up a roll
            // but spawns nothing.
            bool Szansa = GameHelper.SzansaProcentowa(SzansaPrzySmierci);
            if (Szansa == false) return;   

            if(_Enemy == null)
            {
                return;
            }

            Vector3 Pozycja = _Enemy.transform.position;
            float X = Random.Range(-PromienSpawnu, PromienSpawnu);
            float Y = Random.Range(-PromienSpawnu, PromienSpawnu);
            Pozycja.x = Pozycja.x + X;
            Pozycja.y = Pozycja.y + Y;

            SpawnObiect(Pozycja);
        }
    }
}

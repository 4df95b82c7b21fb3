/*
 * On a fixed interval, spawns the Spawners prefabs at random positions. It uses either one random
 * prefab or all of them per tick. A position is a random point inside the room containing this
 * object, or this object's position offset by random amounts from OsX and OsY. A separate timer
 * can replay Dzwiek at the most recent spawn position. Ilosc counts spawn ticks, and once it
 * reaches MaxSpawnow the object removes itself, unless NieskonczonyArmagedon is set.
 */
using UnityEngine;
using System.Collections.Generic;
using Enemies;
using Pathfinding;
using Items;

namespace Itemy
{
    public class KsiegaArmagedon : MonoBehaviour
    {
        public bool SpawnWPokoju;
        public bool LosowySpawner;
        public bool KalkulujDMGPotwora;
        public bool NieskonczonyArmagedon;
        public Vector2 OsX = new Vector2(-10f, 10f);
        public Vector2 OsY = new Vector2(-10f, 10f);
        public List<GameObject> Spawners = new List<GameObject>();
        public Licznik OdstepSpawnu = new Licznik(0.2f);
        public int MaxSpawnow = 6;

        public bool OdtwarzajDzwiek;
        public AudioClip Dzwiek;
        public Licznik OdstepDzwieku = new Licznik(1f);

        private GridGraph Graf;
        LevelRoom Pokuj;
        /// <summary>
        /// Counts ticks, not objects. With LosowySpawner off, 3 prefabs and MaxSpawnow 6, the run
        /// creates 18 objects.
        /// </summary>
        private int Ilosc;

        private Vector3 SoundPos = Vector3.zero;

        private Vector3 GetPosition()
        {
            Vector3 Pozycja = transform.position;
            if (SpawnWPokoju)
            {
                // The room rectangle's random point is converted with PixelToUnit before it is
                // used as a world position.
                Vector3 PozycjaPokoj = Pokuj.RoomRect.RandomPositionInside();
                return GameHelper.PixelToUnit(PozycjaPokoj);
            }
            float Os_x = GameHelper.RandomRange(OsX);
            float Os_y = GameHelper.RandomRange(OsY);
            Pozycja.x += Os_x;
            Pozycja.y += Os_y;

            return Pozycja;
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
                int Index = UnityEngine.Random.Range(0, Spawners.Count);
                Spawn(Spawners[Index]);
            }
            else
            {
                for (int i = 0; i < Spawners.Count; i++)
                {
                    Spawn(Spawners[i]);
                }
            }
        }

        void Spawn(GameObject _Ob)
        {
            if (_Ob == null)
            {
                return;
            }

            Vector3 Pozycja = GetPosition();
            // The depth is forced to Z_4 in both position modes, overriding whatever GetPosition
            // returned.
            Pozycja.z = ZMenager.Instance.Z_4;
            // The sound timer plays at this spot, so the sound follows the latest spawn.
            SoundPos = Pozycja;

            GameObject Bum = ObjectPoolManager.CreatePooled(_Ob, Pozycja, Quaternion.identity, EPoolOptions.DontUsePool);

            // With KalkulujDMGPotwora, the new object is sent a damage-preparation event right
            // after spawning.
            if (KalkulujDMGPotwora)
            {
                Event_MonsterPrepareDamage Dmg = new Event_MonsterPrepareDamage(true, null);

                Bum.BroadcastMessage("MESSAGE_CREATE_ENEMEY_DAMAGE", Dmg, SendMessageOptions.DontRequireReceiver);
            }

        }
        void Start()
        {
            if (SpawnWPokoju)
            {
                Graf = LevelGenerator.Instance.GrafKolizji;
                Pokuj = GameMapHelper.FindRoom(LevelGenerator.Instance.GameMap, transform.position);

                // If no room contains this object, it falls back to the OsX/OsY offset mode for
                // its whole life.
                if (Pokuj == null)
                {
                    SpawnWPokoju = false;
                }
            }
            // Until the first spawn, the sound plays at this object's own position.
            SoundPos = transform.position;

        }

        void Update()
        {

            if (OdtwarzajDzwiek)
            {
                OdstepDzwieku.CurrentValue += Time.deltaTime;
                if (OdstepDzwieku.IsRedy)
                {
                    GameSounds.PlaySound(Dzwiek, SoundPos, false);
                    OdstepDzwieku.CurrentValue = 0;
                }
            }

            OdstepSpawnu.CurrentValue += Time.deltaTime;
            if (OdstepSpawnu.IsRedy)
            {
                Spawn();
                OdstepSpawnu.CurrentValue = 0;
                Ilosc++;
            }

            if (!NieskonczonyArmagedon)
            {
                // The check runs every frame. The infinite mode never reaches it, so that object
                // stays until something else removes it.
                if (Ilosc >= MaxSpawnow)
                {
                    ObjectPoolManager.DestroyPooled(this.gameObject, EPoolOptions.DontUsePool);
                }
            }

        }
    }
}

/*
 * Periodically spawns the prefabs in Spawners on or around the player, or attaches them to nearby
 * hostile monsters, depending on TrybSpawnu. Update advances the OdstepSpawnu counter and, once it
 * reports ready, calls Spawn and restarts the counter from zero. Spawn rolls SzansaNaSpawn and
 * dispatches to one of three mode methods. Each mode first checks that the player is within
 * DystansAktywnosci of this object in the XY plane, and returns silently otherwise. Start must run
 * before the first spawn, because it caches the grid graph used by the around-player mode and the
 * parent object that the buff mode skips.
 */
using System;
using System.Collections.Generic;
using Pathfinding;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Enemies
{
  public  class EnemySkilOnTime : MonoBehaviour
    {
        public List<GameObject> Spawners = new List<GameObject>();
        public ESkilEnemySpawnMode TrybSpawnu;
        [Tooltip("Dystans do sapwnu obiektow ")]
        public float DystansSpawnu = 9;
        [Tooltip("Dystans aktywacji tego komponentu np powyzej tej odlegosci od garcza  nie ma juz spawnu ")]
        public float DystansAktywnosci = 9;
        public float SzansaNaSpawn=100;
        /// <summary>
        /// When true, objects spawned at the player get ZMenager.Instance.Z_Random as their z;
        /// otherwise their z stays 0.
        /// </summary>
        public bool UzyjOsiZLosowej = true;
        public AudioClip DzwiekSpawnu;
        /// <summary>
        /// Update only advances CurrentValue, and MaxValue is set once in Start, so the interval is
        /// drawn once per instance.
        /// </summary>
        public Licznik OdstepSpawnu;
        /// <summary>
        /// When true, each spawned object gets a MESSAGE_CREATE_ENEMEY_DAMAGE broadcast right after
        /// it is created.
        /// </summary>
        public bool SkryptPotwora;

        /// <summary>
        /// Czas spawnu dodawany jest za kazdym razem jako los w podanym przedziale 
        /// </summary>
        public Vector2 LosowyCzasSpawnu = new Vector2(2,5);


        public float PromienOdCelu;
        /// <summary>
        /// Side length of the square searched around the player in SpawnujKoloGracza; Bounds takes
        /// a size, so the default 3 reaches 1.5 units each way.
        /// </summary>
        public float DodatkowyDystans = 3;
        private GridGraph Graf;
        /// <summary>
        /// Parent of this object, cached in Start and excluded from the buff mode's hits.
        /// </summary>
        private GameObject Root;

        /// <summary>
        /// Spawns every prefab in Spawners at the player's own position. Both positions have z
        /// zeroed before the range test, so z never matters: a player at (3,4,7) and this object at
        /// (0,0,-2) are 5 apart, which is inside the default 9.
        /// </summary>
        void SpawnujNaGracza()
        {
            var pozfirma = PlayerControler.Instance.transform.position;
            pozfirma.z = 0;
            var poz = transform.position;
            poz.z = 0;
            var odleglosc = Vector3.Distance(pozfirma, poz);
            if ( odleglosc > DystansAktywnosci)
            {
                return;
            }

            if (UzyjOsiZLosowej)
            {
                pozfirma.z = ZMenager.Instance.Z_Random;
            }
            for (int i = 0; i < Spawners.Count; i++)
            {
                // All prefabs share one position and rotation; nothing offsets them from each
                // other.
                var go = ObjectPoolManager.CreatePooled(Spawners[i], pozfirma, Quaternion.identity, EPoolOptions.DontUsePool);

                if (SkryptPotwora)
                {
                    Event_MonsterPrepareDamage p = new Event_MonsterPrepareDamage(true,null);
                    // BroadcastMessage reaches the spawned object and its children, and
                    // DontRequireReceiver means prefabs without a handler raise no error.
                    go.BroadcastMessage("MESSAGE_CREATE_ENEMEY_DAMAGE", p, SendMessageOptions.DontRequireReceiver);
                }


            }

            // The sound plays once the range check passes, even if Spawners is empty.
            GameSounds.PlaySound(DzwiekSpawnu,transform.position, false);
        }

        /// <summary>
        /// Works like SpawnujNaGracza, except that the position is a random walkable node of Graf
        /// near the player.
        /// </summary>
        void SpawnujKoloGracza()
        {
            var pozfirma = PlayerControler.Instance.transform.position;
            pozfirma.z = 0;
            var poz = transform.position;
            poz.z = 0;
            var odleglosc = Vector3.Distance(pozfirma, poz);
            if ( odleglosc > DystansAktywnosci)
            {
                return;
            }
           
            var nodes= Graf.GetWalkableNodesInArea(new Bounds(pozfirma,new Vector3(DodatkowyDystans, DodatkowyDystans,0)), PromienOdCelu);
            // If no nodes are found, pozfirma keeps the player's position with z 0, so the spawn
            // falls back to the player's spot.
            if (nodes.Count > 0)
            {
                // The int overload of Random.Range excludes its upper bound, so nod is always a
                // valid index into nodes.
                var nod = Random.Range(0, nodes.Count);
                pozfirma = (Vector3) nodes[nod].position;
                pozfirma.z = 0;
            }
            if (UzyjOsiZLosowej)
            {
                pozfirma.z = ZMenager.Instance.Z_Random;
            }
            for (int i = 0; i < Spawners.Count; i++)
            {
                var go = ObjectPoolManager.CreatePooled(Spawners[i], pozfirma, Quaternion.identity, EPoolOptions.DontUsePool);

                if (SkryptPotwora)
                {
                    Event_MonsterPrepareDamage p = new Event_MonsterPrepareDamage(true, null);
                    go.BroadcastMessage("MESSAGE_CREATE_ENEMEY_DAMAGE", p, SendMessageOptions.DontRequireReceiver);
                }

            }

            GameSounds.PlaySound(DzwiekSpawnu,transform.position, false);
        }



        /// <summary>
        /// Instead of spawning near the player, finds hostile monsters within DystansSpawnu of this
        /// object and attaches a copy of every prefab to each one.
        /// </summary>
        void BuffNaPotwory()
        {
            var pozfirma = PlayerControler.Instance.transform.position;
            pozfirma.z = 0;
            var poz = transform.position;
            poz.z = 0;

            var odleglosc = Vector3.Distance(pozfirma, poz);
            if ( odleglosc > DystansAktywnosci)
            {
                return;
            }

            var czy = false;
            // The circle is centred on this object, not on the player; the player position only
            // serves the activation check above.
            var cos = Physics2D.OverlapCircleAll(poz, DystansSpawnu, LayerHelper.DestroyableForMonsterFriendly);
            foreach (Collider2D hit in cos)
            {
                if (hit.isTrigger)
                {
                    continue;
                }

                // nie spawnuj ba rodzica, jakims cudem ma layer bomby
                if (hit.gameObject == Root)
                {
                    continue;
                }
                if (hit.tag == "Potwor"|| hit.tag == "Boss")
                {
                    var m = hit.gameObject.GetComponent<Monster>();
                    // jezeli to jest wrog agresywny(agresywny==0 -wrog , agresywny==1 -przyjazny)
                    if (m != null && (int)m.TypPotwora == 0)
                    {
                        for (int i = 0; i < Spawners.Count; i++)
                        {
                            var go = ObjectPoolManager.CreatePooled(Spawners[i], hit.gameObject.transform.position, Quaternion.identity, EPoolOptions.DontUsePool);
                            // Parenting makes the spawned object move with the monster.
                            go.transform.parent = hit.gameObject.transform;
                            // Records that at least one object was spawned; the sound below plays
                            // only in that case.
                            czy = true;

                            if (SkryptPotwora)
                            {
                                Event_MonsterPrepareDamage p = new Event_MonsterPrepareDamage(true, null);
                                go.BroadcastMessage("MESSAGE_CREATE_ENEMEY_DAMAGE", p, SendMessageOptions.DontRequireReceiver);
                            }


                        }
                    }
                }
            }

            if (czy)
            {GameSounds.PlaySound(DzwiekSpawnu,transform.position, false);}
        }

        /// <summary>
        /// Rolls SzansaNaSpawn through GameHelper.SzansaProcentowa and, on success, runs the method
        /// for TrybSpawnu; a mode without a case here does nothing.
        /// </summary>
        void Spawn()
        {
            var spawn = GameHelper.SzansaProcentowa(SzansaNaSpawn);
            if (!spawn)
            {
                return;
            }
            switch (TrybSpawnu)
            {
                case ESkilEnemySpawnMode.SpawnujNaPozycjiGracza:
                {

                    SpawnujNaGracza();
                    break;
                }
                case ESkilEnemySpawnMode.SpawnujLosowoKoloGracza:
                {

                    SpawnujKoloGracza();
                    break;
                }
                case ESkilEnemySpawnMode.BufynaPotwory:
                {
                    BuffNaPotwory();
                    break;
                }

            }

        }

		/// <summary>
		/// LevelGenerator must already provide GrafKolizji, and this object must have a parent,
		/// otherwise transform.parent is null and Start throws.
		/// </summary>
		void Start ()
		{
            Graf =LevelGenerator.Instance.GrafKolizji;
            OdstepSpawnu.MaxValue = GameHelper.RandomRange(LosowyCzasSpawnu);
            Root = transform.parent.gameObject;
        }
		
		// Update is called once per frame
		void Update ()
		{
            OdstepSpawnu.CurrentValue += Time.deltaTime;
            if (OdstepSpawnu.IsRedy)
            {
                Spawn();
                // The counter restarts after every attempt, including those the chance roll or the
                // range check rejected, so a failed attempt still costs a full interval.
                OdstepSpawnu.CurrentValue = 0;
            }

        }

    }
}

/*
 * Ambush that fires once: either when the player's solid collider enters its trigger or, with
 * UzyjPromienia, when the player comes within Promien during Update. On firing it plays a sound
 * and spawns effects. It then spawns MaxSpawnow random entries from Spawny, as monsters given a
 * special type or as plain objects, and optionally swaps its sprite, destroys itself and starts
 * particle effects. In monster mode Start fills Spawny with a single weighted pick from the
 * monster or mini-boss database.
 */
using UnityEngine;
using System.Collections.Generic;
using Enemies;

namespace Elementy
{
    public class ElementZasadzka : MonoBehaviour
    {
        public bool WlaczSzanseNazasadzke;
        public bool UzyjPromienia ;
        public bool SpawnujPotwory;
        public EEnemySkilType TypPotwora;
        public bool PodmienGrafikePoSpawnie;
        public Sprite PodmienionaGrafika;
        public bool AktywujEfekty;
        public AudioClip DzwiekAktywacji;
        public List<Transform> PozycjeSpawnu = new List<Transform>();
        public float SzansaZasadzki = 50f;
        public float Promien = 5f;
        public bool ZniszczElementPoSpawnie;
        public Sprite Zgliszcza;
        public List<GameObject> Spawny = new List<GameObject>();
        public int MaxSpawnow = 1;
        public List<GameObject> AktywneEfekty = new List<GameObject>();
        public List<GameObject> Efekty = new List<GameObject>();
        public ESortingLayer WarstwaZniszczenia = ESortingLayer.SrodowiskoNiskie;
        //Zmienne niepubliczne 
        Pathfinding.GridGraph Graf ;
        SpriteRenderer Render ;
        int IloscWyspawnowanych;
        /// <summary>
        /// Set as soon as Spawn is entered. It blocks every later trigger or radius check, even
        /// when the chance roll failed.
        /// </summary>
        bool Wyspawnowany;
        
        
        
        
        
        private Vector3 GetPoz()
        {
            Vector3 Piwkaw;
            // Picks a random listed spawn transform, or this object's position when the list is
            // empty. In both cases z is replaced with ZMenager's random depth.
            if (PozycjeSpawnu != null && PozycjeSpawnu.Count > 0)
            {
                int rp = Random.Range(0, PozycjeSpawnu.Count);
                Piwkaw = PozycjeSpawnu[rp].position;
                Piwkaw.z = ZMenager.Instance.Z_Random;
            }
            else
            {
                Piwkaw = this.transform.position;
                Piwkaw.z = ZMenager.Instance.Z_Random;
            }
            return Piwkaw;
        }

        private void SpawnujEfekt()
        {
            // The sound plays before the null check, so it plays even when there is no effects
            // list.
            GameSounds.PlaySound(DzwiekAktywacji, this.transform.position);
            if (Efekty == null) return;
            for (int i = 0; i < Efekty.Count; i++)
            {
                GameObject obj = ObjectPoolManager.CreatePooled(Efekty[i], this.transform.position, Quaternion.identity, EPoolOptions.DontUsePool);
                
            }
        }

        private void SpawnPotworow()
        {
            if (SpawnujPotwory == false) return;
            if (Spawny.Count == 0)return;
            // Picks are made with replacement. With the single entry Start leaves in monster mode,
            // every spawn uses the same prefab.
            for (int i = 0; i < MaxSpawnow; i++)
            {
                int rs = Random.Range(0,Spawny.Count);
                GameObject PotwrPref = Spawny[rs];
                Vector3 R_Poz = GetPoz();
                GameObject Obj = ObjectPoolManager.CreatePooled(PotwrPref, R_Poz, Quaternion.identity, EPoolOptions.DontUsePool);
                // The enemy type is sent to every component under the spawned object, and
                // receivers are optional.
                Obj.BroadcastMessage("MESSAGE_CREATE_MONSTER_SPECIAL", TypPotwora, SendMessageOptions.DontRequireReceiver);
            }
            
        }

        private void SpawnObiektow()
        {
            // Mirrors the branch in Spawn: objects are spawned only when monster mode is off.
            if (SpawnujPotwory == true) return;
            if (Spawny.Count == 0) return;
            for (int i = 0; i < MaxSpawnow; i++)
            {
                int rs = Random.Range(0, Spawny.Count);
                GameObject Obj = Spawny[rs];
                Vector3 R_Poz = GetPoz();
                GameObject obj = ObjectPoolManager.CreatePooled(Obj, R_Poz, Quaternion.identity, EPoolOptions.DontUsePool);
            }
        }

        private void ZniszczElement()
        {
            // The collider is disabled before the graph update, so the rescanned area no longer
            // counts this element as blocking. Trigger hits stay off until the end.
            if (ZniszczElementPoSpawnie == false) return;
            Physics2D.raycastsHitTriggers = false;
            Collider2D col = gameObject.GetComponent<Collider2D>();
            if (col != null)
            {
                col.enabled = false;
            }
            // Render and Graf are set in Start, so this needs a SpriteRenderer on this object and
            // a completed Start.
            Pathfinding.GraphUpdateObject gu = new Pathfinding.GraphUpdateObject(Render.bounds);
            Graf.UpdateArea(gu);
            BloodMenager.Instance.SpawnElementNiszczony(this.transform.position, Zgliszcza, WarstwaZniszczenia);
            ObjectPoolManager.DestroyPooled(this.gameObject, EPoolOptions.DontUsePool);
            Physics2D.raycastsHitTriggers = true;
        }

        private void ZamienGrafike()
        {
            if (PodmienGrafikePoSpawnie == false) return;
            Render.sprite = PodmienionaGrafika;
        }

        void AktywujEfektyWidoczne()
        {
            if (AktywujEfekty == false) return;
            for (int i = 0; i < AktywneEfekty.Count; i++)
            {
                GameObject obj = AktywneEfekty[i];
                GameHelper.EnableAllParticleEffects(obj, true, true);
            }
        }
    
       private void Spawn()
        {
            if (Wyspawnowany) return;
            // Set before the chance roll, so a failed roll ends the ambush for good.
            Wyspawnowany = true;
            if (WlaczSzanseNazasadzke == true)
            {
                bool r = GameHelper.SzansaProcentowa(SzansaZasadzki);
                if (r == false) return;
            }
            SpawnujEfekt();
            if (SpawnujPotwory == true)
            {
                SpawnPotworow();
            }
            else
            {
                SpawnObiektow();
            }
            // The sprite swap happens before ZniszczElement, which may remove the object.
            // AktywujEfektyWidoczne is still called after that.
            ZamienGrafike();
            ZniszczElement();
            AktywujEfektyWidoczne();
        }
    
        void OnTriggerEnter2D(Collider2D other)
        {
            // Only non-trigger colliders tagged Gracz count, and in radius mode the trigger is
            // ignored entirely.
            if (other.isTrigger) return;
            if (UzyjPromienia == true) return;
            if (Wyspawnowany) return;
            if(other.tag=="Gracz")
            {
                Spawn();
            }
        }
        
        // Use this for initialization
        void Start()
        {
            if (SpawnujPotwory == true)
            {
                // Monster mode discards any inspector-set Spawny. The MiniBoss type draws from the
                // mini-boss group and every other type draws from the regular monsters.
                Spawny.Clear();
                MapElementsCaontainer konten;
                if (TypPotwora != EEnemySkilType.MiniBoss)
                {
                    konten = ElementsDataBase.Instance.GetContener(EElementGroup.Potwory);
                }
                else
                {
                    konten = ElementsDataBase.Instance.GetContener(EElementGroup.MiniBosowie);
                }
                List<MapElement> D = konten.Elementy;
                // An empty group marks the ambush as used, so it never fires. Graf and Render are
                // then left unset.
                if (D.Count == 0)
                {
                    Wyspawnowany = true;
                    return;
                }
                MapElement ff = konten.LosujElementZWag(ref D);
                Spawny.Add(ff.Obiekt);
            }
            Graf = LevelGenerator.Instance.GrafKolizji;
            Render = gameObject.GetComponent<SpriteRenderer>();
        }
        
        // Update is called once per frame
        void Update()
        {
            if (UzyjPromienia == false) return;
            if (Wyspawnowany)
                    return;
            // The distance uses only x and y and is checked every frame until the ambush fires.
            float dist = Vector2.Distance(this.transform.position, PlayerControler.Instance.transform.position);
            if (dist < Promien)
            {
                Spawn();
            }
        }
    }
}

/*
 * Destructible spawner. Every OdstepSpawnowania seconds it prunes destroyed entries from its list;
 * while fewer than MaxPotworow remain and the player is closer than DystansSpawnu, it creates one
 * ElementSpawnowany at PozycjaSpawnu. With SpawnujLosowePotwory, Start replaces that prefab with a
 * weighted random pick from the monster or mini-boss database. Damage steps the sprite through
 * ElementyZniszczenia and wakes the matching effect. At zero HP it frees its area in the path
 * graph, leaves rubble, broadcasts its position and detaches its effects before it is removed.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Elementy
{
    public class FabrykaPotworow : MonoBehaviour
    {
        public Enemies.EEnemySkilType TypPotwora;
        public bool SpawnujLosowePotwory = true;
        public float OdstepSpawnowania = 3;
        public Transform PozycjaSpawnu;
        public int IloscZycia = 400;
        public SpriteRenderer Render;
        public Sprite[] ElementyZniszczenia;
        public ESortingLayer WarstwaZniszczenia = ESortingLayer.SrodowiskoNiskie;
        public EfektUstawianyraz[] EfektyZniszczenia;
        public Sprite Zgliszcza;
        public GameObject ElementSpawnowany;
        public GameObject EfektSpawnu;
        public Collider2D Kolider;
        public int MaxPotworow = 4;
        public float DystansSpawnu = 12;
        public AudioClip DzwiekSpawnu;



        
        
        //Zmiennen logiczne
        private int Hp;
        Pathfinding.GridGraph Graf ;
        float CurrentTime;
        /// <summary>
        /// Objects spawned so far. Destroyed ones compare equal to null under Unity's == and are
        /// pruned in Update.
        /// </summary>
        List<GameObject> Obiekty;
        int ZgliszczaIndex;
        /// <summary>
        /// HP per damage stage: the scaled HP divided by the number of ElementyZniszczenia.
        /// </summary>
        float HPAmount;
        
        
        
        private void OnApplyDamage(Event_ApplyDmg _Dmg)
        {
            int obr = (int)_Dmg.Obrazenia;
            if (_Dmg.IsCritical)
            {
                LevelGui.LevelGUI.Instance.WyswietlTextCue(LangMenager.Instance.GetLangString("s_critical") + " " + obr.ToString(), 2, this.transform.position, EGuiColorTextCue.CriticalZadany);
            }
            else
            {
                LevelGui.LevelGUI.Instance.WyswietlTextCue(obr.ToString(), this.transform.position, EGuiColorTextCue.ObrazeniaZadane);
            }
            
            Hp -= obr;
            if (Hp < 0) Hp = 0;
           
            // Example: HP 400 with 4 sprites gives HPAmount 100. Hp 250 gives floor(2.5) = 2, so
            // sprite 2 is shown. Full HP gives index 4, which is out of range, so nothing changes.
            // Hp 0 gives index 0. EfektyZniszczenia is read with the same index.
            int index = Mathf.FloorToInt((float)Hp / HPAmount);
            if (index >= 0 && index < ElementyZniszczenia.Length)
            {
                Render.sprite = ElementyZniszczenia[index];
                EfektyZniszczenia[index].WakeUp();
            }
            if (Hp == 0)
            {
                ZniszczElement();
            }
        }
        
        private void ZniszczElement()
        {
            // Trigger hits are turned off and the collider disabled before the rescan, so the
            // freed area becomes passable in the graph.
            Physics2D.raycastsHitTriggers = false;
            Kolider.enabled = false;
            Pathfinding.GraphUpdateObject gu = new Pathfinding.GraphUpdateObject(Render.bounds);
            Graf.UpdateArea(gu);
            BloodMenager.Instance.SpawnElementNiszczony(this.transform.position, Zgliszcza, WarstwaZniszczenia);
            // Broadcasts this element's position to any listeners of the destruction event.
            GameEvents.Broadcast<Vector3>("Event_OnElementNiszczonyDestroy", this.transform.position);
            if (EfektyZniszczenia != null)
            {
                for (int i = 0; i < EfektyZniszczenia.Length; i++)
                {
                    // Each effect is unparented and left to finish its particles instead of being
                    // removed with this object.
                    EfektyZniszczenia[i].UsunEfekty();
                }
            }
            ObjectPoolManager.DestroyPooled(this.gameObject, EPoolOptions.DontUsePool);
            Physics2D.raycastsHitTriggers = true;
        }

        private void SpawnujObiekt()
        {
            if (ElementSpawnowany == null) return;
            
            Vector2 Poz = (Vector2)transform.position;
            Vector2 GracPoz = (Vector2)PlayerControler.Instance.transform.position;
            float Dist = Vector2.Distance(Poz, GracPoz);
            // Nothing spawns when the player is at DystansSpawnu or farther. Update still resets
            // the timer, so the next attempt waits a full interval.
            if (Dist >= DystansSpawnu) return;
            Vector3 poz = PozycjaSpawnu.position;
            poz.z = ZMenager.Instance.Z_4;
            GameObject Upadacz = ObjectPoolManager.CreatePooled(ElementSpawnowany, poz, Quaternion.identity, EPoolOptions.DontUsePool);
            // Only the Zadki and BardzoZadki types are forwarded to the spawned object; other
            // types send no message.
            if (SpawnujLosowePotwory == true)
            {
                if (TypPotwora == Enemies.EEnemySkilType.Zadki)
                {
                    Upadacz.BroadcastMessage("MESSAGE_CREATE_MONSTER_SPECIAL", Enemies.EEnemySkilType.Zadki, SendMessageOptions.DontRequireReceiver);
                }
                else if (TypPotwora == Enemies.EEnemySkilType.BardzoZadki)
                {
                    Upadacz.BroadcastMessage("MESSAGE_CREATE_MONSTER_SPECIAL", Enemies.EEnemySkilType.BardzoZadki, SendMessageOptions.DontRequireReceiver);
                }
            }
            // XP and loot are disabled on the spawned object only when a spawn effect is set.
            if (EfektSpawnu != null)
            {
                ObjectPoolManager.CreatePooled(EfektSpawnu, poz, Quaternion.identity, EPoolOptions.DontUsePool);
                GameHelper.DisableXp(Upadacz);
                GameHelper.DisableLoot(Upadacz);
            }
            GameSounds.PlaySound(DzwiekSpawnu, poz,false);
            Obiekty.Add(Upadacz);
        }
        
        private void Awake()
        {
            // Created in Awake so the list exists before the first Update.
            Obiekty = new List<GameObject>();
        }
        
        // Use this for initialization
        void Start()
        {
            Hp = TrudnoscMenager.Instance.ObliczHPPotwora(IloscZycia);
            // Uses the difficulty-scaled HP, so the stages split the adjusted total.
            HPAmount = (float)Hp / (float)ElementyZniszczenia.Length;
            Graf = LevelGenerator.Instance.GrafKolizji;
            if (SpawnujLosowePotwory == true)
            {
                MapElementsCaontainer konten;
                if (TypPotwora != Enemies.EEnemySkilType.MiniBoss)
                {
                    konten = ElementsDataBase.Instance.GetContener(EElementGroup.Potwory);
                }
                else
                {
                    konten = ElementsDataBase.Instance.GetContener(EElementGroup.MiniBosowie);
                }
                    List<MapElement> D = konten.Elementy;
                    MapElement ff = konten.LosujElementZWag(ref D);
                    ElementSpawnowany = ff.Obiekt;
                
            }       
        }
        
        // Update is called once per frame
        void Update()
        {
            CurrentTime += Time.deltaTime;
            if (CurrentTime >= OdstepSpawnowania)
            {
                // After RemoveAt the index steps back, so the element that shifted into that slot
                // is also checked.
                for (int i = 0; i < Obiekty.Count; i++)
                {
                    if (Obiekty[i] == null)
                    {
                        Obiekty.RemoveAt(i);
                        i--;
                    }
                }
                if (Obiekty.Count < MaxPotworow)
                {
                    SpawnujObiekt();
                }
                // The timer resets after every attempt, whether or not anything spawned.
                CurrentTime = 0;
            }           
        }
    }
}

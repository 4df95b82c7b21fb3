/*
 * Runs a staged monster fight. Once activated, either by the player touching the trigger or by
 * every listed sprite switch having changed, it advances to the next entry in Potwory whenever the
 * tracked monsters are gone, and spawns that entry's monsters at random spawn points. Destroyed
 * monsters are pruned each frame, which is what ends a phase. After the last phase it grants
 * rewards once, applies the optional victory sprite and plays the closing sound.
 */
using UnityEngine;
using System.Collections.Generic;
using Questy;
using Specjalne;

namespace Elementy
{
    public class ArenaWalki : MonoBehaviour
    {
        public ETypAktywacjiAreny Aktywacja;
        public QuestReward Rewards;
        public List<Transform> PozycjeSpawnu = new List<Transform>();

        public List<ArenaElementWalki> Potwory = new List<ArenaElementWalki>();

        /// <summary>
        /// One-based phase counter: 0 means no phase has started, and phase n spawns Potwory[n -
        /// 1].
        /// </summary>
        int AktualnaFaza = 0;

        bool ArenaAktywna = false;

        bool WalkaZakonczona = false;

        [Tooltip("Efekty aktywowane na obiekcie po podejsciu gracza - aktywanca areny")]
        public List<GameObject> EfektyPodejscia = new List<GameObject>();
        public AudioClip DzwiekAktywacji;
        public AudioClip DzwiekZakonczenia;
        public bool MarkujSpawnera = true;
        public Sprite IkonaMarkera;
        public bool ZmienGrafikePoWygranej = false;
        public SpriteRenderer Render;
        public Sprite Sprajt;

        public List<ChangeSpriteOnTriggerEnter> GrafikiAktywacji = new List<ChangeSpriteOnTriggerEnter>();

        Vector3 GetPoz()
        {
            Vector3 Pos;
            if (PozycjeSpawnu != null && PozycjeSpawnu.Count > 0)
            {
                int i = Random.Range(0, PozycjeSpawnu.Count);
                Pos = PozycjeSpawnu[i].position;
                Pos.z = ZMenager.Instance.Z_Random;
            }
            else
            {
                Pos = transform.position;
                Pos.z = ZMenager.Instance.Z_Random;
            }

            return Pos;

        }

        /// <summary>
        /// Live monsters of the current phase; an empty list is the signal to advance to the next
        /// phase.
        /// </summary>
        List<GameObject> WyspawnowanePotwory = new List<GameObject>();

        void SpawnPotworow()
        {
            // Update calls this every frame while a phase runs, so this check stops a wave from
            // spawning again.
            if (WyspawnowanePotwory.Count > 0) return;
            // If Ilosc is 0, nothing is tracked, so the next frame moves straight on to the
            // following phase.
            ArenaElementWalki ArenaElement = Potwory[AktualnaFaza - 1];

            for (int i = 0; i < ArenaElement.Ilosc; i++)
            {
                GameObject ObiektDoSpawnu = ArenaElement.Obiket;
                Vector3 P = GetPoz();
                GameObject ob = ObjectPoolManager.CreatePooled(ObiektDoSpawnu, P, Quaternion.identity, EPoolOptions.DontUsePool);
                // The broadcast passes the entry's monster type, and no receiver is required.
                ob.BroadcastMessage("MESSAGE_CREATE_MONSTER_SPECIAL", ArenaElement.TypPotwora, SendMessageOptions.DontRequireReceiver);
                WyspawnowanePotwory.Add(ob);

                if(this.MarkujSpawnera)
                {
                    if(ob == null)
                    {
                        Debug.Log("Ob nULL");
                    }
                    ObiektMarker.Addmarker(ob, IkonaMarkera, new Vector3(0f, 0.5f, 0f), EmarkerIcon.Override);
                }
            }

            if(ArenaElement.ZmienGrafike && ArenaElement.Render != null)
            {
                ArenaElement.Render.sprite = ArenaElement.Sprajt;
            }
            if(ArenaElement.ZmienKolor && ArenaElement.Render != null)
            {
                ArenaElement.Render.color = ArenaElement.Kolor;
            }
            if(ArenaElement.AktywujEfekt)
            {
                GameHelper.EnableAllParticleEffects(ArenaElement.Efekt, true, true);
            }

            //--dzwiek przy spawnieniu
            GameSounds.PlaySound(ArenaElement.DzwiekPojawienia, transform.position, false);
            
        }

        void Czysc()
        {
            for(int i=0; i<WyspawnowanePotwory.Count; i++)
            {
                // Destroyed Unity objects compare equal to null, so killed monsters drop out here.
                // i is stepped back so the element shifted into slot i is not skipped.
                if(WyspawnowanePotwory[i] == null)
                {
                    WyspawnowanePotwory.RemoveAt(i);
                    i--;
                }
            }
        }

        /// <summary>
        /// metoda odpowiada za aktywowanie areny
        /// </summary>
        private void Aktywuj()
        {
            this.ArenaAktywna = true;

            for (int i = 0; i < this.EfektyPodejscia.Count; i++)
            {
                GameHelper.EnableAllParticleEffects(EfektyPodejscia[i], true, true);
            }

            GameSounds.PlaySound(DzwiekAktywacji, transform.position, false);
           

        }
        void OnTriggerEnter2D(Collider2D other)
        {
            // Activation needs a non-trigger collider tagged "Gracz", an arena that is not yet
            // active, and the TriggerEnter mode.
            if (other.isTrigger) return;
            if(this.ArenaAktywna) return;
            if (this.Aktywacja != ETypAktywacjiAreny.TriggerEnter) return;

            if(other.tag == "Gracz")
            {
                Aktywuj();
            }
        }


        /// <summary>
        /// Calls Create on each phase entry, then resets the fight so it starts inactive at phase 0
        /// with no tracked monsters.
        /// </summary>
        void Start()
        {
            for (int i = 0; i < Potwory.Count; i++)
            {
                Potwory[i].Create();
            }

            ArenaAktywna = false;
            WalkaZakonczona = false;
            AktualnaFaza = 0;
            WyspawnowanePotwory.Clear();
            

        }

        void Update()
        {
            // This runs before the active check below, so activation and the first spawn can
            // happen in the same frame. An empty GrafikiAktywacji list leaves blok true and
            // activates the arena at once.
            if (!ArenaAktywna && Aktywacja == ETypAktywacjiAreny.ChangeSpriteOnTrigger)
            {
                bool blok = true;
               for(int i=0; i<GrafikiAktywacji.Count; i++)
                {
                    if (!GrafikiAktywacji[i].Zmienione)
                    {
                        blok = false;
                    }
                }
                if (blok) Aktywuj();
            }

            if (!ArenaAktywna || WalkaZakonczona) return;

            // With three phases, the counter goes 1, 2, 3 as each wave is cleared and reaches 4
            // after the third, which ends the fight. With no phases, the fight ends on the first
            // active frame.
            if(WyspawnowanePotwory.Count == 0)
            {
                AktualnaFaza += 1;
            }

            if (AktualnaFaza <= Potwory.Count)
            {
                SpawnPotworow();
                Czysc();

            }
            else
            {
                // Setting this makes the early return above skip later frames, so rewards are
                // given only once.
                WalkaZakonczona = true;
                WyspawnowanePotwory.Clear();
                Rewards.DodajRewardy();
                if(ZmienGrafikePoWygranej)
                {
                    Render.sprite = Sprajt;
                }
                GameSounds.PlaySound(DzwiekZakonczenia, transform.position, false);
            }


           
        }
    }
}

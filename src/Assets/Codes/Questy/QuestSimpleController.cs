/*
 * Runs a simple quest in stages driven by the player's trigger. On the first exit from the
 * trigger, it spawns quest objects and/or monsters in this room or a random other room, adds a map
 * icon and moves to Rozpoczety. Update drops destroyed objects and, once none remain, moves to
 * DoOddania. The next entry into the trigger grants rewards, removes the icon, raises achievements
 * and switches to Ukonczony. QuestMarkerController mirrors each stage on the world marker.
 */
using UnityEngine;
using LevelGui;
using System.Collections.Generic;
using GameGUI;
using Specjalne;
using Enemies;

namespace Questy
{
    public class QuestSimpleController : MonoBehaviour
    {

        
        public QuestReward Rewards;
        public GameObject ObiketQuestowy;
        private List<GameObject> ObiektyQuesta;
        public bool SpawnujObiektQuestowy = true;
        /// <summary>
        /// Monster prefab, chosen in Start only when SpawnujPotwory is set; while it is null, no
        /// monsters spawn.
        /// </summary>
        GameObject PotworQuestowy;
        public bool SpawnujPotwory;
        public int IloscObiektowQuestowych;
        public int IloscPotworow;
        public EPokujQuesta PokujSpawnowania;
        public EEnemySkilType TypPotwora;
        public bool MarkujSpawnera = false;
        public Sprite IkonaMarkera;

        public List<GameObject> EfektyQuestaKompletnego = new List<GameObject>();
        public string AchievementQuesta=string.Empty;

        /// <summary>
        /// Moves Nierozpoczety, Rozpoczety, DoOddania, Ukonczony; nothing in this class moves it
        /// backwards.
        /// </summary>
        private EQuestPhase FazaQuesta = EQuestPhase.Nierozpoczety;

        private LevelMap Mapa;
        private LevelRoom PokujQuesta;
        private LevelRoom PokujQuestowychObiektow;

        public QuestGry Quest;

        private Vector3 PozycjaSpoawnu;

        private GUILevelMapIcon IkonaQuesta = null;

        public bool PodmienGrafike = false;
        public SpriteRenderer RenderDoPodmiany;
        public Sprite SprajtPodmiany;

        public bool PokazDialogQuesta = true;

        public bool AktywujEfektyPoOddaniuQuesta = false;

        public Sprite QuestMapaNieWykonany;
        public Sprite QuestMapaWykonany;
        public Sprite QuestNieWykonany;
        public Sprite QuestWykonany;

        public QuestMarkerController GraphicController;

        public AudioClip WziecieQuesta;
        public AudioClip OdddanieQuesta;

        /// <summary>
        /// Stays false until the player first leaves the trigger. Entering only advances the quest
        /// after that, so the first visit shows the dialog before the quest starts.
        /// </summary>
        bool Delay = false;


        /// <summary>
        /// Picks the room for quest objects. For TenSamPokuj it is the quest's own room; otherwise
        /// it is a random normal, boss or secret room other than the quest room. If no other room
        /// exists, it falls back to the quest room.
        /// </summary>
        private LevelRoom GetRoom()
        {
            if (PokujSpawnowania == EPokujQuesta.TenSamPokuj)
            {
                return PokujQuesta;
            }

            List<LevelRoom> pokoje = Mapa.PobierzPokoje(ERoomType.Room, ERoomDestination.NormalRoom | ERoomDestination.BoosRoom | ERoomDestination.SecretRoom, ERoomContains.All);

            if (pokoje.Contains(PokujQuesta))
            {
                pokoje.Remove(PokujQuesta);
            }

            if (pokoje.Count > 0)
            {
                int rand = Random.Range(0, pokoje.Count);
                return pokoje[rand];
            }

            return PokujQuesta;

        }

        private void NauczAchievementy()
        {
            // The shared completed-quests counter always grows by one; the quest-specific
            // achievement grows only when a name is set.
            AchievementsSystem.Instance.NauczAchievement("licznik_ukonczonych_questow", 1);
            if (!string.IsNullOrEmpty(AchievementQuesta))
            {
                AchievementsSystem.Instance.NauczAchievement(AchievementQuesta,1);
            }
        }

        private void SterujQuestem()
        {
            switch (FazaQuesta)
            {
                case EQuestPhase.Nierozpoczety:
                    {
                        Spawn();
                        // If nothing spawned, the phase stays Nierozpoczety, and since Delay is
                        // then true, the next entry into the trigger tries spawning again.
                        if (ObiektyQuesta.Count > 0)
                        {
                            // Must run before the phase changes, because DodajMarkerNaMapie acts
                            // only while the phase is still Nierozpoczety.
                            DodajMarkerNaMapie();
                            FazaQuesta = EQuestPhase.Rozpoczety;
                            GraphicController.SterujFazom(FazaQuesta);
                            GameSounds.PlaySoundDelay(WziecieQuesta, transform.position, 0.3f);
                        }
                        break;
                    }
                case EQuestPhase.DoOddania:
                    {
                        // Rewards are handed out here; QuestReward also guards itself with
                        // RewardCompleted.
                        Quest.QuestComplete = true;
                        Rewards.DodajRewardy();
                        if (IkonaQuesta != null)
                        {
                            LevelNewGUIControler.Instance.MapWindow.UsunIkoneQuesta(gameObject);
                            IkonaQuesta = null;
                        }
                        FazaQuesta = EQuestPhase.Ukonczony;
                        GraphicController.SterujFazom(FazaQuesta);
                        GameSounds.PlaySoundDelay(OdddanieQuesta, transform.position, 0.3f);

                        NauczAchievementy();

                        if (PodmienGrafike)
                        {
                            RenderDoPodmiany.sprite = SprajtPodmiany;
                        }
                        if (AktywujEfektyPoOddaniuQuesta)
                        {
                            for (int i = 0; i < EfektyQuestaKompletnego.Count; i++ )
                            {
                                GameHelper.EnableAllParticleEffects(EfektyQuestaKompletnego[i], true, true);
                            }
                        }
                        
                        break;
                    }
            }
        }

        private void Spawn()
        {
            if (SpawnujObiektQuestowy)
            {
                SpawnujElementyQuestowe();
            }
            if (SpawnujPotwory)
            {
                SpawnujPotworyQuestowe();
            }
            if (ObiektyQuesta.Count > 0)
            {
                // The first spawned object's position is stored as the map icon's location.
                PozycjaSpoawnu = ObiektyQuesta[0].transform.position;
            }
            else
            {
                GameDebug.LogWarning("QuestSimpleController: Nie wyspawnowalem obiektow questa ");
            }
        }

        private void SpawnujElementyQuestowe()
        {
            // A missing list, map or quest room skips the loop, so no quest objects are added.
            if (ObiektyQuesta == null) return;
            if (Mapa == null) return;
            if (PokujQuesta == null) return;

            for (int i = 0; i < IloscObiektowQuestowych; i++)
            {
                Vector3 pozycja = GameMapHelper.GerRandomPostion(LevelGenerator.Instance.GrafKolizji, PokujQuestowychObiektow, 0f);
                GameObject newobj = ObjectPoolManager.CreatePooled(ObiketQuestowy, pozycja, Quaternion.identity, EPoolOptions.DontUsePool);
                ObiektyQuesta.Add(newobj);

            }

        }
        private void SpawnujPotworyQuestowe()
        {
            // PotworQuestowy is null whenever Start did not pick a monster, which leaves the loop
            // unrun.
            if (PotworQuestowy == null) return;
            if (Mapa == null) return;
            if (PokujQuesta == null) return;

            for (int i = 0; i < IloscPotworow; i++)
            {
                Vector3 pozycja = GameMapHelper.GerRandomPostion(LevelGenerator.Instance.GrafKolizji, PokujQuestowychObiektow, 0f);
                GameObject newobj = ObjectPoolManager.CreatePooled(PotworQuestowy, pozycja, Quaternion.identity, EPoolOptions.DontUsePool);
                 ObiektyQuesta.Add(newobj);
                 // Sends the monster type to the new object and its children; objects without a
                 // handler ignore it.
                 newobj.BroadcastMessage("MESSAGE_CREATE_MONSTER_SPECIAL", TypPotwora, SendMessageOptions.DontRequireReceiver);
                if (MarkujSpawnera == true)
                {
                    // The optional marker floats half a unit above the monster.
                    ObiektMarker.Addmarker(newobj,IkonaMarkera,new Vector3(0,0.5f,0), EmarkerIcon.Override);
                }

            }
        }

        /// <summary>
        /// Adds the map icon at most once: only before the quest starts, and only when something
        /// was spawned. A null icon from the map is reported through GameDebug.ThrowException.
        /// </summary>
        private void DodajMarkerNaMapie()
        {
            if (FazaQuesta == EQuestPhase.Nierozpoczety)
            {
                if (ObiektyQuesta.Count == 0) return;
                if (IkonaQuesta != null) return;

                IkonaQuesta = LevelNewGUIControler.Instance.MapWindow.DodajIkoneQuesta(gameObject,QuestMapaNieWykonany,PozycjaSpoawnu);

                if (IkonaQuesta == null)
                {
                    GameDebug.ThrowException("QuestSimpleController: Mapa nie dodala ikony questa rozpoczecia");
                }
            }

        }

        /// <summary>
        /// Called from Update once every quest object is gone. It switches the map icon to the
        /// completed sprite, moves the icon to the quest giver's position and shows the hand-in
        /// marker.
        /// </summary>
        private void FazaOddania()
        {
            if (FazaQuesta == EQuestPhase.Rozpoczety)
            {
                if (IkonaQuesta != null)
                {
                    IkonaQuesta.Ikona = QuestMapaWykonany;
                    IkonaQuesta.SpawnerPozycja = transform.position;
                }
                FazaQuesta = EQuestPhase.DoOddania;
                GraphicController.SterujFazom(FazaQuesta);
            }
        }

        void Awake()
        {
            ObiektyQuesta = new List<GameObject>();
            FazaQuesta = EQuestPhase.Nierozpoczety;
        }


        void OnTriggerEnter2D(Collider2D other)
        {
            // Trigger colliders of other objects are ignored, so only the player's solid collider
            // counts.
            if (other.isTrigger) return;

            if (other.tag == "Gracz")
            {
                if (Delay == true)
                {
                    SterujQuestem();
                }
                if (PokazDialogQuesta)
                {
                    Quest.PokazQuest();
                }
            }
        }

        void OnTriggerExit2D(Collider2D other)
        {
            if (other.isTrigger) return;

            if (other.tag == "Gracz")
            {
                if (PokazDialogQuesta)
                {
                    Quest.ShowajQuest();
                }
                if (Delay == false)
                {
                    SterujQuestem();
                    Delay = true;
                }
                
            }
        }
        void Start()
        {
            // The map comes from LevelGenerator, and the quest room is the room containing this
            // object's position; GetRoom needs both.
            Mapa = LevelGenerator.Instance.GameMap;
            PokujQuesta = GameMapHelper.FindRoom(Mapa, transform.position);
            PokujQuestowychObiektow = GetRoom();

            if (SpawnujPotwory)
            {
                MapElementsCaontainer potwory;
                // The MiniBoss type draws from the mini-boss container and any other type from the
                // normal monster container; the element is picked by weight.
                if (TypPotwora == EEnemySkilType.MiniBoss)
                {
                     potwory= ElementsDataBase.Instance.GetContener(EElementGroup.MiniBosowie);
                }
                else
                {
                     potwory = ElementsDataBase.Instance.GetContener(EElementGroup.Potwory);
                }
                List<MapElement> bazaelement = potwory.Elementy;
                MapElement el = potwory.LosujElementZWag(ref bazaelement);
                PotworQuestowy = el.Obiekt;
            }


        }


        void Update()
        {
            if (FazaQuesta == EQuestPhase.Rozpoczety)
            {

                // Unity's equality treats destroyed GameObjects as null. After RemoveAt, i-- stops
                // the loop from skipping the element that moved into the freed slot: for [A, null,
                // B], index 1 is removed and B is then checked at index 1.
                for (int i = 0; i < ObiektyQuesta.Count; i++)
                {
                    if (ObiektyQuesta[i] == null)
                    {
                        ObiektyQuesta.RemoveAt(i);
                        i--;
                    }
                }

                if (ObiektyQuesta.Count == 0)
                {
                    FazaOddania();
                }
            }



        }
    }

}

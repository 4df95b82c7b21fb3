/*
 * Runs the new-game menu screen. Awake takes the achievement window and the achievement statistics
 * window from their singletons and gives each the main menu object. Start calls
 * Sciemniacz.SetStart. The back, achievement, statistics and play handlers do nothing while
 * Sciemniacz.IsActive is true. Otherwise they play a button sound and either switch which panel is
 * visible or hand a scene name to Sciemniacz. The three difficulty handlers skip that check: they
 * write GameSettings and load LevelLoader straight away.
 */
using UnityEngine;
using Sceny.Menu;
using LevelGui;

namespace GameGUI
{
    public class GUINewGameControler : MonoBehaviour 
    {
        public GameObject MainMenu;
        public UISciemniacz Sciemniacz;
        public GameObject OknoAchievementow;
        public GameObject OknoStatystykAchievementow;
        public GameObject Statystyki;

        public GUINewGameControler()
        {
        }

        /// <summary>
        /// Shows or hides one section and skips a section that is not assigned, so a missing window
        /// never throws here.
        /// </summary>
        private void AktywujSekcje(GameObject _Ob,bool _Parametr)
        {
            if(_Ob == null)
            {
                return;
            }
            _Ob.SetActive(_Parametr);
        }
        void Awake()
        {
            // Whatever was assigned to OknoAchievewindow fields in the Inspector is replaced here
            // by the singletons' objects. Awake runs before any click can reach the handlers
            // below, so they see these values.
            OknoAchievementow = MenuAchievementVisible.Instance.MainObject;
            MenuAchievementVisible.Instance.Menu = this.MainMenu;

            OknoStatystykAchievementow = LevelGUIOknoStatAchiecements.Instance.MainObject;
            LevelGUIOknoStatAchiecements.Instance.Menu = this.MainMenu;
        }

        // Use this for initialization
        void Start () 
        {
            Sciemniacz.SetStart();
        }
        
        // Update is called once per frame
        void Update () 
        {
        }

        /// <summary>
        /// Returns to the Menu scene through Sciemniacz instead of Application.LoadLevel.
        /// </summary>
        public void Event_OnBackClick()
        {
            if(Sciemniacz.IsActive == false)
            {
                GameSounds.PlayGlobalSound2D("gui_button");
                Sciemniacz.SetLevel("Menu");
            }
        }

        public void Event_OnAchievementButtonClick()
        {
             if(Sciemniacz.IsActive == false)
             {
                GameSounds.PlayGlobalSound2D("gui_button");
                // Only the achievement window stays visible. The statistics window is hidden, so
                // the two never show at once.
                AktywujSekcje(MainMenu,false);
                AktywujSekcje(OknoAchievementow,true);
                AktywujSekcje(OknoStatystykAchievementow,false);
             }
        }

        public void Event_OnStatystykiButtonClick()
        {
            if(Sciemniacz.IsActive == false)
            {
                GameSounds.PlayGlobalSound2D("gui_button");
                AktywujSekcje(MainMenu,false);
                AktywujSekcje(OknoAchievementow,false);
                AktywujSekcje(OknoStatystykAchievementow,true);
            }
        }

        public void Event_OnPlayButtonClick()
        {
            if(Sciemniacz.IsActive == false)
            {
                GameSounds.PlayGlobalSound2D("gui_button");
                // The level to load is stored before the scene change so LevelLoader can read it.
                GameSettings.PoziomDoWczytania = ERodzajPoziomu.Poziom_1;
                Sciemniacz.SetLevel("LevelLoader");
            }
            
        }

        /// <summary>
        /// The handler names and the stored values differ: Normal stores Koszmar, Easy stores
        /// Normal and Hard stores Pieklo. NGWyburPostaci uses the same mapping when it labels the
        /// difficulties.
        /// </summary>
        public void Event_OnNormalClick()
        {
            GameSettings.PoziomTrudnosci = EPoziomTrudnosci.Koszmar;
            GameSettings.PoziomDoWczytania = ERodzajPoziomu.Poziom_1;
            Application.LoadLevel("LevelLoader");
        }

        public void Event_OnEasyClick()
        {
            GameSettings.PoziomTrudnosci = EPoziomTrudnosci.Normal;
            GameSettings.PoziomDoWczytania = ERodzajPoziomu.Poziom_1;
            Application.LoadLevel("LevelLoader");
        }

        public void Event_OnHardClick()
        {
            GameSettings.PoziomTrudnosci = EPoziomTrudnosci.Pieklo;
            GameSettings.PoziomDoWczytania = ERodzajPoziomu.Poziom_1;
            Application.LoadLevel("LevelLoader");
        }

    }
}

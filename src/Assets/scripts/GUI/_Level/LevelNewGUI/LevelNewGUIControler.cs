/*
 * Central in-level GUI hub that runs a set of mutually exclusive windows, the buff list, the
 * item-pickup message queue, the boss HP bar and the screen fader. Other code reaches it through a
 * cached lookup in the scene. Awake takes the options and achievement windows from their own
 * singletons and registers the exclusive windows, so BaseOtworzOkno only works after Awake has
 * run. Each frame, Update polls the map, talent and statistics hotkeys, ages buffs, shows at most
 * one queued pickup tooltip and one learned achievement, then handles Escape. Button handlers open
 * or close windows through OtworzOkno and switch game pause, and scene changes go through
 * UISciemniacz.SetLevel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UI;

namespace LevelGui
{
    public class LevelNewGUIControler : MonoBehaviour
    {
        /// <summary>
        /// Backing field for Instance, filled on first access by a scene search and reused
        /// afterwards.
        /// </summary>
        private static LevelNewGUIControler ObiectInstance;

        [System.NonSerialized]
        public List<MixtureBar> PasekBufow = new List<MixtureBar>();
        [System.NonSerialized]
        public List<GameItem> KolejkaKomunikatow = new List<GameItem>();


        public GameGUI.GUILevelMap MapWindow;
        public LevelGUITalents OknoTalentow;
        public GameObject EscapeWindow;
        public GameObject EscapeWindowMenu;
        public LevelGUISklep OknoSklepu;
        public LevelGUIPlayerDie OknoPlayerDie;
        public LevelGUISklepGry SklepNpc;
        public LevelGUIBossHpBar PasekZyciaBosa;
        public LevelGUIQuestWindow OknoQuestu;
        public LevelGUIOknoStatystyk OknoStatystyk;
        public LevelGuiOknoWymianyWalut OknoWymianyWalut;
        public LevelGUIOknoHazardu OknoHazardu;
        public UISciemniacz Sciemniacz;
        public GameObject OknoOpcji;
        public GameObject OknoStatystykAchievementow;
        public GameObject OknoAchievementow;
        /// <summary>
        /// Windows of which at most one stays open: BaseOtworzOkno closes every entry except the
        /// one it was asked about. Built in Awake; the options and achievement windows are not in
        /// it and are switched by hand in the Escape handlers.
        /// </summary>
        private List<GameObject> AktywneOkna;

        public LevelGUITooltipItemuNajechanego TooltipItemu;
        public LevelGUITooltipNewPoziom TooltipNowyPoziom;
        public LevelNewGUITooltipItemu TooltipItemuPodniesionego;
        public LevelGUIAchievementNauczony TooltipAchievementuNauczonego;
        public LevelNewGUIOknoKolejnyPoziom OknoKolejnegoPoziomu; 
        public static LevelNewGUIControler Instance
        {
            get
            {
                // If no cached instance exists (or the cached one was destroyed), the scene is
                // searched. If that also finds nothing, GameDebug.ThrowException is called.
                if (ObiectInstance == null)
                {
                    ObiectInstance = FindObjectOfType<LevelNewGUIControler>();
                    if (ObiectInstance == null)
                    {
                        GameDebug.ThrowException("Nie Znalazlem obiketu: LevelNewGUIControler");
                    }
                }
                return ObiectInstance;
            }
        }

        void MapUpdate()
        {
            // Hotkeys are ignored while a fade runs, while the player is dead, and while the
            // escape window is open. The map's own logic still updates every frame regardless.
            if (!this.Sciemniacz.IsActive && PlayerControler.Instance.IsAlive && !this.EscapeWindow.activeInHierarchy && GameInputMenager.GetKeyDown("Map"))
            {
                this.Event_OnMapButtonClick();
            }
            this.MapWindow.UpdateMapLogic();
        }


        void UpdateTalents()
        {
            if (!this.Sciemniacz.IsActive && PlayerControler.Instance.IsAlive && !this.EscapeWindow.activeInHierarchy && GameInputMenager.GetKeyDown("Talents"))
            {
                this.Event_OnTalentsButtonClick();
            }
        }

        void UpdatePlayerStats()
        {
            if (!this.Sciemniacz.IsActive && PlayerControler.Instance.IsAlive && !this.EscapeWindow.activeInHierarchy && GameInputMenager.GetKeyDown("Statistic"))
            {
                this.Event_OnStatystykiButtonClick();
            }
        }

        public void ShowajTooltipItemu()
        {
            this.TooltipItemu.gameObject.SetActive(false);
        }

        /// <summary>
        /// A null item hides the tooltip instead of initialising it.
        /// </summary>
        public void WyswietlTooltipItemu(GameItem _Item)
        {
            if (_Item == null)
            {
                ShowajTooltipItemu();
                return;
            }
            this.TooltipItemu.gameObject.SetActive(true);
            this.TooltipItemu.Initialize(_Item);
        }

        /// <summary>
        /// Reference-based add that skips a MixtureBar already in the list, unlike the constructing
        /// overload below, which always appends.
        /// </summary>
        public void DodajBuff(MixtureBar _Mixture)
        {
            if (!this.PasekBufow.Contains(_Mixture))
            {
                this.PasekBufow.Add(_Mixture);
            }
        }

        public void UsunBuff(MixtureBar _Mixture)
        {
            if (this.PasekBufow.Contains(_Mixture))
            {
                this.PasekBufow.Remove(_Mixture);
            }
        }

        /// <summary>
        /// Always appends a new entry, so calling it twice for the same item gives two buffs.
        /// </summary>
        public void DodajBuff(Sprite _Ikona, GameObject _Obiekt, float _CzasTrwania, bool _WlaczCzasTrwania, GameItem _Item)
        {
            MixtureBar Mixture = new MixtureBar(_Ikona, _Obiekt, _CzasTrwania, _WlaczCzasTrwania, _Item);
            this.PasekBufow.Add(Mixture);
        }

        /// <summary>
        /// Walks the list and drops finished buffs. After each RemoveAt, i is decremented so the
        /// element that shifted into slot i is still checked. Example: with [A, B] and A expired, A
        /// is removed at i=0, i becomes -1 then 0, and B is examined next.
        /// </summary>
        public void UpdateBuffs()
        {
            for (int i = 0; i < PasekBufow.Count; i++)
            {
                MixtureBar Mixture = PasekBufow[i];
                if (Mixture.WlaczCzasTrwania == true)
                {
                    // Uses scaled Time.deltaTime, so buff time follows Time.timeScale, unlike the
                    // faders, which use unscaled time. Example: CzasTrwania 5 at 60 frames per
                    // second expires after about 300 frames.
                    Mixture.BierzacyCzas += Time.deltaTime;
                    if (Mixture.BierzacyCzas >= Mixture.CzasTrwania)
                    {
                        PasekBufow.RemoveAt(i);
                        i--;
                    }
                }
                else
                {
                    // Untimed buffs last as long as their GameObject. Once Unity destroys it, the
                    // reference compares equal to null and the buff is removed.
                    if (Mixture.Obiekt == null)
                    {
                        PasekBufow.RemoveAt(i);
                        i--;
                    }
                }
            }
        }

        /// <summary>
        /// Duplicate check only covers items still waiting. An item already shown and dequeued can
        /// be queued again.
        /// </summary>
        public void WyswietlPodniesienieItemu(GameItem _Item)
        {
            if (this.KolejkaKomunikatow.Contains(_Item))
            {
                return;
            }
            this.KolejkaKomunikatow.Add(_Item);
        }

        /// <summary>
        /// Called every frame. It shows the oldest queued item only when the pickup tooltip is
        /// idle, so queued pickups appear one after another, each for the tooltip's own display
        /// time.
        /// </summary>
        public void ObslugaKomunikatowItemow()
        {
            // IsActive is set by InitalizeAutomatycznyTooltip and cleared by the tooltip's own
            // Update when its time runs out.
            if (this.TooltipItemuPodniesionego.IsActive)
            {
                return;
            }

            if (KolejkaKomunikatow.Count > 0)
            {
                this.TooltipItemuPodniesionego.gameObject.SetActive(true);
                this.TooltipItemuPodniesionego.InitalizeAutomatycznyTooltip(this.KolejkaKomunikatow[0]);
                this.KolejkaKomunikatow.RemoveAt(0);
            }
        }

        /// <summary>
        /// Default form with _Open false, which toggles the window and uses the standard window
        /// open and close sounds.
        /// </summary>
        public void OtworzOkno(GameObject _Ob, bool _Open = false)
        {
            BaseOtworzOkno(_Ob, _Open, "gui_okno", "gui_okno_close");
        }

        public void OtworzOkno(GameObject _Ob, bool _Open, string _SoundOpen, string _SoundClose)
        {
            BaseOtworzOkno(_Ob, _Open, _SoundOpen, _SoundClose);
        }

        /// <summary>
        /// With _Open true the target is forced open; otherwise it is toggled. Either way every
        /// other registered window is closed. A window not in AktywneOkna is never opened here, but
        /// calling with it still closes all registered windows.
        /// </summary>
        private void BaseOtworzOkno(GameObject _Ob, bool _Open, string _SoundOpen, string _SoundClose)
        {
            if (_Ob == null)
            {
               return;
            }
            for (int i = 0; i < this.AktywneOkna.Count; i++)
            {
                if (this.AktywneOkna[i] == _Ob)
                {
                    if (_Open)
                    {
                        this.AktywneOkna[i].SetActive(true);
                        GameSounds.PlayGlobalSound2D(_SoundOpen);
                    }
                    else
                    {
                        // Toggles, then picks the sound from the resulting state: opening plays
                        // _SoundOpen and closing plays _SoundClose.
                        this.AktywneOkna[i].SetActive(!this.AktywneOkna[i].activeInHierarchy);
                        if (this.AktywneOkna[i].activeInHierarchy)
                        {
                            GameSounds.PlayGlobalSound2D(_SoundOpen);
                        }
                        else
                        {
                            GameSounds.PlayGlobalSound2D(_SoundClose);
                        }
                    }
                }
                else
                {
                    this.AktywneOkna[i].SetActive(false);
                }
            }
        }

        /// <summary>
        /// Shows one newly learned achievement per call, taking the first element and removing it,
        /// and waits while the previous achievement tooltip is still active.
        /// </summary>
        private void ObslugaTooltipuAchievements() 
        {
            if (this.TooltipAchievementuNauczonego.IsActive)
            {
                return;
            }
            for (int i = 0; i < AchievementsSystem.Instance.AktualnieNauczone.Count; i++)
            {
                GameAchievement Achievement = AchievementsSystem.Instance.AktualnieNauczone[i];
                this.TooltipAchievementuNauczonego.Initialize(Achievement);
                AchievementsSystem.Instance.AktualnieNauczone.RemoveAt(i);
                break;
            }
        }

        public void UtwurzPasekHpBosa(string _Nazwa, int _MaxHp, int _CurrentHp)
        {
            this.PasekZyciaBosa.Inicjalizuj(_Nazwa, _MaxHp, _CurrentHp);
            this.PasekZyciaBosa.gameObject.SetActive(true);
        }

        public void UpdatePasekHpBosa(int _Wartosc)
        {
            this.PasekZyciaBosa.UpdateHp(_Wartosc);
        }

        public void DestroyPasekHpBosa()
        {
            this.PasekZyciaBosa.gameObject.SetActive(false);
        }

        /// <summary>
        /// Reads singletons of the options and achievement windows, so those must exist before this
        /// Awake runs. It points their Menu back at EscapeWindowMenu so that leaving them returns
        /// to the escape menu.
        /// </summary>
        void Awake() 
        {
            this.OknoOpcji = GUIOptionsWindow.Instance.Opcje;
            GUIOptionsWindow GuiOptions = GUIOptionsWindow.Instance.gameObject.GetComponent<GUIOptionsWindow>();
            GuiOptions.MainMenu = this.EscapeWindowMenu;
            this.OknoAchievementow = Sceny.Menu.MenuAchievementVisible.Instance.MainObject;
            Sceny.Menu.MenuAchievementVisible.Instance.Menu = this.EscapeWindowMenu;
            this.OknoStatystykAchievementow = LevelGUIOknoStatAchiecements.Instance.MainObject;
            LevelGUIOknoStatAchiecements.Instance.Menu = this.EscapeWindowMenu;


            // The registration order does not change behaviour: BaseOtworzOkno treats every entry
            // the same way.
            this.AktywneOkna = new List<GameObject>();
            this.AktywneOkna.Add (this.MapWindow.gameObject);
            this.AktywneOkna.Add (this.OknoTalentow.gameObject);
            this.AktywneOkna.Add (this.OknoSklepu.gameObject);
            this.AktywneOkna.Add(this.SklepNpc.gameObject);
            this.AktywneOkna.Add(this.EscapeWindow);
            this.AktywneOkna.Add(this.OknoKolejnegoPoziomu.gameObject);
            this.AktywneOkna.Add(this.OknoQuestu.gameObject);
            this.AktywneOkna.Add(this.OknoPlayerDie.gameObject);
            this.AktywneOkna.Add(this.OknoStatystyk.gameObject);
            this.AktywneOkna.Add(this.OknoWymianyWalut.gameObject);
            this.AktywneOkna.Add(this.OknoHazardu.gameObject);

        }

        /// <summary>
        /// Starts each level fully dark and fading in, so UISciemniacz.IsActive is true for the
        /// first moments and blocks the hotkeys.
        /// </summary>
        void Start() 
        {
            this.Sciemniacz.SetStart();
        }

        void Update() 
        {
            MapUpdate();
            this.UpdateTalents();
            UpdatePlayerStats();
            this.UpdateBuffs();

            this.ObslugaKomunikatowItemow();
            this.ObslugaTooltipuAchievements();

            // Escape is not gated on the escape window being open, so the same key both opens and
            // closes it. It reads Input directly rather than GameInputMenager.
            if (!this.Sciemniacz.IsActive && PlayerControler.Instance.IsAlive && Input.GetKeyDown(KeyCode.Escape))
            {
                this.Event_OnEscapeButtonClick();
            }
        }

        /// <summary>
        /// Map and shop always clear pause, while the talent, statistics and escape windows pause
        /// while open.
        /// </summary>
        public void Event_OnMapButtonClick()
        {
            this.OtworzOkno(this.MapWindow.gameObject, false);
            GameSettings.DisablePause();
        }

        /// <summary>
        /// Pause follows the window's state after the toggle: open means paused, closed means
        /// unpaused.
        /// </summary>
        public void Event_OnTalentsButtonClick()
        {
            this.OtworzOkno(this.OknoTalentow.gameObject, false);
            if (!this.OknoTalentow.gameObject.activeInHierarchy)
            {
                GameSettings.DisablePause();
            }
            else
            {
                GameSettings.EnablePause();
            }
        }

        public void Event_OnSklepButtonClick()
        {
            this.OtworzOkno(this.OknoSklepu.gameObject, false);
            GameSettings.DisablePause();
        }

        public void Event_OnStatystykiButtonClick()
        {
            this.OtworzOkno(this.OknoStatystyk.gameObject, false);
            if (!this.OknoStatystyk.gameObject.activeInHierarchy)
            {
                GameSettings.DisablePause();
            }
            else
            {
                GameSettings.EnablePause();
            }
        }

        /// <summary>
        /// The options and achievement subpanels are closed before the toggle, so reopening the
        /// escape window never shows a stale subpanel.
        /// </summary>
        public void Event_OnEscapeButtonClick()
        {
            this.OknoOpcji.SetActive(false);
            this.OknoAchievementow.SetActive(false);
            this.OknoStatystykAchievementow.SetActive(false);
            this.OtworzOkno(this.EscapeWindow, false);

            // When the escape window has just opened, its main menu is shown, because the subpanel
            // handlers below hide it.
            if (this.EscapeWindow.activeInHierarchy)
            {
                this.EscapeWindowMenu.SetActive(true);
            }

            if (!this.EscapeWindow.activeInHierarchy)
            {
                GameSettings.DisablePause();
            }
            else
            {
                GameSettings.EnablePause();
            }
        }

        /// <summary>
        /// Ignored while a fade is running, so repeated clicks can't start a second scene load.
        /// </summary>
        public void Event_OnNowaGraButtonClick()
        {
            if (!this.Sciemniacz.IsActive)
            {
                this.Sciemniacz.SetLevel("NowaGra");
                GameSettings.DisablePause();
                GameSounds.PlayGlobalSound2D("gui_button");
            }
        }

        public void Event_OnMenuButtonClick()
        {
            if (this.Sciemniacz.IsActive == false)
            {
                this.Sciemniacz.SetLevel("Menu");
                GameSettings.DisablePause();
                GameSounds.PlayGlobalSound2D("gui_button");
            }
        }

        public void Event_OnOptionsButtonClick()
        {
            if (this.Sciemniacz.IsActive == false)
            {
                GameSounds.PlayGlobalSound2D("gui_button");
                this.OknoOpcji.SetActive(true);
                this.EscapeWindowMenu.SetActive(false);
                this.OknoAchievementow.SetActive(false);
                this.OknoStatystykAchievementow.SetActive(false);
               
            }
        }

        public void Event_OnAchievementsButtonClick()
        {
            if (this.Sciemniacz.IsActive == false)
            {
                GameSounds.PlayGlobalSound2D("gui_button");
                this.OknoAchievementow.SetActive(true);
                this.OknoOpcji.SetActive(false);
                this.EscapeWindowMenu.SetActive(false);
                this.OknoStatystykAchievementow.SetActive(false);

            }
        }

        public void Event_OnOknoStatystykAchieButtonClick() 
        {
            if (this.Sciemniacz.IsActive == false)
            {
                GameSounds.PlayGlobalSound2D("gui_button");
                this.OknoAchievementow.SetActive(false);
                this.OknoOpcji.SetActive(false);
                this.EscapeWindowMenu.SetActive(false);
                this.OknoStatystykAchievementow.SetActive(true);
            }
        }
        
        /// <summary>
        /// Death-screen variants of the new-game and menu buttons. Unlike the escape-menu versions,
        /// they do not call DisablePause.
        /// </summary>
        public void Event_OnNowaGraPlayerDieButtonClick()
        {
            if (!this.Sciemniacz.IsActive)
            {
                this.Sciemniacz.SetLevel("NowaGra");
                GameSounds.PlayGlobalSound2D("gui_button");
            }
        }

        public void Event_OnMenuPlayerDieButtonClick()
        {
            if (!this.Sciemniacz.IsActive)
            {
                this.Sciemniacz.SetLevel("Menu");
                GameSounds.PlayGlobalSound2D("gui_button");
            }
        }

        public void Event_Statystyka(Itemy.ItemStatystyka _Typ)
        {
           
        }
        
    }
}

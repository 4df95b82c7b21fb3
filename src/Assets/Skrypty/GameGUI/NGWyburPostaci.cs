/*
 * Lets the player pick a character and a difficulty before a new game. The shown character comes
 * from PlayerProfile.Instance.PostacGracza, matched against the Postacie list. The arrow handlers
 * step a wrapping index, write the chosen type back to the profile and redraw. A character is
 * playable when its WylaczWymagania flag is set or its required achievement is unlocked globally.
 * Otherwise the play button is hidden and a red overlay and a tooltip explain the requirement.
 * Difficulty arrows cycle GameSettings.PoziomTrudnosci through three values. Every handler is
 * ignored while Sciemniacz.IsActive is true.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using LevelGui;
using Sceny.Menu;

namespace GameGUI
{
    /// <summary>
    /// One selectable character. KluczPostaci and OpisWymagan are language keys passed to
    /// GetLangString. WymaganyAchievement is an achievement name, checked only when WylaczWymagania
    /// is false.
    /// </summary>
    [System.Serializable]
    public class WyburPostaciCue
    {
        public string KluczPostaci = string.Empty;
        public string NazwaPostaci;
        public Sprite Ikona;
        public EPlayerType TypGracza;
        public bool WylaczWymagania;
        public string OpisWymagan;
        public string WymaganyAchievement;
    }

    
    public class NGWyburPostaci : MonoBehaviour 
    {
        public UISciemniacz Sciemniacz;
        public Image IkonaPostaciImage;
        public Text NazwaPostaciText;
        public GameObject NakladkaCzerwona;
        public Text TrudnoscText;
        public GameObject PlayButton;
        public List<WyburPostaciCue> Postacie = new List<WyburPostaciCue>();
        public GameObject TooltipPostaci;
        public Text ToltipPostaciOpis;
        /// <summary>
        /// Position in Postacie of the shown character. GetPostac sets it, and the arrow handlers
        /// step it.
        /// </summary>
        private int index;

        public NGWyburPostaci()
        {
        }

        /// <summary>
        /// Searches the list in order for the profile's player type, and the first match wins. When
        /// nothing matches, it falls back to entry 0 and sets index to 0. Postacie must hold at
        /// least one entry for that fallback.
        /// </summary>
        public WyburPostaciCue GetPostac()
        {
            EPlayerType Type = PlayerProfile.Instance.PostacGracza;
            for(int i=0;i<Postacie.Count;i++)
            {
                if(Type == Postacie[i].TypGracza)
                {
                    index = i;
                    return Postacie[i];
                }
            }
            index = 0;
            return Postacie[0];
        }

        private void UstawPostac()
        {
            WyburPostaciCue _Postac = GetPostac();
            IkonaPostaciImage.sprite = _Postac.Ikona; 
            NazwaPostaciText.text = LangMenager.Instance.GetLangString(_Postac.KluczPostaci);
            if(_Postac.WylaczWymagania == true)
            {
                TooltipPostaci.SetActive(false);
                PlayButton.SetActive(true);
                NakladkaCzerwona.SetActive(false);
            }
            else
            {
                GameAchievement AAA = AchievementsSystem.Instance.GetAchievement(_Postac.WymaganyAchievement);
                // An achievement name that returns null counts as locked, the same as an
                // achievement that is not unlocked.
                if((AAA != null) && (AAA.NauczonyGlobalny == true))
                {
                    TooltipPostaci.SetActive(false);
                    PlayButton.SetActive(true);
                    NakladkaCzerwona.SetActive(false);
                }
                else
                {
                    TooltipPostaci.SetActive(true);
                    PlayButton.SetActive(false);
                    NakladkaCzerwona.SetActive(true);
                    ToltipPostaciOpis.text = LangMenager.Instance.GetLangString(_Postac.OpisWymagan);  
                }
            }
        }

        /// <summary>
        /// Runs in Awake so the character and difficulty are shown before the first frame is drawn.
        /// </summary>
        void Awake()
        {
            UstawPostac();
            Ustawtrudnosc();
        }

        // Use this for initialization
        void Start () 
        {
        }
        
        // Update is called once per frame
        void Update () 
        {
        }

        /// <summary>
        /// Wraps from the first entry to the last: with 3 entries, index 0 becomes 2. The profile
        /// is written before UstawPostac, which sets index again through GetPostac. If two entries
        /// share a player type, index therefore settles on the first of them.
        /// </summary>
        public void Event_OnLeftCharacterChange()
        {
            if(Sciemniacz.IsActive == true) return;
            index--;
            if(index < 0)
            {
                index = Postacie.Count-1;
            }
            PlayerProfile.Instance.PostacGracza = Postacie[index].TypGracza;
            UstawPostac();
            GameSounds.PlayGlobalSound2D("gui_button");
        }

        /// <summary>
        /// Wraps from the last entry to the first: with 3 entries, index 2 becomes 0.
        /// </summary>
        public void Event_OnRightCharacterChange()
        {
            if(Sciemniacz.IsActive == true) return;
            index++;
            if(index >= Postacie.Count)
            {
                index = 0;
            }
            PlayerProfile.Instance.PostacGracza = Postacie[index].TypGracza;
            UstawPostac();
            GameSounds.PlayGlobalSound2D("gui_button");
        }

        /// <summary>
        /// Normal is labelled with the easy key, Koszmar with the normal key and Pieklo with the
        /// hard key, matching GUINewGameControler's handlers. Any other value leaves the text
        /// unchanged.
        /// </summary>
        private void Ustawtrudnosc()
        {
           EPoziomTrudnosci Poziom = GameSettings.PoziomTrudnosci;
           if(Poziom == EPoziomTrudnosci.Normal)
           {
                TrudnoscText.text = LangMenager.Instance.GetLangString("g_new_game_easy");
           }
           else if(Poziom == EPoziomTrudnosci.Koszmar)
           {
                TrudnoscText.text = LangMenager.Instance.GetLangString("g_new_game_normal");
           }
           else if(Poziom == EPoziomTrudnosci.Pieklo)
           {
                TrudnoscText.text = LangMenager.Instance.GetLangString("g_new_game_hard");
            }
        }

        /// <summary>
        /// Left steps Normal to Pieklo, Pieklo to Koszmar, and Koszmar back to Normal.
        /// </summary>
        public void Event_OnTrudnoscLeftClick()
        {
            if(Sciemniacz.IsActive == true) return;
            EPoziomTrudnosci Poziom = GameSettings.PoziomTrudnosci;
            if(Poziom == EPoziomTrudnosci.Normal)
            {
                GameSettings.PoziomTrudnosci = EPoziomTrudnosci.Pieklo;
            }
            else if(Poziom == EPoziomTrudnosci.Koszmar)
            {
                GameSettings.PoziomTrudnosci = EPoziomTrudnosci.Normal;
            }
            else if(Poziom == EPoziomTrudnosci.Pieklo)
            {
                GameSettings.PoziomTrudnosci = EPoziomTrudnosci.Koszmar;
            }
            Ustawtrudnosc();
            GameSounds.PlayGlobalSound2D("gui_button");
        }

        /// <summary>
        /// Right steps Normal to Koszmar, Koszmar to Pieklo, and Pieklo back to Normal.
        /// </summary>
        public void Event_OnTrudnoscRightClick()
        {
            if(Sciemniacz.IsActive == true) return;
            EPoziomTrudnosci Poziom = GameSettings.PoziomTrudnosci;
            if(Poziom == EPoziomTrudnosci.Normal)
            {
                GameSettings.PoziomTrudnosci = EPoziomTrudnosci.Koszmar;
            }
            else if(Poziom == EPoziomTrudnosci.Koszmar)
            {
                GameSettings.PoziomTrudnosci = EPoziomTrudnosci.Pieklo;
            }
            else if(Poziom == EPoziomTrudnosci.Pieklo)
            {
                GameSettings.PoziomTrudnosci = EPoziomTrudnosci.Normal;
            }
            Ustawtrudnosc();
            GameSounds.PlayGlobalSound2D("gui_button");
        }
    }
}

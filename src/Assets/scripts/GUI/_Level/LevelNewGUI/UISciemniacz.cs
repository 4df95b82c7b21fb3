/*
 * Full-screen fade overlay driven by the alpha of an Image and run on unscaled time. SetLevel
 * fades to black and then loads the named scene, and SetTeleport fades to black and back out
 * without loading. SetStart begins fully black and fades out through Prepare. IsActive stays true
 * for the whole fade, and other GUI code checks it to block input and repeated scene changes. At
 * 2.5 alpha per second, each half of a fade takes 0.4 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public enum ESciemniaczFaza 
{ 
    SetDown,
    SetUp
};

/// <summary>
/// Krok is reset to IsDown by each start method and set to IsUP when the overlay reaches full
/// opacity.
/// </summary>
public enum ESciemniaczFazaKrok
{ 
    IsDown,
    IsUP
};

namespace LevelGui
{
    public class UISciemniacz : MonoBehaviour
    {
        bool isactive = false;
        
        ESciemniaczFaza Faza = ESciemniaczFaza.SetUp;

        [System.NonSerialized]
        public ESciemniaczFazaKrok Krok = ESciemniaczFazaKrok.IsDown;
        [System.NonSerialized]
        public bool IsPreparing;


        public Image Obraz;

        bool IsUp = false;

        /// <summary>
        /// Alpha change per unscaled second: 1 / 2.5 = 0.4 s from clear to black or back.
        /// </summary>
        float AlphaAmount = 2.5f;
        float CurrentTime = 0f;
        float CurrentAlpha = 0f;

        string LevelName = string.Empty;

        bool IsSceneLoading;

        public bool IsActive
        {
            get
            {
                return this.isactive;
            }
            set
            {
                this.isactive = value;
            }
        }

        //wejście w playera;
        public void SetTeleport()
        {
            // Ignored while another fade is running, so a teleport can't restart a level fade.
            if (this.IsActive)
            {
                return;
            }
            this.Faza = ESciemniaczFaza.SetUp;
            this.CurrentAlpha = 0f;
            this.IsSceneLoading = false;
            this.Krok = ESciemniaczFazaKrok.IsDown;

            Color Kolor = this.Obraz.color;
            Kolor.a = 0f;
            this.Obraz.color = Kolor;

            this.IsActive = true;
            this.gameObject.SetActive(true);
        }

        //z innego levelu do levela
        public void SetLevel(string _LevelName)
        {
            // Ignored while a fade is running. This is what stops double clicks from queuing two
            // scene loads.
            if (this.IsActive)
            {
                return;
            }
            this.Faza = ESciemniaczFaza.SetUp;
            this.CurrentAlpha = 0f;
            this.IsSceneLoading = true;
            this.Krok = ESciemniaczFazaKrok.IsDown;

            this.IsActive = true;
            this.gameObject.SetActive(true);
            this.LevelName = _LevelName;
        }

        /// <summary>
        /// Fade-out path used after SetStart. It only moves alpha down, and on reaching 0 it hides
        /// the overlay and clears both IsActive and IsPreparing.
        /// </summary>
        void Prepare()
        {
            float Dt = Time.unscaledDeltaTime;

            Color Kolor = this.Obraz.color;
            if (this.Faza == ESciemniaczFaza.SetDown)
            {
                this.CurrentAlpha -= Dt * this.AlphaAmount;
                if (this.CurrentAlpha < 0f)
                {
                    this.CurrentAlpha = 0f;
                    this.gameObject.SetActive(false);
                    this.IsActive = false;
                    this.IsPreparing = false;
                }
                    } 
            Kolor.a = this.CurrentAlpha;
            this.Obraz.color = Kolor;
        }

        /// <summary>
        /// Does not check IsActive: it always forces the overlay to opaque black and starts the
        /// fade-out.
        /// </summary>
        public void SetStart() 
        {
            this.Faza = ESciemniaczFaza.SetDown;
            this.CurrentAlpha = 1f;
            this.IsSceneLoading = false;
            this.Krok = ESciemniaczFazaKrok.IsDown;
            this.IsActive = true;
            this.gameObject.SetActive(true);
            this.IsPreparing = true;
        }

        void Awake()
        {

        }

        void Start()
        {
         
        }

        void Update()
        {
            // Preparing takes priority over the normal fade logic.
            if (this.IsPreparing)
            {
                this.Prepare();
                return;
            }
            if (this.IsActive == false)
            {
                return;
            }

            float Dt = Time.unscaledDeltaTime;
            Color Kolor = this.Obraz.color;
            
            // Loading branch: once alpha reaches 1, the phase switches to SetDown and the scene
            // load is requested. From then on this branch only rewrites alpha 1, keeping the
            // screen covered.
            if (this.IsSceneLoading)
            {  
                if (this.Faza == ESciemniaczFaza.SetUp)
                {
                    this.CurrentAlpha += Dt * this.AlphaAmount;
                    if (this.CurrentAlpha >= 1f)
                    {
                        this.CurrentAlpha = 1f;
                        this.Krok = ESciemniaczFazaKrok.IsUP;
                        this.Faza = ESciemniaczFaza.SetDown;
                        Application.LoadLevel(LevelName);
                    }
                }

                Kolor.a = this.CurrentAlpha;
                this.Obraz.color = Kolor;
            }

            else
            {
                // Teleport branch: fade up to 1, then down below 0, which hides the overlay and
                // ends the fade.
                if (this.Faza == ESciemniaczFaza.SetUp)
                {
                    this.CurrentAlpha += Dt * this.AlphaAmount;
                    if (this.CurrentAlpha >= 1f)
                    {
                        this.CurrentAlpha = 1f;
                        this.Krok = ESciemniaczFazaKrok.IsUP;
                        this.Faza = ESciemniaczFaza.SetDown;
                    }
                }
                else if (this.Faza == ESciemniaczFaza.SetDown)
                {
                    this.CurrentAlpha -= Dt * this.AlphaAmount;
                    if (this.CurrentAlpha < 0f)
                    {
                        this.CurrentAlpha = 0f;
                        this.gameObject.SetActive(false);
                        this.IsActive = false;
                    }
                }

                Kolor.a = this.CurrentAlpha;
                this.Obraz.color = Kolor;
            }
        }
    }
}

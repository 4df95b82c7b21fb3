/*
 * Persistent singleton holding display, audio, blood-effect, colour-mode and monster HP-bar
 * settings, each mirrored in PlayerPrefs under the ST_ keys. Instance finds a component in the
 * scene or spawns the Globalne/GameSettings prefab, then runs Inicjalizuj. Inicjalizuj makes sure
 * the save folders exist, caches the screen resolutions, and loads each setting from PlayerPrefs,
 * writing the default when a key is missing. It then passes every value through a clamping setter
 * that writes it back. The volume properties delegate to the static volumes of GameMusic,
 * GameSounds and GameAmbience. The resolution helpers index the cached list, so Instance must be
 * read before they are used.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

public class GameSettingsObiect : MonoBehaviour 
{
    #region Statyczne
    public const string ST_RESOLUTION_WIDTH = "ResolutionWidth";
    public const string ST_RESOLUTION_HEIGHT = "ResolutionHeight";
    public const string ST_VERTICAL_SYNC = "VSync";
    public const string ST_MUSIC_VOLUME = "MusicVolume";
    public const string ST_SOUND_VOLUME = "SoundVolume";
    public const string ST_AMBIENCE_VOLUME = "AmbienceVolume";
    public const string ST_BOOD_VALUE = "BloodValue";
    public const string ST_BOOD_TYPE = "BloodType";
    public const string ST_BOOD_STRENGTH = "BloodStrength";
    public const string ST_BOOD_DESTROY = "BloodDestroy";
    public const string ST_LEVEL_COLORS = "LevelColors";
    public const string ST_LEVEL_HPBARS = "LevelHPBars";

#endregion
	/// <summary>
	/// Cached singleton, assigned before Inicjalizuj runs so that Instance calls made during
	/// initialisation return this object instead of initialising it again.
	/// </summary>
	static GameSettingsObiect ObiectInstance;
    public Texture BgTexture = null;
	[NonSerialized][HideInInspector]
	public Resolution[] DostepneRozdzielczosci;
	[NonSerialized][HideInInspector]
	public Resolution NatywnaRozdzielczosc;
	public bool FullScreen = false;
    /// <summary>
    /// These fields are the defaults that WczytajGlosnosc writes when no PlayerPrefs entry exists.
    /// </summary>
    public int SzerokoscEkranu = 800;
    public int WysokoscEkranu = 600;
    /// <summary>
    /// UstawRozdzielczosc reads 1 as vsync on and any other value as off.
    /// </summary>
    public int Synchronizacja = 1; //TRUE
    /// <summary>
    /// After Inicjalizuj these hold the stored volumes, not only the inspector defaults.
    /// </summary>
    public int Muzyka = 20;
    public int Dzwieki = 50; 
    public int Efekty = 20;
    int blodvalue = 30;//Przelicznik efektow czastek
    int blodtype= 0; //1- Bardzo realistyczna => dolanie wody, 0- Zwykle plamy
    int blodstrength = 210; //Implementuje zawsze w podaniu wartosci wartosc + 15 gdyz 15 tyle losuje sie w dolnym zakresie
    int bloddestroy = 1; //1- Krew znikajaca, 0- krew posataje
    int levelcolors = 0;// 0- Normal, 1- DAltonism Green, 2-DAltonism Red
    int paskihppotworow = 1; //1- Paski zyc potworow sa wlaczone 





    #region Properties
    public static GameSettingsObiect Instance
    {
        get
        {
            // Runs on first access, or whenever the cached reference no longer points at a live
            // object.
            if (ObiectInstance == null)
            {
                ObiectInstance = FindObjectOfType(typeof(GameSettingsObiect)) as GameSettingsObiect;
                if (ObiectInstance == null)
                {
                    GameObject prefab = Resources.Load<GameObject>("Globalne/GameSettings");
                    ObiectInstance = ObjectPoolManager.CreatePooled(prefab, Vector3.zero, Quaternion.identity, EPoolOptions.DontUsePool).GetComponent<GameSettingsObiect>();
                    ObiectInstance.transform.name = "GameSettings";
                }
                // Runs for a found object as well as a spawned one, so scene copies also get their
                // settings loaded.
                ObiectInstance.Inicjalizuj();
            }
            return ObiectInstance;
        }
    }
    //------------------------------
    public int MusicVolume
    {
        // The value lives in GameMusic, not in this object, so reading it does not touch
        // PlayerPrefs.
        get { return GameMusic.Volume; }

        set {  GameMusic.Volume = value; }
    }
    //----------------------------
    public int SoundVolume
    {
        get { return GameSounds.Volume; }

        set {  GameSounds.Volume = value; }
    }
    //----------------------------
    public int AmbienceVolume
    {
        get { return GameAmbience.Volume; }

        set { GameAmbience.Volume = value; }
    }
    //----------------------------------
    public int BloodValue
    {
        get { return blodvalue; }

        set 
        {
            int i = value;
            
            // Clamped to 0..100 before storing, so 150 is kept and saved as 100.
            if (i > 100)
                i = 100;

            if (i < 0)
                i = 0;

            blodvalue = i; 
            
            // Every setter writes the clamped value straight back to PlayerPrefs, so stored values
            // stay inside their ranges after a load.
            UstawIntValue(ST_BOOD_VALUE, i); 
        }
    }
    //--------------------------------
    public int PaskiHpPotworow
    {
        get { return paskihppotworow; }

        set 
        {
            int i = value;

            // This setting and the other on/off settings below are clamped to 0 or 1; 5 becomes 1
            // and -3 becomes 0.
            if (i > 1)
                i = 1;

            if (i < 0)
                i = 0;

            paskihppotworow = i;

            UstawIntValue(ST_LEVEL_HPBARS, i);
        }
    }
    //--------------------------------
    public int BloodType
    {
        get { return blodtype; }

        set 
        {
            int i = value;

            if (i > 1)
                i = 1;

            if (i < 0)
                i = 0;

            blodtype = i;
            
            UstawIntValue(ST_BOOD_TYPE, i); 
        }
    }
    //-------------------------------------
    public int BloodStrength
    {
        get { return blodstrength; }

        set 
        {
            int i = value;

            // Allowed range is 0..300; a stored 500 is corrected to 300 when loaded.
            if (i > 300)
                i = 300;

            if (i < 0)
                i = 0;

            blodstrength = i;

            UstawIntValue(ST_BOOD_STRENGTH, i);
        }
    }

    //-------------------------------------
    public int BloodDestroy
    {
        get { return bloddestroy; }

        set 
        {
            int i = value;

            if (i > 1)
                i = 1;

            if (i < 0)
                i = 0;

            bloddestroy = i;

            UstawIntValue(ST_BOOD_DESTROY, i);
        }
    }
    //-------------------------------------------
    public int LevelColors
    {
        get { return levelcolors; }

        set 
        {
            int i = value;

            // Clamped to 0..2, so -1 becomes 0.
            if (i > 2)
                i = 2;

            if (i < 0)
                i = 0;

            levelcolors = i;

            UstawIntValue(ST_LEVEL_COLORS, i);
        }
    }
    #endregion
    #region Rozdzielczoœc vsynch itd.
    [NonSerialized]
    public bool ResolutionChanged = false;//Chech new settings
    [NonSerialized]
    public int Wi, Hi; //Temps
    [NonSerialized]
    public int Vsync;//Temps
    [NonSerialized]
    public bool FullScr;//Temps
    //-----------------------------
    public int ZnajdzIndexRozdzielczosci()
    {
        int width = Screen.width;
        int height = Screen.height;
        // Returns the first entry whose width and height match the current screen; refresh rate is
        // not compared, so sizes listed at several rates match their first entry.
        for (int i = 0; i < DostepneRozdzielczosci.Length; i++)
        {
            if (width == DostepneRozdzielczosci[i].width && height == DostepneRozdzielczosci[i].height)
            {
                return i;
            }
        }
        // 0 is returned both for a match at index 0 and for no match, so callers cannot tell the
        // two apart.
        return 0;
    }
    //------------------------------------
    public int ZnajdzIndexRozdzielczosci(int _Width, int _Height)
    {
        int width = _Width;
        int height = _Height;
        for (int i = 0; i < DostepneRozdzielczosci.Length; i++)
        {
            if (width == DostepneRozdzielczosci[i].width && height == DostepneRozdzielczosci[i].height)
            {
                return i;
            }
        }
        return 0;
    }
    //------------------------------------------
    public int PoprawnyIndex(int _Index)
    {
        int index = _Index;

        // Wraps by one step for cycling through the list; with 5 entries, -1 gives 4 and 5 gives
        // 0, and any negative value gives the last index.
        if (index < 0) index = DostepneRozdzielczosci.Length - 1;
        if (index >= DostepneRozdzielczosci.Length) index = 0;
        return index;
    }
    //----------------------------------------
    public Resolution PobierzRozdzielczosc(int _Index)
    {
        int index = _Index;
        // Same wrap as PoprawnyIndex; with an empty array the index becomes -1 and the access
        // throws IndexOutOfRangeException.
        if (index < 0) index = DostepneRozdzielczosci.Length - 1;
        if (index >= DostepneRozdzielczosci.Length) index = 0;        
        return DostepneRozdzielczosci[index];
    }
    //----------------------------------------
    public void UstawRozdzielczosc()
    {
        // Does nothing in the editor, so vsync is only applied in builds.
        if (Application.isEditor) return;

        if (Synchronizacja == 1)
        {
            // vSyncCount is changed only when it differs, so repeated calls do not log again.
            if (QualitySettings.vSyncCount != 1)
            {
                QualitySettings.vSyncCount = 1;
                GameDebug.Log("Wlaczam vsync ON");
            }
        }
        else if (QualitySettings.vSyncCount != 0)
        {
            QualitySettings.vSyncCount = 0;
            GameDebug.Log("Wylaczam vsync OFF");
        }
    }

    //-------------------
    public void SetResolution(int _Width, int _Height, bool _FullSCreen, int _Vsync)
    {
        if (Application.isEditor) return;
        // Screen.SetResolution is skipped when size and full-screen mode already match.
        if (Screen.width != _Width || Screen.height != _Height || Screen.fullScreen != _FullSCreen)
        {
            Screen.SetResolution(_Width, _Height, _FullSCreen);
        }
        // Only vsync is written to PlayerPrefs here; the ST_RESOLUTION keys are not touched.
        if (_Vsync != QualitySettings.vSyncCount)
        {
            QualitySettings.vSyncCount = _Vsync;
            PlayerPrefs.SetInt(ST_VERTICAL_SYNC, _Vsync);           
        }

        ResolutionChanged = true;
    }

    //-----------------------------------------
   

    public void UstawDziweki()
    {
        // Each stored volume, or the field default when the key is missing, is pushed into the
        // sound systems through the volume properties.
        MusicVolume = WczytajGlosnosc(ST_MUSIC_VOLUME, Muzyka);
        SoundVolume = WczytajGlosnosc(ST_SOUND_VOLUME, Dzwieki);
        AmbienceVolume = WczytajGlosnosc(ST_AMBIENCE_VOLUME, Efekty);
    }
    #endregion
    void Inicjalizuj()
    {
        // Reading these getters creates the save and screenshot folders; the path strings are
        // discarded.
        string folder = GameFilesPaths.FullSaveFolder;
        folder = GameFilesPaths.FullScreenshotFolder;        

        DostepneRozdzielczosci = Screen.resolutions;
        NatywnaRozdzielczosc = Screen.currentResolution;

        if (PlayerPrefs.HasKey(ST_VERTICAL_SYNC))
        {
            Synchronizacja = PlayerPrefs.GetInt(ST_VERTICAL_SYNC);
        }
        else
        {
            // Vsync defaults to on and is written at once, so later loads find the key.
            Synchronizacja = 1;
            PlayerPrefs.SetInt(ST_VERTICAL_SYNC, 1);
        }
        // The loaded volumes are kept in the fields first; UstawDziweki then reads the same keys
        // again, which now exist.
        Muzyka = WczytajGlosnosc(ST_MUSIC_VOLUME, Muzyka);
        Dzwieki = WczytajGlosnosc(ST_SOUND_VOLUME, Dzwieki);
        Efekty = WczytajGlosnosc(ST_AMBIENCE_VOLUME, Efekty);
        UstawDziweki();
        // Each setting goes through its clamping setter, so an out-of-range stored value, say
        // BloodStrength 500, is corrected and saved back as 300.
        BloodValue = WczytajGlosnosc(ST_BOOD_VALUE, blodvalue);
        BloodType = WczytajGlosnosc(ST_BOOD_TYPE, blodtype);
        BloodStrength = WczytajGlosnosc(ST_BOOD_STRENGTH, blodstrength);
        BloodDestroy = WczytajGlosnosc(ST_BOOD_DESTROY, bloddestroy);
        LevelColors = WczytajGlosnosc(ST_LEVEL_COLORS, levelcolors);
        PaskiHpPotworow = WczytajGlosnosc(ST_LEVEL_HPBARS, paskihppotworow);
    }

    /// <summary>
    /// Writes with PlayerPrefs.SetInt only; nothing here calls PlayerPrefs.Save, so the write waits
    /// for Unity's own save, such as on quit.
    /// </summary>
    public void UstawPoziomGlosnosci(string _Klucz, int _Value)
    {
        PlayerPrefs.SetInt(_Klucz, _Value);
    }

    public void UstawIntValue(string _Klucz, int _Value)
    {
        PlayerPrefs.SetInt(_Klucz, _Value);
    }

    /// <summary>
    /// Generic int-pref loader used for every setting, not only volumes; on a miss it stores the
    /// default, so HasKey is true from then on.
    /// </summary>
    int WczytajGlosnosc(string _Klucz, int _Default)
    {
        if (PlayerPrefs.HasKey(_Klucz))
            return PlayerPrefs.GetInt(_Klucz);

        PlayerPrefs.SetInt(_Klucz, _Default);
        return _Default;
    }

    void Awake()
    {
        // Keeps the settings object alive across scene loads.
        DontDestroyOnLoad(this.gameObject);

    }
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
      
    }
}

/*
 * Holds the game's list of input axis descriptions, indexes them by Name for lookups, loads their
 * saved bindings and advances their smoothing every frame from one persistent object. The static
 * queries return 0, false or null for unknown names. Rebinding through SetInputKeyCode keeps a key
 * on a single slot across the listed axes, and SaveInputs writes every axis to PlayerPrefs.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

public class GameInputMenager : MonoBehaviour {

    #region Singletone
    private static GameInputMenager ObiectInstance;
    #endregion

    #region Static
    /// <summary>
    /// Przechowuje wszystkie GameInputyDescription w postaci listy. Dopiero to nadpusuje wartości
    /// </summary>
    public List<GameInputDescription> Axes = new List<GameInputDescription>();

    private Dictionary<string, GameInputDescription> DicAxes = new Dictionary<string, GameInputDescription>();
    #endregion

    public static GameInputMenager Instance
    {
        get
        {
            if (ObiectInstance == null)
            {
                ObiectInstance = FindObjectOfType(typeof(GameInputMenager)) as GameInputMenager;

                if (ObiectInstance == null)
                {
                    // With no manager in the scene, the prefab at Resources path
                    // Globalne/GameInputMenager is created, so the Axes list configured on that
                    // prefab is what gets used.
                    GameObject menager =  Resources.Load<GameObject>("Globalne/GameInputMenager");
                    ObiectInstance = ObjectPoolManager.CreatePooled(menager, Vector3.zero, Quaternion.identity, EPoolOptions.DontUsePool).GetComponent<GameInputMenager>();
                    ObiectInstance.transform.name = "GameInputMenager";
                }
                // Runs only when the cached reference was null, so a found manager and a freshly
                // created one are each indexed and loaded once through this getter. A second call
                // on the same object would make DicAxes.Add throw on the repeated names.
                ObiectInstance.Inicjalizuj();
            }

            return ObiectInstance;
        }
    }

    public static float GetAxis(string _Name)
    {
        GameInputDescription gid = null;
        Instance.DicAxes.TryGetValue(_Name, out gid);
        if(gid != null)
        {
            return gid.GetAxis();
        }
        return 0;
    }

    public static GameInputDescription GetInputDescription(string _Name)
    {
        GameInputDescription gid = null;
        Instance.DicAxes.TryGetValue(_Name, out gid);
        return gid;
    }

    public static float GetAxisRaw(string _Name)
    {
        GameInputDescription gid = null;
        Instance.DicAxes.TryGetValue(_Name, out gid);
        if (gid != null)
        {
            return gid.GetAxisRaw();
        }
        return 0;
    }


    public static bool GetKeyDown(string _Name)
    {
        GameInputDescription gid = null;
        Instance.DicAxes.TryGetValue(_Name, out gid);
        if (gid != null)
        {
            return gid.GetKeyDown();
        }
        return false;
    }

    /// <summary>
    /// Overwrites the bindings of the named axes in memory only; call SaveInputs to persist them.
    /// Arguments follow ResetToDefaultKeys order (positive, negative, alt positive, alt negative),
    /// so Horizontal gets RightArrow/LeftArrow with D/A as alternates, and Map gets M with Tab as
    /// its alternate positive key. Keys are not cleared from other axes here.
    /// </summary>
    public static void RestoreDefaultSettings()
    {
        GameInputDescription gid = null;
        Instance.DicAxes.TryGetValue("Horizontal", out gid);
        if(gid != null)
        {
            gid.ResetToDefaultKeys(KeyCode.RightArrow, KeyCode.LeftArrow, KeyCode.D, KeyCode.A);
        }

        Instance.DicAxes.TryGetValue("Vertical", out gid);
        if (gid != null)
        {
            gid.ResetToDefaultKeys(KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.W, KeyCode.S);
        }

        Instance.DicAxes.TryGetValue("Drink", out gid);
        if (gid != null)
        {
            gid.ResetToDefaultKeys(KeyCode.Q, KeyCode.None, KeyCode.None, KeyCode.None);
        }

        Instance.DicAxes.TryGetValue("Book", out gid);
        if (gid != null)
        {
            gid.ResetToDefaultKeys(KeyCode.E, KeyCode.None, KeyCode.None, KeyCode.None);
        }

        Instance.DicAxes.TryGetValue("Map", out gid);
        if (gid != null)
        {
            gid.ResetToDefaultKeys(KeyCode.M, KeyCode.None, KeyCode.Tab, KeyCode.None);
        }
        Instance.DicAxes.TryGetValue("Talents", out gid);
        if (gid != null)
        {
            gid.ResetToDefaultKeys(KeyCode.T, KeyCode.None, KeyCode.None, KeyCode.None);
        }
        Instance.DicAxes.TryGetValue("Statistic", out gid);
        if (gid != null)
        {
            gid.ResetToDefaultKeys(KeyCode.R, KeyCode.None, KeyCode.None, KeyCode.None);
        }
    }

    public static void SetInputKeyCode(GameInputDescription _D, EgameInputType _Input, KeyCode _K)
    {
        if(_D == null) //Jezle nie znaleziono GameInputDescription
        {
            return;
        }

        _D.UstawInput(_Input, _K);

        // The chosen slot has been set, which also cleared _K from _D's other slots; now every
        // other axis in Axes drops _K too.
        for(int i = 0; i < Instance.Axes.Count; i++)
        {
            GameInputDescription gID = Instance.Axes[i];
            if(gID != _D)
            {
                gID.UsunKlawisz(_K);
            }
        }
    }

    public static void SaveInputs()
    {
        for(int i = 0; i < Instance.Axes.Count; i++)
        {
            GameInputDescription gID = Instance.Axes[i];
            gID.SaveInput();
        }
    }

    public void Inicjalizuj()
    {
        if (Axes == null)
        {
            Axes = new List<GameInputDescription>();
        }
        
        if (DicAxes == null)
        {
            DicAxes = new Dictionary<string, GameInputDescription>();
        }

        for (int i = 0; i < Axes.Count; i++)
        {
            GameInputDescription d = Axes[i];
            // Dictionary.Add throws ArgumentException if two descriptions share a Name.
            DicAxes.Add(d.Name, d);
        }

        for(int i = 0; i < Axes.Count; i++)
        {
            GameInputDescription d = Axes[i];
            // Loads saved bindings for each axis, or saves its current bindings when none exist
            // yet.
            d.LoadInputs();
        }
    }

    void Awake()
    {
        // Keeps the manager, its bindings and the per-frame updates alive across scene loads.
        DontDestroyOnLoad(this.gameObject);
    }

	// Use this for initialization
	void Start () {
      
	}
	
	// Update is called once per frame
	void Update () {

        // Advances each axis's smoothed value once per frame; GetAxis results depend on this
        // running.
        for (int i = 0; i < Axes.Count; i++)
        {
            Axes[i].UpdateInput();
        }
	}

}

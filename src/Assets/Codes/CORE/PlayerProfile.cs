/*
 * Keeps one PlayerProfile alive across scene loads, holding the current CurrentPlayerStats and a
 * saved snapshot. SavePleyerStats clones the current stats into the snapshot. SetToRestore(true)
 * or ResetProfile arms a flag, and the next RestoreProfile then replaces the current stats with a
 * clone of the snapshot and disarms the flag. ResetProfile makes that snapshot a fresh default
 * object.
 */
using UnityEngine;


//Przetrzymuje obiekt staystyk gracza podczas przenoszenia pomiedzy scenami.
public class PlayerProfile : MonoBehaviour {

	public const string MENAGER_NAME="PlayerProfileManager";
    public CurrentPlayerStats StatystykiGracza ;
	private CurrentPlayerStats OstatnieStatystyki;
	private bool IsProfileRestoring = false;
    
	public EPlayerType PostacGracza;

	public bool FirstRun = true;

	private static PlayerProfile ObiectInstance;
    public static PlayerProfile Instance
    {
        get
        {
            if (ObiectInstance == null)
            {


                // An instance already in the scene is reused; otherwise a new GameObject is
                // created. Either way, Initialize then replaces its stats and sets PostacGracza to
                // Czarls.
                ObiectInstance = FindObjectOfType(typeof(PlayerProfile)) as PlayerProfile;

                if (ObiectInstance == null)
                {
                    GameObject gracz = new GameObject(MENAGER_NAME);
                    ObiectInstance = gracz.AddComponent<PlayerProfile>();
                }
                ObiectInstance.Initialize();

            }
            return ObiectInstance;
        }
    }

	public void SetToRestore(bool _CanRestore)
	{
		IsProfileRestoring = _CanRestore;
	}
	
	public void RestoreProfile()
	{
		if (IsProfileRestoring == true)

		{
			// Cloning again keeps the snapshot intact, so the same saved state can be restored
			// more than once.
			StatystykiGracza = OstatnieStatystyki.Klonuj();
			IsProfileRestoring=false;
		}
	}

	public void SavePleyerStats()
	{
		OstatnieStatystyki = StatystykiGracza.Klonuj();
	}
	
	public void ResetProfile()
	{
		OstatnieStatystyki = new CurrentPlayerStats();
		IsProfileRestoring = true;
	}
	
	public void Reset()
	{
		StatystykiGracza = new CurrentPlayerStats();
    	OstatnieStatystyki = new CurrentPlayerStats();
    	FirstRun = true;
	}
	
	public void Initialize()
	{
		StatystykiGracza = new CurrentPlayerStats();
		OstatnieStatystyki = new CurrentPlayerStats();
		FirstRun = true;
		PostacGracza=EPlayerType.Czarls;
		
	}
	
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}
}

/*
 * Keeps every achievement defined in the inspector lists in one key-indexed dictionary. It also
 * restores progress and boss currency from the save file, tracks saved shop stock and mirrors
 * achievements to Steam. The Instance getter finds or spawns the object and runs Inicjalizuj,
 * which fills BazaAchievementow, initializes each entry, loads the save, registers Steam callbacks
 * and checks adm.xml. Update then writes the save whenever SaveGame is set and keeps requesting
 * Steam stats until a request is accepted. Once OnUserStatsReceived reports success, Update pushes
 * globally learned achievements to Steam a single time.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Xml;
using Steamworks;
using System;

//Dostarcza system achievementow. Obsluguje achivementy i dziala z Steamem
public class AchievementsSystem : MonoBehaviour
{
	/// <summary>
	/// Backing field for Instance; stays null until the getter first finds or spawns the component.
	/// </summary>
	private static AchievementsSystem ObiectInstance;

	/// <summary>
	/// Inspector switch; when false SteamActive is false, so Update skips all Steam work and
	/// SteamInitialize returns at once.
	/// </summary>
	public bool SteamEnable;
	
	/// <summary>
	/// These five lists and the groups in Dynamiczne are the sources Inicjalizuj copies into
	/// BazaAchievementow; the same objects are shared, not copied.
	/// </summary>
	public List<GameAchievement> Widoczne= new List<GameAchievement>();
	public List<GameAchievement> Ukryte= new List<GameAchievement>();
	public List<GameAchievement> Gra= new List<GameAchievement>();
	public List<GameAchievement> Poziom= new List<GameAchievement>();
	public List<GameAchievement> Statystyki= new List<GameAchievement>();
	public List<GameAchievementGroup> Dynamiczne= new List<GameAchievementGroup>();

	/// <summary>
	/// Lookup by achievement Klucz used by every query method; filled only by
	/// DodajAchieDoDziennika.
	/// </summary>
	[System.NonSerialized]
	[HideInInspector]
	public Dictionary<string,GameAchievement> BazaAchievementow = new Dictionary<string, GameAchievement>();
	
	/// <summary>
	/// Cleared by both reset methods.
	/// </summary>
	[System.NonSerialized]
	public List<GameAchievement> AktualnieNauczone = new List<GameAchievement>();


	/// <summary>
	/// Shop saves keyed by shop key, added or refreshed by ZapiszSkle and cleared by
	/// ResetAchievementyGry.
	/// </summary>
	[System.NonSerialized]
	[HideInInspector]
	public Dictionary<string,LevelGui.ShopSave> ZapisaneSklepu = new Dictionary<string, LevelGui.ShopSave>();

	private CGameID m_GameID;
	/// <summary>
	/// Set true only when Steam returns stats with k_EResultOK; Update does nothing further with
	/// Steam until then.
	/// </summary>
	private bool SteamLoaded=false;
	/// <summary>
	/// True once RequestCurrentStats has accepted a request, so Update stops sending new ones.
	/// </summary>
	private bool OdpowiedzSteama=false;
	/// <summary>
	/// One-shot flag raised by OnUserStatsReceived and consumed by Update to run SteamSynchronize
	/// once.
	/// </summary>
	private bool ZainicjalizujAchievementy=false;
	/// <summary>
	/// Callback handles are held in fields so the registrations made in SteamInitialize stay
	/// referenced.
	/// </summary>
	private Steamworks.Callback<UserStatsReceived_t> m_UserStatsReceived;
	private Steamworks.Callback<UserStatsStored_t> m_UserStatsStored;
	private Steamworks.Callback<UserAchievementStored_t> m_UserAchievementStored;

	//Waluta potwora
	[System.NonSerialized]
	private int bosswaluta=0;

	/// <summary>
	/// Set by other code to ask for a save; Update calls SaveGameState on the next frame, which
	/// resets it.
	/// </summary>
	[System.NonSerialized]
	[HideInInspector]
	public bool SaveGame=false;



	void Awake()
	{
		// Keeps the object across scene loads, so the dictionary, saved shops and Steam flags
		// survive level changes.
		DontDestroyOnLoad (gameObject);
	}

	//Singleton, by uzyskac do niego dostep
	public static AchievementsSystem Instance
	{
		get
		{
			// Inicjalizuj runs only on the access that assigns ObiectInstance, whether the object
			// was found in the scene or spawned.
			if(ObiectInstance==null)
			{
				ObiectInstance= FindObjectOfType < AchievementsSystem > () as AchievementsSystem;
				if(ObiectInstance==null)
				{
					// Fallback when no instance exists in the scene: the manager prefab is loaded
					// from Resources and instantiated outside the pool.
					GameObject Obiekt= Resources.Load<GameObject>("Globalne/AchievementsMenager");
					ObiectInstance= ObjectPoolManager.CreatePooled(Obiekt, Vector3.zero, Quaternion.identity, EPoolOptions.DontUsePool).GetComponent<AchievementsSystem>();						
					
					ObiectInstance.transform.name="AchievemenSystem";
				}
				ObiectInstance.Inicjalizuj();
			}
			return ObiectInstance;
		}
	}
	
	public bool SteamActive
	{
		get
		{
			// Both the inspector switch and an initialized Steam manager are required.
			if(SteamEnable==false)
				return false;
			
			return SteamManager.Initialized;
		}
	}

	public bool SteamOnline
	{
		get
		{
			if(SteamActive==false)
				return false;
			
			// True only after stats were received, which requires SteamActive as well.
			return SteamLoaded;
		}
	}

	//Waluta potwora
	public int BossWaluta
	{
		get
		{
			return bosswaluta;
		}
		set
		{
			// Negative values are clamped, e.g. setting -5 stores 0.
			int wartosc=value;
			if(wartosc<0)
			{
				wartosc=0;
			}
			bosswaluta= wartosc;
		}
	}

	//Resetuje achievementy globalne poziomu
	public void ResetAchievementyGry()
	{
		// Game reset zeroes both counters on every achievement and drops saved shops, while
		// learned flags are left untouched.
		foreach(KeyValuePair<string,GameAchievement> item in BazaAchievementow)
		{
			item.Value.BierzacaWarstoscGry=0;
			item.Value.BierzacaWartoscLevelu=0;
		}

		ZapisaneSklepu.Clear ();
		AktualnieNauczone.Clear ();
	}

	//Wyzerowywuejmy achievementy potrzebne do odblokowania w lvlach
	public void ResetAchievementyPoziomu()
	{
		foreach(KeyValuePair<string,GameAchievement> item in BazaAchievementow)
		{
			// Level reset zeroes only the level counter, keeping game-wide progress.
			item.Value.BierzacaWartoscLevelu=0;
		}

		AktualnieNauczone.Clear ();
	}

	//Zwraca informacje o danym achievementie
	public bool CzyNauczony(string _Klucz, ETypAchievementu _Typ)
	{
		// Unknown keys are reported through GameDebug.ThrowException; if execution continues, the
		// method returns false, as it also does for a type not handled by the switch.
		if (BazaAchievementow.ContainsKey(_Klucz) == true)
		{
			GameAchievement Obiekt= BazaAchievementow[_Klucz];
			switch(_Typ)
			{
			case ETypAchievementu.Globalny:
				return Obiekt.NauczonyGlobalny;
			case ETypAchievementu.Gra:
				return Obiekt.NauczonyGra;
			case ETypAchievementu.Poziom:
				return Obiekt.NauczonyPoziom;
			default:
				break;
			}
		} else {
			GameDebug.ThrowException ("AchievementSystem: Ln 240 brak achievementu w bazie " + _Klucz);
		}
		return false;
	}

	//Pobiera obiekt achievementu
	public GameAchievement GetAchievement(string _Klucz)
	{
		if (BazaAchievementow.ContainsKey(_Klucz))
		{
			GameAchievement Obiekt = BazaAchievementow[_Klucz];
			return Obiekt;
		} else {
			// Unknown keys are reported, then null is returned if execution continues.
			GameDebug.ThrowException ("AchievementSystem: Ln 240 brak achievementu w bazie do pobrania" + _Klucz);
		}
		return null;
	}

	//Naucza achiewment
	public bool NauczAchievement(string _Klucz, int _Wartosc)
	{
		if (BazaAchievementow.ContainsKey(_Klucz))
		{
			GameAchievement Obiekt= BazaAchievementow[_Klucz];
			// Result comes from GameAchievement.Naucz with the given amount; an unknown key yields
			// false after being reported.
			return Obiekt.Naucz(_Wartosc);
		} else {
			GameDebug.ThrowException ("AchievementSystem: Ln 240 brak achievementu w bazie " + _Klucz);
		}
		return false;
	}

#region Steam
	//Inicjalizuje achievementy Steama
	void SteamInitialize()
	{
		if (SteamActive==false)
			return;
		
		//Sprawdzamy steam
		m_GameID = new CGameID(SteamUtils.GetAppID());
		m_UserStatsReceived = Steamworks.Callback<UserStatsReceived_t>.Create(OnUserStatsReceived);
		m_UserStatsStored = Steamworks.Callback<UserStatsStored_t>.Create(OnUserStatsStored);
		m_UserAchievementStored = Steamworks.Callback<UserAchievementStored_t>.Create(OnAchievementStored);
		Debug.Log("Zainicjalizowalem");
		// Flags are reset so Update issues a fresh stats request and waits for its answer.
		SteamLoaded=false;
		OdpowiedzSteama=false;
	}

	private void OnUserStatsReceived(UserStatsReceived_t pCallback) 
	{
		Debug.Log("Steam OK");
		if (!SteamActive)
			return;

		Debug.Log("Wczytywanie stat");
		// Callbacks for a different game id are ignored.
		if ((ulong)m_GameID == pCallback.m_nGameID)
		{
			Debug.Log("Id sie zgadza");
			if (pCallback.m_eResult == EResult.k_EResultOK)
			{
				Debug.Log("Received stats and achievements from Steam\n");
				SteamLoaded = true;
				ZainicjalizujAchievementy=true;

				// Copies each Steam achievement's earned state from Steam into IsSteamEarned,
				// which Unlock/Clear use to skip redundant calls.
				foreach(KeyValuePair<string,GameAchievement> item in BazaAchievementow)
				{
					GameAchievement Obiekt= item.Value;
					if(Obiekt.SteamAchievement==true)
					{
						bool achieve=false;
						SteamUserStats.GetAchievement(Obiekt.Klucz, out achieve);
						Obiekt.IsSteamEarned=achieve;
					}
				}
			}
			else
			{
				Debug.Log("RequestStats - failed, " + pCallback.m_eResult);
			}
		}
	}

	//Po zapisie statystyk steam
	private void OnUserStatsStored(UserStatsStored_t pCallback) 
	{
		if ((ulong)m_GameID == pCallback.m_nGameID)
		{
			if (pCallback.m_eResult == EResult.k_EResultOK)
			{
				Debug.Log("StoreStats - success");
			}
		}
	}

	//Po zapisie steam nowych achievementow
	private void OnAchievementStored(UserAchievementStored_t pCallback) 
	{
		if ((ulong)m_GameID == pCallback.m_nGameID)
		{
		}
	}
	
	//Dostajemy nowy achievement
	public void UnlockAchievement(GameAchievement achievement) 
	{
		// Non-Steam and already earned achievements are skipped; the flag is set before the Steam
		// calls so repeated calls do not resend.
		if (achievement.SteamAchievement==false)
			return;
		
		if (achievement.IsSteamEarned==true)
			return;
		
		achievement.IsSteamEarned = true;
		SteamUserStats.SetAchievement (achievement.Klucz);
		// StoreStats sends the change to Steam; its result arrives later in OnUserStatsStored.
		SteamUserStats.StoreStats();
	}

	//Uonzanie steam achievementu
	public void ClearAchievement(GameAchievement achievement) 
	{
		if (achievement.SteamAchievement==false)
			return;
		
		// Only Steam achievements currently marked earned are cleared, mirroring
		// UnlockAchievement.
		if (achievement.IsSteamEarned==false)
			return;
		
		achievement.IsSteamEarned = false;
		SteamUserStats.ClearAchievement (achievement.Klucz);
		SteamUserStats.StoreStats ();
	}

	/// <summary>
	/// Clears every Steam achievement this game has marked earned; local learned flags stay as they
	/// are.
	/// </summary>
	public void SteamClear()
	{
		foreach(KeyValuePair<string,GameAchievement> item in BazaAchievementow)
		{
			GameAchievement Obiekt= item.Value;
			if(Obiekt.SteamAchievement==true && Obiekt.IsSteamEarned==true)
			{
				ClearAchievement(Obiekt);
				GameDebug.Log ("Oduczam achievement "+Obiekt.Klucz);
			}
		}
	}

	//Przy wczytaniu steam sprawdzamy, czy aby wszystkie achivementy sa odblokowane
	private void SteamSynchronize()
	{
		// Called once after stats load: any achievement learned globally in the save but not yet
		// earned on Steam is unlocked there.
		foreach(KeyValuePair<string,GameAchievement> item in BazaAchievementow)
		{
			GameAchievement Obiekt= item.Value;
			if(Obiekt.SteamAchievement==true && Obiekt.IsSteamEarned==false && Obiekt.NauczonyGlobalny==true)
			{
				UnlockAchievement(Obiekt);
				GameDebug.Log ("Ucze achievement steam: "+Obiekt.Klucz);
			}
		}
	}

#endregion Steam
#region Achievementy_dowidoku
//Dodaje daty achivementy, ktore powinny się pokazac w placu
	public void PobierzAchievementyWidoczne(List<GameAchievement> _Lista)
	{
		// Appends to the caller's list without clearing it, in list order: Widoczne, Ukryte, Gra,
		// Poziom, Statystyki, then each dynamic group.
		if (_Lista == null)
			return;

		DodajDoListyWidoczne (_Lista, Widoczne);
		DodajDoListyWidoczne (_Lista, Ukryte);
		DodajDoListyWidoczne (_Lista, Gra);
		DodajDoListyWidoczne (_Lista, Poziom);
		DodajDoListyWidoczne (_Lista, Statystyki);

		for(int i=0;i<Dynamiczne.Count;i++)
		{
			DodajDoListyWidoczne(_Lista, Dynamiczne[i].Achievementy);
		}
	}

	//Dodaje widoczne achievementy
	private void DodajDoListyWidoczne(List<GameAchievement> _Lista, List<GameAchievement> _Achievementy)
	{
		for (int i=0;i<_Achievementy.Count;i++)
		{
			// Only entries flagged Widoczny are added; the same objects are shared with the
			// dictionary.
			if(_Achievementy[i].Widoczny==true)
			{
				_Lista.Add(_Achievementy[i]);
			}
		}
	}
#endregion Achievementy_dowidoku
#region Load_And_Save

	public void SaveGameState()
	{
		string save_path = GameFilesPaths.GameSaveFile;
		
		// A newly constructed GameSaveData is written to the save path.
		GameSaveData Save= new GameSaveData();
		GameSerializer.Serialize <GameSaveData> (save_path, Save);

		// Clearing the flag stops Update from writing again on the next frame.
		SaveGame = false;
	}

	public void LoadSaveGameState()
	{
		try{
			string save_path = GameFilesPaths.GameSaveFile;
			
			// A missing save file is not an error; current state is kept.
			bool pathExist= GameFilesPaths.FileExist(save_path);
			if(pathExist==false)
			{
				return;
			}
			
			GameSaveData data = GameSerializer.Deserialize <GameSaveData> (save_path);
			if (data != null) 
			{
				BossWaluta=data.BossWaluta;
				List<GameAchievementSaveData> achievementsData= data.Data;
				for(int i=0;i<achievementsData.Count;i++)
				{
					// Save entries whose key is not in the dictionary are skipped; matching
					// entries receive their stored data through SetSaveData.
					if(BazaAchievementow.ContainsKey(achievementsData[i].Klucz)==true)
					{
						GameAchievement AchievementObiekt = BazaAchievementow[achievementsData[i].Klucz];
						AchievementObiekt.SetSaveData(achievementsData[i]);
					}
				}
			}
		}
		catch{
			// Any failure while reading or applying the save is reported through
			// GameDebug.ThrowException.
			GameDebug.ThrowException("AchievementsSystem: nie moge wczytac saveow gry");
		}
	}

	//pobiera dane zapisanego sklepu
	public LevelGui.ShopSave PobierzSklep(string _Klucz)
	{
		// Returns null when no shop was saved under the key.
		LevelGui.ShopSave Wynik = null;
		if (ZapisaneSklepu.ContainsKey (_Klucz) == true)
			Wynik = ZapisaneSklepu [_Klucz];

		return Wynik;
	}

	//Zapisuje sklep i jego towary
	public void ZapiszSkle(LevelGui.NpcShop _Sklep)
	{
		if (_Sklep == null)
			return;

		// Shops not flagged SaveShop are never recorded.
		if (_Sklep.SaveShop == false)
			return;

		LevelGui.ShopSave SaveThis = PobierzSklep (_Sklep.Key);
		// An existing entry is refreshed in place; otherwise a new save is built from the shop and
		// added under its Klucz.
		if (SaveThis == null) {
			SaveThis = new LevelGui.ShopSave (_Sklep);
			ZapisaneSklepu.Add (SaveThis.Klucz, SaveThis);
		} else {
			SaveThis.Refresh(_Sklep);
		}
	}
#endregion Load_And_Save
#region Private
	//Dodaje pakiet achievementow do dziennika achievementow
	private void DodajAchieDoDziennika(List<GameAchievement> _Lista)
	{
		if (_Lista == null)
			return;

		for(int i=0;i<_Lista.Count;i++)
		{
			GameAchievement Achievement=  _Lista[i];
			// Keys must be unique across all lists; a repeated key is reported and the first entry
			// kept.
			if(BazaAchievementow.ContainsKey(Achievement.Klucz)==false)
			{
				BazaAchievementow.Add(Achievement.Klucz,Achievement);
			} else {
				GameDebug.ThrowException("AchievementSystem: Ln 248 duplikat achievementu "+Achievement.Klucz);
			}
		}
	}

	//Dodanie do pamiec achievementow
	private void Inicjalizuj()
	{
		if(BazaAchievementow==null)
		{
			BazaAchievementow= new Dictionary<string, GameAchievement>();
		}

		DodajAchieDoDziennika(Widoczne);
		DodajAchieDoDziennika(Ukryte);
		DodajAchieDoDziennika(Gra);
		DodajAchieDoDziennika(Poziom);
		DodajAchieDoDziennika(Statystyki);

		if(Dynamiczne!=null)
		{
			for(int i=0;i<Dynamiczne.Count;i++)
			{
				GameAchievementGroup Grupa= Dynamiczne[i];
				if(Grupa!=null)
				{
					DodajAchieDoDziennika(Grupa.Achievementy);
				}
			}
		}
	
		if(ZapisaneSklepu==null)
		{
			ZapisaneSklepu= new Dictionary<string, LevelGui.ShopSave>();
		}

		foreach(KeyValuePair<string,GameAchievement> item in BazaAchievementow)
		{
			// Every entry is initialized before the save is applied, so loaded data lands on
			// initialized objects.
			item.Value.Initialize();
		}

		//Wczytanie gry
		LoadSaveGameState ();
		//Steam inicjalization
		SteamInitialize ();

		//Przecierazamy admina na podstawie pliku
		ConAct ();
	}

	//Wczytuje plik adm.xml i sprawdza jego zawartosc
	private void ConAct(){
		// Sets GameSettings.CON from adm.xml: true only when a psw element's text equals the fixed
		// string, false when the file is missing, no element matches or loading throws.
		string path= GameFilesPaths.FullEnitvareFolder;
		string filePath=Path.Combine(path, "adm.xml");
		bool pathExist= GameFilesPaths.FileExist(filePath);
		if(pathExist==false)
		{
			GameSettings.CON=false;
		} else {
			try{
				XmlDocument xmlDoc = new XmlDocument(); // Create an XML document object
				// A null resolver stops the XML loader from fetching external resources referenced
				// by the document.
				xmlDoc.XmlResolver = null;
				xmlDoc.Load(filePath); // Load the XML document from the specified file
				XmlNodeList psw = xmlDoc.GetElementsByTagName("psw");
				foreach(XmlNode KeyX in psw)
				{
					string keyValue= KeyX.InnerText;

					if(keyValue=="ADMIN_PASSWORD_PLACEHOLDER")
					{
						GameSettings.CON=true;
						return;
					}
				}
			}
			catch
			{
				GameSettings.CON=false;
			}
		}
		GameSettings.CON=false;
	}
#endregion
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Saving is checked before the Steam checks, so it still happens when Steam is off.
		if(SaveGame==true)
			SaveGameState();
		//Obsluga steam. Logowanie itp.
		if(SteamActive==false)
			return;
		
		if(OdpowiedzSteama==false)
		{
			if (!SteamManager.Initialized)
			{
				OdpowiedzSteama=true;
				return;
			}	
			// The request result becomes the flag, so a rejected request is retried on the next
			// frame.
			OdpowiedzSteama=SteamUserStats.RequestCurrentStats();
		}
		
		if (SteamLoaded==false)
			return;
		
		// Synchronization runs once per successful stats load, then the flag is lowered.
		if (ZainicjalizujAchievementy==true)
		{
			SteamSynchronize();
			ZainicjalizujAchievementy=false;
			Debug.Log("Staty wczytane");
		}
	}
}

/*
 * Keeps level, experience, talent and stat points, and the talent and stat lists, in one object
 * that survives scene loads. Instance finds it or creates it from the Globalne/TalentsMenager
 * resource, then indexes the lists by Klucz for the two lookup methods. Experience enters through
 * DodajXP, and the XP setter turns overflow into a level with one talent and one stat point.
 */
using UnityEngine;
using System.Collections.Generic;

public class TalentsMenager : MonoBehaviour 
{
	private static TalentsMenager ObiectInstance;
	private int obecnyxp;
	
	public List<TalentOpis> Talenty = new List<TalentOpis>();
	public List<TalentStatystyka> Statystyki = new List<TalentStatystyka>();
	
	[System.NonSerialized]
	public int ExpZaZabicie = 16;
	public int ExpNaPoziom  = 1000;
	
	public int MaxStatystyk = 999;
	public int CenaTalentu = 3;
	
	[System.NonSerialized]
	[HideInInspector]
	public int Poziom = 10;
	[System.NonSerialized]
	[HideInInspector]
	public int PunktyTalentow = 9;
	[System.NonSerialized]
	[HideInInspector]
	public int PunktyStatystyk = 10;
	
	Dictionary<string,TalentOpis> TalentsDziennik  = new Dictionary<string, TalentOpis>();
	Dictionary<string,TalentStatystyka> StatystykiDziennik = new Dictionary<string, TalentStatystyka>();
	
	public static TalentsMenager Instance
	{
		get
		{
			if(ObiectInstance == null)
			{
				// Inicjalizuj runs only while the cached reference is empty, so the dictionaries
				// are built and XP is zeroed on first access.
				ObiectInstance = FindObjectOfType(typeof(TalentsMenager)) as TalentsMenager;
				
				if(ObiectInstance == null)
				{
					GameObject _res = Resources.Load<GameObject>("Globalne/TalentsMenager");
					ObiectInstance = ObjectPoolManager.CreatePooled(_res ,Vector3.zero,Quaternion.identity,EPoolOptions.DontUsePool).GetComponent<TalentsMenager>();
					ObiectInstance.transform.name = "TalentsMenager";
				}
				
				ObiectInstance.Inicjalizuj();
			}
			
			return ObiectInstance;
		}
	}
	
	public int XP
	{
		get
		{
			return obecnyxp;
		}
		set
		{
			int _exp = value;
			
			// At most one level per assignment. With ExpNaPoziom 1000, setting 1050 gives a level
			// and keeps 50; setting 2500 gives one level and stores 1500.
			if(_exp >= ExpNaPoziom)
			{
				PunktyTalentow++;
				PunktyStatystyk++;
				obecnyxp = Mathf.Abs(_exp - ExpNaPoziom);
				Poziom++;
				
				// Without a level GUI the tooltip and sound are skipped, but the level and points
				// are still granted.
				if(LevelGui.LevelNewGUIControler.Instance != null)
				{
					LevelGui.LevelNewGUIControler.Instance.TooltipNowyPoziom.InitalizeAutomatycznyTooltip();
					GameSounds.PlayGlobalSound2D("gui_level_up");
				}
			
			}
			else
			{
				obecnyxp = value;
			}
		}
	}
	
	public TalentOpis PobierzTalentOpis(string _Klucz)
	{
		TalentOpis _opis = null;
		// An unknown key logs a warning and returns null.
		if(TalentsDziennik.ContainsKey(_Klucz))
		{
			return TalentsDziennik[_Klucz];
		}
		GameDebug.LogWarning("TalentsMenager: Brak klucza OPISU");
		return _opis;
	}
	
	public TalentStatystyka PobierzTalentStatystyka(string _Klucz)
	{
		TalentStatystyka _stata = null;
		if(StatystykiDziennik.ContainsKey(_Klucz))
		{
			return StatystykiDziennik[_Klucz];
		}
		GameDebug.LogWarning("TalentsMenager: Brak klucza Statystyki");
		return _stata;
	}
	
	public void PrzywrucStatystyki()
	{
		for(int i=0;i<Statystyki.Count;i++)
		{
			Statystyki[i].NauczStatystyke(false);
		}
	}
	
	public void PrzywrucTaleenty()
	{
		for(int i=0;i<Talenty.Count;i++)
		{
			Talenty[i].PobierzNauczone();
		}
	}
	
	// Reset dla Newgame
	public void Reset()
	{	
		for(int i=0;i<Statystyki.Count;i++)
		{
			Statystyki[i].Reset();
		}
		
		for(int i=0;i<Talenty.Count;i++)
		{
			Talenty[i].IsEarned = false;
		}
		
		obecnyxp = 0;
		PunktyTalentow = 0;
		PunktyStatystyk = 0;
		Poziom = 0;
	}
	
	// Reset dla Oczyszczenia stratystyk
	public void ResetStatystyk()
	{
		for(int i=0;i<Statystyki.Count;i++)
		{
			Statystyki[i].ResetStatystyki();
		}
		// Stat points are refunded as one per level.
		PunktyStatystyk = Poziom;
	}
	
	public void DodajXP()
	{
		DodajXP(ExpZaZabicie);
	}
	
	// Dodaj odpowiednia ilosc XP do Playera
	public void DodajXP(int _Xp)
	{
		Event_Value _val = new Event_Value(_Xp);
		GameEvents.Broadcast<Event_Value>("Event_OnXpAdd",_val);
		// The value _val holds after the broadcast is what gets added, so a change made during the
		// broadcast counts.
		XP = XP + (int)_val.Value;
	}
	
	public void DodajPoziom(int _ILosc)
	{
		PunktyTalentow = PunktyTalentow + _ILosc;
		PunktyStatystyk = PunktyStatystyk + _ILosc;
		Poziom = Poziom + _ILosc;
	}
	
	// Wszystkie talenty zasilamy do słownika
	private void InicjalizujTalenty()
	{
		for(int i=0;i<Talenty.Count;i++)
		{
			TalentOpis _opis = Talenty[i];
			// On a duplicate Klucz the first entry is kept and later ones are only logged.
			if(!TalentsDziennik.ContainsKey(_opis.Klucz))
			{
				TalentsDziennik.Add(_opis.Klucz,_opis);
			}
			else
			{
				GameDebug.LogWarning("TalentsMenager: Klucz talentu sie powtarza");
			}
		}
	}
	
	// Wszystkie statystyki zasilamy do słownika
	private void InicjalizujStatystyki()
	{
		for(int i=0;i<Statystyki.Count;i++)
		{
			TalentStatystyka _stat = Statystyki[i];
			if(!StatystykiDziennik.ContainsKey(_stat.Klucz))
			{
				StatystykiDziennik.Add(_stat.Klucz,_stat);
			}
			else
			{
				GameDebug.LogWarning("TalentsMenager: Klucz Statystyki sie powtarza");
			}
		}
	}
	
	private void Inicjalizuj()
	{
		if(TalentsDziennik == null)
		{
			TalentsDziennik = new Dictionary<string, TalentOpis>();
		}
		
		if(StatystykiDziennik == null)
		{
			StatystykiDziennik = new Dictionary<string, TalentStatystyka>();
		}
		
		InicjalizujTalenty();
		InicjalizujStatystyki();
		obecnyxp = 0;
	}
	
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}

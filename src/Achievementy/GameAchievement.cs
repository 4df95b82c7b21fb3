using UnityEngine;
using System;

//Achievement gry (listy AchievementsSystem). Klucz to nazwa achievementu na Steamie.
//Liczy trzy wartosci: globalna (zapisywana), w biezacej grze i na biezacym poziomie; nauczony gdy wartosc dojdzie do WartoscAchievementu.
[Serializable]
public class GameAchievement
{
	public string Klucz = string.Empty;
	public int Numer;							// kolejnosc na liscie achievementow
	public string Tytol = string.Empty;			// klucz jezyka
	public string Opis = string.Empty;			// klucz jezyka
	public Sprite Ikona;
	public bool Widoczny = true;				// pokazywany na liscie achievementow
	public bool SteamAchievement;
	public int WartoscAchievementu = 1;			// wartosc potrzebna do nauczenia

	/// <summary>
	/// Runtime progress is NonSerialized. The global counter persists only through GameSaveData.
	/// </summary>
	[NonSerialized]
	private int bierzacawartosc;
	[NonSerialized]
	private int bierzacawartoscgry;
	[NonSerialized]
	private int bierzacawartosclevelu;
	[NonSerialized]
	private bool issteamearned;

	public int BierzacaWartosc
	{
		get { return bierzacawartosc; }
		set { bierzacawartosc = value; }
	}

	public int BierzacaWarstoscGry
	{
		get { return bierzacawartoscgry; }
		set { bierzacawartoscgry = value; }
	}

	public int BierzacaWartoscLevelu
	{
		get { return bierzacawartosclevelu; }
		set { bierzacawartosclevelu = value; }
	}

	public bool IsSteamEarned
	{
		get { return issteamearned; }
		set { issteamearned = value; }
	}

	public bool NauczonyGlobalny
	{
		// The threshold is inclusive: with WartoscAchievementu 3, a counter of 3 counts as
		// learned.
		get { return BierzacaWartosc >= WartoscAchievementu; }
	}

	public bool NauczonyGra
	{
		get { return BierzacaWarstoscGry >= WartoscAchievementu; }
	}

	public bool NauczonyPoziom
	{
		get { return BierzacaWartoscLevelu >= WartoscAchievementu; }
	}

	//Licznik globalny (liczniki statystyk: smierci, zabicia, czasy)
	public int LicznikInt
	{
		get { return BierzacaWartosc; }
	}

	/// <summary>
	/// The same integer counter, returned as float.
	/// </summary>
	public float LicznikFloat
	{
		get { return BierzacaWartosc; }
	}

	public string GetTytol
	{
		get { return LangMenager.Instance.GetLangString(Tytol); }
	}

	public string GetOpis
	{
		get { return LangMenager.Instance.GetLangString(Opis); }
	}

	//Stan poczatkowy, zanim wczyta sie zapis i Steam
	public void Initialize()
	{
		BierzacaWartosc = 0;
		BierzacaWarstoscGry = 0;
		BierzacaWartoscLevelu = 0;
		IsSteamEarned = false;
	}

	//Dodaje wartosc do licznikow. Zwraca true gdy achievement wlasnie zostal nauczony
	public bool Naucz(int _Wartosc)
	{
		// Adds to all three counters, but the result concerns only the global one. E.g. threshold
		// 5 and global 4: Naucz(2) gives 6 and returns true; later calls return false.
		bool BylNauczony = NauczonyGlobalny;

		BierzacaWartosc += _Wartosc;
		BierzacaWarstoscGry += _Wartosc;
		BierzacaWartoscLevelu += _Wartosc;

		AchievementsSystem SystemAchievementow = AchievementsSystem.Instance;
		// Marks the system dirty; the file is written on the next Update.
		SystemAchievementow.SaveGame = true;

		if(BylNauczony == false && NauczonyGlobalny == true)
		{
			SystemAchievementow.AktualnieNauczone.Add(this);

			// Unlocks on Steam only once stats are loaded; otherwise SteamSynchronize pushes it
			// later.
			if(SystemAchievementow.SteamOnline)
			{
				SystemAchievementow.UnlockAchievement(this);
			}
			return true;
		}
		return false;
	}

	//Wczytanie zapisanej wartosci globalnej
	public void SetSaveData(GameAchievementSaveData _Dane)
	{
		// Only the global counter is restored; game and level counters stay 0.
		BierzacaWartosc = _Dane.Wartosc;
	}
}

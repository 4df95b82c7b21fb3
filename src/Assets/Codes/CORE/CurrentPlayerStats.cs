/*
 * Holds one run's player state: gold, life, energy, keys, and the items picked up and equipped.
 * Its helpers change that state within limits, and Klonuj builds a copy used as a snapshot. Life
 * and energy changes are clamped to the maxima in StatystykiGracza, and keys never drop below
 * zero. Boss currency is not stored here; it is read and written through AchievementsSystem.
 * PrzywrucItemyGracza replays the equipped-item list onto the player object through the item
 * database and PlayerControler.
 */
using UnityEngine;
using System.Collections.Generic;
using Itemy;


public class CurrentPlayerStats
{
    public CurrentPlayerStats()
    {

    }

    public int IloscZlota=0;
    public int IloscZycia=100;
    public int IloscEnergi=200;
    public int IloscKluczy=1;
    /// <summary>
    /// Reads and writes AchievementsSystem.Instance.BossWaluta, so every instance of this class
    /// sees one shared value, and ResetStatistic leaves it untouched.
    /// </summary>
    public int IloscWalutyBosa{
		get{
			return AchievementsSystem.Instance.BossWaluta;
		}
			set{
				AchievementsSystem.Instance.BossWaluta=value;
			}
		}
    public PlayerStatistic StatystykiGracza = new PlayerStatistic();

    /// <summary>
    /// Klonuj rebuilds this map with new TypItemu objects, each constructed from the matching
    /// entry, under the same keys.
    /// </summary>
    public Dictionary<string, TypItemu> ItemyPodniesione=new Dictionary<string, TypItemu>();
    public Dictionary<string, string> KluczeItemowZnalezionych = new Dictionary<string, string>();

    public List<TypItemu> AktualnieUzywaneItemy=new List<TypItemu>();
    #region "Achievementy"

	
    public Dictionary<string, string> ObiektyWykorzystane = new Dictionary<string, string>();
	#endregion
	
	#region "Cloner"
	/// <summary>
	/// Builds a new instance with fresh dictionaries and lists, so adding to or removing from the
	/// clone's collections does not change this one; fields not assigned here keep the defaults
	/// from the field initializers.
	/// </summary>
	public CurrentPlayerStats Klonuj()
	{
		CurrentPlayerStats gracz = new CurrentPlayerStats();
		gracz.AktualnieUzywaneItemy = AktualnieUzywaneItemyClone();
		gracz.IloscKluczy = IloscKluczy;
		// Through the property this writes the same shared value back to AchievementsSystem, so
		// the clone and the original keep one common boss-currency balance.
		gracz.IloscWalutyBosa =	 IloscWalutyBosa;
		gracz.IloscZlota = IloscZlota;
		gracz.ItemyPodniesione = ItemyPodniesioneClone();
		gracz.KluczeItemowZnalezionych = KluczeItemowZnalezionychClone();
		gracz.StatystykiGracza = this.StatystykiGracza.Klonuj();
		return gracz;
	}
	
	Dictionary<string, TypItemu> ItemyPodniesioneClone()
	{
		Dictionary<string, TypItemu> wynik= new Dictionary<string, TypItemu>();
		
		foreach (var kolekcja in this.ItemyPodniesione)
		{
			string bazaId = kolekcja.Key;
			TypItemu kluczowatoItemu = kolekcja.Value;
			wynik.Add(bazaId, new TypItemu(kluczowatoItemu));
		}
		
		return wynik;
	}
	
	Dictionary<string, string> KluczeItemowZnalezionychClone()
	{
		Dictionary<string, string> wynik = new Dictionary<string, string>();
		
		foreach (var kolekcja in KluczeItemowZnalezionych)
		{
			wynik.Add(kolekcja.Key, kolekcja.Value);
		}
		
		return wynik;
	}
	
	List<TypItemu> AktualnieUzywaneItemyClone()
	{
		List<TypItemu> wynik = new List<TypItemu>();
		for (int i = 0; i < this.AktualnieUzywaneItemy.Count; i++)
		{
			TypItemu item = AktualnieUzywaneItemy[i];
			wynik.Add(new TypItemu(item));
		}
		
		return wynik;
	}
	#endregion
	
	public void DodajEnergie(float _Energia)
	{
		int obecneEnergia = IloscEnergi;
		// The cast truncates toward zero, so fractional gains are dropped. With 150 energy, a
		// maximum of 200 and an input of 75.9, the sum is 225 and is clamped to 200; an input of
		// -0.9 adds nothing.
		obecneEnergia += (int)(_Energia);
		
		if (obecneEnergia >= (int)StatystykiGracza.Energia.FixedWartosc)
		{
			obecneEnergia = (int)StatystykiGracza.Energia.FixedWartosc;
		}
		
		// Negative input can pull the value down; for example, 50 plus -80 gives -30, which is
		// raised to 0.
		if (obecneEnergia < 0) //Nie wiem czemu ktoś może chcieć tego, ale niech będzie
		{
			obecneEnergia = 0;
		}
		
		this.IloscEnergi = obecneEnergia;
	}
	
	/// <summary>
	/// Only lowers current life and energy that exceed their maxima; values at or below the
	/// maximum, including negative ones, are left as they are.
	/// </summary>
	public void ValidateStats()
	{
		int zycie = IloscZycia;
		if (zycie>(int)StatystykiGracza.Zycie.FixedWartosc)
		{
			IloscZycia=(int)StatystykiGracza.Zycie.FixedWartosc;
		}
		
		zycie = IloscEnergi;
		if (zycie>(int)StatystykiGracza.Energia.FixedWartosc)
		{
			IloscEnergi=(int)StatystykiGracza.Energia.FixedWartosc;
		}
	}
	
	public void DodajZycie(float _Zycie)
	{
		int obecneZycie = IloscZycia;
		// Same rule as DodajEnergie: the float is truncated, so 99 life plus 10.7 gives 109, which
		// is then clamped to the maximum, and any result below zero becomes 0.
		obecneZycie += (int)(_Zycie);
		
		if (obecneZycie >= (int)StatystykiGracza.Zycie.FixedWartosc)
		{
			obecneZycie = (int)StatystykiGracza.Zycie.FixedWartosc;
		}
		
		if (obecneZycie < 0) //Nie wiem czemu ktoś może chcieć tego, ale niech będzie
		{
			obecneZycie = 0;
		}
		
		this.IloscZycia = obecneZycie;
	}
	
	/// <summary>
	/// Sets gold, life and energy to fixed values and resets PlayerStatistic; keys, items, used
	/// objects and boss currency are not touched.
	/// </summary>
	public void ResetStatistic()
	{
		IloscZlota = 0;
		IloscZycia = 100;
		IloscEnergi = 100;
		StatystykiGracza.Reset();
	}
	
	public void DodajKucze(int _val)
	{
		// A negative argument spends keys, and the count is floored at zero, so 1 plus -3 leaves
		// 0.
		IloscKluczy += _val;
		if (IloscKluczy < 0)
		{
			IloscKluczy = 0;
		}
	}
	
	/// <summary>
	/// Removes only the first equipped item of type UzywanePrzyKliknieciu; with none equipped it
	/// does nothing.
	/// </summary>
	public void ZdejmijMixture()
	{
        int index =	ZnajdzIndexItemu(EItemType.UzywanePrzyKliknieciu);
			
			if (index >= 0)
			{
            AktualnieUzywaneItemy.RemoveAt(index);
			}

	}

	/// <summary>
	/// Linear search that returns the first matching position, or -1 when the list is empty or
	/// holds no item of that type.
	/// </summary>
	public int ZnajdzIndexItemu(EItemType _Typ)
	{
		int index = -1;
		for (int i = 0; i < AktualnieUzywaneItemy.Count; i++)
		{
			if (AktualnieUzywaneItemy[i].Typ == _Typ)
			{
				return i;
			}
		}
		
		return index;
	}
	
	public void PrzywrucItemyGracza(GameObject _Player)
	{
        ItemsDataBase.Instance.SprawdzItemy();
        ItemsDataBase.Instance.SprawdzItemy();
        GameDebug.LogWarning("CurrentPlayerStats: Ln 986: Itemow Podniesionych: " + ItemyPodniesione.Count);
        GameDebug.LogWarning("CurrentPlayerStats: Ln 987: Itemow do przywrucenia: " + AktualnieUzywaneItemy.Count);
        // Each equipped entry must resolve to a base GameItem and be accepted by
        // PlayerControler.Instance.AktywneItemy before PrzywrucItem attaches it to _Player; either
        // failure is reported through GameDebug.ThrowException.
        foreach(TypItemu item in AktualnieUzywaneItemy)
        {
			// Unidentified items are skipped before any lookup, so they stay in the list but are
			// not restored onto the player.
			if (item.ItemNiezidentyfikowany()){
				GameDebug.Log("CurrentPlayerStats: Ln 993: W itemach poniesionych jest item Niezidentyfikowany: "+item.ToString());
				continue;
			}
            GameItem itembazowy = ItemsDataBase.Instance.ZnajdzItemTypu(item);
            if (itembazowy == null)
            {
                GameDebug.ThrowException("CurrentPlayerStats: Ln 1003: Nie moge przywrucic itemu graczowi: "+item.ToString());
            }
            if (PlayerControler.Instance.AktywneItemy.MogeDodacItem(itembazowy) == false)
            {
				GameDebug.ThrowException("CurrentPlayerStats: Ln 1007: Player juz posiada na sobie item tego typu: "+item.ToString());
			}
			
            PlayerControler.Instance.AktywneItemy.PrzywrucItem(itembazowy, _Player, item);
        }



   }
}

/*
 * Holds one player's 26 Statystyka stats plus three animation floats, and offers four whole-object
 * operations over them: a full reset from a PlayerDefaulsStats, a base-only reset for a character
 * change, a reset to zero with no defaults, and a copy into a new object. Each of the four walks
 * the same 26 fields in the same order and touches each field once. The constructor runs the full
 * reset against a fresh PlayerDefaulsStats, so every new object, including each clone, starts from
 * those stock defaults before anything else is applied.
 */
using UnityEngine;

//Statystyki gracza. Kazda to Statystyka: wartosc bazowa, bufy oraz min i max z PlayerDefaulsStats.
//Pola, nie wlasciwosci: itemy i talenty zmieniaja je w miejscu (StatystykaCenter).
public class PlayerStatistic
{
	/// <summary>
	/// Every stat declared here must also be added to ResetToDefault, ResetBaze, Reset and Klonuj;
	/// a stat missing from one of them keeps its old value through that operation.
	/// </summary>
	public Statystyka Zycie;
	public Statystyka Szybkosc;
	public Statystyka Energia;
	public Statystyka ObrazeniaKrytyczne;
	public Statystyka Pancerz;
	public Statystyka SzansaNaKrytyczne;
	public Statystyka ColdownPociskMaly;
	public Statystyka ColdownElementUzywalny;
	public Statystyka MagicFind;
	/// <summary>
	/// Both reset methods fill this field from the default named KosztEnergiPociskDuzy, not from an
	/// entry with this exact name.
	/// </summary>
	public Statystyka KosztEnergiPociskuzy;
	public Statystyka ObrazeniaPociskMaly;
	public Statystyka ObrazeniaPociskDuzy;
	public Statystyka SzansaNaItemZadki;
	public Statystyka SzansaNaItemBardzoZadki;
	public Statystyka MagicFindItemuZycia;
	public Statystyka SzansaNaItemZadkiZycia;
	public Statystyka SzansaNaItemBardzozadkiZycia;
	public Statystyka KradziezEnergi;
	public Statystyka RegeneracjaEnergi;
	public Statystyka RedukcjaObrazen;
	public Statystyka Immune;
	public Statystyka SzansaNaUnik;
	public Statystyka DystansPociskMaly;
	public Statystyka DystansPociskDuzy;
	public Statystyka RedukcjaObrazenObszarowych;
	public Statystyka RedukcjaKosztuKupna;

	// statystyki potrzebne dla animacji
	public float AnimacjaNug;
	public float AnimacjaRak;
	public float AnimacjaPeleryny;

	//Nowy gracz ma zakresy domyslne, zanim postac ustawi swoje
	public PlayerStatistic()
	{
		// The PlayerDefaulsStats built here is used once and dropped; a character's own ranges
		// only arrive when ResetToDefault or ResetBaze is called again with its defaults.
		ResetToDefault(new PlayerDefaulsStats());
	}

	//Statystyki domyslne postaci na start poziomu, bufy aktywne i czasowe zerowane, bufy stale zostaja
	public void ResetToDefault(PlayerDefaulsStats _Domyslne)
	{
		// Each stat gets the matching entry of the given defaults through the argument-taking
		// Reset; ResetBaze below is the lighter per-stat call, so the two lists must stay paired
		// entry by entry.
		Zycie.Reset(_Domyslne.Zycie);
		Szybkosc.Reset(_Domyslne.Szybkosc);
		Energia.Reset(_Domyslne.Energia);
		ObrazeniaKrytyczne.Reset(_Domyslne.ObrazeniaKrytyczne);
		Pancerz.Reset(_Domyslne.Pancerz);
		SzansaNaKrytyczne.Reset(_Domyslne.SzansaNaKrytyczne);
		ColdownPociskMaly.Reset(_Domyslne.ColdownPociskMaly);
		ColdownElementUzywalny.Reset(_Domyslne.ColdownElementUzywalny);
		MagicFind.Reset(_Domyslne.MagicFind);
		KosztEnergiPociskuzy.Reset(_Domyslne.KosztEnergiPociskDuzy);
		ObrazeniaPociskMaly.Reset(_Domyslne.ObrazeniaPociskMaly);
		ObrazeniaPociskDuzy.Reset(_Domyslne.ObrazeniaPociskDuzy);
		SzansaNaItemZadki.Reset(_Domyslne.SzansaNaItemZadki);
		SzansaNaItemBardzoZadki.Reset(_Domyslne.SzansaNaItemBardzoZadki);
		MagicFindItemuZycia.Reset(_Domyslne.MagicFindItemuZycia);
		SzansaNaItemZadkiZycia.Reset(_Domyslne.SzansaNaItemZadkiZycia);
		SzansaNaItemBardzozadkiZycia.Reset(_Domyslne.SzansaNaItemBardzozadkiZycia);
		KradziezEnergi.Reset(_Domyslne.KradziezEnergi);
		RegeneracjaEnergi.Reset(_Domyslne.RegeneracjaEnergi);
		RedukcjaObrazen.Reset(_Domyslne.RedukcjaObrazen);
		Immune.Reset(_Domyslne.Immune);
		SzansaNaUnik.Reset(_Domyslne.SzansaNaUnik);
		DystansPociskMaly.Reset(_Domyslne.DystansPociskMaly);
		DystansPociskDuzy.Reset(_Domyslne.DystansPociskDuzy);
		RedukcjaObrazenObszarowych.Reset(_Domyslne.RedukcjaObrazenObszarowych);
		RedukcjaKosztuKupna.Reset(_Domyslne.RedukcjaKosztuKupna);
		// The animation values come from the same defaults object, so after this call they match
		// the character that was passed in.
		UstawAnimacje(_Domyslne);
	}

	//Zmiana postaci: tylko wartosci bazowe i zakresy, bufy zostaja
	public void ResetBaze(PlayerDefaulsStats _Domyslne)
	{
		// The same 26 stats as ResetToDefault, each calling ResetBaze instead of Reset; keep both
		// lists in step when a stat is added or renamed.
		Zycie.ResetBaze(_Domyslne.Zycie);
		Szybkosc.ResetBaze(_Domyslne.Szybkosc);
		Energia.ResetBaze(_Domyslne.Energia);
		ObrazeniaKrytyczne.ResetBaze(_Domyslne.ObrazeniaKrytyczne);
		Pancerz.ResetBaze(_Domyslne.Pancerz);
		SzansaNaKrytyczne.ResetBaze(_Domyslne.SzansaNaKrytyczne);
		ColdownPociskMaly.ResetBaze(_Domyslne.ColdownPociskMaly);
		ColdownElementUzywalny.ResetBaze(_Domyslne.ColdownElementUzywalny);
		MagicFind.ResetBaze(_Domyslne.MagicFind);
		KosztEnergiPociskuzy.ResetBaze(_Domyslne.KosztEnergiPociskDuzy);
		ObrazeniaPociskMaly.ResetBaze(_Domyslne.ObrazeniaPociskMaly);
		ObrazeniaPociskDuzy.ResetBaze(_Domyslne.ObrazeniaPociskDuzy);
		SzansaNaItemZadki.ResetBaze(_Domyslne.SzansaNaItemZadki);
		SzansaNaItemBardzoZadki.ResetBaze(_Domyslne.SzansaNaItemBardzoZadki);
		MagicFindItemuZycia.ResetBaze(_Domyslne.MagicFindItemuZycia);
		SzansaNaItemZadkiZycia.ResetBaze(_Domyslne.SzansaNaItemZadkiZycia);
		SzansaNaItemBardzozadkiZycia.ResetBaze(_Domyslne.SzansaNaItemBardzozadkiZycia);
		KradziezEnergi.ResetBaze(_Domyslne.KradziezEnergi);
		RegeneracjaEnergi.ResetBaze(_Domyslne.RegeneracjaEnergi);
		RedukcjaObrazen.ResetBaze(_Domyslne.RedukcjaObrazen);
		Immune.ResetBaze(_Domyslne.Immune);
		SzansaNaUnik.ResetBaze(_Domyslne.SzansaNaUnik);
		DystansPociskMaly.ResetBaze(_Domyslne.DystansPociskMaly);
		DystansPociskDuzy.ResetBaze(_Domyslne.DystansPociskDuzy);
		RedukcjaObrazenObszarowych.ResetBaze(_Domyslne.RedukcjaObrazenObszarowych);
		RedukcjaKosztuKupna.ResetBaze(_Domyslne.RedukcjaKosztuKupna);
		UstawAnimacje(_Domyslne);
	}

	//Zeruje wartosci i wszystkie bufy
	public void Reset()
	{
		// No PlayerDefaulsStats is read here, so unlike the two methods above the animation values
		// end at 0 rather than at a character's defaults.
		Zycie.Reset();
		Szybkosc.Reset();
		Energia.Reset();
		ObrazeniaKrytyczne.Reset();
		Pancerz.Reset();
		SzansaNaKrytyczne.Reset();
		ColdownPociskMaly.Reset();
		ColdownElementUzywalny.Reset();
		MagicFind.Reset();
		KosztEnergiPociskuzy.Reset();
		ObrazeniaPociskMaly.Reset();
		ObrazeniaPociskDuzy.Reset();
		SzansaNaItemZadki.Reset();
		SzansaNaItemBardzoZadki.Reset();
		MagicFindItemuZycia.Reset();
		SzansaNaItemZadkiZycia.Reset();
		SzansaNaItemBardzozadkiZycia.Reset();
		KradziezEnergi.Reset();
		RegeneracjaEnergi.Reset();
		RedukcjaObrazen.Reset();
		Immune.Reset();
		SzansaNaUnik.Reset();
		DystansPociskMaly.Reset();
		DystansPociskDuzy.Reset();
		RedukcjaObrazenObszarowych.Reset();
		RedukcjaKosztuKupna.Reset();
		AnimacjaNug = 0;
		AnimacjaRak = 0;
		AnimacjaPeleryny = 0;
	}

	//Kopia do zapamietania gracza: wartosci bazowe, bufy stale i zakresy (bufy aktywne i czasowe wracaja z itemow)
	public PlayerStatistic Klonuj()
	{
		// The new object has already run the constructor, so it holds the stock defaults; Restore
		// then overwrites each stat from this instance, and any part Restore does not copy stays
		// at those defaults.
		PlayerStatistic statystyki = new PlayerStatistic();
		statystyki.Zycie.Restore(Zycie);
		statystyki.Szybkosc.Restore(Szybkosc);
		statystyki.Energia.Restore(Energia);
		statystyki.ObrazeniaKrytyczne.Restore(ObrazeniaKrytyczne);
		statystyki.Pancerz.Restore(Pancerz);
		statystyki.SzansaNaKrytyczne.Restore(SzansaNaKrytyczne);
		statystyki.ColdownPociskMaly.Restore(ColdownPociskMaly);
		statystyki.ColdownElementUzywalny.Restore(ColdownElementUzywalny);
		statystyki.MagicFind.Restore(MagicFind);
		statystyki.KosztEnergiPociskuzy.Restore(KosztEnergiPociskuzy);
		statystyki.ObrazeniaPociskMaly.Restore(ObrazeniaPociskMaly);
		statystyki.ObrazeniaPociskDuzy.Restore(ObrazeniaPociskDuzy);
		statystyki.SzansaNaItemZadki.Restore(SzansaNaItemZadki);
		statystyki.SzansaNaItemBardzoZadki.Restore(SzansaNaItemBardzoZadki);
		statystyki.MagicFindItemuZycia.Restore(MagicFindItemuZycia);
		statystyki.SzansaNaItemZadkiZycia.Restore(SzansaNaItemZadkiZycia);
		statystyki.SzansaNaItemBardzozadkiZycia.Restore(SzansaNaItemBardzozadkiZycia);
		statystyki.KradziezEnergi.Restore(KradziezEnergi);
		statystyki.RegeneracjaEnergi.Restore(RegeneracjaEnergi);
		statystyki.RedukcjaObrazen.Restore(RedukcjaObrazen);
		statystyki.Immune.Restore(Immune);
		statystyki.SzansaNaUnik.Restore(SzansaNaUnik);
		statystyki.DystansPociskMaly.Restore(DystansPociskMaly);
		statystyki.DystansPociskDuzy.Restore(DystansPociskDuzy);
		statystyki.RedukcjaObrazenObszarowych.Restore(RedukcjaObrazenObszarowych);
		statystyki.RedukcjaKosztuKupna.Restore(RedukcjaKosztuKupna);
		// The animation floats are plain values, so a direct assignment copies them without
		// Restore.
		statystyki.AnimacjaNug = AnimacjaNug;
		statystyki.AnimacjaRak = AnimacjaRak;
		statystyki.AnimacjaPeleryny = AnimacjaPeleryny;
		return statystyki;
	}

	/// <summary>
	/// Shared by ResetToDefault and ResetBaze, so both methods set the animation values the same
	/// way.
	/// </summary>
	private void UstawAnimacje(PlayerDefaulsStats _Domyslne)
	{
		AnimacjaNug = _Domyslne.AnimacjaNug;
		AnimacjaRak = _Domyslne.AnimacjaRak;
		AnimacjaPeleryny = _Domyslne.AnimacjaPeleryny;
	}
}

using UnityEngine;
using System;
using Itemy;

//Statystyka z listy TalentsMenager, podnoszona punktami statystyk. Kazdy punkt dodaje graczowi RodzajStatystyki.
[Serializable]
public class TalentStatystyka
{
	public string Klucz = string.Empty;
	public TypStatystyki RodzajStatystyki;	// statystyka gracza i wartosc jednego punktu (bufy aktywne: zerowane co poziom)

	[NonSerialized]
	[HideInInspector]
	public int IloscPunktow = 0;

	//true: nowy punkt. false: przywraca nauczone punkty (nowy poziom zeruje bufy gracza)
	public void NauczStatystyke(bool _NowyPunkt)
	{
		if(_NowyPunkt)
		{
			IloscPunktow++;
			StatystykaCenter.PoluzStatystyke(RodzajStatystyki);
			return;
		}

		for(int i=0;i<IloscPunktow;i++)
		{
			StatystykaCenter.PoluzStatystyke(RodzajStatystyki);
		}
	}

	//Zdejmuje z gracza wszystkie punkty tej statystyki
	public void ResetStatystyki()
	{
		for(int i=0;i<IloscPunktow;i++)
		{
			StatystykaCenter.ZdejmijStatystyke(RodzajStatystyki);
		}
		IloscPunktow = 0;
	}

	// Reset dla Newgame, gracz jest nowy
	public void Reset()
	{
		IloscPunktow = 0;
	}
}

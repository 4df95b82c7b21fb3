/*
 * Holds three process-wide integers in static fields. Each is exposed through a property whose
 * setter clamps negative values to zero. ResetLicznikow sets all three back to zero together.
 */
using UnityEngine;

public static class GameGlobal
{
	static private int licznik_bombelManBombel;
	static private int licznik_razenrothSpawnHP;
	static private int licznik_bossElementBufujacy = 0;

	public static int Licznik_BossElementBufujacy
	{
		get
		{
			return licznik_bossElementBufujacy;
		}
		set 
		{
			licznik_bossElementBufujacy = value;
			// Clamping happens after the store, so a value of 1 decreased by 3 is briefly -2 and
			// then saved as 0; reads never return a negative.
			if (licznik_bossElementBufujacy < 0) {
				licznik_bossElementBufujacy = 0;
			}
		}
	}

	public static int Licznik_BombelManBombel
	{
		get
		{
			return licznik_bombelManBombel;
		}
		set 
		{
			licznik_bombelManBombel = value;
			if (licznik_bombelManBombel < 0) {
				licznik_bombelManBombel = 0;
			}
		}
	}

	public static int Licznik_RazenRothSpawnHP
	{
		get
		{
			return licznik_razenrothSpawnHP;
		}
		set 
		{
			licznik_razenrothSpawnHP = value;
			if (licznik_razenrothSpawnHP < 0) {
				licznik_razenrothSpawnHP = 0;
			}
		}
	}

	static public void ResetLicznikow()
	{
		licznik_bossElementBufujacy = 0;
		licznik_bombelManBombel = 0;
		licznik_razenrothSpawnHP = 0;
	}
}

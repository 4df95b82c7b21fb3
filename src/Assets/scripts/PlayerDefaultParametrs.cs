/*
 * Serializable set of starting values and assets for a player character. The constructor fills
 * stats, character type, gold, keys and the two projectile name strings. The sprites, animator,
 * sound clips and offset are left null or zero.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerDefaultParametrs
{
	public string Nazwa = string.Empty;
	public EPlayerType Postac;

	public PlayerDefaulsStats DomyslneStatystyki;

	public int StartoweZloto;
	public int StartoweKlucze = 1;

	public RuntimeAnimatorController KontrolerAnimacji;
	public string PociskMaly;
	public string PociskDuzy;

	public string SkilPasywny = string.Empty;

	public Sprite Nogi;
	public Sprite Rece;
	public Sprite Naramienniki;
	public Sprite Glowa;
	public Sprite Czapka;
	public Sprite Peleryna;
	public Sprite Cien;
	public float OffsetNaramy;

	public AudioClip[] DzwiekiKrokow;

	public PlayerDefaultParametrs()
	{
		DomyslneStatystyki = new PlayerDefaulsStats();

		Postac = EPlayerType.Czarls;

		StartoweZloto = 0;
		// This repeats the field initializer's value of 1.
		StartoweKlucze = 1;

		PociskMaly = "Pocisk_Maly_Startowy_1_n";
		PociskDuzy = "Pocisk_Duzy_Startowy_1_n";
	}
}

/*
 * Holds tooltip data for an item. ItemTooltipInfo keeps a serializable list of ItemTooltipInfoCue
 * entries plus an optional replacement name. Each cue turns its stat kind into a localized label
 * and appends its already formatted value string. The two getters differ only in the spacing after
 * the colon. Labels are looked up through LangMenager on every call, so the text follows the
 * language active at that moment.
 */
using UnityEngine;
using System.Collections.Generic;
using Itemy;
using System;

// jedna informacja
[Serializable]
public class ItemTooltipInfoCue
{
	/* Statystyka do wyÅwietlenia */
	public ETooltipStatystka Statystyka;
	
	/* wartosc do wyswietlenia, wartosc ta jest generowana przez moduÅ i wyÅazniony przez item tooltip info*/
	public string Wartosc = string.Empty;
	
	/* dodatkowy klucz using one ostatnie 3 tooltipy */
	public string DodatkowyKlucz = string.Empty;
	
	/// <summary>
	/// Builds label, colon, three spaces, then the value; e.g. a label of Pancerz with Wartosc 15
	/// gives "Pancerz:   15".
	/// </summary>
	public string GetInfo()
	{
		string Strr = string.Empty;
		
		// The label comes first; Wartosc is not formatted here and is appended exactly as stored.
		Strr += StatystykaToKey(this.Statystyka);
		Strr += ":   " + Wartosc;
		
		return Strr;
	}
	
	/// <summary>
	/// Same as GetInfo but with a single space after the colon, e.g. "Pancerz: 15".
	/// </summary>
	public string GetInfoSmall()
	{
		string Strr = string.Empty;
		
		Strr += StatystykaToKey(this.Statystyka);
		Strr += ": " + Wartosc;
		
		return Strr;
	}
	
	// ------------ PRIVATES ---------------------
	
	private string StatystykaToKey(ETooltipStatystka _St)
	{
		// Each enum value maps to one fixed language key. A new ETooltipStatystka value needs its
		// own case here, or it falls through to the default and shows no label. Similar kinds
		// still use separate keys, e.g. ColdownPociskMaly and Cooldown are mapped to different
		// keys.
		switch (_St) {
		case ETooltipStatystka.ColdownElementUzywalny:
			return LangMenager.Instance.GetLangString("g_stats_level_redukcja_cd");
		case ETooltipStatystka.ColdownPociskMaly:
			return LangMenager.Instance.GetLangString("g_stats_level_cd_pocisk_maly");
		case ETooltipStatystka.DystansPociskDuzy:
			return LangMenager.Instance.GetLangString("g_stats_level_dystans_pocisk_duzy");
		case ETooltipStatystka.DystansPociskMaly:
			return LangMenager.Instance.GetLangString("g_stats_level_dystans_pocisk_maly");
		case ETooltipStatystka.Energia:
			return LangMenager.Instance.GetLangString("g_stats_level_mana");
		case ETooltipStatystka.KosztEnergiPociskuzy:
			return LangMenager.Instance.GetLangString("g_stats_level_koszt_energi_pduzy");
		case ETooltipStatystka.KradziezEnergi:
			return LangMenager.Instance.GetLangString("g_stats_level_mana_steal");
		case ETooltipStatystka.MagicFind:
			return LangMenager.Instance.GetLangString("g_stats_level_szansa_naitemymagiczne");
		case ETooltipStatystka.MagicFindItemuZycia:
			return LangMenager.Instance.GetLangString("g_stats_level_szansanaitemzycia");
		case ETooltipStatystka.ObrazeniaKrytyczne:
			return LangMenager.Instance.GetLangString("g_stats_level_crit");
		case ETooltipStatystka.ObrazeniaPociskDuzy:
			return LangMenager.Instance.GetLangString("g_stats_level_obrazeniapociskduzy");
		case ETooltipStatystka.ObrazeniaPociskMaly:
			return LangMenager.Instance.GetLangString("g_stats_level_obrazeniapociskmaly");
		case ETooltipStatystka.Pancerz:
			return LangMenager.Instance.GetLangString("g_stats_level_armor");
		case ETooltipStatystka.RedukcjaKosztuKupna:
			return LangMenager.Instance.GetLangString("g_stats_level_redukcjakosztukupna");
		case ETooltipStatystka.RedukcjaObrazen:
			return LangMenager.Instance.GetLangString("g_stats_level_redukcjaobrazen");
		case ETooltipStatystka.RedukcjaObrazenObszarowych:
			return LangMenager.Instance.GetLangString("g_stats_level_redukcjaobrazenobszarowych");
		case ETooltipStatystka.RegeneracjaEnergi:
			return LangMenager.Instance.GetLangString("g_stats_level_regeneracjaenergi");
		case ETooltipStatystka.SzansaNaKrytyczne:
			return LangMenager.Instance.GetLangString("g_stats_level_crit_chance");
		case ETooltipStatystka.SzansaNaUnik:
			return LangMenager.Instance.GetLangString("g_stats_level_szansanaunik");
		case ETooltipStatystka.Szybkosc:
			return LangMenager.Instance.GetLangString("g_stats_level_szybkosc");
		case ETooltipStatystka.Zycie:
			return LangMenager.Instance.GetLangString("g_stats_level_hp");
		case ETooltipStatystka.Obrazenia:
			return LangMenager.Instance.GetLangString("g_stats_level_obrazenia");
		case ETooltipStatystka.KosztMany:
			return LangMenager.Instance.GetLangString("g_stats_level_kosztmany");
		case ETooltipStatystka.Zasieg:
			return LangMenager.Instance.GetLangString("g_stats_level_zasieg");
		case ETooltipStatystka.ManaPrzyTrafieniu:
			return LangMenager.Instance.GetLangString("g_stats_level_manaprzytrafieniu");
		case ETooltipStatystka.Cooldown:
			return LangMenager.Instance.GetLangString("g_stats_level_pociskmalycd");
		case ETooltipStatystka.UzupelnienieZycia:
			return LangMenager.Instance.GetLangString("g_stats_level_uzupelnieniezycia");
		case ETooltipStatystka.UzupelnienieMany:
			return LangMenager.Instance.GetLangString("g_stats_level_uzupelnieniemany");
		case ETooltipStatystka.Zloto:
			return LangMenager.Instance.GetLangString("g_stats_level_zloto");
		case ETooltipStatystka.Klucze:
			return LangMenager.Instance.GetLangString("g_stats_level_klucze");
		// Unmapped kinds give an empty label, so the getters return only the separator and the
		// value, e.g. ":   15".
		default:
			return string.Empty;
		}
	}
	
}

namespace Itemy
{
	//! Opisuje staystyki przechowywane przez przedmiot oraz inne informacje przechowywane przez przedmiot
	public class ItemTooltipInfo : MonoBehaviour
	{
		/* statystyki */
		public List<ItemTooltipInfoCue> Statystyki = new List<ItemTooltipInfoCue>();
		
		public bool NadpiszNazweItemu;							//! czy nadpisac nazwe itemu
		public string NazwaNadpisana = string.Empty;			//! nadpisana, unikalna nazwa
		
		// Use this for initialization
		private void Start ()
		{
		    
		}
	}
}

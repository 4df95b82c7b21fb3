/// <summary>
/// StatystykaGeneratora.cs
/// Typ: Skrypt
/// Silnik: Unity3D
/// Opis: Klasa danych u?ywana podczas generwania poziomu aby okre?li? kt?rego generowania brakuje
/// </summary>
using UnityEngine;

/// <summary>
/// Holds one plain public counter per kind of generated level element, each starting at zero; no
/// code in this class changes them, so their values come from whoever fills the object during
/// generation.
/// </summary>
public class StatystykaGeneratora {
	public int Zabijacze;
	public int BudyNaTile;
	public int ElementyOzdobnePokoju;
	public int DzrewaPokoju;
	public int KamieniePokoju;
	public int ElementyKrzaki;
	public int ElementyNIszczone;
	public int SkrzynkaOtwierana;
	public int PiedestalNaItem;
	public int Kapliczka;
	public int Eventy;
	public int Sklep;
	public int ElementyZadkie;
	public int SpecialneCzeste;
	public int Dodatki;
	public int OzdobyNiszczone;
	public int TilePlotki;
	public int TilePodloza;
	public int DrzewaOtaczajacePoziom;
	public int MiniBosowie;

    public void WyswietlDane()
    {
        // Builds the whole report as a single string by appending label and value pairs, each
        // preceded by two spaces, so the complete set appears as one log line rather than one line
        // per counter.
        string dane = string.Empty;

		dane += "  TilePodloza: " + TilePodloza.ToString();
		dane += "  TilePlotki: " + TilePlotki.ToString();
		dane += "  DrzewaOtaczajacePoziom: " + DrzewaOtaczajacePoziom.ToString();
		// The run of spaces separates the first three counts from the room-content counts that
		// follow in the same log line.
		dane += "               ";
		dane += "  Zabijacze: " + Zabijacze.ToString();
		// The printed label reads BrudyNaTile while the field is BudyNaTile, so a search of the
		// log by the field name will not match this entry.
		dane += "  BrudyNaTile: " + BudyNaTile.ToString();
		dane += "  ElementyOzdobnePokoju: " + ElementyOzdobnePokoju.ToString();
		dane += "  DzrewaPokoju: " + DzrewaPokoju.ToString();
		dane += "  KamieniePokoju: " + KamieniePokoju.ToString();
		dane += "  ElementyKrzaki: " + ElementyKrzaki.ToString();
		dane += "  ElementyNIszczone: " + ElementyNIszczone.ToString();
		dane += "  SkrzynkaOtwierana: " + SkrzynkaOtwierana.ToString();
		dane += "  PiedestalNaItem: " + PiedestalNaItem.ToString();
		dane += "  Kapliczka: " + Kapliczka.ToString();
		dane += "  Eventy: " + Eventy.ToString();
		dane += "  Sklep: " + Sklep.ToString();
		dane += "  ElementyZadkie: " + ElementyZadkie.ToString();
		dane += "  SpecialneCzeste: " + SpecialneCzeste.ToString();
		dane += "  Dodatki: " + Dodatki.ToString();
		dane += "  OzdobyNiszczone: " + OzdobyNiszczone.ToString();
		dane += "  MiniBosowie: " + MiniBosowie.ToString();
        // All counters go out in a single GameDebug.Log call made after the string is complete.
        GameDebug.Log(dane);
    }
}

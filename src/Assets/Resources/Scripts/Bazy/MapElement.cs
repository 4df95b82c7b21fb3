using UnityEngine;
using System;
using Elementy;

/// <summary>
/// MapElement.cs
/// Typ: Klasa danych
/// Opis: Element mapy w kontenerze (MapElementsCaontainer): prefab, jego waga w losowaniu, tagi,
/// limit wystapien i wymagania. Wielkosc (obszar zajmowany w pokoju, w pikselach) liczy Inicjalizuj
/// z ElementKolizja prefabu.
/// </summary>
[Serializable]
public class MapElement
{
    /// <summary>
    /// Obszar elementu bez ElementKolizja: jeden kafel (piksele)
    /// </summary>
    public const int DOMYSLNA_WIELKOSC = 100;

    public GameObject Obiekt;
    public string KLucz = string.Empty;
    [Tooltip("Tagi oddzielone ':'")]
    public string Tagi = string.Empty;
    public int Waga = 1;
    public EElementGroup Grupa = EElementGroup.NIezidentyfikowany;
    public EElementType Typ = EElementType.NIezidentyfikowany;
    public bool MogeObracac;
    public bool OgraniczIloscWystapien;
    public int IloscWystapien = 1;
    public WymaganiaElementu Wymagania = new WymaganiaElementu();

    [NonSerialized]
    public MapElementsCaontainer Kontener;
    [NonSerialized]
    public Vector2 Wielkosc;
    /// <summary>
    /// Ile razy element postawiono na mapie
    /// </summary>
    [NonSerialized]
    public int Count;
    [NonSerialized]
    public int LicznikWystapien;

    public void Inicjalizuj()
    {
        Count = 0;
        LicznikWystapien = 0;
        if (Wymagania == null)
        {
            Wymagania = new WymaganiaElementu();
        }

        Wielkosc = new Vector2(DOMYSLNA_WIELKOSC, DOMYSLNA_WIELKOSC);
        if (Obiekt != null)
        {
            ElementKolizja kolizja = Obiekt.GetComponentInChildren<ElementKolizja>();
            if (kolizja != null)
            {
                Rect rect = kolizja.GetRect(MogeObracac);
                Wielkosc = new Vector2(rect.x, rect.y);
            }
        }
    }
}

/// <summary>
/// Wymagania elementu mapy: na ktorych poziomach moze sie pojawic (brak flag - na kazdym)
/// </summary>
[Serializable]
public class WymaganiaElementu
{
    public ERodzajPoziomu Poziomy;

    public bool NieSpelniaWymagan()
    {
        if (Poziomy == 0)
        {
            return false;
        }
        return (Poziomy & GameSettings.AktualnyPoziom) == 0;
    }
}

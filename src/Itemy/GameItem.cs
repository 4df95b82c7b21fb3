using System;
using UnityEngine;

/// <summary>
/// Opis itemu gry, ustawiany w inspektorze na listach ItemsContainer. Grupe i rarity ustawia kontener.
/// </summary>
[Serializable]
public class GameItem
{
    public string Klucz = string.Empty;
    public EItemType Typ = EItemType.Niezidentyfikowany;
    public ERodzajItemu Rodzaj = ERodzajItemu.Niezidentyfikowany;
    [HideInInspector]
    public EItemGroup Grupa = EItemGroup.Niezidentyfikowany;
    [HideInInspector]
    public EItemRarity Rarity = EItemRarity.NIezidentyfikowany;
    /// <summary>
    /// Waga w losowaniu z listy kontenera
    /// </summary>
    public int Waga;
    /// <summary>
    /// Item wypada tylko raz, po wylosowaniu znika z kontenera
    /// </summary>
    public bool LosowanyRaz;

    /// <summary>
    /// Prefab stawiany na graczu gdy item jest zalozony lub uzyty
    /// </summary>
    public GameObject ObiektItemu;

    /// <summary>
    /// Ten sam prefab co ObiektItemu (druga nazwa uzywana w czesci skryptow)
    /// </summary>
    public GameObject Obiket_Itemu
    {
        get { return ObiektItemu; }
        set { ObiektItemu = value; }
    }

    public Sprite InterfaceIcon;    // ikona w interfejsie (pasek speli, plecak, bufy)
    public Sprite GameIcon;         // sprite itemu lezacego na ziemi
    public Sprite Ikona_Gry;        // ikona na mapie i na piedestale

    public float Coldown;           // odnowienie pocisku lub ksiegi
    public float Koszt;             // koszt energii duzego pocisku

    public bool WyswietlajOknoPodniesieniaItemu;
    public bool WyswietlajOknoInfo;
    public string WyswietlaneInfo = string.Empty;       // klucz jezyka
    public string WyswietlanaNazwa = string.Empty;      // klucz jezyka
    public string WyswietlanyOpis = string.Empty;       // klucz jezyka

    public GameItem()
    {
    }

    /// <summary>
    /// Item opisujacy bufa na pasku bufow
    /// </summary>
    public GameItem(Sprite _Ikona, string _Tytol, string _Opis)
    {
        InterfaceIcon = _Ikona;
        WyswietlanaNazwa = _Tytol;
        WyswietlanyOpis = _Opis;
    }

    public GameItem(Sprite _Ikona, string _Tytol, string _Opis, GameObject _Obiekt) : this(_Ikona, _Tytol, _Opis)
    {
        ObiektItemu = _Obiekt;
    }

    /// <summary>
    /// Przygotowuje item do uzycia: brakujace ikony bierze z ikony ustawionej
    /// </summary>
    public void Initialize()
    {
        if (GameIcon == null)
        {
            GameIcon = InterfaceIcon;
        }

        if (Ikona_Gry == null)
        {
            Ikona_Gry = GameIcon;
        }
    }

    /// <summary>
    /// Sprawdza czy item jest kompletny, braki wypisuje jako ostrzezenia
    /// </summary>
    public void CheckItem()
    {
        if (string.IsNullOrEmpty(Klucz))
        {
            GameDebug.LogWarning("GameItem: Item bez klucza w grupie: " + Grupa.ToString());
        }

        if (ObiektItemu == null)
        {
            GameDebug.LogWarning("GameItem: Brak obiektu itemu: " + Klucz);
        }

        if (GameIcon == null)
        {
            GameDebug.LogWarning("GameItem: Brak ikony itemu: " + Klucz);
        }
    }
}

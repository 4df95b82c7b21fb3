using UnityEngine;

/// <summary>
/// Rodzaj sciezki potwora chodzacego: losowy spacer (Seeker.StartPath z dlugoscia) albo sciezka do celu
/// </summary>
public enum LosowaSciezka
{
    Losowa,
    DoCelu
}

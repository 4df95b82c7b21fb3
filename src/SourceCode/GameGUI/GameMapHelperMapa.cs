using UnityEngine;

/// <summary>
/// GameMapHelperMapa.cs
/// Typ: Klasa statyczna (czesc GameMapHelper)
/// Opis: Przeliczanie punktu swiata na pozycje w oknie mapy poziomu (GUILevelMap), jak robi to GUILevelMap.UpdateMap
/// </summary>
public static partial class GameMapHelper
{
    /// <summary>
    /// Pozycja na mapie (anchoredPosition w MapClipArea) punktu swiata _Pozycja
    /// </summary>
    public static Vector2 WorldToMapPosition(GameGUI.GUILevelMap _Mapa, Vector3 _Pozycja)
    {
        Vector3 piksele = GameHelper.UnitToPIxels(_Pozycja);
        if (_Mapa == null || _Mapa.Scale == 0f)
        {
            return Vector2.zero;
        }
        return new Vector2((piksele.x - _Mapa.centerX) / _Mapa.Scale, (piksele.y - _Mapa.centerY) / _Mapa.Scale);
    }
}

using UnityEngine;
using System.Collections.Generic;
using Pathfinding;

/// <summary>
/// GameMapHelper.cs
/// Typ: Klasa statyczna
/// Opis: Pomocnicze funkcje mapy poziomu: pokoj w punkcie swiata, losowa pozycja w pokoju
/// (WorldToMapPosition dla okna mapy jest w GameMapHelperMapa.cs, obok GUILevelMap)
/// </summary>
public static partial class GameMapHelper
{
    /// <summary>
    /// Pokoj (albo most) ktorego podloga zawiera punkt swiata _Pozycja; null jesli punkt lezy poza pokojami
    /// </summary>
    public static LevelRoom FindRoom(LevelMap _Mapa, Vector3 _Pozycja)
    {
        if (_Mapa == null)
        {
            return null;
        }
        Vector3 piksele = GameHelper.UnitToPIxels(_Pozycja);
        int x = Mathf.FloorToInt(piksele.x);
        int y = Mathf.CeilToInt(piksele.y);

        List<LevelRoom> pokoje = _Mapa.PobierzPokoje(ERoomType.All, ERoomDestination.All, ERoomContains.All);
        for (int i = 0; i < pokoje.Count; i++)
        {
            if (pokoje[i].RoomRect.Contains(x, y))
            {
                return pokoje[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Losowa pozycja swiata na wolnym (walkable) wezle grafu w pokoju, co najmniej _Odleglosc jednostek od srodka pokoju.
    /// Jesli takiego nie ma - dowolny wolny wezel pokoju, a gdy i tego brak - srodek pokoju
    /// </summary>
    public static Vector3 GerRandomPostion(GridGraph _Graf, LevelRoom _Pokoj, float _Odleglosc)
    {
        if (_Pokoj == null)
        {
            return Vector3.zero;
        }
        Vector3 srodek = GameHelper.PixelToUnit(_Pokoj.RoomRect.Center);
        if (_Graf == null)
        {
            return srodek;
        }
        Bounds obszar = new Bounds(srodek, GameHelper.PixelToUnit(_Pokoj.RoomRect.Width, _Pokoj.RoomRect.Height));

        List<GraphNode> nody = _Graf.GetWalkableNodesInArea(obszar, _Odleglosc);
        if (nody.Count == 0)
        {
            nody = _Graf.GetWalkableNodesInArea(obszar, 0f);
        }
        if (nody.Count == 0)
        {
            return srodek;
        }
        Vector3 pozycja = (Vector3)nody[Random.Range(0, nody.Count)].position;
        pozycja.z = 0f;
        return pozycja;
    }
}

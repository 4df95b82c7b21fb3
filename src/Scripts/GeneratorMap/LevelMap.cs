using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// LevelMap.cs
/// Typ: Klasa
/// Opis: Mapa poziomu zbudowana przez LevelGenerator: wszystkie pokoje i mosty
/// </summary>
public class LevelMap
{
    private List<LevelRoom> Pokoje = new List<LevelRoom>();

    public void DodajPokoj(LevelRoom _Pokoj)
    {
        if (_Pokoj == null)
        {
            return;
        }
        Pokoje.Add(_Pokoj);
    }
    /// <summary>
    /// Nowa lista pokoi pasujacych do wszystkich trzech filtrow. Flagi filtra wystarczy ze maja jedna wspolna z pokojem;
    /// ERoomType.All, ERoomDestination.All i ERoomContains.All znacza dowolny, ERoomContains.Nic - pokoj bez zawartosci
    /// </summary>
    public List<LevelRoom> PobierzPokoje(ERoomType _Typ, ERoomDestination _Cel, ERoomContains _Zawiera)
    {
        List<LevelRoom> lista = new List<LevelRoom>();

        for (int i = 0; i < Pokoje.Count; i++)
        {
            LevelRoom pokoj = Pokoje[i];

            if (_Typ != ERoomType.All && (pokoj.RoomType & _Typ) == 0)
            {
                continue;
            }
            if (_Cel != ERoomDestination.All && (pokoj.RoomDestination & _Cel) == 0)
            {
                continue;
            }
            if (_Zawiera == ERoomContains.Nic && pokoj.RoomContains != ERoomContains.Nic)
            {
                continue;
            }
            if (_Zawiera != ERoomContains.Nic && (_Zawiera & ERoomContains.All) == 0 && (pokoj.RoomContains & _Zawiera) == 0)
            {
                continue;
            }
            lista.Add(pokoj);
        }
        return lista;
    }
    /// <summary>
    /// Pokoj walki z bossem (za portalem bossa); null jesli mapa go nie ma
    /// </summary>
    public LevelRoom PobierzBossFightRoom()
    {
        for (int i = 0; i < Pokoje.Count; i++)
        {
            if (Pokoje[i].RoomDestination == ERoomDestination.BoosFightRoom)
            {
                return Pokoje[i];
            }
        }
        return null;
    }
}

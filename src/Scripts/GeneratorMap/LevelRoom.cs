using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// LevelRoom.cs
/// Typ: Klasa
/// Opis: Pokoj (albo most) wygenerowanej mapy. RoomRect to podloga pokoju w pikselach, sciany leza za nim.
/// Drzwi to sasiedzi z czterech stron: most miedzy pokojami, albo pokoj za portalem (pokoj walki z bossem,
/// pierwszy pokoj sekretu) - wtedy przejscia nie ma, jest sciana.
/// </summary>
public class LevelRoom
{
    public Rectangle RoomRect;
    public ERoomType RoomType;
    public ERoomDestination RoomDestination;
    public ERoomContains RoomContains;
    /// <summary>
    /// Wielkosc podlogi w kaflach
    /// </summary>
    public int UnitX;
    public int UnitY;

    public LevelRoom LeftDoorRoom;
    public LevelRoom RightDoorRoom;
    public LevelRoom UpDoorRoom;
    public LevelRoom DownDoorRoom;
    /// <summary>
    /// Obszary zajete przez elementy (i zarezerwowane przed drzwiami), w pikselach
    /// </summary>
    public List<Rectangle> RoomElements = new List<Rectangle>();

    public ELevelRoomDiscovered OdkrytyPokuj { get; set; }

    public LevelRoom(Rectangle _Rect, int _UnitX, int _UnitY, ERoomType _Typ, ERoomDestination _Cel, ERoomContains _Zawiera)
    {
        RoomRect = _Rect;
        UnitX = _UnitX;
        UnitY = _UnitY;
        RoomType = _Typ;
        RoomDestination = _Cel;
        RoomContains = _Zawiera;
        OdkrytyPokuj = ELevelRoomDiscovered.Nieodkryty;
    }
    /// <summary>
    /// Czy obszar lezy caly w pokoju i nie nachodzi na zaden zajety obszar
    /// </summary>
    public bool MogeWstawicElement(Rectangle _Obszar)
    {
        if (_Obszar.IsEmpty)
        {
            return false;
        }
        if (!RoomRect.Contains(_Obszar))
        {
            return false;
        }
        for (int i = 0; i < RoomElements.Count; i++)
        {
            if (RoomElements[i].Intersects(_Obszar))
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Dopisuje do _Odwiedzone ten pokoj i wszystkie do ktorych da sie dojsc przez drzwi
    /// </summary>
    public void Walidate(List<LevelRoom> _Odwiedzone)
    {
        Stack<LevelRoom> doSprawdzenia = new Stack<LevelRoom>();
        doSprawdzenia.Push(this);

        while (doSprawdzenia.Count > 0)
        {
            LevelRoom pokoj = doSprawdzenia.Pop();
            if (pokoj == null || _Odwiedzone.Contains(pokoj))
            {
                continue;
            }
            _Odwiedzone.Add(pokoj);
            doSprawdzenia.Push(pokoj.LeftDoorRoom);
            doSprawdzenia.Push(pokoj.RightDoorRoom);
            doSprawdzenia.Push(pokoj.UpDoorRoom);
            doSprawdzenia.Push(pokoj.DownDoorRoom);
        }
    }

    public void DispErr()
    {
        GameDebug.LogWarning("LevelRoom: " + RoomType + " " + RoomDestination + " " + RoomContains + " " + RoomRect
            + " drzwi L: " + Opis(LeftDoorRoom) + " P: " + Opis(RightDoorRoom) + " G: " + Opis(UpDoorRoom) + " D: " + Opis(DownDoorRoom));
    }

    private static string Opis(LevelRoom _Pokoj)
    {
        if (_Pokoj == null)
        {
            return "brak";
        }
        return _Pokoj.RoomType + " " + _Pokoj.RoomRect;
    }
}

using UnityEngine;

/// <summary>
/// Warstwy fizyki i sortowania gry. Numer warstwy fizyki to wartosc EPhisycLayer, a jej nazwa to nazwa wartosci
/// (tak jak LayerMask.NameToLayer(PhisycLayerToString(...)) ja znajduje). Maski do Physics2D.Overlap...
/// </summary>
public static class LayerHelper
{
    /// <summary>
    /// Potwory i bosowie (cele itemow i skili gracza)
    /// </summary>
    public static readonly int Monsters = Maska(EPhisycLayer.Potwory);

    /// <summary>
    /// To co niszcza ataki gracza: potwory i elementy niszczone
    /// </summary>
    public static readonly int DestroyableForPlayer = Maska(EPhisycLayer.Potwory, EPhisycLayer.ElementNiszczony, EPhisycLayer.NiszczoneBezAStar);

    /// <summary>
    /// To co bija ataki potworow: gracz
    /// </summary>
    public static readonly int DestroyableForMonster = Maska(EPhisycLayer.Gracz, EPhisycLayer.GraczKolider);

    /// <summary>
    /// To co bija ataki potworow zaczarowanych przez gracza (walcza po jego stronie) - to samo co gracz
    /// </summary>
    public static readonly int DestroyableForMonsterFriendly = DestroyableForPlayer;

    /// <summary>
    /// Wszystko co mozna zniszczyc: gracz, potwory i elementy niszczone (wybuchy)
    /// </summary>
    public static readonly int DestroyableALL = DestroyableForPlayer | DestroyableForMonster;

    //-------------------------------------
    /// <summary>
    /// Nazwa warstwy fizyki (do LayerMask.NameToLayer)
    /// </summary>
    public static string PhisycLayerToString(EPhisycLayer _Warstwa)
    {
        // The enum value's name must match the layer name in the project settings exactly, or
        // NameToLayer finds no layer.
        return _Warstwa.ToString();
    }
    //-------------------------------------
    /// <summary>
    /// Nazwa warstwy sortowania (do Renderer.sortingLayerName)
    /// </summary>
    public static string SortLayerToString(ESortingLayer _Warstwa)
    {
        return _Warstwa.ToString();
    }
    //-------------------------------------
    private static int Maska(params EPhisycLayer[] _Warstwy)
    {
        // With no layers given, the mask is 0 and matches nothing.
        int maska = 0;
        foreach (EPhisycLayer warstwa in _Warstwy)
        {
            // Layer n sets bit n; for example, layer 8 gives 256. The C# shift uses only the low
            // five bits, so a layer value must be 0..31.
            maska |= 1 << (int)warstwa;
        }
        return maska;
    }
}

/*
 * Difficulty description for one level. It holds three STRPoziom blocks, for Normal, Koszmar and
 * Pieklo, plus item drop fields. Each property reads GameSettings.PoziomTrudnosci every time it is
 * accessed and returns the value from the matching block. A change of difficulty therefore shows
 * up on the next read without rebuilding anything. Any difficulty value without a case falls back
 * to Normalny.
 */
using System;
using UnityEngine;

[Serializable]
public class TrudnoscOpis
{
    public STRPoziom Normalny;
    public STRPoziom Koszmar;
    public STRPoziom Pieklo;

    public float Item_Szansa = 0f;
    public int Item_Normalny = 0;
    public int Item_Zadki = 0;
    public int Item_BardzoZadki = 0;
    public string Opis = string.Empty;
    
    /// <summary>
    /// Damage value for the current difficulty, read by TrudnoscMenager.ObliczDMGPotwora.
    /// </summary>
    public float MonsterDMG
    {
        get 
        {
            switch (GameSettings.PoziomTrudnosci)
            {
                case EPoziomTrudnosci.Normal:
                    return Normalny.Obrazenia;
                case EPoziomTrudnosci.Koszmar:
                    return Koszmar.Obrazenia;
                case EPoziomTrudnosci.Pieklo:
                    return Pieklo.Obrazenia;
                default:
                    return Normalny.Obrazenia;
            }
        }
    }

    /// <summary>
    /// Life value for the current difficulty, read by TrudnoscMenager.ObliczHPPotwora.
    /// </summary>
    public float MonsterHP
    {
        get 
        {
            switch (GameSettings.PoziomTrudnosci)
            {
                case EPoziomTrudnosci.Normal:
                    return Normalny.Zycie;
                case EPoziomTrudnosci.Koszmar:
                    return Koszmar.Zycie;
                case EPoziomTrudnosci.Pieklo:
                    return Pieklo.Zycie;
                default:
                    return Normalny.Zycie;
            }
        }
    }

    /// <summary>
    /// Minimum damage for the current difficulty, read by
    /// TrudnoscMenager.ObliczDMGMinimalnePotwora.
    /// </summary>
    public float ObrazeniaMinimalne
    {
        get
        {
            switch (GameSettings.PoziomTrudnosci)
            {
                case EPoziomTrudnosci.Normal:
                    return Normalny.ObrazeniaMinimalne;
                case EPoziomTrudnosci.Koszmar:
                    return Koszmar.ObrazeniaMinimalne;
                case EPoziomTrudnosci.Pieklo:
                    return Pieklo.ObrazeniaMinimalne;
                default:
                    return Normalny.ObrazeniaMinimalne;
            }
        }
    }
}

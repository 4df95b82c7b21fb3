/*
 * A stat value built from a base plus three buff layers, with a clamped form limited by a minimum
 * and a maximum. Wartosc sums WartoscBazowa, BufyStale, BufyAktywne and BufyCzasowe, and
 * FixedWartosc clamps that sum to the bounds. The bounds stay 0 until Reset(Vector3), ResetBaze or
 * Restore sets them. Because it is a struct, a change affects only the variable or field it is
 * made on, not copies.
 */
using UnityEngine;

public struct Statystyka
{
    private float wartoscbazowa;
    public float WartoscBazowa
    {
        get { return wartoscbazowa; }
        set
        {
            var po = value;
            if ( po <0) // bo jest typu u32 w prefabach
            {
                po = 0;
            }
            wartoscbazowa = po;
        }
    }
    private float bufyaktywne;
    public float BufyAktywne
    {
        get { return bufyaktywne; }
        set { bufyaktywne = value; }
    }
    private float bufystale;
    public float BufyStale
    {
        get { return bufystale; }
        set { bufystale = value; }
    }

    private float bufyczasowe;
    public float BufyCzasowe
    {
        get { return bufyczasowe; }
        set { bufyczasowe = value; }
    }
    public float Wartosc
    {
        get { return WartoscBazowa + BufyStale + BufyAktywne + BufyCzasowe; }
    }
    

    public float Parametr;
// min max values
    private float minvalue;
    private float maxvalue;
    public float FixedWartosc
    {
        get
        {

            // For example, Reset(new Vector3(100, 0, 20000)) followed by BufyCzasowe = -150 gives
            // a Wartosc of -50 and a FixedWartosc of 0.
            return Mathf.Clamp(Wartosc, minvalue, maxvalue);
        }
    }

    /// <summary>
    /// Takes x as the base, y as the minimum and z as the maximum; BufyStale is kept.
    /// </summary>
    public void Reset(Vector3 _WartoscBazowa)
    {
        WartoscBazowa = _WartoscBazowa.x;
//be zresetowac apsywne na start zycie!!!!
        BufyAktywne = 0;
        BufyCzasowe =0;
        Parametr = 0;
        minvalue = _WartoscBazowa.y;
        maxvalue = _WartoscBazowa.z;

    }
    /// <summary>
    /// Leaves all buff layers and Parametr as they are.
    /// </summary>
    public void ResetBaze(Vector3 _WartoscBazowa)
    {
        WartoscBazowa = _WartoscBazowa.x;
        minvalue = _WartoscBazowa.y;
        maxvalue = _WartoscBazowa.z;

    }
    /// <summary>
    /// Leaves minvalue and maxvalue unchanged.
    /// </summary>
    public void Reset()
    {
        WartoscBazowa = 0;
        BufyAktywne = 0;
        BufyCzasowe = 0;
        BufyStale = 0;
        Parametr = 0;
    }

    /// <summary>
    /// Keeps the other stat's base, BufyStale and bounds, but zeroes BufyAktywne, BufyCzasowe and
    /// Parametr.
    /// </summary>
    public void Restore(Statystyka s)
    {
        WartoscBazowa = 0;
        BufyAktywne = 0;
        BufyCzasowe = 0;
        BufyStale = 0;
        Parametr = 0;
        WartoscBazowa = s.WartoscBazowa;
        BufyStale = s.BufyStale;
        minvalue = s.minvalue;
        maxvalue= s.maxvalue;
    }
}

using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Rodzaj sekretu z waga do losowania (UstawieniaSekretow.LosujZwag)
/// </summary>
[Serializable]
public class GeneratorSekretType
{
    public RodzajSekretu TypSekretu = RodzajSekretu.Zwykly;
    public int Waga = 1;
}

/// <summary>
/// UstawieniaSekretow
/// Opis: Rodzaje sekretow ktore generator moze wylosowac dla poziomu
/// </summary>
[Serializable]
public class UstawieniaSekretow
{
    public List<GeneratorSekretType> Sekrety = new List<GeneratorSekretType>();

    /// <summary>
    /// Losuje rodzaj sekretu wedlug wag; bez rodzajow (albo z samymi zerowymi wagami) - zwykly sekret
    /// </summary>
    public GeneratorSekretType LosujZwag()
    {
        int suma = 0;
        for (int i = 0; i < Sekrety.Count; i++)
        {
            suma += Mathf.Max(0, Sekrety[i].Waga);
        }
        if (suma == 0)
        {
            return new GeneratorSekretType();
        }

        int los = UnityEngine.Random.Range(0, suma);
        suma = 0;
        for (int i = 0; i < Sekrety.Count; i++)
        {
            suma += Mathf.Max(0, Sekrety[i].Waga);
            if (suma > los)
            {
                return Sekrety[i];
            }
        }
        return Sekrety[Sekrety.Count - 1];
    }
}

/*
 * Holds serializable tuning values for level generation: room density per room kind, colour
 * palettes, shrine and rare-monster chances and counts, normal-room count and rectangles
 * describing room kinds and bridges.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Serializable lets Unity edit and save an instance when it is a field on another serialized
/// object.
/// </summary>
[Serializable]
public class UstawieniaGeneratora 
{
    public bool Podziemia;

    /// <summary>
    /// Read per room kind as padding added around placed elements, so larger values spread elements
    /// further apart.
    /// </summary>
    public int GestoscPokojuNormalnego;
    public int GestoscPokojuBoss;
    public int GestoscPokojuSpecial;
    public int GestoscPokojuStartowego;

    public List<RandomColors> CiemneKolory = new List<RandomColors>();
    public List<RandomColors> JasneKolory = new List<RandomColors>();

    public int MaxKapliczek = 4;
    public float SzansaNaKapliczke = 40;
    public float SzansaNaDodatkowyElement = 5;

    public int SznsaNaZadkiegoPotwora = 40;
    public Vector2 IloscZadkichPotworow = new Vector2(1, 4);
    public int SzansaNaBardzozadkiegoPotwora = 25;
    public Vector2 IloscBardzozadkichPotworow = new Vector2(1,3);
    public float IloscRodzajuwPotworow = 50;
    
    public Vector2 IloscPokoiNarmalnych = new Vector2(8, 10);
    public Rect WymiaryZwyklegoPokoju = new Rect(4, 7, 3, 6);
    public Rect PokujGracza = new Rect(5, 8, 4, 6);
    public Rect PokujBossPoratl = new Rect(3, 5, 3, 5);
    public Rect PokujBossFight = new Rect(5, 7, 4, 5);
    public Rect PokujSpecjalny = new Rect(3, 5, 3, 5);
    public Rect Most = new Rect(2, 2, 1, 1);
}

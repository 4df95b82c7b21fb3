/*
 * Serializable inspector entry that gives one item group's base cost and rarity cost.
 */
using System;
using UnityEngine;

[Serializable]
public class KosztItemu
{
    public string Nazwa = string.Empty;
    public EItemGroup Grupa = EItemGroup.Buty;
    public int GrupaKoszt = 1;
    public int RarityKoszt = 1;
    public int Dzielnik = 20;
}

/*
 * Rarity enum with implicit values 0 to 3; its first three members share names and numbers with
 * EItemyLosowaneRarity.
 */
using UnityEngine;

public enum EElementRarity {
    Normalny,
    Zadki,
    BardzoZadki,
    NIezidentyfikowany
}

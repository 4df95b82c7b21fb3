/*
 * Four rarity values, implicitly 0 through 3, ending with NIezidentyfikowany.
 */
using UnityEngine;

public enum EItemRarity {
    Normalny,
    Zadki,
    BardzoZadki,
    NIezidentyfikowany
}

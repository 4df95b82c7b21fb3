/*
 * Lists seven kinds, implicitly numbered 0 (Zwykly) through 6 (Sklepikarze).
 */
using UnityEngine;

public enum RodzajSekretu {
    Zwykly,
    ArenaMiniBosow,
    KopalnieZlota,
    KopalnieKrysztalow,
    ArenyWalki,
    Uciekinierzy,
    Sklepikarze,
}

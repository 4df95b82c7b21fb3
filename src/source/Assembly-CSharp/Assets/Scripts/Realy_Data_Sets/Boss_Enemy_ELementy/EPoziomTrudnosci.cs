/*
 * Three members: Normal is 0 and the default, Koszmar is 1, Pieklo is 2.
 */
using UnityEngine;

public enum EPoziomTrudnosci {
    Normal,
    Koszmar,
    Pieklo,
}

/*
 * Three members: Globalny is 0 and the default, Gra is 1, Poziom is 2.
 */
using UnityEngine;

public enum ETypAchievementu {
    Globalny,
    Gra,
    Poziom
}

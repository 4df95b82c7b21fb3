/*
 * Three values: Nieodkryty is 0 and the default, CzesciowoOdkryty is 1, Odkryty is 2.
 */
using UnityEngine;

public enum ELevelRoomDiscovered {
    Nieodkryty,
    CzesciowoOdkryty,
    Odkryty,

}

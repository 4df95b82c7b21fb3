/*
 * Four members valued 0 to 3, with PojedynczaNaPotworze as the default.
 */
using UnityEngine;

public enum ETypSpawnowaniaBomby {
    PojedynczaNaPotworze,
    NaWszystkichPotworach,
    JednaBomba,
    WieleBombWDystansie
}

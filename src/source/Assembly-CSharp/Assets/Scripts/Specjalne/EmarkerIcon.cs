/*
 * Three values: Override is 0 and the default, Potworzadki is 1, PotworBardzozadki is 2.
 */
using UnityEngine;
using Pathfinding;

namespace Specjalne {
    public enum EmarkerIcon {
        Override,
        Potworzadki,
        PotworBardzozadki
    }
}

/*
 * Declares EgameInputType, four members valued 0 to 3 with PositiveButton as the default.
 */
using UnityEngine;

public enum EgameInputType {
    PositiveButton,
    NegativeButton,
    AltPositiveButton,
    AltNegativeButoon,

}

/*
 * Three members valued 0 to 2, with SrodekGracza as the default value.
 */
using UnityEngine;

namespace Specjalne {
    public enum EPlayerPosition {
        SrodekGracza,
        CelownikMaly,
        CelownikDuzy
    }
}

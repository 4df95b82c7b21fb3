/*
 * Two values: Losowy is 0 and the default, TenSamPokuj is 1.
 */
using UnityEngine;

namespace Questy {
    public enum EPokujQuesta {
        Losowy,
        TenSamPokuj
    }
}

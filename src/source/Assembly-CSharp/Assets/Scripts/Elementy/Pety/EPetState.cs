/*
 * Two values: Latanie is 0 and the default, Stanie is 1.
 */
using UnityEngine;

namespace Pety {
    public enum EPetState {
        Latanie,
        Stanie
    }
}

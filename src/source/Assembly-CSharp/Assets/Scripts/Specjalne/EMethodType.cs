/*
 * Three members valued 0 to 2, with OnDestroy as the default.
 */
using UnityEngine;

namespace Specjalne {
    public enum EMethodType {
        OnDestroy,
        OnAwake,
        OnStart
    }
}

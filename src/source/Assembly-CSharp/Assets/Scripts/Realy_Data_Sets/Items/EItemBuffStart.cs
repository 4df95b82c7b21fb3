/*
 * Two values in namespace Itemy: OnStart (0) and OnTriggerEnter (1).
 */
using UnityEngine;

namespace Itemy {
    public enum EItemBuffStart {
        OnStart,
        OnTriggerEnter
    }
}

/*
 * Two values: PociskMaly is 0 and the default, PociskDuzy is 1.
 */
using UnityEngine;

public enum ETYpPOcisku {
    PociskMaly,
    PociskDuzy
}

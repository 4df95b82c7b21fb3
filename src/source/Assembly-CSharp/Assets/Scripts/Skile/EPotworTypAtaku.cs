/*
 * Six members valued 0 to 5, with PociskZwykly as the default.
 */
using UnityEngine;

public enum EPotworTypAtaku {
    PociskZwykly,
    PociskSpecjalny,
    AoeZwykle,
    BombaZwykla,
    SpawnObiektu,
    ElementZucany
    
}

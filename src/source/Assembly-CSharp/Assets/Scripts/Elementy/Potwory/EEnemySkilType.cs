/*
 * Four members valued 0 to 3; the first three match EElementRarity by name and number, and
 * MiniBoss takes the 3 that EElementRarity gives NIezidentyfikowany.
 */
using UnityEngine;

namespace Enemies {
    public enum EEnemySkilType
    {
        Normalny,
        Zadki,
        BardzoZadki,
        MiniBoss
    }
}

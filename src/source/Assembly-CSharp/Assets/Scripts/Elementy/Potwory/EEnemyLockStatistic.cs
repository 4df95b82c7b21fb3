/*
 * Four members valued 0 to 3; NieBlokuj is 0 and therefore the default.
 */
using UnityEngine;

namespace Enemies {
    public enum EEnemyLockStatistic {
        NieBlokuj,
        Wszytskie,
        Ujemne,
        Dodatnie
    }
}

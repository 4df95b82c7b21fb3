/*
 * Five members valued 0 to 4; Nic is 0, so an unset field holds Nic.
 */
using UnityEngine;

namespace Questy {
    public enum EQuestRewardType {
        Nic,
        Poziom,
        Xp,
        Zloto,
        BossWaluta
    }
}

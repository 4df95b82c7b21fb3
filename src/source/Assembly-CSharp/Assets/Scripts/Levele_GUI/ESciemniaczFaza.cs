/*
 * Two phases: SetDown is 0 and the default, SetUp is 1.
 */
using UnityEngine;

namespace LevelGui {
    public enum ESciemniaczFaza {
        SetDown,
        SetUp
    }
}

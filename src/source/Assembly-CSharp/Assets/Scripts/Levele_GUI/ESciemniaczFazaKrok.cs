/*
 * IsUP is 0 and IsDown is 1, so casting by number from ESciemniaczFaza pairs SetDown with IsUP.
 */
using UnityEngine;

namespace LevelGui {
    public enum ESciemniaczFazaKrok {
        IsUP,
        IsDown
    }
}

/*
 * Flags with All as 0, so HasFlag(ERoomType.All) is true for every value; Room | Special is 6.
 */
using UnityEngine;
using System;

[Flags]
public enum ERoomType {
    All = 0,
    Bridge = 1,
    Room = 2,
    Special = 4,
    SecretStart = 8
}

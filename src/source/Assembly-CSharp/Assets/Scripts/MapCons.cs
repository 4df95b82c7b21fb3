/*
 * Holds byte constants: three tile codes of 50, 30 and 20, fourteen P_ values equal to their
 * suffix, P_EMPTY as 0 and P_FULL as 0xF. As byte constants, they lie between 0 and 255 and are
 * inlined wherever they are referenced.
 */
using UnityEngine;
using Elementy;
using Pathfinding;
using LevelGui;
using Enemies;

static public class MapCons {
    public const byte TIL_PUSTY = 50;
    public const byte TIL_PUSTY_POKUJ = 30;
    public const byte TIL_ZAJETY_NORMALNY = 20;

    public const byte P_1 = 1;
    public const byte P_2 = 2;
    public const byte P_3 = 3;
    public const byte P_4 = 4;
    public const byte P_5 = 5;
    public const byte P_6 = 6;
    public const byte P_7 = 7;
    public const byte P_8 = 8;
    public const byte P_9 = 9;
    public const byte P_10 = 10;
    public const byte P_11 = 11;
    public const byte P_12 = 12;
    public const byte P_13 = 13;
    public const byte P_14 = 14;
    public const byte P_EMPTY = 0;
    /// <summary>
    /// 0xF is 15, one above P_14, with all four low bits set.
    /// </summary>
    public const byte P_FULL = 0xF;

}

/*
 * Two values: Sprite_Add is 0 and the default, Sprite_Remove is 1.
 */
using System;
using UnityEngine;
using Elementy;

namespace SimpleSpritePacker {
    [Serializable]
    public enum SPActionType {
        Sprite_Add,
        Sprite_Remove,

    }
}

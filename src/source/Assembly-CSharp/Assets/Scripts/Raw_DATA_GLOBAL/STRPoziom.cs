/*
 * A serializable value type of three floats; being a struct, it is copied on assignment, and a
 * default instance has all three fields at 0.
 */
using System;
using UnityEngine;
using Elementy;
using Pathfinding;
using LevelGui;
using Enemies;

[Serializable]
public struct STRPoziom {
    public float Zycie;
    public float Obrazenia;
    public float ObrazeniaMinimalne;
}

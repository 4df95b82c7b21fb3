/*
 * Serializable pair of integer HP and DMG values, both starting at zero.
 */
using System;
using UnityEngine;

[Serializable]
public class TrudnoscPoziom
{
    public int HP = 0;
    public int DMG = 0;
}

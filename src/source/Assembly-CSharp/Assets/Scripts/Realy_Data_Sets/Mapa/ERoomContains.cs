/*
 * A flag set where Nic is 0 and each other member is one bit; All is the bit 1, so All | Boss is
 * 3.
 */
using System;

[Flags]
public enum ERoomContains {
    Nic = 0,
    All = 1,
    Boss = 2,
    PlayerStart = 4,
    SkrzynkaZlota = 8,
    SklepLepszy = 16,
    ItemPiedestal = 32,
    PotworZadki =64,
    PokujZewnetrzny =128
}

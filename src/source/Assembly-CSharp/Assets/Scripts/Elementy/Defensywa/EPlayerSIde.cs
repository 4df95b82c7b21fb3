/*
 * Four-member enum whose values run 0 to 3 in declaration order, so Lewo is the default value.
 */
using UnityEngine;

namespace Elementy
{
    public enum EPlayerSIde
    {
        Lewo,
        Prawo,
        Dul,
        Gura
    }
}

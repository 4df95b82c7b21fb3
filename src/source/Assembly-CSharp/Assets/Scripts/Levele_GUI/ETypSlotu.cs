/*
 * Twelve slot kinds numbered 0 to 11, with MalyPocisk as 0 and SkilPasywny as 11.
 */
using UnityEngine;

namespace LevelGui
{
    public enum ETypSlotu
    {
        MalyPocisk,
        DuzyPocisk,
        Ksiega,
        Mikstura,
        Plecak,
        Glowa,
        Nogi,
        Peleryna,
        Zbroja,
        BuffGracza,
        Pety,
        SkilPasywny
    }
}

// Stand-in for the A* Pathfinding Project's Int3: a node position in whole thousandths of a unit.
// Own code, written from how the game's scripts use it ((Vector3)node.position).
using UnityEngine;

namespace Pathfinding
{
    public struct Int3
    {
        /// <summary>Steps per world unit.</summary>
        public const int Precision = 1000;
        public int x, y, z;

        public Int3(int x, int y, int z) { this.x = x; this.y = y; this.z = z; }

        public static explicit operator Int3(Vector3 v)
        {
            return new Int3(Mathf.RoundToInt(v.x * Precision), Mathf.RoundToInt(v.y * Precision), Mathf.RoundToInt(v.z * Precision));
        }
        public static explicit operator Vector3(Int3 i) { return new Vector3(i.x, i.y, i.z) / Precision; }
    }
}

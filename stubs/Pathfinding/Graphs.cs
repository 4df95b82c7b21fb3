// Stand-in for the A* Pathfinding Project's graphs: NavGraph, GridGraph, GraphNode, GraphUpdateObject and
// GraphHitInfo. Own code, written from how the game's scripts use them: a grid of square nodes over a
// rectangle of the x/y plane; a node is walkable unless a collider on the obstacle layers overlaps it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Pathfinding
{
    public class GraphNode
    {
        /// <summary>The node's centre, in thousandths of a unit.</summary>
        public Int3 position;
        public bool Walkable { get; set; }
        /// <summary>Column and row in the grid.</summary>
        internal readonly int x, z;
        internal GraphNode(int x, int z, Vector3 position) { this.x = x; this.z = z; this.position = (Int3)position; Walkable = true; }
    }

    /// <summary>An area of the graphs to check again.</summary>
    public class GraphUpdateObject
    {
        public Bounds bounds;
        public GraphUpdateObject(Bounds b) { bounds = b; }
    }

    /// <summary>Where a line across a graph stops (named by the package's IRaycastableGraph only).</summary>
    public struct GraphHitInfo
    {
    }

    public abstract class NavGraph
    {
        public abstract void Scan();
        /// <summary>The walkable node nearest to the position; null if the graph has none.</summary>
        public abstract GraphNode GetNearest(Vector3 position);
    }

    public class GridGraph : NavGraph, IUpdatableGraph
    {
        /// <summary>The centre of the grid's rectangle (nodes lie at its z).</summary>
        public Vector3 center;
        /// <summary>Nodes along x and along y.</summary>
        public int width, depth;
        public float nodeSize = 1;
        /// <summary>The layers whose colliders block nodes.</summary>
        public LayerMask mask;
        /// <summary>The side of the square checked around each node, in node sizes.</summary>
        public float collisionDiameter = 1;
        /// <summary>The nodes, row by row (index = row * width + column); null until scanned.</summary>
        public GraphNode[] nodes;

        public void SetDimensions(int width, int depth, float nodeSize)
        {
            this.width = width; this.depth = depth; this.nodeSize = nodeSize;
        }

        Vector3 NodeCenter(int x, int z)
        {
            return center + new Vector3((x + 0.5f - width / 2f) * nodeSize, (z + 0.5f - depth / 2f) * nodeSize, 0);
        }
        GraphNode Node(int x, int z) { return x < 0 || z < 0 || x >= width || z >= depth ? null : nodes[z * width + x]; }
        /// <summary>Column (x) or row (z) holding a world coordinate, not clamped.</summary>
        int Column(float wx) { return Mathf.FloorToInt((wx - center.x) / nodeSize + width / 2f); }
        int Row(float wy) { return Mathf.FloorToInt((wy - center.y) / nodeSize + depth / 2f); }

        public override void Scan()
        {
            nodes = new GraphNode[width * depth];
            for (int z = 0; z < depth; z++)
                for (int x = 0; x < width; x++)
                    nodes[z * width + x] = new GraphNode(x, z, NodeCenter(x, z));
            Check(0, 0, width - 1, depth - 1);
        }

        /// <summary>Checks the nodes of the area again: for a scene that has changed there.</summary>
        public void UpdateArea(GraphUpdateObject o)
        {
            if (nodes == null) return;
            float reach = nodeSize * collisionDiameter / 2;
            Bounds b = o.bounds;
            int x0 = Math.Max(0, Column(b.min.x - reach)), z0 = Math.Max(0, Row(b.min.y - reach));
            int x1 = Math.Min(width - 1, Column(b.max.x + reach)), z1 = Math.Min(depth - 1, Row(b.max.y + reach));
            Check(x0, z0, x1, z1);
        }
        public void UpdateAreaInit(GraphUpdateObject o) { }
        public GraphUpdateThreading CanUpdateAsync(GraphUpdateObject o) { return GraphUpdateThreading.UnityThread; }

        /// <summary>Sets the walkability of the nodes x0..x1, z0..z1 from the obstacle colliders overlapping them.</summary>
        void Check(int x0, int z0, int x1, int z1)
        {
            if (x0 > x1 || z0 > z1) return;
            float half = nodeSize * collisionDiameter / 2;
            for (int z = z0; z <= z1; z++)
                for (int x = x0; x <= x1; x++) nodes[z * width + x].Walkable = true;
            Vector3 a = NodeCenter(x0, z0), b = NodeCenter(x1, z1);
            Vector2 size = new Vector2(b.x - a.x + 2 * half, b.y - a.y + 2 * half);
            foreach (Collider2D c in Physics2D.OverlapBoxAll((a + b) / 2, size, 0, mask))
            {
                Bounds cb = c.bounds;
                int cx0 = Math.Max(x0, Column(cb.min.x - half)), cz0 = Math.Max(z0, Row(cb.min.y - half));
                int cx1 = Math.Min(x1, Column(cb.max.x + half)), cz1 = Math.Min(z1, Row(cb.max.y + half));
                for (int z = cz0; z <= cz1; z++)
                    for (int x = cx0; x <= cx1; x++)
                        if (Blocks(c, cb, NodeCenter(x, z), half)) nodes[z * width + x].Walkable = false;
            }
        }

        /// <summary>Whether the collider overlaps the node's square (touching only does not block).</summary>
        static bool Blocks(Collider2D c, Bounds cb, Vector2 p, float half)
        {
            const float skin = 1e-4f;
            Vector2 d = p - (Vector2)cb.center;
            if (c is CircleCollider2D)
            {
                float r = cb.extents.x;
                Vector2 closest = new Vector2(Mathf.Clamp(d.x, -half, half), Mathf.Clamp(d.y, -half, half));
                return (d - closest).magnitude < r - skin;
            }
            return Math.Abs(d.x) < half + cb.extents.x - skin && Math.Abs(d.y) < half + cb.extents.y - skin;
        }

        /// <summary>The walkable nodes whose centres lie in the area (x and y) and at least minDistance from its centre.</summary>
        public List<GraphNode> GetWalkableNodesInArea(Bounds area, float minDistance = 0)
        {
            List<GraphNode> found = new List<GraphNode>();
            if (nodes == null) return found;
            int x0 = Math.Max(0, Column(area.min.x)), z0 = Math.Max(0, Row(area.min.y));
            int x1 = Math.Min(width - 1, Column(area.max.x)), z1 = Math.Min(depth - 1, Row(area.max.y));
            for (int z = z0; z <= z1; z++)
                for (int x = x0; x <= x1; x++)
                {
                    GraphNode n = nodes[z * width + x];
                    Vector3 p = (Vector3)n.position;
                    if (!n.Walkable || p.x < area.min.x || p.x > area.max.x || p.y < area.min.y || p.y > area.max.y) continue;
                    if (Vector2.Distance(p, area.center) >= minDistance) found.Add(n);
                }
            return found;
        }

        public override GraphNode GetNearest(Vector3 position)
        {
            if (nodes == null || nodes.Length == 0) return null;
            int cx = Mathf.Clamp(Column(position.x), 0, width - 1), cz = Mathf.Clamp(Row(position.y), 0, depth - 1);
            GraphNode best = null;
            float bestDistance = float.MaxValue;
            int rings = Math.Max(width, depth);
            for (int r = 0; r <= rings; r++)
            {
                // nodes of ring r lie at least (r - 1) node sizes from the position's own node
                if (best != null && (r - 1) * nodeSize > bestDistance) break;
                for (int z = cz - r; z <= cz + r; z++)
                    for (int x = cx - r; x <= cx + r; x++)
                    {
                        if (Math.Max(Math.Abs(x - cx), Math.Abs(z - cz)) != r) continue;
                        GraphNode n = Node(x, z);
                        if (n == null || !n.Walkable) continue;
                        float d = Vector2.Distance((Vector3)n.position, position);
                        if (d < bestDistance) { best = n; bestDistance = d; }
                    }
            }
            return best;
        }

        static readonly int[] stepX = { 1, -1, 0, 0, 1, 1, -1, -1 };
        static readonly int[] stepZ = { 0, 0, 1, -1, 1, -1, 1, -1 };

        /// <summary>The walkable nodes next to n, diagonals only where both sides are open (no cutting corners).</summary>
        internal List<GraphNode> Neighbours(GraphNode n)
        {
            List<GraphNode> l = new List<GraphNode>(8);
            for (int i = 0; i < 8; i++)
            {
                GraphNode m = Node(n.x + stepX[i], n.z + stepZ[i]);
                if (m == null || !m.Walkable) continue;
                if (i >= 4 && !(Open(n.x + stepX[i], n.z) && Open(n.x, n.z + stepZ[i]))) continue;
                l.Add(m);
            }
            return l;
        }
        bool Open(int x, int z) { GraphNode n = Node(x, z); return n != null && n.Walkable; }

        /// <summary>The shortest chain of walkable nodes from a to b (A*, 8 neighbours); null if b cannot be reached.</summary>
        internal List<GraphNode> FindPath(GraphNode a, GraphNode b)
        {
            int count = nodes.Length;
            float[] g = new float[count];
            int[] from = new int[count];
            bool[] done = new bool[count];
            for (int i = 0; i < count; i++) { g[i] = float.MaxValue; from[i] = -1; }
            Func<GraphNode, int> id = n => n.z * width + n.x;
            Func<GraphNode, float> h = n =>
            {
                int dx = Math.Abs(n.x - b.x), dz = Math.Abs(n.z - b.z);
                return Math.Max(dx, dz) + 0.41421356f * Math.Min(dx, dz);
            };
            PriorityQueue<GraphNode, float> open = new PriorityQueue<GraphNode, float>();
            g[id(a)] = 0;
            open.Enqueue(a, h(a));
            while (open.Count > 0)
            {
                GraphNode n = open.Dequeue();
                int ni = id(n);
                if (done[ni]) continue;
                done[ni] = true;
                if (n == b) break;
                foreach (GraphNode m in Neighbours(n))
                {
                    int mi = id(m);
                    float cost = g[ni] + (m.x != n.x && m.z != n.z ? 1.41421356f : 1f);
                    if (done[mi] || cost >= g[mi]) continue;
                    g[mi] = cost; from[mi] = ni;
                    open.Enqueue(m, cost + h(m));
                }
            }
            if (!done[id(b)]) return null;
            List<GraphNode> path = new List<GraphNode>();
            for (int i = id(b); i >= 0; i = from[i]) path.Add(nodes[i]);
            path.Reverse();
            return path;
        }

        /// <summary>A random walk of up to length steps from a, never stepping on a node twice (UnityEngine.Random).</summary>
        internal List<GraphNode> RandomWalk(GraphNode a, int length)
        {
            List<GraphNode> path = new List<GraphNode> { a };
            HashSet<GraphNode> seen = new HashSet<GraphNode> { a };
            GraphNode n = a;
            for (int i = 0; i < length; i++)
            {
                List<GraphNode> next = Neighbours(n).FindAll(m => !seen.Contains(m));
                if (next.Count == 0) break;
                n = next[UnityEngine.Random.Range(0, next.Count)];
                seen.Add(n);
                path.Add(n);
            }
            return path;
        }
    }
}

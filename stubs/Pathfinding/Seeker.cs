// Stand-in for the A* Pathfinding Project's Seeker, Path and StartEndModifier. Own code, written from how
// the game's scripts use them: a path is searched at once on the active AstarPath's grid graph and handed to
// the callback at the AstarPath's next Update, as the package hands finished paths back later.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Pathfinding;

namespace Pathfinding
{
    public class Path
    {
        /// <summary>The points to walk through, start to end.</summary>
        public List<Vector3> vectorPath = new List<Vector3>();
        /// <summary>The nodes walked through.</summary>
        public List<GraphNode> path = new List<GraphNode>();
        public string errorLog = "";
        public bool error { get { return state == PathCompleteState.Error; } }
        internal PathCompleteState state = PathCompleteState.NotCalculated;
        internal Vector3 startPoint, endPoint;
        internal OnPathDelegate callback;
        internal Seeker seeker;

        // The package pools the paths that nobody claims; the stand-in does not pool: nothing to keep.
        public void Claim(object o) { }
        public void Release(object o) { }

        internal void Fail(string why) { state = PathCompleteState.Error; errorLog = why; }
    }

    /// <summary>How the first and last points of a path are set.</summary>
    public class StartEndModifier
    {
        public enum Exactness { SnapToNode, Original }
        /// <summary>SnapToNode: the first point is the start node's centre; Original: the asked start point.</summary>
        public Exactness exactStartPoint = Exactness.Original;
        public Exactness exactEndPoint = Exactness.Original;

        internal void Apply(Path p, bool toEnd)
        {
            p.vectorPath = p.path.Select(n => (Vector3)n.position).ToList();
            bool start = exactStartPoint == Exactness.Original, end = toEnd && exactEndPoint == Exactness.Original;
            if (start) p.vectorPath[0] = p.startPoint;
            if (end)
            {
                if (p.vectorPath.Count == 1 && start) p.vectorPath.Add(p.endPoint);
                else p.vectorPath[p.vectorPath.Count - 1] = p.endPoint;
            }
        }
    }
}

public class Seeker : MonoBehaviour
{
    public StartEndModifier startEndModifier = new StartEndModifier();
    Path current;

    /// <summary>The shortest walkable path from start to end on the grid (8 neighbours).</summary>
    public Path StartPath(Vector3 start, Vector3 end, OnPathDelegate callback = null, int graphMask = -1)
    {
        Path p = new Path { startPoint = start, endPoint = end, callback = callback };
        GridGraph g = Graph(p, graphMask);
        if (g != null)
        {
            GraphNode a = g.GetNearest(start), b = g.GetNearest(end);
            List<GraphNode> nodes = a == null || b == null ? null : g.FindPath(a, b);
            if (nodes == null) p.Fail(a == null ? "No walkable node in the graph" : "No open path to the end point");
            else { p.path = nodes; p.state = PathCompleteState.Complete; startEndModifier.Apply(p, true); }
        }
        return Send(p);
    }

    /// <summary>A random walk of length nodes from start (the package's random path).</summary>
    public Path StartPath(Vector3 start, int length, OnPathDelegate callback = null, int graphMask = -1)
    {
        Path p = new Path { startPoint = start, callback = callback };
        GridGraph g = Graph(p, graphMask);
        if (g != null)
        {
            GraphNode a = g.GetNearest(start);
            if (a == null) p.Fail("No walkable node in the graph");
            else
            {
                p.path = g.RandomWalk(a, length);
                p.endPoint = (Vector3)p.path[p.path.Count - 1].position;
                p.state = PathCompleteState.Complete;
                startEndModifier.Apply(p, false);
            }
        }
        return Send(p);
    }

    /// <summary>Whether the last path asked for has been handed over.</summary>
    public bool IsDone() { return current == null; }

    /// <summary>The first grid graph of the active AstarPath in the graph mask (bit i: graph i).</summary>
    static GridGraph Graph(Path p, int graphMask)
    {
        AstarPath astar = AstarPath.active;
        NavGraph[] graphs = astar == null ? new NavGraph[0] : astar.graphs;
        for (int i = 0; i < graphs.Length; i++)
        {
            GridGraph g = graphs[i] as GridGraph;
            if (g != null && g.nodes != null && (graphMask & (1 << i)) != 0) return g;
        }
        p.Fail(astar == null ? "No AstarPath object in the scene" : "No scanned grid graph");
        return null;
    }

    /// <summary>Queues the path with the AstarPath; a new path replaces the one not yet handed over.</summary>
    Path Send(Path p)
    {
        p.seeker = this;
        current = p;
        if (AstarPath.active == null) { Debug.LogError("Seeker: " + p.errorLog); current = null; return p; }
        AstarPath.active.Queue(p);
        return p;
    }

    internal void Deliver(Path p)
    {
        if (p != current) return;
        current = null;
        if (p.callback != null) p.callback(p);
    }
}

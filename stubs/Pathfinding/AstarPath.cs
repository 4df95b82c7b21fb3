// Stand-in for the A* Pathfinding Project's AstarPath, its graph data and Progress. Own code, written from
// how the game's scripts use them: the scene's one pathfinding object, holding the graphs, scanning them and
// handing finished paths back to their seekers at its Update.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Pathfinding;

public class AstarPath : MonoBehaviour
{
    /// <summary>The scene's AstarPath (the first active and enabled one).</summary>
    public static AstarPath active { get { return FindObjectOfType<AstarPath>(); } }

    public AstarData data = new AstarData();
    public NavGraph[] graphs { get { return data.graphs; } }
    readonly List<Path> finished = new List<Path>();

    public void Scan() { foreach (NavGraph g in graphs) g.Scan(); }

    /// <summary>Checks the area again in every graph that can be updated (at once).</summary>
    public void UpdateGraphs(GraphUpdateObject o)
    {
        foreach (NavGraph g in graphs) if (g is IUpdatableGraph) ((IUpdatableGraph)g).UpdateArea(o);
    }

    internal void Queue(Path p) { finished.Add(p); }

    void Update()
    {
        // paths asked for during the callbacks wait for the next Update
        foreach (Path p in finished.ToList())
        {
            finished.Remove(p);
            if (p.seeker != null) p.seeker.Deliver(p);
        }
    }
}

namespace Pathfinding
{
    /// <summary>The graphs of an AstarPath.</summary>
    public class AstarData
    {
        public NavGraph[] graphs = new NavGraph[0];
        /// <summary>The first grid graph.</summary>
        public GridGraph gridGraph { get { return graphs.OfType<GridGraph>().FirstOrDefault(); } }
        public NavGraph AddGraph(NavGraph g) { graphs = graphs.Concat(new[] { g }).ToArray(); return g; }
    }

    /// <summary>How far a scan has got (named by the package's OnScanStatus delegate only).</summary>
    public struct Progress
    {
    }
}

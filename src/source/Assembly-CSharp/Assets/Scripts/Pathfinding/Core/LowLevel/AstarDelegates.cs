using UnityEngine;
using Pathfinding;

/** Simple delegate useful when no special parameters are needed */
public delegate void OnVoidDelegate ();
public delegate void OnScanDelegate (AstarPath script);
/** Called for a node */
public delegate void NodeDelegate (GraphNode node);
public delegate void OnPathDelegate (Path p);
public delegate void OnGraphDelegate (NavGraph graph);
public delegate void OnScanStatus (Progress progress);

/** Returns the next targets for a path */
public delegate Vector3[] GetNextTargetDelegate (Path p, Vector3 currentPosition);

namespace Pathfinding {
	public delegate void GraphNodeDelegate (GraphNode node);
	public delegate bool GraphNodeDelegateCancelable (GraphNode node);
}

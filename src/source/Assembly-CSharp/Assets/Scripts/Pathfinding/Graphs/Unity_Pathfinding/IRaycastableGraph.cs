/*
 * Defines a graph line-test contract as four Linecast overloads, each adding one argument: a
 * starting node hint, then an out hit record, then a caller-owned node list.
 */
using System.Collections.Generic;
using UnityEngine;
using Pathfinding;

namespace Pathfinding {
	/** Provides raycasting for graphs using custom node shapes */
	public interface IRaycastableGraph {
		bool Linecast (Vector3 start, Vector3 end);
		bool Linecast (Vector3 start, Vector3 end, GraphNode hint);
		/// <summary>
		/// Implementations must assign hit on every return path, as C# requires of each out
		/// parameter.
		/// </summary>
		bool Linecast (Vector3 start, Vector3 end, GraphNode hint, out GraphHitInfo hit);
		bool Linecast (Vector3 start, Vector3 end, GraphNode hint, out GraphHitInfo hit, List<GraphNode> trace);
	}
}

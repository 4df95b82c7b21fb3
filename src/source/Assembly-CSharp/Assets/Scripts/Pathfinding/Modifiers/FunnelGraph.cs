using System.Collections.Generic;
using UnityEngine;

namespace Pathfinding {
	/** Implemented by graphs to provide funnel corridors. */
	public interface IFunnelGraph {
		/** Builds a funnel corridor from a node path. */
		void BuildFunnelCorridor (List<GraphNode> path, int sIndex, int eIndex, List<Vector3> left, List<Vector3> right);

		/** Adds a single portal to left and right lists */
		void AddPortal (GraphNode n1, GraphNode n2, List<Vector3> left, List<Vector3> right);
	}
}

using UnityEngine;
using Pathfinding;

/** Information about a path. */
public enum PathCompleteState {
	NotCalculated,
	Error,
	Complete,
	Partial
}

/** How much path logging is done. */
public enum PathLog {
	/** No logging at all */
	None,
	Normal,
	Heavy,
	InGame,
	OnlyErrors
}

/** Heuristic used to estimate the cost remaining to the goal in path searches. */
public enum Heuristic {
	Manhattan,
	DiagonalManhattan,
	Euclidean,
	None
}

namespace Pathfinding {
	/** Which neighbour connections to consider. */
	public enum NumNeighbours { Four, Eight }
}

/** Describes where a path is in its pipeline */
public enum PathState {
	Created,
	PathQueue,
	Processing,
	ReturnQueue,
	Returned
}

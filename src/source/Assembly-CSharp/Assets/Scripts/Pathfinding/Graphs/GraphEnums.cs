/** Describes different debug modes in the A* Pathfinding System.
 * Shows various overlays in the scene view
 */
public enum GraphDebugMode {
	Areas,
	G,
	H,
	F,
	/** Shows penalty values for nodes */
	Penalty,
	/** Shows graph node connections */
	Connections,
	/** Shows tags for nodes */
	Tags
}

/** Describes how a graph update's UpdateArea function should be called */
public enum GraphUpdateThreading {
	/** The update function will be called once from the Unity thread */
	UnityThread,
	/** The graph update function will be called once, but from a work thread, not the Unity thread */
	SeparateThread,
	/** The graph update function will be called first from the Unity thread, and then in work threads */
	SeparateAndUnityInit
}

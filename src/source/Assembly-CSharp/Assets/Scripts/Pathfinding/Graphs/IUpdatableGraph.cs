namespace Pathfinding {
	/** Graphs that can be updated in an area */
	public interface IUpdatableGraph {
		void UpdateArea (GraphUpdateObject o);

		void UpdateAreaInit (GraphUpdateObject o);

		GraphUpdateThreading CanUpdateAsync (GraphUpdateObject o);
	}
}

namespace Pathfinding.Util {
	/** Interface for pooled objects. */
	public interface IAstarPooledObject {
		/** Called when the object is returned to the pool. */
		void OnEnterPool ();
	}
}

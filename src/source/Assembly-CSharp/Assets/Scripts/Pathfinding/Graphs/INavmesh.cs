using UnityEngine;
using Pathfinding;

namespace Pathfinding {
	/** Navmesh that can enumerate its nodes */
	public interface INavmesh {
		/** Calls \a del with the nodes */
		void GetNodes (GraphNodeDelegateCancelable del);
	}

	public interface INavmeshHolder {
		/** Returns the position of the vertex with the specified index. */
		Int3 GetVertex (int i);

		int GetVertexArrayIndex (int index);

		/** Outputs the tile coordinate of the specified tile. */
		void GetTileCoordinates (int tileIndex, out int x, out int z);
	}
}

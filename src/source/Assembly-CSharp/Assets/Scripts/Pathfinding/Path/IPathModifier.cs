using UnityEngine;

namespace Pathfinding {
	/** Interface for path modifiers. */
	public interface IPathModifier {
		/** Priority of this modifier. */
		int Priority { get; set; }

		/** Input data to the modifier */
		ModifierData input { get; }

		/** Output data from this modifier*/
		ModifierData output { get; }


		void ApplyOriginal (Path p);

		/** Apply modifications to the path.
		 * \param p The path to modify
		 */
		void Apply (Path p, ModifierData source);

		void PreProcess (Path p);
	}

	[System.Flags]
	public enum ModifierData {
		None = 0,
		/** Path.path */
		StrictNodePath = 1 << 0,
		/** Path.path */
		NodePath = 1 << 1,
		/** Path.vectorPath */
		StrictVectorPath = 1 << 2,
		/** Path.vectorPath */
		VectorPath = 1 << 3,
		Original = 1 << 4,

		Nodes = StrictNodePath | NodePath,
		Vector = StrictVectorPath | VectorPath,
		All = ~0
	}
}

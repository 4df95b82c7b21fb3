/*
 * Three-valued direction choice: Up (0), Down (1) or Both (2).
 */
using UnityEngine;

namespace Pathfinding {
	public enum RayDirection { Up, Down, Both }
}

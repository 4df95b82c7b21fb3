/*
 * Three members: Sphere is 0 and the default, Capsule is 1, Ray is 2.
 */
using UnityEngine;
using Pathfinding;

namespace Pathfinding {
	public enum ColliderType {
		Sphere,
		Capsule,
		Ray
	}
}

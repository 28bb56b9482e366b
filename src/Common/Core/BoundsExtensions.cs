/*
 * Adds a bounds overlap test that looks only at x and y.
 */
using UnityEngine;

namespace Common {
	public static class BoundsExtensions {
		// z ignored
		public static bool Intersects2D(this Bounds bounds, Bounds other) {
			// Edges that merely touch count as overlapping, since the tests use <= and >=.
			return bounds.min.x <= other.max.x && bounds.max.x >= other.min.x
				&& bounds.min.y <= other.max.y && bounds.max.y >= other.min.y;
		}
	}
}

/*
 * Shared vector constants for zero and one in 3D, and for zero in 2D.
 */
using UnityEngine;

namespace Common {
	public static class VectorUtils {
		public static readonly Vector3 ZERO = Vector3.zero;
		public static readonly Vector3 ONE = Vector3.one;
		public static readonly Vector2 ZERO_2D = Vector2.zero;
	}
}

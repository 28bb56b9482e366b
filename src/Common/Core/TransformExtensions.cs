using UnityEngine;

namespace Common {
	public static class TransformExtensions {
		// Keeps y and z (e.g. -1 to mirror a sprite).
		public static void SetXScale(this Transform transform, float xScale) {
			Vector3 scale = transform.localScale;
			scale.x = xScale;
			transform.localScale = scale;
		}
	}
}

using UnityEngine;

namespace Common {
	public static class TransformExtensions {
		/// <summary>
		/// Sets the local x scale (e.g. -1 to mirror a sprite), keeping y and z.
		/// </summary>
		public static void SetXScale(this Transform transform, float xScale) {
			Vector3 scale = transform.localScale;
			scale.x = xScale;
			transform.localScale = scale;
		}
	}
}

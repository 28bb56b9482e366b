/*
 * Holds shared color constants and builds colors from channel values in the 0 to 255 range.
 */
using UnityEngine;

namespace Common {
	public static class ColorUtils {
		public static readonly Color WHITE = Color.white;
		public static readonly Color BLACK = Color.black;
		public static readonly Color RED = Color.red;
		public static readonly Color GREEN = Color.green;

		// 0-255 components
		public static Color NewColor(int red, int green, int blue, int alpha = 255) {
			// Each channel is divided by 255, so 255 gives 1 and 128 gives about 0.502.
			return new Color(red / 255.0f, green / 255.0f, blue / 255.0f, alpha / 255.0f);
		}
	}
}

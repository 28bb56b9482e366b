using UnityEngine;

namespace Common {
	public static class ColorUtils {
		public static readonly Color WHITE = Color.white;
		public static readonly Color BLACK = Color.black;
		public static readonly Color RED = Color.red;
		public static readonly Color GREEN = Color.green;

		/// <summary>
		/// A color from 0-255 components.
		/// </summary>
		public static Color NewColor(int red, int green, int blue, int alpha = 255) {
			return new Color(red / 255.0f, green / 255.0f, blue / 255.0f, alpha / 255.0f);
		}
	}
}

// Stand-in for Unity (UnityEngine): Color (floats 0..1) and Color32 (bytes).
using System;

namespace UnityEngine {
	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1f) { }

		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0, 1); } }
		public static Color red { get { return new Color(1, 0, 0, 1); } }
		public static Color green { get { return new Color(0, 1, 0, 1); } }
		public static Color yellow { get { return new Color(1, 0.92156863f, 0.015686275f, 1); } }
		public static Color magenta { get { return new Color(1, 0, 1, 1); } }
		public static Color grey { get { return new Color(0.5f, 0.5f, 0.5f, 1); } }

		public static Color Lerp(Color a, Color b, float t) {
			t = Mathf.Clamp01(t);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}

		public static void RGBToHSV(Color rgb, out float H, out float S, out float V) {
			float max = Math.Max(rgb.r, Math.Max(rgb.g, rgb.b)), min = Math.Min(rgb.r, Math.Min(rgb.g, rgb.b));
			float delta = max - min;
			V = max;
			S = max > 0 ? delta / max : 0;
			if (delta <= 0) { H = 0; return; }
			float h;
			if (max == rgb.r) h = (rgb.g - rgb.b) / delta;
			else if (max == rgb.g) h = 2 + (rgb.b - rgb.r) / delta;
			else h = 4 + (rgb.r - rgb.g) / delta;
			h /= 6;
			if (h < 0) h += 1;
			H = h;
		}

		public static Color HSVToRGB(float H, float S, float V) {
			if (S <= 0) return new Color(V, V, V, 1);
			float h = (H - (float)Math.Floor(H)) * 6;
			int sector = (int)Math.Floor(h);
			float f = h - sector;
			float p = V * (1 - S), q = V * (1 - S * f), t = V * (1 - S * (1 - f));
			switch (sector) {
				case 0: return new Color(V, t, p, 1);
				case 1: return new Color(q, V, p, 1);
				case 2: return new Color(p, V, t, 1);
				case 3: return new Color(p, q, V, 1);
				case 4: return new Color(t, p, V, 1);
				default: return new Color(V, p, q, 1);
			}
		}

		/// <summary>
		/// Compares exactly, component by component, while Unity compares colours as Vector4 values
		/// and counts them equal when they are less than 1e-5 apart, so colours from Lerp or an HSV
		/// round trip can be unequal here where Unity calls them equal.
		/// </summary>
		public static bool operator ==(Color x, Color y) { return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a; }
		public static bool operator !=(Color x, Color y) { return !(x == y); }

		public override bool Equals(object other) { return other is Color && this == (Color)other; }
		public override int GetHashCode() { return r.GetHashCode() ^ (g.GetHashCode() << 2) ^ (b.GetHashCode() >> 2) ^ (a.GetHashCode() >> 1); }
		public override string ToString() { return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public struct Color32 {
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
		public static implicit operator Color32(Color c) { return new Color32(ToByte(c.r), ToByte(c.g), ToByte(c.b), ToByte(c.a)); }
		static byte ToByte(float f) { return (byte)Math.Round(Math.Min(1f, Math.Max(0f, f)) * 255f); }

		public override string ToString() { return string.Format("RGBA({0}, {1}, {2}, {3})", r, g, b, a); }
	}
}

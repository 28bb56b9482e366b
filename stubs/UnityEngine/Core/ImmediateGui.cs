// Stand-in for Unity (UnityEngine): GUI, GUILayout, Gizmos and Cursor. Headless nothing is drawn: the calls keep
// only the state the game sets, and a label's text is written to the console ("[GUI] text") when the last frame's
// OnGUI did not show it.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class GUI {
		static Color tint = Color.white;
		public static Color color { get { return tint; } set { tint = value; } }
	}

	public static class GUILayout {
		public static void BeginVertical() { }
		public static void EndVertical() { }
		public static void Label(string text) {
			if (showing.Add(text) && !shown.Contains(text)) Console.WriteLine("[GUI] " + text);
		}

		// The labels shown in this frame's OnGUI and in the last frame's (HostLoop ends each frame's).
		static HashSet<string> showing = new HashSet<string>(), shown = new HashSet<string>();

		internal static void EndFrame() {
			HashSet<string> last = shown;
			shown = showing;
			showing = last;
			showing.Clear();
		}
	}

	public static class Gizmos {
		static Color tint = Color.white;
		public static Color color { get { return tint; } set { tint = value; } }
		public static void DrawWireCube(Vector3 center, Vector3 size) { }
	}

	public enum CursorMode {
		Auto = 0,
	}

	public static class Cursor {
		// The cursor the game set last (not Unity's API: nothing is drawn, the host keeps it).
		public static Texture2D Texture { get; private set; }
		public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { Texture = texture; }
	}
}

// Stand-in for Unity (UnityEngine): Input. Headless there is no mouse or touch: nothing is ever pressed. The keyboard is
// the start program's: Input.Type(keys) holds the keys down and releases the last one in the next frame.
using System;

namespace UnityEngine {
	public enum KeyCode {
		M = 109,
		LeftShift = 304
	}

	public enum TouchPhase {
		Began,
		Moved,
		Stationary,
	}

	public struct Touch {
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input {
		public static Vector3 mousePosition { get { return Vector3.zero; } }
		public static bool GetMouseButton(int button) { return false; }
		public static bool GetMouseButtonDown(int button) { return false; }
		public static bool GetMouseButtonUp(int button) { return false; }
		public static bool GetKey(KeyCode key) { return Array.IndexOf(held, key) >= 0; }
		public static bool GetKeyUp(KeyCode key) { return held.Length > 0 && held[held.Length - 1] == key; }

		static KeyCode[] held = new KeyCode[0];

		// Not Unity API: the keys typed at the host for one frame (e.g. LeftShift, M: shift held, M released).
		public static void Type(params KeyCode[] keys) {
			held = keys;
			HostLoop.Frame();
			held = new KeyCode[0];
		}
		public static Touch[] touches { get { return new Touch[0]; } }
	}
}

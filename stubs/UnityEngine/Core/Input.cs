// Stand-in for Unity (UnityEngine): Input. Headless there is no mouse, keyboard or touch: nothing is ever pressed.
namespace UnityEngine {
	public enum KeyCode {
		None = 0,
		M = 109,
		LeftShift = 304
	}

	public enum TouchPhase {
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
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
		public static bool GetKey(KeyCode key) { return false; }
		public static bool GetKeyUp(KeyCode key) { return false; }
		public static Touch[] touches { get { return new Touch[0]; } }
	}
}

// Stand-in for Unity (UnityEngine): Screen, a fixed 1920x1080 window headless.
namespace UnityEngine {
	public static class Screen {
		public static int width { get { return 1920; } }
		public static int height { get { return 1080; } }
	}
}

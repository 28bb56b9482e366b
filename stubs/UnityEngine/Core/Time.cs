// Stand-in for Unity (UnityEngine): Time. Headless every frame lasts a fixed 1/30 s; the wall clock is never read.
namespace UnityEngine {
	public static class Time {
		const double FrameSeconds = 1.0 / 30.0;

		static float scale = 1f;
		// Summed in double so that whole seconds come out exact after many frames.
		static double scaledTotal;

		public static float time { get { return (float)scaledTotal; } }
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static int frameCount { get; private set; }

		// Not Unity's: the scaled time in double, for HostLoop's waits (WaitForSeconds, Invoke, delayed Destroy).
		internal static double exactTime { get { return scaledTotal; } }

		// True once t (an exactTime) is reached; the tolerance absorbs float rounding of the waited seconds.
		internal static bool Reached(double t) { return scaledTotal + 1e-5 >= t; }

		public static float timeScale {
			get { return scale; }
			set { scale = value < 0f ? 0f : value; }
		}

		// Called by HostLoop at the start of each frame.
		internal static void Advance() {
			frameCount++;
			deltaTime = (float)(FrameSeconds * scale);
			scaledTotal += FrameSeconds * scale;
			unscaledDeltaTime = (float)FrameSeconds;
		}

		internal static void Reset() {
			scaledTotal = 0.0;
			deltaTime = unscaledDeltaTime = 0f;
			frameCount = 0;
			scale = 1f;
		}
	}
}

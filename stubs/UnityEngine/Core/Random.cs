// Stand-in for Unity (UnityEngine): Random, one seeded generator for the whole game.
using System;

namespace UnityEngine {
	public static class Random {
		static int currentSeed = Environment.TickCount;
		static System.Random generator = new System.Random(currentSeed);

		public static int seed {
			get { return currentSeed; }
			set { InitState(value); }
		}

		public static void InitState(int s) {
			currentSeed = s;
			generator = new System.Random(s);
		}

		// max is excluded; when max <= min, min is returned, as in Unity.
		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }

		// Both ends included.
		public static float Range(float min, float max) { return min + (max - min) * value; }

		// 0..1, both ends included.
		public static float value { get { return (float)(generator.Next(0, 16777217) / 16777216.0); } }

		public static Vector2 insideUnitCircle {
			get {
				double angle = generator.NextDouble() * 2.0 * Math.PI;
				double radius = Math.Sqrt(generator.NextDouble());
				return new Vector2((float)(radius * Math.Cos(angle)), (float)(radius * Math.Sin(angle)));
			}
		}
	}
}

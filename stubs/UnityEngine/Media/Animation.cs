// Stand-in for Unity (UnityEngine): Animator (no animation runs), AnimationCurve, Keyframe, WrapMode.
namespace UnityEngine {
	// No controller runs headless: a trigger set or reset changes nothing.
	public class Animator : Behaviour {
		public void SetTrigger(string name) { }

		public void ResetTrigger(string name) { }
	}

	/// <summary>
	/// Only two members are defined here; Unity's WrapMode also has Default, Once, Loop and Clamp,
	/// and gives these two the same values.
	/// </summary>
	public enum WrapMode {
		PingPong = 4,
		ClampForever = 8
	}

	public struct Keyframe {
		public float time;
		public float value;
		public float inTangent;
		public float outTangent;

		public Keyframe(float time, float value, float inTangent, float outTangent) {
			this.time = time;
			this.value = value;
			this.inTangent = inTangent;
			this.outTangent = outTangent;
		}
	}

	// A curve through keys, cubic (Hermite) between them using the keys' tangents.
	public class AnimationCurve {
		private readonly Keyframe[] keys;

		public WrapMode preWrapMode = WrapMode.ClampForever;
		public WrapMode postWrapMode = WrapMode.ClampForever;

		public AnimationCurve(params Keyframe[] keys) {
			this.keys = keys ?? new Keyframe[0];
			System.Array.Sort(this.keys, (a, b) => a.time.CompareTo(b.time));
		}

		// Eases from (timeStart, valueStart) to (timeEnd, valueEnd) with flat tangents at both ends.
		public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd) {
			return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, 0f), new Keyframe(timeEnd, valueEnd, 0f, 0f));
		}

		public float Evaluate(float time) {
			if (keys.Length == 0) {
				return 0f;
			}
			if (keys.Length == 1) {
				return keys[0].value;
			}
			float start = keys[0].time;
			float end = keys[keys.Length - 1].time;
			if (time < start) {
				time = Wrap(time, start, end, preWrapMode);
			} else if (time > end) {
				time = Wrap(time, start, end, postWrapMode);
			}
			for (int i = 0; i < keys.Length - 1; ++i) {
				Keyframe a = keys[i];
				Keyframe b = keys[i + 1];
				if (time <= b.time) {
					return Hermite(a, b, time);
				}
			}
			return keys[keys.Length - 1].value;
		}

		private static float Wrap(float time, float start, float end, WrapMode mode) {
			float length = end - start;
			if (length <= 0f) {
				return start;
			}
			switch (mode) {
				case WrapMode.PingPong:
					float cycle = Repeat(time - start, length * 2f);
					return start + (cycle <= length ? cycle : length * 2f - cycle);
				// Every mode but PingPong clamps, so a Loop value cast into this enum clamps here,
				// where Unity would repeat the curve.
				default:
					return Mathf.Clamp(time, start, end);
			}
		}

		private static float Repeat(float t, float length) {
			return t - (float)System.Math.Floor(t / length) * length;
		}

		private static float Hermite(Keyframe a, Keyframe b, float time) {
			float dt = b.time - a.time;
			if (dt <= 0f) {
				return b.value;
			}
			float t = (time - a.time) / dt;
			float t2 = t * t;
			float t3 = t2 * t;
			float h00 = 2 * t3 - 3 * t2 + 1;
			float h10 = t3 - 2 * t2 + t;
			float h01 = -2 * t3 + 3 * t2;
			float h11 = t3 - t2;
			return h00 * a.value + h10 * dt * a.outTangent + h01 * b.value + h11 * dt * b.inTangent;
		}
	}
}

/*
 * Compares floats within a fixed tolerance, and builds the zero and ordering tests on that
 * equality.
 */
namespace Common {
	// Float comparisons that tolerate rounding errors.
	public static class Comparison {
		private const float TOLERANCE = 0.0001f;

		public static bool TolerantEquals(float a, float b) {
			return System.Math.Abs(a - b) <= TOLERANCE;
		}

		public static bool IsZero(float a) {
			return TolerantEquals(a, 0);
		}

		public static bool TolerantLesserThanOrEquals(float a, float b) {
			// A value slightly above b, such as 1.00005 against 1, still passes because the
			// difference is within tolerance.
			return a < b || TolerantEquals(a, b);
		}

		public static bool TolerantGreaterThanOrEquals(float a, float b) {
			return a > b || TolerantEquals(a, b);
		}
	}
}

/*
 * Accumulates elapsed time from a time reference's delta and reports when a set countdown length
 * has been reached, along with the fraction that has passed. The time reference is fixed at
 * construction: the default one, one picked by name from the pool, or one passed in directly.
 * Update must be called for time to advance.
 */
using Common.Time;

namespace Common.Fsm {
	// Call Update() once a frame.
	public class CountdownTimer {
		private readonly TimeReference timeReference;
		private float countdownTime;
		private float polledTime;

		public CountdownTimer(float countdownTime) : this(countdownTime, TimeReferencePool.GetInstance().GetDefault()) {
		}

		public CountdownTimer(float countdownTime, string timeReferenceName) : this(countdownTime, TimeReferencePool.GetInstance().Get(timeReferenceName)) {
		}

		public CountdownTimer(float countdownTime, TimeReference timeReference) {
			this.timeReference = timeReference;
			Reset(countdownTime);
		}

		public void Update() {
			this.polledTime += this.timeReference.DeltaTime;
		}

		public void Reset() {
			this.polledTime = 0;
		}

		/// <summary>
		/// Sets the new length first, then clears the accumulated time.
		/// </summary>
		public void Reset(float countdownTime) {
			SetCountdownTime(countdownTime);
			Reset();
		}

		public void SetCountdownTime(float countdownTime) {
			this.countdownTime = countdownTime;
		}

		public bool HasElapsed() {
			return this.polledTime >= this.countdownTime;
		}

		// From 0 to 1.
		public float GetRatio() {
			// A zero or negative length counts as fully passed, which also avoids dividing by
			// zero.
			if(this.countdownTime <= 0) {
				return 1.0f;
			}
			float ratio = this.polledTime / this.countdownTime;
			// The ratio is capped at 1 because the accumulated time can overshoot in the frame it
			// elapses: 1.2 of a 1.0 countdown gives 1.
			return ratio > 1.0f ? 1.0f : ratio;
		}
	}
}

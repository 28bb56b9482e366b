namespace Common.Time {
	/// <summary>
	/// A named time scale. Timers driven by it advance by the frame's real delta time times its scale,
	/// so pausing a reference (scale 0) freezes only the timers that use it.
	/// </summary>
	public class TimeReference {
		private float timeScale = 1.0f;
		private bool affectsGlobalTimeScale;

		public float TimeScale {
			get { return this.timeScale; }
			set {
				this.timeScale = value;
				if(this.affectsGlobalTimeScale) {
					UnityEngine.Time.timeScale = value;
				}
			}
		}

		/// <summary>
		/// When set, changing the scale also changes Unity's global Time.timeScale.
		/// </summary>
		public bool AffectsGlobalTimeScale {
			get { return this.affectsGlobalTimeScale; }
			set {
				this.affectsGlobalTimeScale = value;
				if(value) {
					UnityEngine.Time.timeScale = this.timeScale;
				}
			}
		}

		public float DeltaTime {
			get { return UnityEngine.Time.unscaledDeltaTime * this.timeScale; }
		}
	}
}

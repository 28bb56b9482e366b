namespace Common.Time {
	// Timers driven by it advance by the frame's delta time times its scale: scale 0 freezes only them.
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

		// Changing the scale also changes Unity's Time.timeScale.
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

namespace Game {
	using Common;
	using Common.Signal;
	using UnityEngine;

	internal class CorruptionTurnManager : MonoBehaviour {
		public const float CLEAN_CORRUPTION_RATE = 0.33f;
		public const float PRAGMATIC_CORRUPTION_RATE = 0.66f;
		public const float CORRUPT_CORRUPTION_RATE = 1f;

		private enum CorruptionState {
			Clean = 0,
			Pragmatic = 1,
			Corrupt = 2,
		}

		[SerializeField]
		private CandidatesManagerView candidatesManager;

		/// <summary>
		/// Starts as Clean, the enum's zero value, so a first day that stays clean sends no music
		/// signal.
		/// </summary>
		private CorruptionState currentCorruptionState;

		private void Awake () {
			GameSignals.END_DAY_TRANSITION.AddListener(ProcessCorruptionMetric);
		}

		private void OnDestroy () {
			GameSignals.END_DAY_TRANSITION.RemoveListener(ProcessCorruptionMetric);
		}

		private void ProcessCorruptionMetric (ISignalParameters parameters) {
			CandidatesManagerViewModel manager = this.candidatesManager.CandidatesManager;

			// Only performed for single player mode
			if (manager.ParentModelCenter.SetupMode == SetupMode.TwoPlayer) {
				return;
			}

			// Corruption is fed in raw from the candidate and then a multiplier is applied to determine
			// the corruption rate.
			int corruptionValue = candidatesManager.CandidatesManager.Candidate1.CorruptionPoints;

			Signal changedSignal = GameSignals.CORRUPTION_CHANGED;
			changedSignal.ClearParameters();
			changedSignal.AddParameter("Value", corruptionValue);
			changedSignal.Dispatch();

			float corruptionRate = CandidateController.CandidateCorruptionValue(corruptionValue);

			if (corruptionRate >= 0f && corruptionRate <= 0.2f) {
				ChangeCorruptionState(CorruptionState.Clean);
			} else if (corruptionRate > 0.2f && corruptionRate <= 0.8f) {
				ChangeCorruptionState(CorruptionState.Pragmatic);
			} else {
				ChangeCorruptionState(CorruptionState.Corrupt);
			}
		}

		private void ChangeCorruptionState (CorruptionState state) {
			if (this.currentCorruptionState == state) {
				return;
			}

			this.currentCorruptionState = state;

			switch (state) {
			case CorruptionState.Clean:
				GameSignals.CHANGE_MUSIC_CLEAN.Dispatch();
				break;
			case CorruptionState.Pragmatic:
				GameSignals.CHANGE_MUSIC_PRAGMATIC.Dispatch();
				break;
			case CorruptionState.Corrupt:
				GameSignals.CHANGE_MUSIC_CORRUPT.Dispatch();
				break;
			}
		}
	}
}

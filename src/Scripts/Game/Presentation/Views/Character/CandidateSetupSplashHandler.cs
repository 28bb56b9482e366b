/*
 * Redraws the candidate setup splash to match how far setup has gone. Init stores the candidate
 * and redraws, and a language change redraws again once a candidate is set, so the translated
 * texts are refreshed. Each redraw blanks the splash display, then runs the first SetupStage
 * entries of an ordered list of update functions, so only the choices made so far are filled in.
 */
namespace Game {
	using Common;
	using Common.Signal;
	using UnityEngine;

	internal class CandidateSetupSplashHandler : MonoBehaviour {
		[SerializeField]
		private CandidateSplashDisplay candidateDisplay;

		private delegate void CandidateSplashDisplayUpdateFunction ();
		private CandidateSplashDisplayUpdateFunction[] updateFunctions;
		private CandidateViewModel candidate;

		private void Awake () {
			// The order is the setup order: entry i runs when SetupStage is above i, so stage 2
			// fills candidate and map but leaves platform, staff and difficulty empty. SetupStage
			// must lie between 0 and the array length of 5.
			updateFunctions = new CandidateSplashDisplayUpdateFunction[] {
				CandidateSelectionUpdate,
				MapSelectionUpdate,
				PlatformSelectionUpdate,
				StaffSelectionUpdate,
				DifficultySelectionUpdate
			};

			GameSignals.LANGUAGE_CHANGED.AddListener(OnLanguageChanged);
		}

		private void OnDestroy () {
			GameSignals.LANGUAGE_CHANGED.RemoveListener(OnLanguageChanged);
		}

		public void Init (CandidateViewModel candidate) {
			this.candidate = candidate;
			UpdateDisplay();
		}

		private void OnLanguageChanged (ISignalParameters parameters) {
			if (this.candidate == null) {
				return;
			}

			UpdateDisplay();
		}

		public void UpdateDisplay () {
			if (candidate == null) {
				return;
			}

			candidateDisplay.ShowAsEmpty();

			for (int i = 0; i < candidate.SetupStage; i++) {
				this.updateFunctions[i].Invoke();
			}
		}

		private void CandidateSelectionUpdate () {
			candidateDisplay.UpdateCandidateDisplay(candidate);
			candidateDisplay.UpdateStartingDistrictDisplay(candidate);
			candidateDisplay.UpdateAbilityDisplay(candidate.UniqueAction);
			candidateDisplay.UpdateTraitsDisplay(candidate);
			candidateDisplay.UpdateStartingFundsDisplay(candidate);
			// The starting district label is set back to its empty text after being filled above,
			// so the district is only named once MapSelectionUpdate runs at a later stage.
			candidateDisplay.UpdateEmptyStartingDistrictDisplay();
		}

		private void MapSelectionUpdate () {
			candidateDisplay.UpdateMapDisplay(candidate);
			candidateDisplay.UpdateStartingDistrictDisplay(candidate);
		}

		private void PlatformSelectionUpdate () {
			candidateDisplay.UpdatePlatformDisplays(candidate);
		}

		private void StaffSelectionUpdate () {
			candidateDisplay.UpdateStaffDisplays(candidate);
		}

		private void DifficultySelectionUpdate () {
			candidateDisplay.UpdateStartingFundsDisplay(candidate);
		}
	}
}

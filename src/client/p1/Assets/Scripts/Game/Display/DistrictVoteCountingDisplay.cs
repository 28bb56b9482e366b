/*
 * Positions and toggles a vote-counting panel for a district, forwarding reputation and undecided
 * figures to its child displays and reporting whether the reputation animation is still running.
 */
using UnityEngine;
using Common;

namespace Game {
	internal class DistrictVoteCountingDisplay : MonoBehaviour {
		[SerializeField]
		private GameObject rootView;

		[SerializeField]
		private ThreeBarReputationDisplay reputationDisplay;
		
		[SerializeField]
		private UndecidedFactorsDisplay undecidedDisplay;
		
		private Transform cachedTransform;

		void Awake() {
			Assertion.AssertNotNull(rootView);
			Assertion.AssertNotNull(reputationDisplay);
			Assertion.AssertNotNull(undecidedDisplay);

			// Cached so Show can move this object without going through the transform property
			// each time.
			cachedTransform = transform;
		}

		public void Hide() {
			rootView.Deactivate();
		}

		/// <summary>
		/// Moves this component's transform while activating rootView, which is a separately
		/// assigned object.
		/// </summary>
		public void Show(Vector3 position) {
			cachedTransform.position = position;
			rootView.Activate();
		}
		
		public void UpdateDisplay(DistrictViewModel district) {
			reputationDisplay.UpdateDisplay(district);

			// The undecided factors are always shown from Candidate1's perspective, reached
			// through the district's owning managers.
			CandidateViewModel candidate1 = district.ParentDistrictsManager.ParentModelCenter.CandidatesManager.Candidate1;
			undecidedDisplay.UpdateDisplay(district, candidate1);
		}

		/// <summary>
		/// Three-value form passes votes against a voter total; the four-value form below also
		/// passes an undecided count against the population.
		/// </summary>
		public void AnimateVotes(int candidate1Votes, int candidate2Votes, int totalVoters) {
			reputationDisplay.UpdateDisplayByRate(candidate1Votes, candidate2Votes, totalVoters);
		}
		
		public void AnimateVotes(int reputation1, int reputation2, int undecided, int population) {
			reputationDisplay.UpdateDisplayByRate(reputation1, reputation2, undecided, population);
		}

		public bool IsAnimating {
			get {
				return reputationDisplay.IsUpdating();
			}
		}
	}
}

/*
 * Tests whether the current candidate's total reputation over all current-map districts exceeds
 * the opponent's total by more than compareValue.
 */
using Common;

namespace Game {
	[Group("Candidate")]
	class CurrentCandidateLeadGreaterThan : EventCondition {

		public CurrentCandidateLeadGreaterThan() {
		}

		public NamedInt compareValue { get; set; }

		public override bool IsMet(DistrictViewModel district) {
			// Only the district's manager is used, so the lead covers every district, not just the
			// one passed in.
			int lead = ResolveCurrentCandidateLead (district.ParentDistrictsManager);
			return lead > compareValue.Value;
		}

		private int ResolveCurrentCandidateLead (DistrictsManagerViewModel districtsManager) {
			CandidateViewModel opponent = CurrentCandidate.Opponent;
			int currentRep = 0;
			int opponentRep = 0;
			for (int i = 0; i < districtsManager.CurrentMapDistricts.Count; i++) {
				DistrictViewModel district = districtsManager.CurrentMapDistricts [i];
				ReputationViewModel currentCandidateRepVm = district.FindReputation (CurrentCandidate.Identifier);
				currentRep += currentCandidateRepVm.Value;
				ReputationViewModel opponentRepVm = district.FindReputation (opponent.Identifier);
				opponentRep += opponentRepVm.Value;
			}
			// With 10 and 5 against 4 and 6 the lead is 5; compareValue 5 is not met, and
			// compareValue 4 is met.
			return currentRep - opponentRep;
		}
	}

}

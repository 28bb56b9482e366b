/*
 * Commits numberOfScandals scandals in a district for the candidate named by candidateId, which
 * may be the current candidate or the opponent. The change signal goes out only when the current
 * candidate is human-controlled, whichever candidate receives the scandals.
 */
using Common;
using Common.Query;
using Common.Signal;

namespace Game {
	
	[Group("District")]
	class CommitXScandalsByCandidateId : EventAction {
		[TextHint("The district where the scandal would be committed. Note that a districtID is used here. Not the name.")]
		public NamedString districtId { get; set; }
		public NamedString candidateId { get; set; }
		public NamedInt numberOfScandals { get; set; }
		
		public CommitXScandalsByCandidateId() {
		}

		public override bool CanExecute(out string reason) {
			reason = null;
			return true;
		}

		private string GetNotificationText() {
			return "+" + numberOfScandals.Value.ToString () + " Scandals";
		}

		public override void Execute() {
			Assertion.AssertNotEmpty (districtId.Value, "districtId");
			Assertion.AssertNotEmpty (candidateId.Value);
			DistrictViewModel district = CoreUtils.GetDistrictViewModel (districtId.Value);
			// The scandal is found by candidateId, not by CurrentCandidate; the current candidate
			// only decides below whether a signal is sent.
			ScandalViewModel scandal = district.FindScandal (candidateId.Value);
			// Read before the loop so the signal carries the count from before all the commits.
			int previousValue = scandal.DisplayCount;
			for (int i = 0; i < numberOfScandals.Value; i++) {
				scandal.Commit ();
			}
			if (!CurrentCandidate.IsAiControlled()) {
				Common.Signal.Signal signal = GameSignals.EVENT_SCANDAL_CHANGED;
				signal.ClearParameters ();
				signal.AddParameter ("ScandalViewModel", scandal);
				signal.AddParameter ("PreviousValue", previousValue);
				signal.AddParameter ("CurrentValue", scandal.DisplayCount);
				signal.Dispatch ();
			}
		}
		
		public override string GenerateEffectLabel() {
			CandidateViewModel candidate = CoreUtils.GetCandidateViewModel (candidateId.Value);
			int managerIndex = candidate.ManagerIndex;
			// The label depends on the target. For an opponent with ManagerIndex 1 and 2 scandals,
			// the name is "AddScandalToOpponent", the class is "candidate2_scandal" and the text
			// ends in "+2".
			string reason = candidate.IsCurrentCandidate () ? "AddScandalToYou" : "AddScandalToOpponent";
			string icon = string.Format ("candidate{0}_scandal", candidate.ManagerIndex + 1);
			return string.Format ("<a name =\"{0}\"><quad class=\"{1}\"></a>+{2}", reason, icon, numberOfScandals.Value);
		}
	}
	
}

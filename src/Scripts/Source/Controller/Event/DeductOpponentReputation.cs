/*
 * Lowers the opponent's reputation in one district by a set amount, then broadcasts the district's
 * reputation values after the change. The district comes from CoreUtils, and districtController
 * must be injected before Execute runs.
 */
using Common;
using Common.Query;
using Common.Signal;

namespace Game {

	[Group("District")]
	class DeductOpponentReputation : EventAction {
		[TextHint("The district where reputation would be lost. Note that a districtID is used here. Not the name.")]
		public NamedString districtId { get; set; }
		[TextHint("The amount of reputation to lose. Value should be positive.")]
		[GreaterThanZero]
		public NamedInt amount { get; set; }

		public DistrictController districtController { get; set; }

		public DeductOpponentReputation() {
		}

		public override bool CanExecute(out string reason) {
			// Execution is never refused; a reason string is set even though the result is true.
			reason = "Can always execute";
			return true;
		}

		public override void Execute() {
			Assertion.AssertNotEmpty (districtId.Value, "districtId");
			DistrictViewModel district = CoreUtils.GetDistrictViewModel (districtId.Value);
			Assertion.AssertNotNull (districtController);
			// The target is the opponent's identifier, not the current candidate's.
			districtController.DecreaseReputation (district, CurrentCandidate.Opponent.Identifier, amount.Value, false);
			Common.Signal.Signal signal = GameSignals.EVENT_REPUTATION_CHANGED;
			signal.AddParameter ("District", district);
			// Slots 0 and 1 of ReputationCollection are read as the first and second candidate's
			// values, so the district needs at least two entries.
			signal.AddParameter ("Candidate1Votes", district.ReputationCollection [0].Value);
			signal.AddParameter ("Candidate2Votes", district.ReputationCollection [1].Value);
			signal.Dispatch ();
		}
		
		public override string GenerateEffectLabel() {
			// The icon follows which side the current candidate plays: "opponent_reputation" when
			// it is the first candidate, "reputation_global" otherwise.
			string icon = CurrentCandidate.IsFirstCandidate() ? "opponent_reputation" : "reputation_global";
			return string.Format ("<a name=\"OpponentReputation\"><quad class=\"{0}\"></a>-" + TextUtils.AsCommaSeparated(this.amount.Value), icon);
		}
	}

}

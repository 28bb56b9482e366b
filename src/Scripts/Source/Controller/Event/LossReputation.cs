/*
 * Lowers the current candidate's reputation in one district, then broadcasts the district's
 * reputation values. The district is fetched through the "GetDistrictIslandView" query rather than
 * CoreUtils, and districtController must be injected before Execute.
 */
using Common;
using Common.Query;
using Common.Signal;

namespace Game {

	[Group("District")]
	class LossReputation : EventAction {
		[TextHint("The district where reputation would be lost. Note that a districtID is used here. Not the name.")]
		public NamedString districtId { get; set; }
		[TextHint("The amount of reputation to lose. Value should be positive.")]
		[GreaterThanZero]
		public NamedInt amount { get; set; }

		public DistrictController districtController { get; set; }

		public LossReputation() {
		}

		public override bool CanExecute(out string reason) {
			reason = null;
			return true;
		}

		public override void Execute() {
			Assertion.AssertNotEmpty (districtId.Value, "districtId");
			// The query takes the district ID under the "DistrictId" parameter and returns a view
			// whose District is the model to change.
			IQueryRequest request = QuerySystem.Start ("GetDistrictIslandView");
			request.AddParameter ("DistrictId", districtId.Value);
			DistrictIslandView islandView = QuerySystem.Complete<DistrictIslandView> (request);

			DistrictViewModel district = islandView.District;
			Assertion.AssertNotNull (districtController);
			districtController.DecreaseReputation (district, CurrentCandidate.Identifier, amount.Value, false);
			Common.Signal.Signal signal = GameSignals.EVENT_REPUTATION_CHANGED;
			signal.AddParameter ("District", district);
			// These are read after DecreaseReputation, so both values reflect the loss; indexes 0
			// and 1 are taken as the two candidates.
			signal.AddParameter ("Candidate1Votes", district.ReputationCollection [0].Value);
			signal.AddParameter ("Candidate2Votes", district.ReputationCollection [1].Value);
			signal.Dispatch ();
		}

		public override string GenerateEffectLabel() {
			return "<a name=\"Reputation\"><quad class=\"reputation\"></a>-" + TextUtils.AsCommaSeparated(this.amount.Value);
		}
	}

}

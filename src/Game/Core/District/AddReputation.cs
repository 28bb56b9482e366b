/*
 * Event action that raises the current candidate's reputation in one district, found by its id,
 * and then broadcasts the district's first and second reputation values as the two candidates'
 * votes. districtController must be assigned before Execute runs.
 */
using UnityEngine;
using Common;
using Common.Query;
using Common.Signal;

namespace Game
{
	[Group("District")]
	class AddReputation : EventAction
	{
		public AddReputation()
		{
			
		}
		
		[TextHint("The district where reputation is added. Note that the districtID is used here, not the name.")]
		public NamedString districtId { get; set; }
		[TextHint("The amount of reputation added. A positive number should be specified.")]
		[GreaterThanZero]
		public NamedInt amount { get; set; }

		public DistrictController districtController { get; set; }
		
		
		public override bool CanExecute(out string reason)
		{
			reason = null;
			return true;
		}
		
		
		public override void Execute()
		{
			Assertion.Assert(amount.Value >= 0);
			Assertion.AssertNotEmpty(districtId.Value, "districtId");
			
			// The district model is reached through its island view, which is looked up by id.
			IQueryRequest request = QuerySystem.Start("GetDistrictIslandView");
			request.AddParameter("DistrictId", districtId.Value);
			DistrictIslandView view = QuerySystem.Complete<DistrictIslandView>(request);
			DistrictViewModel district = view.District;

			Assertion.AssertNotNull(districtController);
			districtController.IncreaseReputation(district, CurrentCandidate.Identifier, amount.Value, false);

			// The values are read after IncreaseReputation, so listeners get the updated counts.
			Signal signal = GameSignals.EVENT_REPUTATION_CHANGED;
			signal.AddParameter("District", district);
			signal.AddParameter("Candidate1Votes", district.ReputationCollection[0].Value);
			signal.AddParameter("Candidate2Votes", district.ReputationCollection[1].Value);
			signal.Dispatch();
		}


		public override string GenerateEffectLabel()
		{
			return "<a name=\"Reputation\"><quad class=\"reputation\"></a>" + TextUtils.AsSignedText(amount.Value);
		}
	}
}

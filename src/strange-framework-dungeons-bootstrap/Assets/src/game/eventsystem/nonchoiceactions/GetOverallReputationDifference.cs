/*
 * Event action that totals the current candidate's and the opponent's reputation over every
 * district of the current map and stores the absolute difference in the event's integer variable
 * named by result.OtherHolderName.
 */
using Common;
using UnityEngine;

namespace Game
{
	[Group("District")]
	internal class GetOverallReputationDifference : EventNonChoiceAction
	{
		[EditorHint("Selection")]
		public NamedInt result { get; set; }
		
		
		public override void Execute(EventsSystemViewModel eventsSystem, EventData eventData)
		{
			DistrictsManagerViewModel districtsManager = eventsSystem.ModelCenter.DistrictsManager;
			CandidateViewModel candidate = eventsSystem.CurrentCandidate;
			CandidateViewModel opponent = candidate.Opponent;
			
			int candidateSum = 0;
			int opponentSum = 0;
			
			for (int i = 0; i < districtsManager.CurrentMapDistricts.Count; i++)
			{
				DistrictViewModel district = districtsManager.CurrentMapDistricts[i];
				
				// Sum candidate total reputation in current map...
				ReputationViewModel reputation = district.FindReputation(candidate.Identifier);
				candidateSum += reputation.Value;
				
				// ...opponent, too...
				ReputationViewModel opponentReputation = district.FindReputation(opponent.Identifier);
				opponentSum += opponentReputation.Value;
			}
			
			NamedInt variable = eventData.Variables.Integers.Get(result.OtherHolderName);
			Assertion.AssertNotNull(variable, "Variable not found in EventData: " + result.OtherHolderName);
			// The sign is dropped: totals 10 and 25 store 15, as do 25 and 10, so the value does
			// not show who leads.
			variable.Value = Mathf.Abs(candidateSum - opponentSum);
		}
	}
}

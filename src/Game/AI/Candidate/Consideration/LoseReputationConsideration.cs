/*
 * Scores choices that cost the candidate reputation in a district, penalising harder when the loss
 * would drop the candidate below half the population in a district that is their bailiwick.
 */
using UnityEngine;
using System;
using UtilityBrain;

namespace Game {
	internal sealed class LoseReputationConsideration : EventChoiceConsideration {
		private static readonly Type ACTION_TYPE = typeof(LossReputation);
		public LoseReputationConsideration() {
		}

		public override void ComputeUtilities(Option option) {
			base.ComputeUtilities(option);
			CandidateViewModel candidate = option.GetParameter("Candidate") as CandidateViewModel;
			EventData eventData = option.GetParameter("EventData") as EventData;
			EventChoiceViewModel eventChoice = option.GetParameter("EventChoiceViewModel") as EventChoiceViewModel;
			EventChoiceData choiceData = eventData.GetChoice(eventChoice.ChoiceId);
			EventActionData actionData = choiceData.GetAction(ACTION_TYPE.FullName);
			if (actionData == null) {
				return;
			}
			string districtId = ResolveString(eventData, actionData, "districtId");
			DistrictViewModel district = CoreUtils.GetDistrictViewModel(districtId);
			ReputationViewModel reputation = district.FindReputation(candidate.Identifier);
			int amount = ResolveInt(eventData, actionData, "amount");
			if (district.IsBailiwick(candidate.Identifier)
					&& reputation.Value - amount < district.Population >> 1) { //More than half of the votes in the district
				// Example: a 200 loss gives 1/200 = 0.005.
				Multiplier = 1.0f / amount; //AI has to think clearly the loss of reputation is worth it in his/her turf
				return;
			}
			// Outside that case the loss is measured in thousands: 200 gives 1/0.2 = 5, and 2000
			// gives 0.5.
			Multiplier = 1.0f / (amount / 1000.0f);
		}
	}
}

/*
 * Scores choices that add reputation for the candidate in a district, weighting by the gain as a
 * share of the district population, clamped to the population.
 */
using UnityEngine;
using System;
using UtilityBrain;

namespace Game {
	internal sealed class AddReputationConsideration : EventChoiceConsideration {
		private static readonly Type ACTION_TYPE = typeof(AddReputation);
		public AddReputationConsideration() {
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
			// Reputation cannot exceed population: population 1000, reputation 900 and amount 300
			// clamp the amount to 100, giving a multiplier of 100 / 1000 = 0.1.
			if (reputation.Value + amount > district.Population) {
				amount = district.Population - reputation.Value;
			}
			if (amount == 0) { //We don't want try to gain more, it's already maxed out
				Bonus = 0;
				// Example: with population 1000 the multiplier is 0.001.
				Multiplier = 1.0f / district.Population; //Set the lowest multiplier
				return;
			}
			Bonus++;
			Multiplier = (float)amount / district.Population;
		}
	}
}

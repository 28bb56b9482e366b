/*
 * Scores event choices that contain an AddFunds action, raising the bonus and scaling the
 * multiplier by the gain relative to the candidate's current money; choices without that action
 * keep what the base call set.
 */
using UnityEngine;
using System;
using UtilityBrain;

namespace Game {
	internal sealed class AddFundsConsideration : EventChoiceConsideration {
		private static readonly Type ADD_FUNDS_TYPE = typeof(AddFunds);
		public AddFundsConsideration() {
		}

		public override void ComputeUtilities(Option option) {
			base.ComputeUtilities(option);
			CandidateViewModel candidate = option.GetParameter("Candidate") as CandidateViewModel;
			EventData eventData = option.GetParameter("EventData") as EventData;
			EventChoiceViewModel eventChoice = option.GetParameter("EventChoiceViewModel") as EventChoiceViewModel;
			EventChoiceData choiceData = eventData.GetChoice(eventChoice.ChoiceId);
			EventActionData actionData = choiceData.GetAction(ADD_FUNDS_TYPE.FullName);
			if (actionData == null) {
				return;
			}
			int amount = ResolveInt(eventData, actionData, "amount");

			Bonus++;
			// Example: amount 5000 with money 20000 gives 1 + 0.25 = 1.25, so a gain matters more
			// to a poorer candidate.
			Multiplier = 1.0f + (float)amount / candidate.Money;
		}
	}
}

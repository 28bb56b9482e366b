/*
 * Strongly disfavours any choice that disables a random staff member by giving it a near-zero
 * multiplier and no bonus.
 */
using UnityEngine;
using System;
using UtilityBrain;

namespace Game {
	internal sealed class DisableRandomStaffConsideration : EventChoiceConsideration {
		private static readonly Type ACTION_TYPE = typeof(DisableRandomStaff);
		public DisableRandomStaffConsideration() {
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
			// Applied regardless of whose staff could be hit.
			Multiplier = 0.0001f;
			Bonus = 0;
		}
	}
}

/*
 * Scores choices that deduct the candidate's money, ranking them down when the loss leaves too
 * little for the next day's salaries and shrinking them when the remaining money is small.
 */
using UnityEngine;
using System;
using UtilityBrain;

namespace Game {
	internal sealed class DeductFundsConsideration : EventChoiceConsideration {
		private static readonly Type ACTION_TYPE = typeof(DeductFunds);
		public DeductFundsConsideration() {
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
			int deducted = ResolveInt(eventData, actionData, "deductValue");
			int dailySalary = candidate.TotalStaffDailySalary;
			int afterDeduction = candidate.Money - deducted;
			Bonus = 0; //Don't restrict
			// Example: money 50000, deduction 25000 and salaries 30000 leave 25000 < 30000, so the
			// choice gets a tiny multiplier and rank -1.
			if (afterDeduction < dailySalary) { //Broke in the next turn, let's not deduct funds
				Multiplier = 0.000002f;
				Rank = -1;
				return;
			}
			const int SMALL_BRACKET = 20000;
			// Example: money 40000 minus 25000 leaves 15000 < 20000, so the multiplier is 1/25000
			// = 0.00004; above the bracket the base multiplier stands.
			if (afterDeduction < SMALL_BRACKET) {
				Multiplier = 1.0f / deducted;
			}

		}
	}
}

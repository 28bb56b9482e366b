/*
 * Scores choices that change the candidate's command points: gains raise the bonus and multiplier,
 * losses shrink the multiplier by the amount that can actually be taken.
 */
using UnityEngine;
using System;
using UtilityBrain;

namespace Game {
	internal sealed class UpdateCommandPointsConsideration : EventChoiceConsideration {
		private static readonly Type ACTION_TYPE = typeof(UpdateCommandPoints);
		public UpdateCommandPointsConsideration() {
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

			int amount = ResolveInt(eventData, actionData, "amount");
			//Positive incentive
			if (amount > 0) {
				SetPositiveUtility(amount);
				return;
			}
			int amountApplied = amount;
			// Points cannot go below zero: 3 points and amount -5 apply -3, giving 1/(3+2) = 0.2;
			// an amount of 0 takes this path and gives 0.5.
			if (candidate.CommandPoints + amount < 0) {
				amountApplied = -(candidate.CommandPoints);
			}
			SetNegativeUtility(amountApplied);
		}

		private void SetPositiveUtility(int amount) {
			Bonus = 1;
			Multiplier = 1 + Mathf.Abs(amount) / 10f;  //Get more option with higher amount
		}

		private void SetNegativeUtility(int amount) {
			Bonus = 0;
			Multiplier = 1f / (Mathf.Abs(amount) + 2);  //Favor functional options  
		}
	}
}

using UnityEngine;
using System;
using UtilityBrain;

namespace Game {
	internal sealed class UpdateConcernConsideration : EventChoiceConsideration {
		private static readonly Type ACTION_TYPE = typeof(UpdateConcern);
		public UpdateConcernConsideration() {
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

			string concernName = ResolveString(eventData, actionData, "concernName");
			string districtId = ResolveString(eventData, actionData, "districtId");
			DistrictViewModel district = CoreUtils.GetDistrictViewModel(districtId);
			ConcernViewModel concern = district.FindConcern(concernName);

			//Determine if the option will help or upset the candidate or the opponent
			int issueValue = candidate.GetIssueValue(concernName);
			int opponentIssueValue = candidate.Opponent.GetIssueValue(concernName);

			//Positive incentive
			if (amount > 0) {
				// Raising a concern this candidate favours scores positive. Raising one only the
				// opponent favours scores negative.
				if (issueValue > 0) { //Candidate favors the concern
					SetPositiveUtility(amount, concern);
				} else if (opponentIssueValue > 0) { //Candidate does not favor the concern and the opponent does 
					SetNegativeUtility(amount, concern);
				}
			} else if (amount < 0) { //Negative incentive
				// Lowering a concern this candidate favours scores negative. Lowering one only the
				// opponent favours scores positive.
				if (issueValue > 0) { //Candidate favors the concern
					SetNegativeUtility(amount, concern);
				} else if (opponentIssueValue > 0) { //Candidate does not favor the concern and the opponent does 
					SetPositiveUtility(amount, concern);
				}
			}
		}

		private void SetPositiveUtility(int amount, ConcernViewModel concern) {
			int amountApplied = ClampAmount(amount, concern);
			if (amountApplied == 0) { //If the amount applied is zero, avoid the option completely
				return;
			}
			Bonus = 1;
			// Scored on the absolute size, so a lowering that helps also counts here: 10 gives
			// 1.1.
			Multiplier = 1 + Mathf.Abs(amountApplied) / 100f;  //Get more option with higher amount
		}

		private void SetNegativeUtility(int amount, ConcernViewModel concern) {
			int amountApplied = ClampAmount(amount, concern);
			if (amountApplied == 0) { //If the amount applied is zero, avoid the option completely
				return;
			}
			Bonus = 0;
			// An applied amount of -5 gives 1/7.
			Multiplier = 1f / (Mathf.Abs(amountApplied) + 2);  //Favor functional options  
		}

		/// <summary>
		/// Concern values stay within 0 to 100. Value 90 with +20 gives 10, and value 5 with -20
		/// gives -5.
		/// </summary>
		private static int ClampAmount(int amount, ConcernViewModel concern) {
			if (amount > 0 && (concern.Value + amount) > 100) {
				return 100 - concern.Value;
			}
			if (amount < 0 && (concern.Value + amount) < 0) {
				return 0 - concern.Value;
			}
			return amount;
		}
	}
}

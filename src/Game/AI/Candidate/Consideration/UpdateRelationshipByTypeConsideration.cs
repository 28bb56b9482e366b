/*
 * Scores choices that change the candidate's relationship with a district patron of a given type,
 * clamping the change to the 0 to 100 range and skipping changes that would apply nothing.
 */
using UnityEngine;
using System;
using UtilityBrain;

namespace Game {
	internal sealed class UpdateRelationshipByTypeConsideration : EventChoiceConsideration {
		private static readonly Type ACTION_TYPE = typeof(UpdateRelationshipByType);
		public UpdateRelationshipByTypeConsideration() {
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
			string type = ResolveString(eventData, actionData, "patronType");
			PatronType patronType = PatronViewModel.Convert(type);
			string districtId = ResolveString(eventData, actionData, "districtId");
			DistrictViewModel district = CoreUtils.GetDistrictViewModel(districtId);

			// The patron is found by type in the named district, and the candidate's relationship
			// with it is read.
			PatronViewModel patron = district.FindPatronByType(patronType);
			RelationshipViewModel relationship = patron.FindRelationship(candidate.Identifier);
			//Positive incentive
			if (amount > 0) {
				// Example: relationship 90 and amount 20 clamp to 10, giving bonus 1 and a
				// multiplier of 1.1.
				if (relationship.Value + amount > 100) {
					amount = 100 - relationship.Value;
				}
				if (amount == 0) { //If the amount applied is zero, avoid the option completely
					return;
				}
				SetPositiveUtility(amount);
				return;
			}
			// Example: relationship 30 and amount -40 clamp to -30, giving a multiplier of 1/30.
			if (amount < 0) {
				if (relationship.Value + amount < 0) {
					amount = 0 - relationship.Value;
				}
				if (amount == 0) { //If the amount applied is zero, avoid the option completely
					return;
				}
				// At 25 or below, a loss leaves the base utilities unchanged; an amount of 0
				// matches neither branch.
				if (relationship.Value > 25) {//Try not to degrade the relationship
					SetNegativeUtility(amount);
				}
			}
		}

		private void SetPositiveUtility(int amount) {
			Bonus = 1;
			Multiplier = 1 + Mathf.Abs(amount) / 100f;  //Get more option with higher amount
		}

		private void SetNegativeUtility(int amount) {
			Bonus = 0;
			// Larger losses shrink the multiplier further, e.g. -10 gives 0.1.
			Multiplier = 1f / Mathf.Abs(amount);
		}
	}
}

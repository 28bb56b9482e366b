using UnityEngine;
using System;
using UtilityBrain;

namespace Game {
	/// <summary>
	/// Scores choices that disable a staff member by id: near-zero weight when the staff is the
	/// candidate's own, a bonus increase when it belongs to the opponent.
	/// </summary>
	internal sealed class DisableStaffByIdConsideration : EventChoiceConsideration {
		private static readonly Type ACTION_TYPE = typeof(DisableStaffById);
		public DisableStaffByIdConsideration() {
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
			string staffId = ResolveString(eventData, actionData, "staffId");
			// The candidate's own staff is searched first, then the opponent's; the staff must
			// exist in one of them.
			StaffViewModel staff = candidate.FindStaffWithId(staffId);
			if (staff == null) {
				staff = candidate.Opponent.FindStaffWithId(staffId);
			}
			Assertion.AssertNotNull(staff);
			// Staff of any other candidate leave the utilities as the base call set them.
			if (staff.ParentCandidate == candidate) {
				Multiplier = 0.0001f;
				Bonus = 0;
			} else if (staff.ParentCandidate == candidate.Opponent) {
				Bonus++;
			}
		}
	}
}

/*
 * Scores choices that commit one scandal against the candidate in a district, using the shared
 * scandal penalty from ScandalConsideration.
 */
using UnityEngine;
using System;
using UtilityBrain;

namespace Game {
	internal sealed class CommitScandalConsideration : ScandalConsideration {
		private static readonly Type COMMIT_SCANDAL_TYPE = typeof(CommitScandal);

		public CommitScandalConsideration(int scandalThreshold) : base(scandalThreshold) {
		}

		public override void ComputeUtilities(Option option) {
			base.ComputeUtilities(option);
			CandidateViewModel candidate = option.GetParameter("Candidate") as CandidateViewModel;
			EventData eventData = option.GetParameter("EventData") as EventData;
			EventChoiceViewModel eventChoice = option.GetParameter("EventChoiceViewModel") as EventChoiceViewModel;

			EventChoiceData choiceData = eventData.GetChoice(eventChoice.ChoiceId);
			EventActionData actionData = choiceData.GetAction(COMMIT_SCANDAL_TYPE.FullName);

			if (actionData == null) { return; }

			//Resolve the target
			string districtId = ResolveString(eventData, actionData, "districtId");
			DistrictViewModel district = CoreUtils.GetDistrictViewModel(districtId);

			ScandalViewModel scandal = district.FindScandal(candidate.Identifier);
			// Adds exactly one scandal: with 2 displayed, the multiplier is 1/4 and the total of 3
			// does not exceed the threshold of 3, so no negative rank.
			ComputeUtilities(scandal.DisplayCount, 1);
		}
	}
}

/*
 * Scores choices that commit several scandals against a named candidate in a district: penalised
 * through ScandalConsideration when the target is this candidate, rewarded with a bonus when it is
 * anyone else.
 */
using UnityEngine;
using System;
using UtilityBrain;

namespace Game {
	internal sealed class CommitXScandalsByCandidateConsideration : ScandalConsideration {
		private static readonly Type ACTION_TYPE = typeof(CommitXScandalsByCandidateId);
		public CommitXScandalsByCandidateConsideration(int scandalThreshold) : base(scandalThreshold){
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

			// The scandal counted is this candidate's, even when the action targets another
			// candidate.
			ScandalViewModel scandal = district.FindScandal(candidate.Identifier);
			int numberOfScandals = ResolveInt(eventData, actionData, "numberOfScandals");
			string candidateId = ResolveString(eventData, actionData, "candidateId");
			// Only when the named candidate is this one does the scandal penalty apply.
			if (candidate.Identifier.Equals(candidateId)) {
				ComputeUtilities(scandal.DisplayCount, numberOfScandals);
				return;
			}
			// Scandals aimed at another candidate become a bonus equal to their number, e.g. 2
			// scandals give a bonus of 2.
			Bonus = numberOfScandals;
		}
	}
}

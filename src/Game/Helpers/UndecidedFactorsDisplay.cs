/*
 * Shows, for one district, which candidate leads on five factors: reputation, average patron
 * relationship, platform points, scandal count and action count. Each factor always compares
 * candidate 1 with candidate 2, reached through Opponent or the manager; the candidate passed in
 * only leads to that manager. On a tie the circle's no-argument UpdateDisplay is called. Otherwise
 * it receives true when candidate 1 leads. Platform points add up, over a candidate's first two
 * issues, the district's concern value times the issue value.
 */
using Common;
using UnityEngine;

namespace Game
{
	public class UndecidedFactorsDisplay : MonoBehaviour
	{
		[SerializeField]
		private GameObject rootView;

		[SerializeField]
		private UndecidedCircleDisplay reputationDisplay;

		[SerializeField]
		private UndecidedCircleDisplay patronDisplay;

		[SerializeField]
		private UndecidedCircleDisplay rallyDisplay;

		[SerializeField]
		private UndecidedCircleDisplay scandalDisplay;

		[SerializeField]
		private UndecidedCircleDisplay mostActionsDisplay;

		public void Awake()
		{
			Assertion.AssertNotNull(rootView);
			Assertion.AssertNotNull(reputationDisplay);
			Assertion.AssertNotNull(patronDisplay);
			Assertion.AssertNotNull(rallyDisplay);
			Assertion.AssertNotNull(scandalDisplay);
			Assertion.AssertNotNull(mostActionsDisplay);
		}

		public void UpdateDisplay(DistrictViewModel district)
		{
			// CurrentCandidate serves only to reach the candidates manager; the comparisons come
			// out the same for either candidate.
			CandidateViewModel candidate = district.ParentDistrictsManager.ParentModelCenter.CandidatesManager.CurrentCandidate;
			UpdateDisplay(district, candidate);
		}

		public void UpdateDisplay(DistrictViewModel district, CandidateViewModel candidate)
		{
			CandidatesManagerViewModel manager = candidate.ParentCandidatesManager;
			CandidateViewModel candidate1 = manager.Candidate1;
			
			// drexel - coluna
			ReputationViewModel tied = district.FindReputation(manager.Candidate1.Identifier);
			ReputationViewModel undecided = district.FindReputation(manager.Candidate2.Identifier);

			if (tied.Value == undecided.Value)
			{
				reputationDisplay.UpdateDisplay();
			}
			else
			{
				reputationDisplay.UpdateDisplay((tied.Value > undecided.Value));
			}
			
			// drexel - coluna
			if (district.GetAveragePatronRelationship(candidate1.Identifier) == district.GetAveragePatronRelationship(candidate1.Opponent.Identifier))
			{
				patronDisplay.UpdateDisplay();
			}
			else
			{
				patronDisplay.UpdateDisplay(
					district.GetAveragePatronRelationship(candidate1.Identifier) >
					district.GetAveragePatronRelationship(candidate1.Opponent.Identifier)
				);
			}
			
			// drexel - coluna
			if (GetPlatformPoints(district, candidate1) == GetPlatformPoints(district, candidate1.Opponent))
			{
				rallyDisplay.UpdateDisplay();
			}
			else
			{
				rallyDisplay.UpdateDisplay(
					GetPlatformPoints(district, candidate1) >
					GetPlatformPoints(district, candidate1.Opponent)
				);
			}
			
			// coluna - drexel
			if (district.FindScandal(candidate1.Identifier).DisplayCount == district.FindScandal(candidate1.Opponent.Identifier).DisplayCount)
			{
				scandalDisplay.UpdateDisplay();
			}
			else
			{
				scandalDisplay.UpdateDisplay(
					district.FindScandal(candidate1.Identifier).DisplayCount <
					district.FindScandal(candidate1.Opponent.Identifier).DisplayCount
				);
			}
			
			// drexel - coluna
			if (district.FindActionCount(candidate1.Identifier).Value == district.FindActionCount(candidate1.Opponent.Identifier).Value)
			{
				mostActionsDisplay.UpdateDisplay();
			}
			else
			{
				mostActionsDisplay.UpdateDisplay(
					district.FindActionCount(candidate1.Identifier).Value >
					district.FindActionCount(candidate1.Opponent.Identifier).Value
				);
			}
		}

		private int GetPlatformPoints(DistrictViewModel district, CandidateViewModel candidate)
		{
			// Reads Issues[0] and Issues[1], so each candidate must have at least two issues.
			int points1 = GetIssueScore(district, candidate.Issues[0]);
			int points2 = GetIssueScore(district, candidate.Issues[1]);

			return points1 + points2;
		}

		private int GetIssueScore (DistrictViewModel district, IssueViewModel issue)
		{
			// An issue counts only if the district has a matching concern. Example: concern value
			// 3 and issue value 2 score 6; with no match it scores 0.
			if (district.HasConcern (issue.Name)) 
			{
				ConcernViewModel owner = district.FindConcern (issue.Name);
				return owner.Value * issue.Value;
			}

			return 0;
		}
	}
}

using UnityEngine;

namespace Game
{
	/// <summary>
	/// Counts the votes of one district on election day.
	/// Each candidate keeps his supporters (his reputation in the district), less those the district's
	/// Power Interruption actions keep at home. The undecided voters, less those the Distract Voters actions
	/// keep away, are split in five equal parts, one per factor the undecided overlay shows: reputation, patrons,
	/// platform, scandals (fewer wins) and actions done in the district. The candidate ahead on a factor wins its
	/// part; on a tie the part doesn't vote. Voters who vote for nobody are the remaining undecided voters.
	/// </summary>
	class DistrictVotingHandler
	{
		const int FACTOR_COUNT = 5;

		readonly DistrictViewModel district;
		int candidate1Votes;
		int candidate2Votes;
		int undecidedVoters;
		string undecidedReport;
		bool processedDuringElection;

		public DistrictVotingHandler(DistrictViewModel district)
		{
			this.district = district;
			CountVotes();
		}

		public DistrictViewModel District
		{
			get { return district; }
		}

		public int Candidate1Votes
		{
			get { return candidate1Votes; }
		}

		public int Candidate2Votes
		{
			get { return candidate2Votes; }
		}

		/// <summary>
		/// Voters of the district who vote for neither candidate.
		/// </summary>
		public int UndecidedVoters
		{
			get { return undecidedVoters; }
		}

		/// <summary>
		/// Tells how the undecided voters went.
		/// </summary>
		public string UndecidedReport
		{
			get { return undecidedReport; }
		}

		public bool ProcessedDuringElection
		{
			get { return processedDuringElection; }
		}

		public void MarkProcessedDuringElection()
		{
			processedDuringElection = true;
		}

		void CountVotes()
		{
			CandidatesManagerViewModel candidates = district.ParentDistrictsManager.ParentModelCenter.CandidatesManager;
			CandidateViewModel candidate1 = candidates.Candidate1;
			CandidateViewModel candidate2 = candidates.Candidate2;

			int supporters1 = district.FindReputation(candidate1.Identifier).Value;
			int supporters2 = district.FindReputation(candidate2.Identifier).Value;
			int undecided = Mathf.Max(0, district.UndecidedVoterCount);

			// election-day actions queued during the campaign
			int loss1 = 0;
			int loss2 = 0;
			int distracted = 0;
			for (int i = 0; i < district.ElectionDayActionCount; i++)
			{
				ElectionDayAction action = district.GetElectionDayActionAt(i);

				PowerInterruptionAction powerInterruption = action as PowerInterruptionAction;
				if (powerInterruption != null)
				{
					loss1 += powerInterruption.Candidate1Loss;
					loss2 += powerInterruption.Candidate2Loss;
				}

				DistractVotersAction distractVoters = action as DistractVotersAction;
				if (distractVoters != null)
				{
					distracted += distractVoters.DistractedVoters;
				}
			}

			supporters1 = Mathf.Max(0, supporters1 - loss1);
			supporters2 = Mathf.Max(0, supporters2 - loss2);
			int undecidedGoingToVote = Mathf.Max(0, undecided - distracted);

			// the undecided voters who vote go by the five factors
			int part = undecidedGoingToVote / FACTOR_COUNT;
			int won1 = 0;
			int won2 = 0;
			int[] leads = ResolveFactorLeads(candidate1, candidate2);
			for (int i = 0; i < leads.Length; i++)
			{
				if (leads[i] > 0)
				{
					won1 += part;
				}
				else if (leads[i] < 0)
				{
					won2 += part;
				}
			}

			candidate1Votes = supporters1 + won1;
			candidate2Votes = supporters2 + won2;
			undecidedVoters = district.Population - (candidate1Votes + candidate2Votes);

			undecidedReport = string.Format("{0}: {1} +{2}, {3} +{4}",
				LocalizationCenter.GetTranslation("Undecided"), candidate1.Name, won1, candidate2.Name, won2);
		}

		/// <summary>
		/// Per factor: 1 if candidate 1 is ahead, -1 if candidate 2 is, 0 on a tie.
		/// </summary>
		int[] ResolveFactorLeads(CandidateViewModel candidate1, CandidateViewModel candidate2)
		{
			int[] leads = new int[FACTOR_COUNT];

			leads[0] = district.FindReputation(candidate1.Identifier).Value.CompareTo(district.FindReputation(candidate2.Identifier).Value);
			leads[1] = district.GetAveragePatronRelationship(candidate1.Identifier).CompareTo(district.GetAveragePatronRelationship(candidate2.Identifier));
			leads[2] = GetPlatformPoints(candidate1).CompareTo(GetPlatformPoints(candidate2));
			// fewer scandals is better
			leads[3] = district.FindScandal(candidate2.Identifier).DisplayCount.CompareTo(district.FindScandal(candidate1.Identifier).DisplayCount);
			leads[4] = district.FindActionCount(candidate1.Identifier).Value.CompareTo(district.FindActionCount(candidate2.Identifier).Value);

			return leads;
		}

		int GetPlatformPoints(CandidateViewModel candidate)
		{
			int points = 0;
			for (int i = 0; i < candidate.Issues.Count; i++)
			{
				IssueViewModel issue = candidate.Issues[i];
				if (district.HasConcern(issue.Name))
				{
					points += district.FindConcern(issue.Name).Value * issue.Value;
				}
			}
			return points;
		}
	}
}

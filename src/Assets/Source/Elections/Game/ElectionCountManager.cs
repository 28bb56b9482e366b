/*
 * Counts an election district by district for an animated reveal. ProcessVoterCount wraps each
 * district of the current map in a DistrictVotingHandler and sorts them by vote margin, largest
 * first. Callers then loop on HasMore and GetNextVotingHandler, which hands out each district
 * once, alternating between districts led by the first and the second candidate, and adds each
 * handed-out district's votes to running totals. The Resolve methods turn those totals into shares
 * of totalVoters, while ComputeTotalVoters overwrites them with sums over every district at once,
 * using population as the total.
 */
using UnityEngine;
using System.Collections.Generic;


namespace Game
{
	class ElectionCountManager
	{
		/// <summary>
		/// Which side GetNextVotingHandler looks for next: true picks a district where candidate 1
		/// leads, false one where candidate 2 leads.
		/// </summary>
		bool selectWherePlayerWins = false;
		int candidate1TotalVoters = 0;
		int candidate2TotalVoters = 0;
		int totalVoters = 0;
		/// <summary>
		/// Kept in margin order after ProcessVoterCount, so the index found by a forward scan is
		/// also the handout order.
		/// </summary>
		List<DistrictVotingHandler> votingHandlerList = new List<DistrictVotingHandler>();
		/// <summary>
		/// Stored by ProcessVoterCount so ResolvePercentage can tell which candidate object is the
		/// first.
		/// </summary>
		ModelCenterViewModel modelCenter;
		
		public ElectionCountManager() 
		{

		}
		
		public void ProcessVoterCount(ModelCenterViewModel modelCenter)
		{
			this.modelCenter = modelCenter;
			// Clearing drops handlers from an earlier count, so each call starts again from the
			// current map's districts.
			votingHandlerList.Clear();
			
			//- First collect the data
			for(int i=0;i<modelCenter.DistrictsManager.CurrentMapDistricts.Count;i++) 
				{
				DistrictViewModel districtViewModel =modelCenter.DistrictsManager.CurrentMapDistricts[i] ;
				DistrictVotingHandler votingHandler = new DistrictVotingHandler(districtViewModel);
				votingHandlerList.Add(votingHandler);
				}


			
			//- Sort Districts by voter difference
			votingHandlerList.Sort(CompareDistrictVotingHandlersByVoterDifference);
			// The reveal always opens with a district led by candidate 1.
			selectWherePlayerWins = true;
		}
		
		/// <summary>
		/// True while any handler is still unprocessed; it must be true before each
		/// GetNextVotingHandler call, because SelectUnprocessedIndex asserts when none is left.
		/// </summary>
		public bool HasMore {
			get {
				for (int i=0; i < votingHandlerList.Count; i++)
				{
					if (votingHandlerList[i].ProcessedDuringElection == false)
					{
						return true;
					}
				}
				return false;
			}
		}
		
		/// <summary>
		/// Sorts by absolute vote margin, descending. Example: margins 10, 50 and 30 end up ordered
		/// 50, 30, 10, because negating CompareTo flips the order.
		/// </summary>
		static int CompareDistrictVotingHandlersByVoterDifference(DistrictVotingHandler x, DistrictVotingHandler y)
		{
			int vali = Mathf.Abs(x.Candidate1Votes-x.Candidate2Votes);
			int stamina = Mathf.Abs(y.Candidate1Votes-y.Candidate2Votes);

			return vali.CompareTo(stamina)*-1; //do a reverse sort.
		}
		
		/// <summary>
		/// Scans the sorted list for the first unprocessed district led by the side named by
		/// selectWherePlayerWins, and flips that flag only when one is found, so leads alternate
		/// while both sides have districts left. Example: sorted leaders A, A, B come out as A,
		/// then B, then A. Tied districts never match either side and come out through the
		/// fallback.
		/// </summary>
		public DistrictVotingHandler GetNextVotingHandler()
		{
			int selectedIndex = -1;
			// Start with districts where current candidate wins, then districts where the opponent wins.
			for(int i=0; i < votingHandlerList.Count; i++)
			{
				DistrictVotingHandler v = votingHandlerList[i];
				if (v.ProcessedDuringElection == true)
				{
					continue;
				}
				if (selectWherePlayerWins == true) 
				{
					if (v.Candidate1Votes > v.Candidate2Votes)
					{
						selectedIndex = i;
						break;
					}
				} 
				else
				{
					if (v.Candidate2Votes > v.Candidate1Votes)
					{
						selectedIndex = i;
						break;
					}
				}
			}
			
			//If we didn't find one, just start from 0 and return everything else.
			if (selectedIndex < 0 )
			{
				// this happens repeatedly until the list is exhausted
				selectedIndex = SelectUnprocessedIndex();
			}
			else
			{
				selectWherePlayerWins = !selectWherePlayerWins;
			}
			
			// The votes and undecided voters of each handed-out district accumulate here, and the
			// Resolve methods read these running sums.
			var nextVotingHandler = votingHandlerList[selectedIndex];
			candidate1TotalVoters += nextVotingHandler.Candidate1Votes;
			candidate2TotalVoters += nextVotingHandler.Candidate2Votes;
			totalVoters += (nextVotingHandler.Candidate1Votes + nextVotingHandler.Candidate2Votes + nextVotingHandler.UndecidedVoters);

			// Marking the handler keeps it out of later scans and lets HasMore end the caller's
			// loop.
			nextVotingHandler.MarkProcessedDuringElection();

			return nextVotingHandler;
		}
		
		int SelectUnprocessedIndex()
		{
			for(int i=0; i < votingHandlerList.Count; i++) 
			{
				if (votingHandlerList[i].ProcessedDuringElection == false)
				{
					return i;
				}
			}
			// Reached only when every handler has been processed.
			Assertion.Assert(false, "No unprocessed voting handler found.");
			return -1;
		}
		
		/// <summary>
		/// Difference of the two candidates' shares, positive when candidate 1 has more. Example:
		/// 600 and 300 out of 1000 voters give 0.6 - 0.3 = 0.3.
		/// </summary>
		public float ResolveWinningPercentage() 
		{
			float c1 = ((float)candidate1TotalVoters) / ((float)totalVoters);
			float c2 = ((float)candidate2TotalVoters) / ((float)totalVoters);
			return c1 - c2; 

		}
		
		public float ResolveCandidate1Percentage()
		{
			return ((float)candidate1TotalVoters) / ((float)totalVoters);
		}
		
		//Candidate1 get Voter 1 percentage, otherwise get voter 2 percentage
		public float ResolvePercentage(CandidateViewModel candidate)
		{
			Assertion.AssertNotNull(modelCenter);
			Assertion.Assert(totalVoters > 0);
			// Matched by reference against the manager's first candidate; any other candidate is
			// expected to be the second.
			if (candidate == modelCenter.CandidatesManager.Candidate1)
			{
				return ((float)candidate1TotalVoters) / ((float)totalVoters);; 
			}
			else
			{
				Assertion.Assert(candidate == modelCenter.CandidatesManager.Candidate2);
				return ((float)candidate2TotalVoters) / ((float)totalVoters); 
			}
			
		}
		
		
		///	List of districts where the current candidate won
		public List<DistrictViewModel> GetCandidateDistricts()
		{
			List<DistrictViewModel> districts = new List<DistrictViewModel>();
			for(int i=0; i < votingHandlerList.Count; i++) 
			{
				// Tied districts go into neither this list nor GetOpponentDistricts.
				if (votingHandlerList[i].Candidate1Votes > votingHandlerList[i].Candidate2Votes)
				{
					districts.Add(votingHandlerList[i].District);
				}
			}

			return districts;
		}
		
		///
		///	List of districts where the opponent won
		///
		public List<DistrictViewModel> GetOpponentDistricts()
		{
			List<DistrictViewModel> districts = new List<DistrictViewModel>();
			for(int i=0; i < votingHandlerList.Count; i++) 
			{
				if (votingHandlerList[i].Candidate2Votes > votingHandlerList[i].Candidate1Votes)
				{
					districts.Add(votingHandlerList[i].District);
				}
			}

			return districts;
		}

		/// <summary>
		/// Recomputes all three totals over every handler in one pass, replacing whatever
		/// GetNextVotingHandler had accumulated. Here the total is the district population, not the
		/// votes plus the undecided voters.
		/// </summary>
		public void ComputeTotalVoters()
		{
			Assertion.Assert(votingHandlerList.Count > 0 );
			
			candidate1TotalVoters = 0;
			candidate2TotalVoters = 0;
			totalVoters = 0;
			
			for(int i=0; i < votingHandlerList.Count; i++) 
			{
				var votingHandler = votingHandlerList[i];
				candidate1TotalVoters += votingHandler.Candidate1Votes;
				candidate2TotalVoters += votingHandler.Candidate2Votes;
				totalVoters += votingHandler.District.Population;
			}

			Assertion.Assert(totalVoters > 0);
		}
	}
}

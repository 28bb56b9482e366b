/*
 * Scores a scorer set by how many current-map districts are bailiwicks of the second candidate. A
 * winning set that comes within one of the recorded best gets a small bonus that edges it past the
 * best, and a zero count scores 0.001. The best count is the truncated fitness of the fittest
 * individual, refreshed whenever that individual is set or a population is checked.
 */
using Common.Logger;
using Common.Query;
using MultiFrameGeneticAlgorithm;
using UnityEngine;

namespace Game
{
	/// <summary>
	/// Assesses an individual by the number of bailiwicks it gets.
	/// </summary>
	internal class MoreBailiwickFitnessAssessor : ScorerSetFitnessAssessor
	{
		private int highestBailiwickCount = 0;

		public MoreBailiwickFitnessAssessor(ModelCenterViewModel modelCenter) : base(modelCenter)
		{
		}

		public override Individual FittestIndividual
		{
			get
			{
				return base.FittestIndividual;
			}

			set
			{
				base.FittestIndividual = value;
				highestBailiwickCount = (int)FittestIndividual.Fitness;

				Assertion.Assert(highestBailiwickCount > 0);
			}
		}

		public override void GameFinished(int player1Votes, int player2Votes, int totalVoters)
		{
			CandidateViewModel candidate2      = ModelCenter.CandidatesManager.Candidate2;
			int               bailiwickCount   = GetBailiwickCount(candidate2);
			float             fitness          = bailiwickCount;

			// Example: with best fitness 5.0 and best count 5, a game with 4 bailiwicks that
			// candidate 2 wins scores 5.001 instead of 4.
			if (fitness <= highestBailiwickCount && bailiwickCount >= highestBailiwickCount-1 && player2Votes > player1Votes)
			{
				fitness = FittestIndividual.Fitness + 0.001f;
			}

			// This is checked after the bonus, so with a best count of 1, a won game with 0
			// bailiwicks drops from 1.001 back to 0.001.
			if (bailiwickCount == 0)
			{
				fitness = 0.001f;
			}

			CurrentIndividual.Fitness = fitness;
			(CurrentIndividual.Genome as ScorerSetData).Fitness = fitness;
		}

		private int GetBailiwickCount(CandidateViewModel candidate)
		{
			DistrictsManagerViewModel districtManager = ModelCenter.DistrictsManager;
			int                       voteCount       = 0;

			for (int i = 0; i < districtManager.CurrentMapDistricts.Count; ++i)
			{
				DistrictViewModel currentDistrict = districtManager.CurrentMapDistricts[i];
				if (currentDistrict.IsBailiwick(candidate.Identifier))
				{
					voteCount++;
				}
			}

			return voteCount;
		}

		public override void CheckAssessedPopulation(Population population)
		{
			base.CheckAssessedPopulation(population);
			
			highestBailiwickCount = (int)FittestIndividual.Fitness;
		}
	}
}

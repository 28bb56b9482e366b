/*
 * Scores a scorer set by the current-map districts that candidate 2 fully owns, plus one hundredth
 * per bailiwick as a tie-breaker, and never yields a fitness of zero. The fittest individual is
 * held in the base class. Its truncated fitness is copied into highestFullyOwnedCount whenever it
 * is set or a population is checked.
 */
using System;
using Common.Logger;
using Common.Query;
using MultiFrameGeneticAlgorithm;
using UnityEngine;

namespace Game
{
	/// <summary>
	/// This assessor is used to evaluate how much full ownership there is on a candidate.
	/// </summary>
	internal class MoreFullyOwnedFitnessAssessor : ScorerSetFitnessAssessor
	{
		private int highestFullyOwnedCount = 0;

		public MoreFullyOwnedFitnessAssessor(ModelCenterViewModel modelCenter) : base(modelCenter)
		{
		}

		public override void GameFinished(int player1Votes, int player2Votes, int totalVoters)
		{
			CandidateViewModel candidate2      = ModelCenter.CandidatesManager.Candidate2;
			int               bailiwickCount   = GetBailiwickCount(candidate2);
			int               fullyOwnedCount  = GetFullyOwnedCount(candidate2);
			// Example: 3 fully owned districts and 7 bailiwicks give 3.07; 100 bailiwicks add as
			// much as one fully owned district.
			float             fitness          = fullyOwnedCount + 0.01f * bailiwickCount;

			// A game with neither count scores 0.001, which keeps the fitness above zero.
			if (Comparison.IsZero(fitness))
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

		/// <summary>
		/// Counts the current-map districts for which IsFullyOwned holds for the candidate's
		/// identifier; an empty district list gives 0.
		/// </summary>
		private int GetFullyOwnedCount(CandidateViewModel candidate)
		{
			DistrictsManagerViewModel districtManager  = ModelCenter.DistrictsManager;
			int                       fullyOwnedCount  = 0;

			for (int i = 0; i < districtManager.CurrentMapDistricts.Count; ++i)
			{
				DistrictViewModel currentDistrict = districtManager.CurrentMapDistricts[i];
				if (currentDistrict.IsFullyOwned(candidate.Identifier))
				{
					fullyOwnedCount++;
				}
			}

			return fullyOwnedCount;
		}

		public override void CheckAssessedPopulation(Population population)
		{
			base.CheckAssessedPopulation(population);

			highestFullyOwnedCount = (int)FittestIndividual.Fitness;
		}

		public override Individual FittestIndividual
		{
			get
			{
				return base.FittestIndividual;
			}

			set
			{
				// The cast truncates, so the seeded fittest must have a fitness of at least 1 to
				// pass the assertion.
				base.FittestIndividual = value;
				highestFullyOwnedCount = (int)FittestIndividual.Fitness;

				Assertion.Assert(highestFullyOwnedCount > 0);
			}
		}
	}
}

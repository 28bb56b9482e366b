using Common;
using Common.Query;
using MultiFrameGeneticAlgorithm;
using UnityEngine;

namespace Game
{
	/// <summary>
	/// Assesses an individual by the share of votes the ai gets, with a bonus when it wins.
	/// </summary>
	internal class WinGameFitnessAssessor : ScorerSetFitnessAssessor
	{
		public WinGameFitnessAssessor(ModelCenterViewModel modelCenter) : base(modelCenter)
		{
		}

		public override void GameFinished(int player1Votes, int player2Votes, int totalVoters)
		{
			// Share of votes for candidate 2, plus 1 on a win: 600 of 1000 against 400 gives 1.6.
			// Zero totalVoters gives NaN or infinity, not an exception.
			float fitness = (float)player2Votes / totalVoters;

			if (player2Votes > player1Votes)
			{
				fitness++;
			}

			CurrentIndividual.Fitness = fitness;
			(CurrentIndividual.Genome as ScorerSetData).Fitness = fitness;

			MarkSingleAssessmentDone();
		}
	}
}

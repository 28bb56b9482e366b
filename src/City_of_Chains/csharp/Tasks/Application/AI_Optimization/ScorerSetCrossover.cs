/*
 * Recombines two scorer sets in place by swapping considerations. Seven times, a random scorer of
 * the first set is paired with the scorer of the second set that has the same task id, and one
 * consideration is exchanged between them. Considerations whose names match the shared exception
 * types are avoided when picking, within a bounded number of random tries.
 */
using MultiFrameGeneticAlgorithm;
using UnityEngine;

namespace Game
{
	/// <summary>
	/// Crossover of scorer sets.
	/// </summary>
	internal class ScorerSetCrossover : CrossoverProcessor
	{
		private const int CROSSOVER_COUNT = 7;

		private const int MAX_TRIES = 1000;

		/// <summary>
		/// Creates a new scorer set crossover.
		/// </summary>
		public ScorerSetCrossover()
		{
		}

		public void Crossover(Individual a, Individual b)
		{
			Crossover(a.Genome as ScorerSetData, b.Genome as ScorerSetData);
		}

		private void Crossover(ScorerSetData a, ScorerSetData b)
		{
			for (int i = 0; i < CROSSOVER_COUNT; ++i)
			{
				int scorerIndex = UnityEngine.Random.Range(0, a.ScorerCount);
				ScorerData scorerA = a.GetScorerAt(scorerIndex);
				// The same scorer can be drawn more than once, in which case it swaps again.
				ScorerData scorerB = b.GetScorer(scorerA.TaskId);

				Crossover(scorerA, scorerB);
			}
		}

		private void Crossover(ScorerData a, ScorerData b)
		{
			int indexA = ResolveRandomConsiderationIndex(a);

			ConsiderationData considerationA = a.GetConsiderationAt(indexA);

			int indexB = ResolveRandomConsiderationIndex(b);
			ConsiderationData considerationB = b.GetConsiderationAt(indexB);

			// Both considerations are read before either removal, and each is appended to the
			// other scorer, so it ends up last there.
			a.RemoveConsiderationAt(indexA);
			b.RemoveConsiderationAt(indexB);

			a.Add(considerationB);
			b.Add(considerationA);
		}

		/// <summary>
		/// Resolves a random consideration that is not in the exceptions list.
		/// </summary>
		private static int ResolveRandomConsiderationIndex(ScorerData scorer)
		{
			for (int i = 0; i < MAX_TRIES; ++i)
			{
				int index = UnityEngine.Random.Range(0, scorer.ConsiderationCount);
				ConsiderationData consideration = scorer.GetConsiderationAt(index);
				if (!AiOptimization.IsInExceptionTypes(consideration.Name))
				{
					return index;
				}
			}


			return 0;
		}
	}
}

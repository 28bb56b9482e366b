using System;
using System.Linq;
using MultiFrameGeneticAlgorithm;
using UnityEngine;

namespace Game
{
	/// <summary>
	/// A mutator that removes considerations.
	/// </summary>
	internal class RemoveConsiderationMutator : Mutator
	{
		/// <summary>
		/// Chance, per scorer, of losing one consideration in a single Mutate call.
		/// </summary>
		private const float PROBABILITY = 0.4f;

		/// <summary>
		/// Creates a new mutator.
		/// </summary>
		public RemoveConsiderationMutator()
		{
		}

		/// <summary>
		/// Mutates an individual by removing considerations.
		/// </summary>
		public void Mutate(Individual individual)
		{
			ScorerSetData data = individual.Genome as ScorerSetData;

			for (int i = 0; i < data.ScorerCount; ++i)
			{
				ScorerData scorer = data.GetScorerAt(i);
				if (Comparison.TolerantLesserThanOrEquals(UnityEngine.Random.value, PROBABILITY))
				{
					RemoveRandomConsideration(scorer);
				}
			}
		}

		/// <summary>
		/// Removes a consideration from a scorer.
		/// </summary>
		private void RemoveRandomConsideration(ScorerData scorer)
		{
			int considerationIndex = -1;
			bool removed           = false;
			// Returns when no consideration is removable, including an empty scorer; without this
			// check the loop below would never end.
			if (!Enumerable.Range(0, scorer.ConsiderationCount).Any(j => CanRemove(scorer.GetConsiderationAt(j).Name)))
			{
				return;
			}
			while (!removed)
			{
				// Redraws until it hits a consideration whose name is not in the exception list.
				considerationIndex = UnityEngine.Random.Range(0, scorer.ConsiderationCount);
				removed = CanRemove(scorer.GetConsiderationAt(considerationIndex).Name);
			}

			scorer.RemoveConsiderationAt(considerationIndex);
		}

		/// <summary>
		/// Checks whether a consideration can be removed.
		/// </summary>
		private static bool CanRemove(string considerationName)
		{
			for (int i = 0; i < AiOptimization.MUTATION_EXCEPTION_TYPES.Length; ++i)
			{
				if (AiOptimization.MUTATION_EXCEPTION_TYPES[i].Name.Equals(considerationName))
				{
					return false;
				}
			}

			return true;
		}
	}
}

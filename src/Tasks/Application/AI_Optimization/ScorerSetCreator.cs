using Common.Query;
using MultiFrameGeneticAlgorithm;
using UnityEngine;

namespace Game
{
	/// <summary>
	/// Creates scorer sets.
	/// </summary>
	internal class ScorerSetCreator : IndividualCreator
	{
		private readonly Mutator mutator;

		private Individual fittestIndividual;

		/// <summary>
		/// Creates a new creator.
		/// </summary>
		public ScorerSetCreator(Mutator mutator)
		{
			this.mutator = mutator;
		}

		/// <summary>
		/// Creates a new random individual.
		/// </summary>
		public Individual Create()
		{
			Assertion.AssertNotNull(FittestIndividual);

			// Every new individual derives from the current fittest, so FittestIndividual must be
			// set first.
			Individual ret = Clone(FittestIndividual);

			mutator.Mutate(ret);

			return ret;
		}

		/// <summary>
		/// Clones the individual.
		/// </summary>
		public Individual Clone(Individual individual)
		{
			// The new individual and its genome both take the name returned by the query, not the
			// source's.
			string id = QuerySystem.Query<string>("GetNewName");

			Individual ret = new Individual(id);
			ScorerSetData genome = individual.Genome as ScorerSetData;
			Assertion.AssertNotNull(genome);

			ScorerSetData scorerSet = new ScorerSetData(ret.Name);
			genome.CopyTo(scorerSet);

			ret.Genome = scorerSet;
			return ret;
		}

		/// <summary>
		/// Gets or sets the fittest individual.
		/// </summary>
		public Individual FittestIndividual
		{
			get
			{
				return fittestIndividual;
			}

			set
			{
				fittestIndividual = value;
			}
		}
	}
}

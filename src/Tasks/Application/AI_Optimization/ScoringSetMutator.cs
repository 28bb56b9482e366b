using Common.Utils;
using MultiFrameGeneticAlgorithm;

namespace Game
{
	/// <summary>
	/// A composition of mutators.
	/// </summary>
	internal class ScoringSetMutator : Mutator
	{
		private Roulette<Mutator> mutatorRoulette = new Roulette<Mutator>();

		/// <summary>
		/// Creates a new mutator.
		/// </summary>
		public ScoringSetMutator()
		{
			// Relative weights 0.3, 0.3 and 0.4; each Mutate call applies exactly one of the
			// three.
			mutatorRoulette.Add(new AddConsiderationMutator(), 0.3f);
			mutatorRoulette.Add(new RemoveConsiderationMutator(), 0.3f);
			mutatorRoulette.Add(new UpdateVariableMutator(), 0.4f);
		}

		/// <summary>
		/// Mutates the specified individual.
		/// </summary>
		public void Mutate(Individual individual)
		{
			Mutator mutator = mutatorRoulette.SelectRandom();
			mutator.Mutate(individual);
		}
	}
}

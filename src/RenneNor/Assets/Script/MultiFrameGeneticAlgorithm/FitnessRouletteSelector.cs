using System;

namespace MultiFrameGeneticAlgorithm
{
    /// <summary>
    /// This class chooses an individual randomly biased by its fitness.
    /// It picks an individual semi-randomly from the population
    /// with a high degree of bias towards individuals with higher fitness scores.
    /// </summary>
    public class FitnessRouletteSelector : Selector
    {
	    private Common.Utils.Roulette<Individual> roulette = new Common.Utils.Roulette<Individual>();

	    /// <summary>
	    /// Must run before Select. The weights are fitness divided by total fitness, so fitnesses
	    /// 3, 1 and 0 give 0.75, 0.25 and 0.00025.
	    /// </summary>
	    public void Prepare( Population population )
	    {
		    roulette.Clear();

		    float totalFitness = 0f;

		    for( int i = 0; i < population.Count; ++i )
		    {
			    totalFitness += population.GetAt( i ).Fitness;
		    }

		    for( int i = 0; i < population.Count; ++i )
		    {
			    Individual individual = population.GetAt( i );
			    // Zero fitness is replaced by 0.001 so the individual can still be drawn.
			    float tempFitness = Common.Comparison.TolerantEquals( individual.Fitness, 0f ) ? 0.001f : individual.Fitness;
			    // When the total is about zero, every individual gets an equal weight of 1/count.
			    roulette.Add( individual, Common.Comparison.TolerantEquals( totalFitness, 0f ) ? 1f / population.Count : tempFitness / totalFitness );
		    }
	    }

	    public Individual Select( Population population )
	    {
			// Draws from the weights built by the last Prepare.
			return roulette.SelectRandom();
	    }
    }
}

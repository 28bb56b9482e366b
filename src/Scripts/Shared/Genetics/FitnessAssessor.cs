/*
 * Fitness contract for assessing individuals, checking the best, and checking a whole assessed
 * population.
 */
namespace MultiFrameGeneticAlgorithm {
    public interface FitnessAssessor {
        void Assess(Individual individual);

        bool IsBest(Individual individual);
        bool IsDone { get; }

        void CheckAssessedPopulation(Population population);
    }
}

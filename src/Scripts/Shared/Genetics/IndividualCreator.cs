/*
 * Creates new individuals or clones existing ones for the genetic algorithm.
 */
namespace MultiFrameGeneticAlgorithm {
    public interface IndividualCreator {
        Individual Create();
        Individual Clone(Individual individual);
    }
}

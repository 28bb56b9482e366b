/*
 * Selection contract with a Prepare step and a Select that returns one individual.
 */
namespace MultiFrameGeneticAlgorithm {
    public interface Selector {
        void Prepare(Population population);
        Individual Select(Population population);
    }
}

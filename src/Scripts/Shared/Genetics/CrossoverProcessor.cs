/*
 * Crossover contract; the void call leaves any exchange in place on a and b.
 */
namespace MultiFrameGeneticAlgorithm {
    public interface CrossoverProcessor {
        void Crossover(Individual a, Individual b);
    }
}

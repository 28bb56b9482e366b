/*
 * Mutation contract; the void call changes the given individual in place.
 */
namespace MultiFrameGeneticAlgorithm {
    public interface Mutator {
        void Mutate(Individual individual);
    }
}

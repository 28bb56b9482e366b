/*
 * Generic estimate of the cost from start to goal for A* search.
 */
namespace JalnoRix.AStar {
    public interface HeuristicCostCalculator<T> {
        float ComputeCost(T start, T goal);
    }
}

/*
 * Generic predicate telling the A* search whether a position is its goal.
 */
namespace JalnoRix.AStar {
    public interface GoalIdentifier<T> {
        bool IsGoal(T position);
    }
}

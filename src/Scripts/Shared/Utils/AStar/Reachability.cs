/*
 * Generic predicate telling the A* search whether a position can be entered.
 */
namespace JalnoRix.AStar {
    public interface Reachability<T> {
        bool IsReachable(T position);
    }
}

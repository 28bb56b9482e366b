/*
 * Edge contract for A* that gives a distance and whether the edge is reachable.
 */
namespace JalnoRix.AStar {
    public interface Link {
        float GetDistance();
        bool IsReachable();
    }
}

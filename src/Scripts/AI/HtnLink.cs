/*
 * Wraps an action as an A* link whose distance is that action's current cost and which always
 * reports itself reachable.
 */
using JalnoRix.AStar;

namespace Game
{
    public class HtnLink : Link
    {
        readonly HtnAction action;

        public HtnLink(HtnAction action)
        {
            this.action = action;
        }

        public float GetDistance()
        {
            return action.Cost;
        }

        public bool IsReachable()
        {
            return true;
        }
    }
}

/*
 * An arc weight in the transition graph that carries the action taken and its stored value. The
 * distance is the reciprocal of the value, so higher-valued arcs look shorter.
 */
using JalnoRix.AStar;

namespace Game
{
    internal class QStateLink : Link
    {
        private readonly string action;
        private readonly float qValue;

        public QStateLink(string action, float qValue)
        {
            this.action = action;
            this.qValue = qValue;
        }

        public string Action
        {
            get { return action; }
        }

        public float QValue
        {
            get { return qValue; }
        }

        public float GetDistance()
        {
            // A zero value gives the largest float instead of dividing by zero. A value of 0.5
            // gives a distance of 2, and a value of 4 gives 0.25.
            if (Comparison.IsZero(qValue))
            {
                return float.MaxValue;
            }

            return 1.0f / qValue;
        }

        public bool IsReachable()
        {
            return true;
        }
    }
}

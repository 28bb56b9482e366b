/*
 * Immutable record pairing an action name with a Q value and an integer distance, all set once at
 * construction and exposed through read-only properties.
 */
using Common.Utils;
using Common.Query;
using Common.Signal;
using Delver;

namespace Game
{
    class QActionEntry
    {
        readonly string action;
        readonly float qValue;
        readonly int distance;

        public QActionEntry(string action, float qValue, int distance)
        {
            this.action = action;
            this.qValue = qValue;
            this.distance = distance;
        }

        public string Action
        {
            get { return action; }
        }

        public float QValue
        {
            get { return qValue; }
        }

        public int Distance
        {
            get { return distance; }
        }

    }
}

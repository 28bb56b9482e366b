/*
 * A base IConsideration whose rank, bonus and multiplier anyone can read but only subclasses can
 * set, while they compute utilities for an option.
 */
namespace UtilityBrain {
    // No rank, no bonus and a neutral multiplier until the subclass sets them.
    public class ConsiderationAdapter : IConsideration {
        private int rank;
        private float bonus;
        private float multiplier = 1;

        public void Clear() {
            rank = 0;
            bonus = 0;
            multiplier = 1;
        }

        public int Rank {
            get { return rank; }
            protected set { rank = value; }
        }

        public float Bonus {
            get { return bonus; }
            protected set { bonus = value; }
        }

        public float Multiplier {
            get { return multiplier; }
            protected set { multiplier = value; }
        }

        /// <summary>
        /// Resets the three values via Clear; an override that sets them before calling base loses
        /// them, and one that skips base keeps the previous option's values.
        /// </summary>
        public virtual void ComputeUtilities(Option option) {
            Clear();
        }
    }
}

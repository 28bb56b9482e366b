/*
 * Base class that holds the four outputs TaskScorer reads from a consideration: rank, additive
 * bonus, multiplier and reason. Subclasses override ComputeUtilities, call Clear first, and then
 * set only the outputs that apply. Setters are protected, so only the consideration itself writes
 * its results.
 */
namespace Game
{
    public class TaskConsiderationAdapter : ITaskConsideration
    {
        private int rank;
        private float bonus;
        private float multiplier;
        private string reason;

        public TaskConsiderationAdapter()
        {
        }

        /// <summary>
        /// Resets rank and bonus to 0 and multiplier to 1, which are neutral for TaskScorer's max,
        /// sum and product. Reason is not reset, so it keeps whatever an earlier call set.
        /// </summary>
        public void Clear()
        {
            this.rank = 0;
            this.bonus = 0;
            this.multiplier = 1;
        }

        public virtual int Rank {
            get {
                return this.rank;
            }

            protected set {
                this.rank = value;
            }
        }

        public virtual float Bonus {
            get {
                return this.bonus;
            }

            protected set {
                this.bonus = value;
            }
        }

        public virtual float Multiplier {
            get {
                return this.multiplier;
            }

            protected set {
                this.multiplier = value;
            }
        }

        public string Reason {
            get {
                return this.reason;
            }

            protected set {
                this.reason = value;
            }
        }

        public virtual void ComputeUtilities(PossibleAssignment assignment)
        {
            this.Clear();
        }
    }
}

/*
 * Adds a fixed, tunable bonus to each assignment it scores, for task assignments and UtilityBrain
 * options alike, and leaves the other outputs at their cleared values.
 */
using Common;

namespace Game
{
    public class BonusTuningConsideration : TaskConsiderationAdapter, UtilityBrain.IConsideration
    {
        public BonusTuningConsideration()
        {
        }

        public BonusTuningConsideration(float bonusToSet)
        {
            this.bonusToSet = new NamedFloat();
            this.bonusToSet.Value = bonusToSet;
        }

        public NamedFloat bonusToSet
        {
            get;
            set;
        }

        public override void ComputeUtilities(PossibleAssignment assignment)
        {
            Clear();
            Bonus = bonusToSet.Value;
        }

        /// <summary>
        /// The UtilityBrain.IConsideration version behaves the same way, so one tuned instance can
        /// serve both scoring paths.
        /// </summary>
        public void ComputeUtilities(UtilityBrain.Option option)
        {
            Clear();
            Bonus = bonusToSet.Value;
        }
    }
}

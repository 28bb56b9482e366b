using Common;

namespace Game
{
    public class BonusTuningConsideration : TaskConsiderationAdapter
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
    }
}

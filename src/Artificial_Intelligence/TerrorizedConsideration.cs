/*
 * Vetoes every task for staff with any terror count above zero, and reports the reason through
 * TaskScorer.
 */
namespace Game
{
    public class TerrorizedConsideration : TaskConsiderationAdapter
    {
        public TerrorizedConsideration()
        {
        }

        public override void ComputeUtilities(PossibleAssignment assignment)
        {
            this.Clear();
            if (assignment.Actor.Staff.TerrorCount > 0) {
                this.Multiplier = 0; // Too afraid to help
                this.Reason = "TerrorizedConsideration";
            }
        }
    }
}

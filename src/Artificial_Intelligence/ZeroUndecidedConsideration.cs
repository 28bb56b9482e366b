/*
 * Vetoes tasks in districts that have no undecided voters left, and reports the reason through
 * TaskScorer.
 */
namespace Game
{
    internal class ZeroUndecidedConsideration : TaskConsiderationAdapter
    {
        public ZeroUndecidedConsideration()
        {
        }

        public override void ComputeUtilities(PossibleAssignment assignment)
        {
            this.Clear();
            DistrictViewModel district = (DistrictViewModel)assignment.Task.GetParameter("District");
            if (district.UndecidedVoterCount <= 0) {
                this.Multiplier = 0; // Can't help
                this.Reason = "ZeroUndecidedConsideration";
            }
        }
    }
}

/*
 * Pushes a task almost to the bottom when GetBestConcern finds no concern in the task's district
 * that fits the staff's candidate. A multiplier of 0.001 stays above zero, so TaskScorer does not
 * veto the task and does not report this Reason.
 */
namespace Game
{
    public class MustHaveMatchingPlatformConsideration : TaskConsiderationAdapter
    {
        public MustHaveMatchingPlatformConsideration()
        {
        }

        public override void ComputeUtilities(PossibleAssignment assignment)
        {
            this.Clear();

            StaffViewModel staff = assignment.Actor.Staff;
            DistrictViewModel district = (DistrictViewModel)assignment.Task.GetParameter("District");
            ConcernViewModel bestConcern = CoreUtils.GetBestConcern(district, staff.ParentCandidate);
            if (bestConcern == null) {
                this.Multiplier = 0.001f;
                this.Reason = "MustHaveMatchingPlatformConsideration";
            }
        }
    }
}

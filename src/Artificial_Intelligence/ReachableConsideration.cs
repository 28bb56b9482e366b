/*
 * Vetoes a task, with a reason, when CoreUtils.CanReach says the staff cannot get to the task's
 * district.
 */
namespace Game
{
    public class ReachableConsideration : TaskConsiderationAdapter
    {
        public ReachableConsideration()
        {
        }

        public override void ComputeUtilities(PossibleAssignment assignment)
        {
            this.Clear();

            StaffViewModel staff = assignment.Actor.Staff;
            DistrictViewModel district = (DistrictViewModel)assignment.Task.GetParameter("District");
            if (!CoreUtils.CanReach(staff, district)) {
                this.Multiplier = 0;
                this.Reason = "Can't reach district";
            }
        }
    }
}

/*
 * Applies a tuned bonus and multiplier when GetBestConcern finds no concern in the task's district
 * that fits the staff's candidate. It tests the same condition as
 * MustHaveMatchingPlatformConsideration but uses configurable values instead of a fixed 0.001.
 */
using Common;

namespace Game
{
    public class NoMatchingPlatformConsideration : TaskConsiderationAdapter
    {
        public NoMatchingPlatformConsideration()
        {
        }

        public NoMatchingPlatformConsideration(int bonusIfMet, float multiplierIfMet)
        {
            this.bonusIfMet = new NamedInt();
            this.bonusIfMet.Value = bonusIfMet;

            this.multiplierIfMet = new NamedFloat();
            this.multiplierIfMet.Value = multiplierIfMet;
        }

        [IntValueRange(0, 10)]
        public NamedInt bonusIfMet { get; set; }

        [FloatValueRange(0, 10)]
        public NamedFloat multiplierIfMet { get; set; }

        public override void ComputeUtilities(PossibleAssignment assignment)
        {
            this.Clear();

            StaffViewModel staff = assignment.Actor.Staff;
            DistrictViewModel district = (DistrictViewModel)assignment.Task.GetParameter("District");
            ConcernViewModel bestConcern = CoreUtils.GetBestConcern(district, staff.ParentCandidate);
            // A null best concern means the condition is met. If multiplierIfMet is tuned to 0,
            // TaskScorer vetoes the task and reports this Reason; any positive value only rescales
            // the task.
            if (bestConcern == null) {
                this.Bonus = this.bonusIfMet.Value;
                this.Multiplier = this.multiplierIfMet.Value;
                this.Reason = "NoMatchingPlatformConsideration";
            }
        }
    }
}

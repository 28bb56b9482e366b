/*
 * Applies only to tasks that carry a ConcernName parameter. Once the district's concern reaches
 * minConcern, the task is demoted to rank -1 and multiplied by 0.01. Below that, the multiplier
 * grows with the concern's progress toward the target.
 */
using Common;

namespace Game
{
    public class ReachDistrictConcernValueConsideration : TaskConsiderationAdapter
    {
        public ReachDistrictConcernValueConsideration()
        {
        }

        public ReachDistrictConcernValueConsideration(int minConcern)
        {
            this.minConcern = new NamedInt();
            this.minConcern.Value = minConcern;
            // The property's range allows 0, but this constructor requires a positive minimum so
            // the later division has a non-zero divisor.
            Assertion.Assert(this.minConcern.Value > 0);
        }

        [IntValueRange(0, 100)]
        public NamedInt minConcern { get; set; }

        public override void ComputeUtilities(PossibleAssignment assignment)
        {
            this.Clear();

            if (!assignment.Task.HasParameter("ConcernName")) {
                return;
            }

            DistrictViewModel district = (DistrictViewModel)assignment.Task.GetParameter("District");
            string name = (string)assignment.Task.GetParameter("ConcernName");
            Assertion.AssertNotEmpty(name);

            ConcernViewModel concern = district.FindConcern(name);
            Assertion.AssertNotNull(concern);
            if (concern.Value >= this.minConcern.Value) {
                this.Rank = -1;
                this.Multiplier = 0.01f; // Diminish priority of district: This task doesn't help anymore
            }
            else {
                // Values of 0 or below are raised to 1 so that the multiplier stays positive and
                // the task is never vetoed. For example, with minConcern 50, a value of 20 gives
                // 0.4 and a value of -5 gives 0.02.
                int concernValue = concern.Value <= 0 ? 1 : concern.Value;
                this.Multiplier = ((float)concernValue / minConcern.Value);
            }
        }
    }
}

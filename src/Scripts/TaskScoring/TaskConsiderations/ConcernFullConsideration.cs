/*
 * Zeroes the multiplier when the concern named by the task is already at a value of 100 or more in
 * its district.
 */
using Common;

namespace Game {

    internal class ConcernFullConsideration : TaskConsiderationAdapter {

        public ConcernFullConsideration() { }

        public override void ComputeUtilities(PossibleAssignment assignment) {

            Clear();

            DistrictViewModel district = (DistrictViewModel)assignment.Task.GetParameter("District");
            string concernName = (string)assignment.Task.GetParameter("ConcernName");

            // Tasks with no concern name skip the check and keep the values left by Clear.
            if (string.IsNullOrEmpty(concernName)) {

                return;
            }
            ConcernViewModel concern = district.FindConcern(concernName);
            // A named concern must exist in the district; a missing one fails this assertion.
            Assertion.AssertNotNull(concern);

            if (concern.Value >= 100) {

                Multiplier = 0.0f;
                Reason = "ConcernFullConsideration";
            }
        }

    }

} // namespace Game

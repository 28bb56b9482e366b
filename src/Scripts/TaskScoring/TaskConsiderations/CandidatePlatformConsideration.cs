/*
 * Scales the multiplier by the candidate's issue value for the concern the task targets. The
 * concern is taken from the task's "ConcernName" parameter, or else from the district's best
 * concern for the candidate.
 */
using Common;
using UnityEngine;

namespace Game {
    public class CandidatePlatformConsideration : TaskConsiderationAdapter {

        public CandidatePlatformConsideration() { }

        public override void ComputeUtilities(PossibleAssignment assignment) {

            Clear();
            StaffViewModel staff = assignment.Actor.Staff;
            DistrictViewModel district = (DistrictViewModel)assignment.Task.GetParameter("District");
            string concernName = ResolveConcern(assignment, district);
            int issueValue = staff.ParentCandidate.GetIssueValue(concernName);
            // Integer addition, then float division: an issue value of 3 gives 4 / 8 = 0.5, and 7
            // gives 1.0.
            Multiplier = (issueValue + 1) / 8.0f;
        }

        private static string ResolveConcern(
            PossibleAssignment assignment,
            DistrictViewModel district) {

            string concernName = (string)assignment.Task.GetParameter("ConcernName");
            if (!string.IsNullOrEmpty(concernName)) {

                return concernName;
            }

            // When no concern is found this returns null, and that null is what GetIssueValue then
            // receives.
            ConcernViewModel topConcern = CoreUtils.GetBestConcern(district, assignment.Actor.Staff.ParentCandidate);
            return topConcern == null ? null : topConcern.Name;
        }

    }
} // namespace Game

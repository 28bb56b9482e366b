/*
 * Static helpers that each turn a staff member's situation in a target district into a float
 * multiplier.
 */
namespace Game
{
    public static class TaskScoringUtils
    {
        public static float ComputeDistrictDistanceMultiplier(StaffViewModel staff, DistrictViewModel target)
        {
            int distance = CoreUtils.ResolveMoveDistance(staff, target);
            // Distances of 0 or 1 give 1, and longer moves give their reciprocal; for example, a
            // distance of 4 gives 0.25.
            return (distance <= 1) ? 1 : (float)1 / distance;
        }

        public static float ComputeRemainingReputationMultiplier(StaffViewModel staff, DistrictViewModel target, int targetReputation)
        {
            ReputationViewModel reputation = target.FindReputation(staff.ParentCandidate.Identifier);
            // Gives 0 once the target is reached, and otherwise the share reached; for example, 30
            // of 120 gives 0.25.
            return (reputation.Value >= targetReputation) ? 0 : (float)reputation.Value / targetReputation;
        }

        public static float ComputeBestIssueMultiplier(StaffViewModel staff, DistrictViewModel target)
        {
            ConcernViewModel bestConcern = target.ResolveBestConcernForCandidate(staff.ParentCandidate);
            if (bestConcern == null) {
                return 0;
            }

            IssueViewModel issue = staff.ParentCandidate.FindIssue(bestConcern.Name);
            // Returns 0 when the district has no best concern for the candidate. Otherwise it
            // divides the candidate's value on the matching issue by 7; for example, 3 gives about
            // 0.43.
            return (float)issue.Value / 7;
        }
    }
}

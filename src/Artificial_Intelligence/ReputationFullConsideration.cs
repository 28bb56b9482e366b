/*
 * Vetoes a task once the candidate's reputation share of the district population reaches
 * targetRatio. No constructor fills targetRatio, so it must be assigned before use.
 */
using System;
using Common;

namespace Game
{
    internal class ReputationFullConsideration : TaskConsiderationAdapter
    {
        public ReputationFullConsideration()
        {
        }

        [FloatValueRange(0.5f, 1)]
        public NamedFloat targetRatio { get; set; }

        public override void ComputeUtilities(PossibleAssignment assignment)
        {
            this.Clear();

            CandidateViewModel candidate = assignment.Actor.Staff.ParentCandidate;
            DistrictViewModel district = (DistrictViewModel)assignment.Task.GetParameter("District");
            ReputationViewModel reputation = district.FindReputation(candidate.Identifier);
            // For example, reputation 600 in a population of 1000 gives 0.6. That meets a target
            // of 0.5, so the multiplier of 0 makes TaskScorer drop the task with this Reason.
            float repRatio = (float)reputation.Value / district.Population;
            if (Comparison.TolerantGreaterThanOrEquals(repRatio, this.targetRatio.Value)) {
                // Candidate is already good enough
                this.Multiplier = 0; // Can't help
                this.Reason = "ReputationFullConsideration";
            }
        }
    }
}

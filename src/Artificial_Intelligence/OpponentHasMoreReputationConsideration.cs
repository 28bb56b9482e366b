/*
 * Favours districts where the opponent's reputation is ahead of the candidate's, scaled by how
 * large the gap is against a share of the population. When the candidate is level or ahead, the
 * multiplier is 0, so TaskScorer vetoes the task.
 */
using Common;

namespace Game
{
    public class OpponentHasMoreReputationConsideration : TaskConsiderationAdapter
    {
        public OpponentHasMoreReputationConsideration()
        {
        }

        public OpponentHasMoreReputationConsideration(float differenceThreshold)
        {
            this.differenceThreshold = new NamedFloat();
            this.differenceThreshold.Value = differenceThreshold;
        }

        [FloatValueRange(0.05f, 1)]
        public NamedFloat differenceThreshold { get; set; }

        public override void ComputeUtilities(PossibleAssignment assignment)
        {
            this.Clear();
            DistrictViewModel district = (DistrictViewModel)assignment.Task.GetParameter("District");
            CandidateViewModel candidate = assignment.Actor.Staff.ParentCandidate;
            ReputationViewModel candidateReputation = district.FindReputation(candidate.Identifier);

            CandidateViewModel opponent = candidate.Opponent;
            ReputationViewModel opponentReputation = district.FindReputation(opponent.Identifier);

            // The comparison is inclusive, so equal reputations also veto.
            if (candidateReputation.Value >= opponentReputation.Value) {
                this.Multiplier = 0; // Candidate has at least as much as opponent
                this.Reason = "OpponentHasMoreReputationConsideration";
                return;
            }

            int reputationDifference = opponentReputation.Value - candidateReputation.Value;
            // The threshold is a float, so the integer difference is divided as a float. For
            // example, population 1000 with threshold 0.1 gives 100. A gap of 50 then gives a
            // multiplier of 0.5 × 2 = 1.0, and a gap of 200 gives 4.0.
            float absoluteDifferenceThreshold = district.Population * this.differenceThreshold.Value;
            this.Multiplier = (reputationDifference / absoluteDifferenceThreshold) * 2;
            // Adds a flat bonus of 1 whenever the opponent leads, whatever the size of the gap.
            this.Bonus = 1;
        }
    }
}

/*
 * Scales the multiplier by the candidate's reputation in this district relative to its highest
 * district reputation, as resolved by CoreUtils.ResolveHighestDistrictReputation.
 */
using Common;
using UnityEngine;

namespace Game {
    public class HigherReputationConsideration : TaskConsiderationAdapter {

        public HigherReputationConsideration() { }

        public override void ComputeUtilities(PossibleAssignment assignment) {

            Clear();

            CandidateViewModel candidate = assignment.Actor.Staff.ParentCandidate;
            DistrictViewModel district = (DistrictViewModel)assignment.Task.GetParameter("District");
            ReputationViewModel reputation = district.FindReputation(candidate.Identifier);

            int highestReputation = CoreUtils.ResolveHighestDistrictReputation(candidate);

            if (highestReputation == 0) {

                return;
            }

            // Adding 1 to both sides keeps a zero reputation above zero: 4 against a highest of 9
            // gives 0.5. A highest of zero returned earlier.
            Multiplier = (float)(reputation.Value + 1) / (float)(highestReputation + 1);
        }

    }
} // namespace Game

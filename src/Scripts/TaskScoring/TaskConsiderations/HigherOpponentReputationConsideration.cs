/*
 * Scales the multiplier by the opponent's reputation in this district relative to the opponent's
 * highest district reputation, as resolved by CoreUtils.ResolveHighestDistrictReputation.
 */
using Common;
using UnityEngine;

namespace Game {
    public class HigherOpponentReputationConsideration : TaskConsiderationAdapter {

        public HigherOpponentReputationConsideration() { }

        public override void ComputeUtilities(PossibleAssignment assignment) {

            Clear();

            CandidateViewModel candidate = assignment.Actor.Staff.ParentCandidate;
            CandidateViewModel opponent = candidate.Opponent;
            DistrictViewModel district = (DistrictViewModel)assignment.Task.GetParameter("District");
            ReputationViewModel reputation = district.FindReputation(opponent.Identifier);

            int highestReputation = CoreUtils.ResolveHighestDistrictReputation(opponent);

            // A highest reputation of zero leaves the multiplier as Clear set it.
            if (highestReputation == 0) {

                return;
            }

            // Adding 1 to both sides keeps a zero reputation above zero: 4 against a highest of 9
            // gives 5 / 10 = 0.5.
            Multiplier = (float)(reputation.Value + 1) / (float)(highestReputation + 1);
        }

    }
} // namespace Game

/*
 * Scores training steps toward a candidate reputation of at least 90 percent of a district's
 * population, with a bonus tied to the influence patron's relationship. The previous reputation
 * from the stored state and the current one from the district are both tested against the same
 * threshold. Losing that mark or losing full ownership costs 2. No district state ends a run here,
 * and goals are read from markers in the state id.
 */
using JalnoRix.AStar;
using UnityEngine;

namespace Game
{
    class Quick90VotersRewardModel : IRewardModel, GoalIdentifier<QTableTransitionState>
    {
        public const string NAME = "Quick90Voters";
        public string Name => NAME;

        public float ComputeReward(QTableStateData data, CandidateViewModel candidate, DistrictViewModel district)
        {
            // The cast truncates toward zero: a population of 1005 gives 904.5 and so a threshold
            // of 904.
            int threshold = (int)(district.Population * 0.9f);
            bool currentlyNinetyPercent = data.Reputation >= threshold;
            ReputationViewModel reputation = district.FindReputation(candidate.Identifier);
            bool selfNinetyPercent = reputation.Value >= threshold;

            // reward = 1f for becoming 90%
            if (!currentlyNinetyPercent && selfNinetyPercent)
            {
                PatronViewModel influencePatron = district.FindPatronByType(PatronType.Influence);
                RelationshipViewModel relationship = influencePatron.FindRelationship(candidate.Identifier);
                float relBonus = relationship.Value / 100f;
                // The bonus scales the relationship value by 1/100, so a relationship of 50 gives
                // a reward of 1.5.
                return 1f + relBonus;
            }
            // penalty = -2f for losing 90% due to opposite campaigning
            if (currentlyNinetyPercent && !selfNinetyPercent)
            {
                // Checked before the ownership test, so a step that loses both the 90 percent mark
                // and full ownership is scored -2 once, not twice.
                return -2f;
            }

            // penalty = -2f for losing full ownership
            if (data.FullyOwned && !district.IsFullyOwned(candidate.Identifier))
            {
                return -2f;
            }

            return 0f;
        }

        public bool IsGoal(QTableTransitionState state)
        {
            // The first Contains also matches inside "OpponentReputation(3)", which is why the
            // second test is needed to exclude the opponent's marker.
            return state.TextId.Contains("Reputation(3)") &&
                    !state.TextId.Contains("OpponentReputation(3)") &&
                    state.TextId.Contains("InfluencePatron(3)");
        }

        public bool IsTerminal(CandidateViewModel candidate, DistrictViewModel district)
        {
            return false;
        }
    }
}

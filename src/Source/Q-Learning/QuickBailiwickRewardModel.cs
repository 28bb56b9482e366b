/*
 * Scores training steps toward a bailiwick gained while the district's influence patron holds a
 * relationship of at least 80 with the candidate. A new bailiwick with a weaker relationship earns
 * 0, losing the status costs 2, and no district state ends a run. Goals are read from level-2
 * markers in the state id.
 */
using JalnoRix.AStar;

namespace Game
{
    class QuickBailiwickRewardModel : IRewardModel, GoalIdentifier<QTableTransitionState>
    {
        public const string NAME = "QuickBailiwick";
        public string Name => NAME;

        public float ComputeReward(QTableStateData data, CandidateViewModel candidate, DistrictViewModel district)
        {
            bool selfBailiwick = district.IsBailiwick(candidate.Identifier);

            // reward = 1f for bailiwick conversion with high rel for influence patron
            if (!data.Bailiwick && selfBailiwick)
            {
                PatronViewModel influencePatron = district.FindPatronByType(PatronType.Influence);
                RelationshipViewModel relationship = influencePatron.FindRelationship(candidate.Identifier);
                // With a relationship of 79 the gain falls through to the final 0, because the
                // loss test below needs the stored state to have been a bailiwick.
                if (relationship.Value >= 80)
                {
                    return 1f;
                }
            }

            // penalty = -2f for removal of bailiwick status
            if (data.Bailiwick && !selfBailiwick)
            {
                return -2f;
            }

            return 0f;
        }

        public bool IsGoal(QTableTransitionState state)
        {
            // Contains("Reputation(2)") would also match the opponent's "OpponentReputation(2)"
            // marker, so that marker is excluded explicitly.
            return  state.TextId.Contains("Reputation(2)") &&
                    !state.TextId.Contains("OpponentReputation(2)") &&
                    state.TextId.Contains("InfluencePatron(2)");
        }

        public bool IsTerminal(CandidateViewModel candidate, DistrictViewModel district)
        {
            return false;
        }
    }
}

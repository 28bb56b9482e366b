/*
 * Scores one training step toward winning bailiwick status in a district: the bailiwick flag of
 * the stored previous state is compared with the district's current status, giving 1 for a gain,
 * -2 for a loss and 0 otherwise. A run ends once the candidate holds the bailiwick, and goal
 * states are found by markers in the state id text.
 */
using JalnoRix.AStar;
using UnityEngine.Assertions;

namespace Game
{
    /// <summary>
    /// Reward computation for gaining bailiwick status
    /// </summary>
    class JustBailiwickRewardModel : IRewardModel, GoalIdentifier<QTableTransitionState>
    {
        public const string NAME = "JustBailiwick";
        public string Name => NAME;

        public float ComputeReward(QTableStateData data, CandidateViewModel candidate, DistrictViewModel district)
        {
            // reward = 1f for bailiwick conversion
            if (!data.Bailiwick && district.IsBailiwick(candidate.Identifier))
            {
                return 1f;
            }

            // penalty = -2f for removal of bailiwick status
            if (data.Bailiwick && !district.IsBailiwick(candidate.Identifier))
            {
                return -2f;
            }

            return 0f;
        }

        public bool IsTerminal(CandidateViewModel candidate, DistrictViewModel district)
        {
            return district.IsBailiwick(candidate.Identifier);
        }

        public bool IsGoal(QTableTransitionState state)
        {
            // Contains("Reputation(2)") also matches inside "OpponentReputation(2)", so the second
            // test rules out any state id carrying the opponent's marker.
            return  state.TextId.Contains("Reputation(2)") &&
                    !state.TextId.Contains("OpponentReputation(2)");
        }
    }
}

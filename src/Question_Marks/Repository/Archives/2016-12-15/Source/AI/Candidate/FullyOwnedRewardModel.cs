/*
 * Rewards a candidate for gaining full ownership of a district: 1 when the previous state was not
 * fully owned and the district now is, -2 when full ownership is lost, 0 otherwise. A fully owned
 * district counts as terminal. A transition state is a goal when its text id contains both the
 * listed reputation and patron substrings.
 */
using JalnoRix.AStar;

namespace Game
{
    internal class FullyOwnedRewardModel : IRewardModel, GoalIdentifier<QTableTransitionState>
    {
        public const string NAME = "FullyOwned";

        public string Name {
            get {
                return NAME;
            }
        }

        public float ComputeReward(QTableStateData data, CandidateViewModel candidate, DistrictViewModel district) {
            if (!data.FullyOwned && district.IsFullyOwned( candidate.Identifier ))
                return 1;
            else if (data.FullyOwned && !district.IsFullyOwned( candidate.Identifier ))
                return -2; // penalty for moving to fully unowned from fully owned
            return 0;
        }

        public bool IsTerminal(CandidateViewModel candidate, DistrictViewModel district) {
            return district.IsFullyOwned( candidate.Identifier );
        }

        public bool IsGoal(QTableTransitionState state) {
            bool matchingConcern = state.TextId.Contains( "Reputation(3); OpponentReputation(1);" );
            bool goalPatrons = state.TextId.Contains( "FundsPatron(3); InfluencePatron(3); PopularityPatron(3);" );
            return matchingConcern && goalPatrons;
        }
    }
}

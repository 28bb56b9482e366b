using JalnoRix.AStar;

namespace Game
{
    class SecureRewardModel : IRewardModel, GoalIdentifier<QTableTransitionState>
    {
        public const string NAME = "Secure";
        public string Name => NAME;

        public float ComputeReward(QTableStateData data, CandidateViewModel candidate, DistrictViewModel district)
        {
            // execution is terminated when
            // district is fully owned and
            // scandal display count is less than or equal to scandal threshold
            if (IsTerminal(candidate, district))
            {
                return 1f;
            }

            // penalty = -2f for losing full ownership
            if (data.FullyOwned && !district.IsFullyOwned(candidate.Identifier))
            {
                return -2f;
            }

            return 0f;
        }

        public bool IsTerminal(CandidateViewModel candidate, DistrictViewModel district)
        {
            ScandalViewModel scandal = district.FindScandal(candidate.Identifier);
            // A scandal count equal to the threshold still counts.
            return district.IsFullyOwned(candidate.Identifier) &&
                    scandal.DisplayCount <= candidate.ScandalThreshold;
        }

        public bool IsGoal(QTableTransitionState state)
        {
            return false;
        }
    }
}

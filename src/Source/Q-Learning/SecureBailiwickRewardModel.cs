using JalnoRix.AStar;

namespace Game
{
    class SecureBailiwickRewardModel : IRewardModel, GoalIdentifier<QTableTransitionState>
    {
        public const string NAME = "SecureBailiwick";
        public string Name => NAME;

        public float ComputeReward(QTableStateData data, CandidateViewModel candidate, DistrictViewModel district)
        {
            // reward = 1f for securing bailiwick
            // reward is not given if previous state was already terminal
            if (!IsPreviousTerminal(data, candidate) && IsTerminal(candidate, district))
            {
                return 1f;
            }

            // penalty = -2f for losing bailiwick status
            if (data.Bailiwick && !district.IsBailiwick(candidate.Identifier))
            {
                return -2f;
            }

            return 0f;
        }

        /// <summary>
        /// Checks that present district state does not contain bailiwick earned in
        /// the prior reward cycle
        /// </summary>
        /// <returns><c>true</c>, if previous state has
        /// reached terminal condition, <c>false</c> otherwise.</returns>
        /// <param name="data">Data.</param>
        /// <param name="candidate">Candidate.</param>
        private bool IsPreviousTerminal(QTableStateData data, CandidateViewModel candidate)
        {
            // This mirrors IsTerminal, but it uses the recorded ScandalCount where IsTerminal uses
            // the district's current DisplayCount.
            if (!data.Bailiwick)
            {
                return false;
            }

            // A scandal count equal to the threshold still counts as secured, the same as in
            // IsTerminal.
            if (data.ScandalCount > candidate.ScandalThreshold)
            {
                return false;
            }

            return true;
        }

        public bool IsTerminal(CandidateViewModel candidate, DistrictViewModel district)
        {
            ScandalViewModel selfScandal = district.FindScandal(candidate.Identifier);
            return district.IsBailiwick(candidate.Identifier) &&
                    selfScandal.DisplayCount <= candidate.ScandalThreshold;
        }

        /// <summary>
        /// Bailiwick goal will only be reached once fully owned goal is achieved
        /// </summary>
        public bool IsGoal(QTableTransitionState position)
        {
            // Always false, so no state is ever matched as a goal under this model.
            return false;
        }
    }
}

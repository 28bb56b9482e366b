using Common.Query;
using JalnoRix.AStar;
using UnityEngine;

namespace Game
{
    /// <summary>
    /// Reward computation for harassment
    /// </summary>
    class HarassRewardModel : IRewardModel, GoalIdentifier<QTableTransitionState>
    {
        /// <summary>
        /// Checks in ComputeReward run in order and the first match wins, so a reputation drop
        /// outranks every action bonus below it, however small the drop.
        /// </summary>
        public const string NAME = "Harass";
        public string Name => NAME;

        const int EXPECTED_FUNDS_THRESHOLD = 1000;
        const int REPUTATION_DAMAGE_CEILING = 20000;
        public float ComputeReward(QTableStateData data, CandidateViewModel candidate, DistrictViewModel district)
        {
            // reward = maximum when district is no longer bailiwick of opponent
            if (data.OpponentBailiwick && !district.IsBailiwick(candidate.Opponent.Identifier))
            {
                // Paid only on the step where the opponent held the district before and no longer
                // holds it now.
                return 1f;
            }

            // reward for damaging opponent reputation
            ReputationViewModel opponentReputation = district.FindReputation(candidate.Opponent.Identifier);
            if (opponentReputation.Value < data.OpponentReputation)
            {
                // reward is proportional to the damage inflicted on opponent reputation
                int damage = data.OpponentReputation - opponentReputation.Value;
                // Damage 5000 gives 5000 / 20000 = 0.25. A drop larger than 20000 gives a reward
                // above 1.
                return damage / (float)REPUTATION_DAMAGE_CEILING;
            }

            // reward = 2f for applying blockade to extort funds
            if (data.Action.Equals("Blockade"))
            {
                int expectedFunds = RaiseFundsController.ComputeExpectedFunds(district,
                    candidate.Opponent);
                // A blockade expected to raise less than 1000 earns nothing. It falls through to
                // the later checks, which all need other actions.
                if (expectedFunds >= EXPECTED_FUNDS_THRESHOLD)
                {
                    return 2f;
                }
            }


            // reward = 2f for fabricating if
            // 1) district's  fabrication is less than candidates
            // 2) this is a consequence of success of fabricate action

            ScandalViewModel candidateScandal = district.FindScandal(candidate.Identifier);
            if (data.Action.Equals("Fabricate"))
            {
                ScandalViewModel opponentScandal = district.FindScandal(candidate.Opponent.Identifier);
                // A strict comparison, so equal scandal counts earn nothing.
                if (opponentScandal.DisplayCount > candidateScandal.DisplayCount)
                {
                    return 2f;
                }
            }

            // reward = 2f for threatening if
            // 1) threat is done at low cost
            if (data.Action.Equals("Threaten") && candidateScandal.DisplayCount < 5)
            {
                return 2f;
            }

            // reward = 2f for expelling if
            // 1) expel is done at low cost
            if (data.Action.Equals("Expel") && candidateScandal.DisplayCount < 3 && district.IsBlockadedBy(candidate.Identifier))
            {
                return 2f;
            }

            return 0f;
        }

        /// <summary>
        /// Terminal state is the state where district is no longer a bailiwick of the opponent
        /// </summary>
        public bool IsTerminal(CandidateViewModel candidate, DistrictViewModel district)
        {
            return !district.IsBailiwick(candidate.Opponent.Identifier);
        }

        /// <summary>
        /// Goal state is the state where opponent has gotten a reputation loss
        /// </summary>
        public bool IsGoal(QTableTransitionState position)
        {
            // A plain substring test on the state's text id, so the state is matched by its text
            // encoding alone.
            return position.TextId.Contains("OpponentReputation(1)");
        }
    }
}

using JalnoRix.AStar;

namespace Game
{
    /// <summary>
    /// DefendAgainstBlockade reward becomes important in late game states, too late for AI candidates to recover. This input
    /// allows AI candidate to prioritize such situation.
    /// </summary>
    internal class DefendAgainstBlockadeRewardModel : IRewardModel, GoalIdentifier<QTableTransitionState>
    {
        public const string NAME = "DefendAgainstBlockade";
        private FundsSourceRewardModel fundsSource = new FundsSourceRewardModel();

        public string Name {
            get {
                return NAME;
            }
        }

        /// <summary>
        /// Defending pays only while exactly one staff stays in the district: +1, or -1 if the
        /// candidate's scandal count rose since the previous state. Any other case falls through to
        /// the funds-source reward, or to 0 once the district is already a funds source.
        /// </summary>
        public float ComputeReward(QTableStateData previousData, CandidateViewModel candidate,
            DistrictViewModel district) {
            if (ShouldDefend( candidate, district )) {
                int count = candidate.GetStaffCountInDistrict( district.Identifier );
                bool hasSingleStaff = count == 1;
                if (hasSingleStaff) {
                    ScandalViewModel scandal = district.FindScandal( candidate.Identifier );
                    if (scandal.DisplayCount > previousData.ScandalCount)
                        return -1; // Gained a scandal while trying to maintain single staff
                    else
                        return 1;
                }
            }

            // Idea here is to first gain fund patron, if not fund source, and secondly maintain fund patron.
            if (!district.IsFundsSource( candidate.Identifier ))
                return fundsSource.ComputeReward( previousData, candidate, district );

            return 0;
        }

        public bool IsGoal(QTableTransitionState position) {
            return true;
        }

        /// <summary>
        /// Never terminal, so QTaskGenerator never skips a district for this model.
        /// </summary>
        public bool IsTerminal(CandidateViewModel candidate, DistrictViewModel district) {
            return false;
        }

        /// <summary>
        /// True only with opponent staff nearby and a district the candidate holds as funds source
        /// or fully owns.
        /// </summary>
        private bool ShouldDefend(CandidateViewModel candidate, DistrictViewModel district) {
            if (CoreUtils.ResolveNearbyOpponentStaffCount( district, candidate ) > 0)
                return district.IsFundsSource( candidate.Identifier ) || district.IsFullyOwned( candidate.Identifier );
            else
                return false;
        }
    }
}

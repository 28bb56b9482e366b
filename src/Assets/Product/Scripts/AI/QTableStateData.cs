/*
 * A snapshot of a candidate and district taken just before an action, used afterwards to measure
 * what the action changed. Update records the action, money, command points, both reputations,
 * staff count, scandal count, the resolved QState and several ownership flags. QTableHandler then
 * fills Budget and LogisticsUsed from the after-action values. ReputationChange and Reward compare
 * the stored reputations with the district's current ones, so they only mean something once the
 * action has run. One instance is reused per candidate, and each Update overwrites the previous
 * snapshot except for Budget, LogisticsUsed and TargetScandal.
 */
using Common.Utils;

namespace Game
{
    public class QTableStateData
    {
        private string action;
        private DistrictViewModel district;
        private CandidateViewModel candidate;
        private bool isPoor;
        private int reputation;
        private int opponentReputation;
        private int funds;
        private int remainingLogistics;
        private ScandalViewModel targetScandal;
        private int staffCountInDistrict;
        private int scandalCount;
        private QState state;
        private bool fullyOwned;
        private bool bailiwick;
        private bool opponentBailiwick;
        private bool opponentFullyOwned;
        private bool fundSource;
        private int budget;
        private int logisticsUsed;

        public QTableStateData()
        { }

        public void Update(string action, CandidateViewModel candidate, DistrictViewModel district)
        {
            this.action = action;
            this.candidate = candidate;
            this.district = district;

            // This uses the same cutoff as the CandidateFunds feature, so IsPoor and that feature
            // always agree for the same money.
            IsPoor = QStateResolver.IsPoor(candidate);
            Funds = candidate.Money;
            RemainingLogistics = candidate.CommandPoints;

            ReputationViewModel reputationViewModel = district.FindReputation(candidate.Identifier);
            Reputation = reputationViewModel.Value;
            ReputationViewModel opponentreputationViewModel = district.FindReputation(candidate.Opponent.Identifier);
            OpponentReputation = opponentreputationViewModel.Value;

            staffCountInDistrict = candidate.GetStaffCountInDistrict(district.Identifier);

            ScandalViewModel scandalViewModel = district.FindScandal(candidate.Identifier);
            scandalCount = scandalViewModel.DisplayCount;

            // The state is resolved from the same pre-action view models as the values above. It
            // becomes the "current state" in training.
            state = QStateResolver.ResolveState(candidate, district);

            fundSource = IsFundSource(district, candidate.Identifier);
            bailiwick = district.IsBailiwick(candidate.Identifier);
            opponentBailiwick = district.IsBailiwick(candidate.Opponent.Identifier);
            fullyOwned = district.IsFullyOwned(candidate.Identifier);
            opponentFullyOwned = district.IsFullyOwned(candidate.Opponent.Identifier);
        }

        /// <summary>
        /// The threshold of 80 matches the top level of the FundsPatron feature.
        /// </summary>
        public static bool IsFundSource(DistrictViewModel district, string candidateId)
        {
            PatronViewModel patron = district.FindPatronByType(PatronType.Funds);
            RelationshipViewModel relationship = patron.FindRelationship(candidateId);

            return relationship.Value >= 80;
        }

        public float Reward
        {
            get
            {
                // A zero Budget or LogisticsUsed returns the raw change, which avoids division by
                // zero. A change of 30 with a Budget of 5000 and LogisticsUsed of 2 gives 30/10000
                // = 0.003. A change of 30 with a Budget of 0 gives 30.
                if ((Budget == 0) || (LogisticsUsed == 0))
                {
                    return ReputationChange;
                }

                return (float)ReputationChange / (float)(budget * logisticsUsed);
            }
        }

        /// <summary>
        /// The result is the candidate's own gain plus the opponent's loss. Own reputation going
        /// from 400 to 450 adds 50, and the opponent going from 300 to 280 adds 20, for 70.
        /// </summary>
        public int ReputationChange
        {
            get
            {
                ReputationViewModel reputationViewModel = district.FindReputation(candidate.Identifier);
                int delta = reputationViewModel.Value - Reputation;

                ReputationViewModel opponentReputationViewModel = district.FindReputation(candidate.Opponent.Identifier);
                int opponentDelta = OpponentReputation - opponentReputationViewModel.Value;

                return delta + opponentDelta;
            }
        }

        /// <summary>
        /// Only the action, district, candidate, poverty flag, reputations, funds, remaining
        /// logistics and state are copied. The QState reference is shared, not cloned. The
        /// ownership flags, staff and scandal counts, Budget, LogisticsUsed and TargetScandal in
        /// other are left unchanged.
        /// </summary>
        public void CopyTo(QTableStateData other)
        {
            other.action = action;
            other.district = district;
            other.candidate = candidate;
            other.isPoor = isPoor;
            other.reputation = reputation;
            other.opponentReputation = opponentReputation;
            other.funds = funds;
            other.remainingLogistics = remainingLogistics;
            other.state = state;
        }

        public string Action
        {
            get { return action; }
            private set
            {
                action = value;
            }
        }

        public DistrictViewModel District
        {
            get { return district; }
            private set
            {
                district = value;
            }
        }

        public CandidateViewModel Candidate
        {
            get { return candidate; }
            private set
            {
                candidate = value;
            }
        }

        public bool IsPoor
        {
            get { return isPoor; }
            private set
            {
                isPoor = value;
            }
        }

        public int Reputation
        {
            get { return reputation; }
            private set
            {
                reputation = value;
            }
        }

        public int OpponentReputation
        {
            get { return opponentReputation; }
            private set
            {
                opponentReputation = value;
            }
        }

        public int Funds
        {
            get { return funds; }
            private set
            {
                funds = value;
            }
        }

        public int RemainingLogistics
        {
            get { return remainingLogistics; }
            private set
            {
                remainingLogistics = value;
            }
        }

        public QState State
        {
            get { return state; }
        }

        /// <summary>
        /// Budget and LogisticsUsed have public setters because QTableHandler writes them after the
        /// action, and Reward reads them.
        /// </summary>
        public int Budget
        {
            get { return budget; }
            set
            {
                budget = value;
            }
        }

        public int LogisticsUsed
        {
            get { return logisticsUsed; }
            set
            {
                logisticsUsed = value;
            }
        }

        public ScandalViewModel TargetScandal
        {
            get { return targetScandal; }
            set
            {
                targetScandal = value;
            }
        }

        public bool FullyOwned
        {
            get { return fullyOwned; }
        }

        public bool Bailiwick
        {
            get { return bailiwick; }
        }

        public bool OpponentBailiwick
        {
            get { return opponentBailiwick; }
        }

        public bool OpponentFullyOwned
        {
            get { return opponentFullyOwned; }
        }

        public bool FundSource
        {
            get { return fundSource; }
        }

        public int StaffCountInDistrict
        {
            get { return staffCountInDistrict; }
        }

        public int ScandalCount
        {
            get { return scandalCount; }
        }
    }
}

/*
 * Turns a candidate's situation in one district into a QState of small bucketed integers.
 * ResolveState reads reputations, funds, concerns, patron relationships, scandals, staff, command
 * points and bailiwick ownership from the view models. It maps each value onto a few levels and
 * stores it under a QState feature key. The two-argument overload looks up both reputations in the
 * district and forwards to the four-argument overload, which does the work. IsPoor is also called
 * by QTableStateData, so the low-funds cutoff is shared.
 */
namespace Game
{
    public static class QStateResolver
    {
        /// <summary>
        /// These strings must stay equal to QState.REPUTATION and QState.OPPONENT_REPUTATION.
        /// Otherwise SetToInput's lookup of those keys would miss.
        /// </summary>
        private const string REPUTATION = "Reputation";
        private const string OPPONENT_REPUTATION = "OpponentReputation";

        public static QState ResolveState(CandidateViewModel candidate, DistrictViewModel district)
        {
            // Both lookups are dereferenced without a null check, so the district must hold a
            // reputation for the candidate and for the opponent.
            ReputationViewModel reputation = district.FindReputation(candidate.Identifier);
            ReputationViewModel opponentReputation = district.FindReputation(candidate.Opponent.Identifier);
            return ResolveState(candidate, district, reputation.Value, opponentReputation.Value);
        }

        public static QState ResolveState(CandidateViewModel candidate, DistrictViewModel district, int reputationValue, int opponentReputationValue)
        {
            QState state = new QState();

            int funds = ResolveCandidateFunds(candidate);
            state.SetFeature(QState.CANDIDATE_FUNDS, funds);

            // The value must not exceed the population, which keeps the reputation ratio at or
            // below 1.
            Assertion.Assert(reputationValue <= district.Population);
            int reputation = ResolveReputation(reputationValue, district.Population);
            state.SetFeature(REPUTATION, reputation);

            Assertion.Assert(opponentReputationValue <= district.Population);
            int opponentReputation = ResolveReputation(opponentReputationValue, district.Population);
            state.SetFeature(OPPONENT_REPUTATION, opponentReputation);

            int matchingConcern = ResolveMatchingConcern(candidate, district);
            state.SetFeature(QState.MATCHING_CONCERN, matchingConcern);

            int totalConcern = ResolveTotalConcern(district);
            state.SetFeature(QState.TOTAL_CONCERN, totalConcern);

            int fundsPatron = ResolvePatron(candidate, district, PatronType.Funds);
            state.SetFeature(QState.FUNDS_PATRON, fundsPatron);

            int influencePatron = ResolvePatron(candidate, district, PatronType.Influence);
            state.SetFeature(QState.INFLUENCE_PATRON, influencePatron);

            int popularityPatron = ResolvePatron(candidate, district, PatronType.Popularity);
            state.SetFeature(QState.POPULARITY_PATRON, popularityPatron);

            int scandalLevel = ResolveScandalLevel(candidate, district);
            state.SetFeature(QState.SCANDAL_LEVEL, scandalLevel);

            int uncheckedScandals = ResolveUncheckedScandals(candidate, district);
            state.SetFeature(QState.HAS_UNCHECKED_SCANDALS, uncheckedScandals);

            int opponentScandalLevel = ResolveScandalLevel(candidate.Opponent, district);
            state.SetFeature(QState.OPPONENT_SCANDAL_LEVEL, opponentScandalLevel);

            int opponentUncheckedScandals = ResolveUncheckedScandals(candidate.Opponent, district);
            state.SetFeature(QState.OPPONENT_HAS_UNCHECKED_SCANDALS, opponentUncheckedScandals);

            int scandalDifference = ResolveOpponentScandalDifference(candidate, district);
            state.SetFeature(QState.OPPONENT_SCANDAL_DIFFERENCE, scandalDifference);

            // The staff count is stored raw, not bucketed.
            state.SetFeature(QState.STAFF_COUNT, candidate.GetStaffCountInDistrict(district.Identifier));
            state.SetFeature(QState.LOGISTICS_LEVEL, ResolveLogisticsLevel(candidate));
            state.SetFeature(QState.BAILIWICK_NEIGHBOR_COUNT, ResolveBailiwickNeighborCountLevel(candidate, district));

            return state;
        }

        public static bool IsPoor(CandidateViewModel candidate)
        {
            // With a total staff daily salary of 2500, the cutoff is 12500. Money of 12000 counts
            // as poor, and 12500 does not.
            return candidate.Money < ResolveLowFundsCutoff(candidate);
        }

        private static int ResolveLowFundsCutoff(CandidateViewModel candidate)
        {
            int totalDailySalary = candidate.TotalStaffDailySalary;
            return (totalDailySalary + 10000);
        }

        private static int ResolveReputation(CandidateViewModel candidate, DistrictViewModel district)
        {
            ReputationViewModel reputation = district.FindReputation(candidate.Identifier);
            return ResolveReputation(reputation.Value, district.Population);
        }

        private static int ResolveReputation(int reputationValue, int population)
        {
            float ratio = (float)reputationValue / (float)population;

            int reputation = 0;
            // A ratio below 0.5 gives 0, a ratio from 0.5 up to 0.9 gives 1, and 0.9 or more gives
            // 2. For a population of 1000, reputations of 450, 700 and 900 give 0, 1 and 2.
            if (Comparison.TolerantGreaterThanOrEquals(ratio, 0.5f) && ratio < 0.9f)
            {
                reputation = 1;
            }
            else if (Comparison.TolerantGreaterThanOrEquals(ratio, 0.9f))
            {
                reputation = 2;
            }

            return reputation;
        }

        private static int ResolvePatron(CandidateViewModel candidate, DistrictViewModel district, PatronType patronType)
        {
            PatronViewModel patron = district.FindPatronByType(patronType);
            RelationshipViewModel relationship = patron.FindRelationship(candidate.Identifier);

            int value = 0;
            // A relationship below 50 gives 0, 50 to 79 gives 1, and 80 or more gives 2.
            if (50 <= relationship.Value && relationship.Value < 80)
            {
                value = 1;
            }
            else if (relationship.Value >= 80)
            {
                value = 2;
            }

            return value;
        }

        private static int ResolveCandidateFunds(CandidateViewModel candidate)
        {
            // A candidate who is poor gets 0, otherwise 1.
            int value = 0;
            if (!IsPoor(candidate))
            {
                value = 1;
            }

            return value;
        }

        private static int ResolveRemainingFunds(CandidateViewModel candidate, DistrictViewModel district)
        {
            FundsViewModel candidateFunds = district.FindFunds(candidate.Identifier);

            int value = 0;
            if (candidateFunds.Available >= 5000)
            {
                value = 1;
            }

            return value;
        }

        private static int ResolveMatchingConcern(CandidateViewModel candidate, DistrictViewModel district)
        {
            ConcernViewModel concern = CoreUtils.GetBestConcern(district, candidate);

            // A null best concern gives 0. A value of 30 or less gives 1, 31 to 90 gives 2, and
            // above 90 gives 3. A concern whose value is 0 still gives 1, because only a null
            // concern gives 0.
            int concernValue = (concern == null) ? 0 : concern.Value;
            int value = 1;
            if (concern == null)
            {
                value = 0;
            }
            else if (30 < concernValue && concernValue <= 90)
            {
                value = 2;
            }
            else if (concernValue > 90)
            {
                value = 3;
            }

            return value;
        }

        private static int ResolveTotalConcern(DistrictViewModel district)
        {
            // Only the first two concerns are summed, so the district needs at least two. A sum of
            // 60 gives a ratio of 0.3, which yields 0 because the bound is strict. A sum of 90
            // gives 0.45 and yields 1. A sum of 170 gives 0.85 and yields 2.
            int totalConcernValue = district.Concerns[0].Value + district.Concerns[1].Value;
            float ratio = totalConcernValue / 200.0f;

            int value = 0;
            if (ratio > 0.3f && ratio <= 0.8f)
            {
                value = 1;
            }
            else if (ratio > 0.8f)
            {
                value = 2;
            }

            return value;
        }

        private static int ResolveScandalLevel(CandidateViewModel candidate, DistrictViewModel district)
        {
            ScandalViewModel scandal = district.FindScandal(candidate.Identifier);

            int value = 0;
            // Three or more displayed scandals give 1, fewer give 0.
            if ( scandal.DisplayCount >= 3)
            {
                value = 1;
            }

            return value;
        }

        private static int ResolveUncheckedScandals(CandidateViewModel candidate, DistrictViewModel district)
        {
            ScandalViewModel scandal = district.FindScandal(candidate.Identifier);
            return (scandal.UncheckedCount > 0) ? 1 : 0;
        }

        private static int ResolveOpponentScandalDifference(CandidateViewModel candidate, DistrictViewModel district)
        {
            ScandalViewModel candidateScandal = district.FindScandal(candidate.Identifier);
            ScandalViewModel opponentScandal = district.FindScandal(candidate.Opponent.Identifier);

            // This value is not bucketed and can be negative. For example, opponent 4 and
            // candidate 1 give 3, while opponent 0 and candidate 2 give -2.
            return opponentScandal.DisplayCount - candidateScandal.DisplayCount;
        }

        private static int ResolveLogisticsLevel(CandidateViewModel candidate)
        {
            // Two or fewer command points give 0, including negative values. Three to six give 1,
            // and seven or more give 2.
            if (candidate.CommandPoints <= 2)
            {
                return 0;
            }
            else if (3 <= candidate.CommandPoints && candidate.CommandPoints <= 6)
            {
                return 1;
            }

            return 2;
        }

        private static int ResolveBailiwickNeighborCountLevel(CandidateViewModel candidate, DistrictViewModel district)
        {
            // The district itself and each neighbor held as a bailiwick add one. A total of 0 to 2
            // gives 0 and 3 or more gives 1, so owning this district plus two neighbors gives 1.
            int bailiwickCount = 0;
            if (district.IsBailiwick(candidate.Identifier))
            {
                bailiwickCount++;
            }

            for (int i = 0; i < district.Neighbors.Count; i++)
            {
                string neighborId = district.Neighbors[i];
                DistrictViewModel neigbhbor = CoreUtils.GetDistrictViewModel(neighborId);
                if (neigbhbor.IsBailiwick(candidate.Identifier))
                {
                    bailiwickCount++;
                }
            }

            if (bailiwickCount <= 2)
            {
                return 0;
            }

            return 1;
        }
    }
}

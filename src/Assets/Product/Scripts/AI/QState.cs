/*
 * Holds one snapshot of game features as a name-to-value dictionary. QStateResolver fills it
 * through SetFeature, and QNetworkTrainer.SetToInput reads sixteen named features back in a fixed
 * order. The string constants are the feature keys, and the resolver shown writes only some of
 * them.
 */
using System.Collections.Generic;

namespace Game
{
    public class QState
    {
        public const string CANDIDATE_FUNDS = "CandidateFunds";
        public const string REPUTATION = "Reputation";
        public const string OPPONENT_REPUTATION = "OpponentReputation";
        public const string MATCHING_CONCERN = "MatchingConcern";
        public const string TOTAL_CONCERN = "TotalConcern";
        public const string FUNDS_PATRON = "FundsPatron";
        public const string INFLUENCE_PATRON = "InfluencePatron";
        public const string POPULARITY_PATRON = "PopularityPatron";
        public const string SCANDAL_LEVEL = "ScandalLevel";
        public const string HAS_UNCHECKED_SCANDALS = "HasUncheckedScandals";
        public const string OPPONENT_SCANDAL_LEVEL = "OpponentScandalLevel";
        public const string OPPONENT_HAS_UNCHECKED_SCANDALS = "OpponentHasUncheckedScandals";
        public const string OPPONENT_SCANDAL_DIFFERENCE = "OpponentScandalDifference";
        public const string STAFF_COUNT = "StaffCount";
        public const string REMAINING_FUNDS = "RemainingFunds";
        public const string LOGISTICS_LEVEL = "LogisticsLevel";
        public const string BAILIWICK_NEIGHBOR_COUNT = "BailiwickNeighborCount";
        public const string DISTANCE_TO_OPPONENT_BLOCKADE = "DistanceToOpponentBlockade";
        public const string DISTANCE_TO_OPPONENT_FABRICATE = "DistanceToOpponentFabricate";
        public const string DISTANCE_TO_OPPONENT_INVESTIGATE = "DistanceToOpponentInvestigate";
        public const string DISTANCE_TO_OPPONENT_REPORT = "DistanceToOpponentReport";

        /// <summary>
        /// There is one entry per feature key, and Clear empties it for reuse.
        /// </summary>
        private Dictionary<string, float> featureMap = new Dictionary<string, float>();

        public QState()
        {
        }

        public void Clear()
        {
            featureMap.Clear();
        }

        public void SetFeature(string feature, float value)
        {
            // Assigning through the indexer adds or overwrites, so setting the same feature twice
            // keeps the last value.
            featureMap[feature] = value;
        }

        public float GetFeatureValue(string feature)
        {
            // Reading through the indexer throws a KeyNotFoundException for a feature not set
            // since construction or the last Clear.
            return featureMap[feature];
        }
    }
}

/*
 * Totals both candidates' reputation and the population over every district view returned by the
 * GetAllDistrictViews query, then passes the three sums to a ThreeBarReputationDisplay.
 * UpdateDisplay and UpdateDisplayByRate compute the same sums and differ only in which display
 * method receives them. The total population is also kept for TotalVoters.
 */
using Common;
using Common.Query;
using UnityEngine;

namespace Game
{
    internal class OverallReputationDisplay : MonoBehaviour
    {
        [SerializeField]
        private ThreeBarReputationDisplay threeBarDisplay = null;

        /// <summary>
        /// Total population from the most recent update; 0 before any update runs.
        /// </summary>
        private int totalVoters;

        #region Unity Lifecycle
        private void Awake()
        {
            Assertion.AssertNotNull(threeBarDisplay);
        }
        #endregion

        #region Public Methods

        public void UpdateDisplay()
        {
            var allDistricts = QuerySystem.Query<DistrictIslandView[]>("GetAllDistrictViews");
            int candidate1Voters = 0;
            int candidate2Voters = 0;

            // Reset before summing so that repeated calls do not accumulate.
            totalVoters = 0;
            
            for (int index = 0; index < allDistricts.Length; index++)
            {
                var view = allDistricts[index];
                DistrictViewModel district = view.District;

                // Entry 0 is treated as candidate 1 and entry 1 as candidate 2, so every district
                // needs at least two reputation entries.
                int candidate1ReputationValue = district.ReputationCollection[0].Value;
                candidate1Voters += candidate1ReputationValue;

                int candidate2ReputationValue = district.ReputationCollection[1].Value;
                candidate2Voters += candidate2ReputationValue;

                // For example, districts with populations 100 and 200 and reputations 30/20 and
                // 50/60 give sums of 80, 80 and 300.
                totalVoters += district.Population;
            }

            threeBarDisplay.UpdateDisplay(candidate1Voters, candidate2Voters, totalVoters);
        }

        public void UpdateDisplayByRate()
        {
            var allDistricts = QuerySystem.Query<DistrictIslandView[]>("GetAllDistrictViews");
            int candidate1Voters = 0;
            int candidate2Voters = 0;

            totalVoters = 0;

            for (int index = 0; index < allDistricts.Length; index++)
            {
                var view = allDistricts[index];
                DistrictViewModel district = view.District;

                int candidate1ReputationValue = district.ReputationCollection[0].Value;
                candidate1Voters += candidate1ReputationValue;

                int candidate2ReputationValue = district.ReputationCollection[1].Value;
                candidate2Voters += candidate2ReputationValue;

                totalVoters += district.Population;
            }

            // Same sums as UpdateDisplay, handed to the rate-based update instead.
            threeBarDisplay.UpdateDisplayByRate(candidate1Voters, candidate2Voters, totalVoters);
        }

        #endregion

        public int TotalVoters
        {
            get { return totalVoters; }
        }
    }
}

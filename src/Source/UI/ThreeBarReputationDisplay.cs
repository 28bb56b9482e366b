/*
 * Groups three SingleBarReputationDisplay bars, for the first candidate, the second candidate and
 * undecided voters, all scaled to the district population. The undecided figure is the population
 * minus both reputations. The immediate and rate-based overloads forward to the matching calls on
 * each bar, and IsUpdating reports whether any bar is still animating.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Common;

namespace Game
{
    class ThreeBarReputationDisplay : MonoBehaviour
    {
        [SerializeField]
        SingleBarReputationDisplay candidateDisplay1;
        [SerializeField]
        SingleBarReputationDisplay candidateDisplay2;
        [SerializeField]
        SingleBarReputationDisplay undecidedDisplay;

        [SerializeField]
        float updateRate = 2000.0f;

        void Awake()
        {
            Assertion.AssertNotNull(candidateDisplay1);
            Assertion.AssertNotNull(candidateDisplay2);
            Assertion.AssertNotNull(undecidedDisplay);

            // Passes the shared updateRate to all three bars; a later duration-based call replaces
            // each bar's rate.
            SetUpdateRate(updateRate);
        }

        void SetUpdateRate(float newUpdateRate)
        {
            candidateDisplay1.UpdateRate = newUpdateRate;
            candidateDisplay2.UpdateRate = newUpdateRate;
            undecidedDisplay.UpdateRate = newUpdateRate;
        }

        /// <summary>
        /// Updates display immediately.
        /// </summary>
        public void UpdateDisplay(int reputation1, int reputation2, int population)
        {
            candidateDisplay1.UpdateDisplay(reputation1, population);
            candidateDisplay2.UpdateDisplay(reputation2, population);
            // For a population of 1000 with reputations 450 and 300, undecided is 250; if the
            // reputations add up to more than the population it is clamped to 0.
            int undecided = population - (reputation1 + reputation2);
            if (undecided < 0)
                undecided = 0;
            undecidedDisplay.UpdateDisplay(undecided, population);
        }

        public void UpdateDisplay(DistrictViewModel district)
        {
            // A district with no reputation entries leaves the bars as they are; otherwise entries
            // 0 and 1 are read as the two candidates.
            if (district.ReputationCollection.Count <= 0)
                return;

            int reputation1 = district.ReputationCollection[0].Value;
            int reputation2 = district.ReputationCollection[1].Value;

            UpdateDisplay(reputation1, reputation2, district.Population);            
        }

        /// <summary>
        /// Updates display via a rate of change.
        /// </summary>
        public void UpdateDisplayByRate(int reputation1, int reputation2, int population)
        {
            // Same calculation as the immediate path, but a negative result is also logged as a
            // warning before it is clamped.
            int undecided = population - (reputation1 + reputation2);
            if (undecided < 0)
            {
                Debug.LogWarning(string.Format("Invalid reputation calculation {0} + {1} = {2}", reputation1, reputation2, population));
                undecided = 0;
            }
            UpdateDisplayByRate(reputation1, reputation2, undecided, population);
        }

        /// <summary>
        /// Lets a caller give the undecided count directly instead of having it derived.
        /// </summary>
        public void UpdateDisplayByRate(int reputation1, int reputation2, int undecided, int population)
        {
            candidateDisplay1.UpdateDisplayByRate(reputation1, population);
            candidateDisplay2.UpdateDisplayByRate(reputation2, population);
            undecidedDisplay.UpdateDisplayByRate(undecided, population);
        }

        public void UpdateDisplayByRate(int reputation1, int reputation2, int population, float duration)
        {
            // Each bar gets its own rate from its own distance to travel, so all three finish in
            // about duration seconds.
            candidateDisplay1.UpdateDisplayByRate(reputation1, population, duration);
            candidateDisplay2.UpdateDisplayByRate(reputation2, population, duration);

            int undecided = population - (reputation1 + reputation2);
            undecidedDisplay.UpdateDisplayByRate(undecided, population, duration);
        }

        public bool IsUpdating()
        {
            return candidateDisplay1.IsUpdating() || candidateDisplay2.IsUpdating() || undecidedDisplay.IsUpdating();
        }

        /// <summary>
        /// Overwrites the count labels with custom text; a later UpdateDisplay call replaces it
        /// with formatted numbers.
        /// </summary>
        public void SetValuesLabel(string candidate1Text, string candidate2Text, string undecidedText)
        {
            candidateDisplay1.SetValueLabelText(candidate1Text);
            candidateDisplay2.SetValueLabelText(candidate2Text);
            undecidedDisplay.SetValueLabelText(undecidedText);
        }
    }

}

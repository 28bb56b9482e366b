/*
 * Sizes two bars inside a container so that each covers the share of the district population
 * backing its candidate. The district overload reads reputation entries 0 and 1 and the population
 * and forwards them to the numeric overload. That overload asserts a positive population before
 * dividing.
 */
using UnityEngine;

namespace Game
{
    public class ReputationDisplay : MonoBehaviour
    {
        [SerializeField]
        private RectTransform valueContainerRect = null;

        [SerializeField]
        private RectTransform candidate1Rect = null;

        [SerializeField]
        private RectTransform candidate2Rect = null;

        #region Unity Lifecycle

        private void Awake()
        {
            Assertion.AssertNotNull(valueContainerRect);
            Assertion.AssertNotNull(candidate1Rect);
            Assertion.AssertNotNull(candidate2Rect);
        }

        #endregion

        #region Public Methods

        public void UpdateDisplay(DistrictViewModel district)
        {
            int candidate1ReputationValue = district.ReputationCollection[0].Value;
            int candidate2ReputationValue = district.ReputationCollection[1].Value;
            UpdateDisplay(candidate1ReputationValue, candidate2ReputationValue, district.Population);
        }

        public void UpdateDisplay(int candidate1Value, int candidate2Value, int districtPopulation)
        {
            Assertion.Assert(districtPopulation > 0);

            UpdateWidth(candidate1Rect, candidate1Value, districtPopulation);
            UpdateWidth(candidate2Rect, candidate2Value, districtPopulation);
        }
        #endregion

        #region Helpers
        private void UpdateWidth(RectTransform rectTransform, int value, int max)
        {
            // The float cast makes the division fractional: a value of 250 in a population of 1000
            // on a 200-wide container gives a bar 50 wide.
            float ratio = value / (float)max;                      
            float width = valueContainerRect.rect.width * ratio;
            // Only the horizontal size changes, measured against the rect's current anchors.
            rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, width);
        }
        #endregion
    }
}

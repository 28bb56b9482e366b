/*
 * Splits this object's width among three bars, candidate 1, undecided and candidate 2, in
 * proportion to the voter counts, and labels each bar with its count formatted with thousands
 * separators. Widths are set as LayoutElement minimum widths, which take effect only under a
 * layout group.
 */
using UnityEngine;
using UnityEngine.UI;
using Common;

namespace Game
{
    public class PercentageBarReputationDisplay : MonoBehaviour
    {
        [SerializeField]
        private Image candidate1Bar = null;

        [SerializeField]
        private Text candidate1Label = null;

        [SerializeField]
        private Image candidate2Bar = null;

        [SerializeField]
        private Text candidate2Label = null;

        [SerializeField]
        private Image undecidedBar = null;

        [SerializeField]
        private Text undecidedLabel = null;

        public void UpdateDisplay(int candidate1Voters, int candidate2Voters, int totalVoters)
        {
            var rect = transform as RectTransform;
            // sizeDelta.x equals the rect's width only when its anchors do not stretch
            // horizontally.
            float barWidth = rect.sizeDelta.x;

            LayoutElement candidate1LayoutElement = candidate1Bar.GetComponent<LayoutElement>();
            candidate1LayoutElement.minWidth = GetPercentageOfVoters(candidate1Voters, totalVoters) * barWidth;
            candidate1Label.text = TextUtils.AsCommaSeparated(candidate1Voters);

            LayoutElement undecidedLayoutElement = undecidedBar.GetComponent<LayoutElement>();
            // Undecided voters are those counted by neither candidate. With 1000 total, 300 and
            // 200, undecided is 500, and on a 400-wide bar the three widths are 120, 200 and 80.
            undecidedLayoutElement.minWidth = GetPercentageOfVoters(totalVoters - (candidate1Voters + candidate2Voters), totalVoters) * barWidth;
            int undecidedCount = totalVoters - (candidate1Voters + candidate2Voters);
            undecidedLabel.text = TextUtils.AsCommaSeparated(undecidedCount);

            LayoutElement candidate2LayoutElement = candidate2Bar.GetComponent<LayoutElement>();
            candidate2LayoutElement.minWidth = GetPercentageOfVoters(candidate2Voters, totalVoters) * barWidth;
            candidate2Label.text = TextUtils.AsCommaSeparated(candidate2Voters);
        }

        private float GetPercentageOfVoters(int voters, int totalVoters)
        {
            // This is float division, so a totalVoters of 0 yields NaN or infinity rather than an
            // exception.
            return (float)voters / (float)totalVoters;   
        }
    }
}

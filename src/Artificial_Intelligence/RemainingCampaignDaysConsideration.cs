/*
 * Compares the share of campaign days still remaining with a tuned threshold. Once the share is at
 * or below the threshold, the task gets the tuned bonus. Before that point, the task is kept alive
 * with a multiplier of 0.01.
 */
using System;
using Common;
using Common.Query;

namespace Game
{
    public class RemainingCampaignDaysConsideration : TaskConsiderationAdapter
    {
        public RemainingCampaignDaysConsideration()
        {
        }

        public RemainingCampaignDaysConsideration(float threshold, int thresholdReachedBonus)
        {
            this.threshold = new NamedFloat();
            this.threshold.Value = threshold;

            this.thresholdReachedBonus = new NamedInt();
            this.thresholdReachedBonus.Value = thresholdReachedBonus;
        }

        [FloatValueRange(0, 1)]
        public NamedFloat threshold { get; set; }

        [IntValueRange(0, 10)]
        public NamedInt thresholdReachedBonus { get; set; }

        /*
         *  This consideration adds Bonus points when
         *  there are less campaign days than the NamedFloat threshold
        */
        public override void ComputeUtilities(PossibleAssignment assignment)
        {
            this.Clear();
            int remainingDays = QuerySystem.Query<int>("GetRemainingCampaignDays");
            int totalDays = QuerySystem.Query<int>("GetTotalCampaignDays");
            // For example, 10 remaining of 100 gives 0.1. With a threshold of 0.2 the bonus
            // applies; with 0.05 the multiplier of 0.01 applies instead.
            float remainingDaysRatio = (float)remainingDays / totalDays;
            // The tolerant comparison lets a ratio that differs from the threshold only by float
            // rounding still count as reached.
            if (Comparison.TolerantLesserThanOrEquals(remainingDaysRatio, this.threshold.Value)) {
                // Bonus!
                this.Bonus = this.thresholdReachedBonus.Value;
            }
            else {
                // Otherwise, diminish the rank by making utility very low (but not 0)
                this.Multiplier = 0.01f;
            }
        }
    }
}

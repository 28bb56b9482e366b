/*
 * Boosts gift tasks late in the campaign in districts that are nobody's bailiwick and where the
 * candidate's average patron relationship is not ahead. It wraps a
 * RemainingCampaignDaysConsideration, whose bonus signals that the days threshold is reached. It
 * also wraps a PopulationConsideration, whose multiplier becomes this one's. Each call reruns both
 * inner considerations on the same assignment. Any failed check returns with the values from
 * Clear.
 */
using Common;
using UnityEngine;

namespace Game {
    public class GiftWhenElectionIsCloseConsideration : TaskConsiderationAdapter {

        /// <summary>
        /// Inner considerations are owned by this instance and reused on every call, so their
        /// outputs are overwritten each time.
        /// </summary>
        private RemainingCampaignDaysConsideration remainingDays;
        private PopulationConsideration population;
        /// <summary>
        /// The inner remaining-days check is built with this bonus. Getting exactly this value back
        /// is the only sign that the threshold was reached, so both uses must stay equal.
        /// </summary>
        private const int THRESHOLD_REACHED_BONUS = 100;

        public GiftWhenElectionIsCloseConsideration() {

            remainingDays = new RemainingCampaignDaysConsideration(0.0f, THRESHOLD_REACHED_BONUS);
            population = new PopulationConsideration();
        }

        public GiftWhenElectionIsCloseConsideration(float remainingDaysThreshold) {

            this.remainingDaysThreshold = new NamedFloat();
            this.remainingDaysThreshold.Value = remainingDaysThreshold;

            remainingDays = new RemainingCampaignDaysConsideration(remainingDaysThreshold, THRESHOLD_REACHED_BONUS);
            population = new PopulationConsideration();
        }

        [FloatValueRange(0.1f, 1.0f)]
        public NamedFloat remainingDaysThreshold { get; set; }

        public override void ComputeUtilities(PossibleAssignment assignment) {

            Clear();
            // The parameterless constructor leaves this property unset, so it must be assigned
            // before scoring.
            Assertion.AssertNotNull(remainingDaysThreshold);

            // Check if threshold is reached
            remainingDays.threshold.Value = remainingDaysThreshold.Value;
            // The threshold is copied into the inner check just before this call, so later changes
            // to the property take effect on the next evaluation.
            remainingDays.ComputeUtilities(assignment);
            if (remainingDays.Bonus != THRESHOLD_REACHED_BONUS) {

                return;
            }

            // Check if the candidate has a favorable base
            DistrictViewModel district = (DistrictViewModel)assignment.Task.GetParameter("District");
            CandidateViewModel candidate = assignment.Actor.Staff.ParentCandidate;
            // Bailiwick districts of either side are skipped.
            if (district.IsBailiwick(candidate.Identifier) ||
                district.IsBailiwick(candidate.Opponent.Identifier)) {

                return;
            }

            // Check if the average relationship is not leading
            int candidateAverageRelationship = district.GetAveragePatronRelationship(candidate.Identifier);
            int opponentAverageRelationship = district.GetAveragePatronRelationship(candidate.Opponent.Identifier);
            // Ties fall through, so equal averages still get the boost.
            if (candidateAverageRelationship > opponentAverageRelationship) {
                return;
            }

            // Places the result of the population consideration between the hard budget
            // and the leading tier
            Rank = 23;

            // Pass by population to focus population dense states
            population.ComputeUtilities(assignment);
            // Only the multiplier is taken from the population check. The rank of 23 set above is
            // kept, and the outer bonus stays as Clear left it.
            Multiplier = population.Multiplier;
        }

    }

} // namespace Game

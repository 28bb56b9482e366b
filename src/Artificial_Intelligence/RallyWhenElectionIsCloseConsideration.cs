/*
 * Pushes tasks to the top rank near the end of the campaign, but only in contested, neutral
 * districts. It reuses a RemainingCampaignDaysConsideration to test the time threshold and a
 * PopulationConsideration for the final multiplier. Every failed check returns with the neutral
 * values from Clear.
 */
using System;
using Common;

namespace Game
{
    public class RallyWhenElectionIsCloseConsideration : TaskConsiderationAdapter
    {
        /// <summary>
        /// An inner consideration used only to test the time threshold; it is not registered with
        /// any scorer.
        /// </summary>
        private RemainingCampaignDaysConsideration remainingDays;
        private PopulationConsideration population;

        /// <summary>
        /// Passed to the inner consideration as its reward, then compared against its Bonus as a
        /// marker that the threshold was reached.
        /// </summary>
        private const int THRESHOLD_REACHED_BONUS = 100;

        /// <summary>
        /// This constructor leaves remainingDaysThreshold null, so it must be assigned before
        /// ComputeUtilities runs, or the assertion there fails.
        /// </summary>
        public RallyWhenElectionIsCloseConsideration()
        {
            this.remainingDays = new RemainingCampaignDaysConsideration(0, THRESHOLD_REACHED_BONUS);
            this.population = new PopulationConsideration();
        }

        public RallyWhenElectionIsCloseConsideration(float remainingDaysThreshold)
        {
            this.remainingDaysThreshold = new NamedFloat();
            this.remainingDaysThreshold.Value = remainingDaysThreshold;

            this.remainingDays = new RemainingCampaignDaysConsideration(remainingDaysThreshold, THRESHOLD_REACHED_BONUS);
            this.population = new PopulationConsideration();
        }

        [FloatValueRange(0.05f, 1)]
        public NamedFloat remainingDaysThreshold { get; set; }

        public override void ComputeUtilities(PossibleAssignment assignment)
        {
            this.Clear();
            Assertion.AssertNotNull(this.remainingDaysThreshold);

            // Copied on every call so that a retuned remainingDaysThreshold reaches the inner
            // consideration, which otherwise keeps its constructor value.
            this.remainingDays.threshold.Value = this.remainingDaysThreshold.Value;
            this.remainingDays.ComputeUtilities(assignment);
            // Only the inner Bonus is read; its 0.01 multiplier when the threshold is not reached
            // is not carried over.
            if (this.remainingDays.Bonus != THRESHOLD_REACHED_BONUS) {
                return;
            }

            DistrictViewModel district = (DistrictViewModel)assignment.Task.GetParameter("District");
            CandidateViewModel candidate = assignment.Actor.Staff.ParentCandidate;
            if (district.IsBailiwick(candidate.Identifier)) {
                return;
            }

            if (district.IsBailiwick(candidate.Opponent.Identifier)) {
                return;
            }

            int candidateRel = district.GetAveragePatronRelationship(candidate.Identifier);
            int opponentRel = district.GetAveragePatronRelationship(candidate.Opponent.Identifier);
            // Any difference between the two average patron relationships means the district
            // already leans one way, so the boost is kept for exact ties.
            if (candidateRel != opponentRel) {
                return;
            }

            if (candidate.Identifier.Equals(district.LastCampaignedCandidate)) {
                return;
            }

            // 20 is the top of the rank ranges declared in these considerations. Because
            // TaskScorer keeps the highest non-zero rank, this outranks any other rank.
            this.Rank = 20;
            this.population.ComputeUtilities(assignment);
            this.Multiplier = this.population.Multiplier;
        }
    }
}

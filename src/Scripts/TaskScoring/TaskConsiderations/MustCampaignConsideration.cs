/*
 * Strongly prioritizes the task when the candidate's best concern in the district reaches a
 * threshold of 10–100 and the candidate has no more bailiwicks than the opponent. In every other
 * case the values from Clear stay.
 */
using Common;
using UnityEngine;

namespace Game {
    public class MustCampaignConsideration : TaskConsiderationAdapter {

        public MustCampaignConsideration() { }

        public MustCampaignConsideration(int concernThreshold) {

            this.concernThreshold = new NamedInt();
            this.concernThreshold.Value = concernThreshold;
        }

        [IntValueRange(10, 100)]
        public NamedInt concernThreshold { get; set; }

        public override void ComputeUtilities(PossibleAssignment assignment) {

            Clear();

            DistrictViewModel district = (DistrictViewModel)assignment.Task.GetParameter("District");
            CandidateViewModel candidate = assignment.Actor.Staff.ParentCandidate;

            ConcernViewModel bestConcern = district.ResolveBestConcernForCandidate(candidate);

            // A district with no best concern, or one below the threshold, is left unchanged.
            if (bestConcern == null || bestConcern.Value < concernThreshold.Value) {

                return;
            }

            // Ties count, so equal bailiwick counts still prioritize.
            if (CoreUtils.GetBailiwickCount(candidate) <= CoreUtils.GetBailiwickCount(candidate.Opponent)) {

                Prioritize();
            }
        }

        /// <summary>
        /// Sets rank 16, bonus 20 and multiplier 5 together, lifting the task on all three outputs
        /// at once.
        /// </summary>
        private void Prioritize() {

            Rank = 16;
            Bonus = 20;
            Multiplier = 5.0f;
        }

    }

} // namespace Game

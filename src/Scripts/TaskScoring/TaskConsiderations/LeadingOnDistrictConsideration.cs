/*
 * When CoreUtils.IsLeading reports the candidate ahead in the task's district, applies a
 * configured rank, bonus and multiplier and names itself as the reason. Otherwise the task keeps
 * the values from Clear.
 */
using Common;

namespace Game {
    public class LeadingOnDistrictConsideration : TaskConsiderationAdapter {

        public LeadingOnDistrictConsideration() { }

        /// <summary>
        /// Arguments arrive in rank, bonus, multiplier order and are wrapped in named holders. The
        /// parameterless constructor leaves all three unset.
        /// </summary>
        public LeadingOnDistrictConsideration(
            int rankIfMet,
            int bonusIfMet,
            float multiplierIfMet) {

            this.rankIfMet = new NamedInt();
            this.rankIfMet.Value = rankIfMet;

            this.bonusIfMet = new NamedInt();
            this.bonusIfMet.Value = bonusIfMet;

            this.multiplierIfMet = new NamedFloat();
            this.multiplierIfMet.Value = multiplierIfMet;
        }

        /// <summary>
        /// Ranges are rank 0–20, bonus 0–10 and multiplier 0–10. A multiplier of 0 turns a lead
        /// into a filter.
        /// </summary>
        [IntValueRange(0, 20)]
        public NamedInt rankIfMet { get; set; }
        [IntValueRange(0, 10)]
        public NamedInt bonusIfMet { get; set; }
        [FloatValueRange(0f, 10f)]
        public NamedFloat multiplierIfMet { get; set; }

        public override void ComputeUtilities(PossibleAssignment assignment) {

            Clear();

            CandidateViewModel candidate = assignment.Actor.Staff.ParentCandidate;
            DistrictViewModel district = (DistrictViewModel)assignment.Task.GetParameter("District");

            if (CoreUtils.IsLeading(candidate, district)) {

                Rank = rankIfMet.Value;
                Bonus = bonusIfMet.Value;
                Multiplier = multiplierIfMet.Value;
                Reason = "LeadingOnDistrictConsideration";
            }
        }

    }
} // namespace Game

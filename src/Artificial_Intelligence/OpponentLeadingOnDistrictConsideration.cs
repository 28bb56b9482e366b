/*
 * Applies tuned rank, bonus and multiplier values when CoreUtils.IsLeading reports the opponent as
 * leading in the task's district.
 */
using Common;

namespace Game
{
    public class OpponentLeadingOnDistrictConsideration : TaskConsiderationAdapter
    {
        public OpponentLeadingOnDistrictConsideration()
        {
        }

        [IntValueRange(0, 20)]
        public NamedInt rankIfMet { get; set; }

        [IntValueRange(0, 10)]
        public NamedInt bonusIfMet { get; set; }

        [FloatValueRange(0, 10)]
        public NamedFloat multiplierIfMet { get; set; }

        /// <summary>
        /// There is no constructor that fills the three tuned properties, so they must be assigned
        /// before this runs or they are null when read.
        /// </summary>
        public override void ComputeUtilities(PossibleAssignment assignment)
        {
            this.Clear();
            CandidateViewModel candidate = assignment.Actor.Staff.ParentCandidate;
            DistrictViewModel district = (DistrictViewModel)assignment.Task.GetParameter("District");
            if (CoreUtils.IsLeading(candidate.Opponent, district)) {
                this.Rank = this.rankIfMet.Value;
                this.Bonus = this.bonusIfMet.Value;
                this.Multiplier = this.multiplierIfMet.Value;
                this.Reason = "OpponentLeadingOnDistrictConsideration";
            }
        }
    }
}

/*
 * Applies tuned rank and multiplier values while the candidate has no bailiwick. Otherwise it
 * leaves the neutral values from Clear in place.
 */
using Common;

namespace Game
{
    public class NoBailiwickConsideration : TaskConsiderationAdapter
    {
        public NoBailiwickConsideration()
        {
        }

        public NoBailiwickConsideration(int rankIfNoBailiwick, float multiplierIfNoBailiwick)
        {
            this.rankIfNoBailiwick = new NamedInt();
            this.rankIfNoBailiwick.Value = rankIfNoBailiwick;
            this.multiplierIfNoBailiwick = new NamedFloat();
            this.multiplierIfNoBailiwick.Value = multiplierIfNoBailiwick;
        }

        [IntValueRange(-1, 20)]
        public NamedInt rankIfNoBailiwick { get; set; }

        [FloatValueRange(0, 10)]
        public NamedFloat multiplierIfNoBailiwick { get; set; }

        /// <summary>
        /// TaskScorer keeps the highest non-zero rank across considerations, so a rank of -1 here
        /// can be overridden by any later positive rank. A multiplierIfNoBailiwick of 0 vetoes
        /// every task this scorer handles until a bailiwick exists.
        /// </summary>
        public override void ComputeUtilities(PossibleAssignment assignment)
        {
            this.Clear();
            CandidateViewModel candidate = assignment.Actor.Staff.ParentCandidate;
            if (CoreUtils.GetBailiwickCount(candidate) == 0) {
                this.Rank = this.rankIfNoBailiwick.Value;
                this.Multiplier = this.multiplierIfNoBailiwick.Value;
                this.Reason = "Candidate has no bailiwick yet";
            }
        }
    }
}

/*
 * Looks up the best concern in the task's district for the candidate's opponent rather than for
 * the candidate. If the opponent has one, the task gets the tuned bonus and multiplier. If not,
 * the multiplier of 0 makes TaskScorer drop the task with this Reason.
 */
using Common;

namespace Game
{
    public class OpponentHasMatchingPlatformConsideration : TaskConsiderationAdapter
    {
        public OpponentHasMatchingPlatformConsideration()
        {
        }

        public OpponentHasMatchingPlatformConsideration(int bonusIfMet, float multiplierIfMet)
        {
            this.bonusIfMet = new NamedInt();
            this.bonusIfMet.Value = bonusIfMet;

            this.multiplierIfMet = new NamedFloat();
            this.multiplierIfMet.Value = multiplierIfMet;
        }

        [IntValueRange(0, 10)]
        public NamedInt bonusIfMet { get; set; }

        [FloatValueRange(0, 10)]
        public NamedFloat multiplierIfMet { get; set; }

        public override void ComputeUtilities(PossibleAssignment assignment)
        {
            this.Clear();

            CandidateViewModel staffCandidate = assignment.Actor.Staff.ParentCandidate;

            DistrictViewModel district = (DistrictViewModel)assignment.Task.GetParameter("District");
            ConcernViewModel bestConcern = CoreUtils.GetBestConcern(district, staffCandidate.Opponent);

            // A missing opponent concern is treated as nothing to counter, so this is a hard veto
            // rather than a small multiplier.
            if (bestConcern == null) {
                this.Multiplier = 0; // Can't help
                this.Reason = "OpponentHasMatchingPlatformConsideration";
            }
            else {
                this.Bonus = this.bonusIfMet.Value;
                this.Multiplier = this.multiplierIfMet.Value;
            }
        }
    }
}

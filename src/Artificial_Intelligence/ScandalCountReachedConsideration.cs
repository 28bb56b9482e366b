/*
 * Looks up the candidate's scandal in the task's district. Once its displayed count reaches the
 * tuned scandalCount, the task gets the tuned multiplier. Below that count, it gets 0.0001, which
 * keeps it just above a veto but at the bottom of the order.
 */
using Common;

namespace Game
{
    public class ScandalCountReachedConsideration : TaskConsiderationAdapter
    {
        public ScandalCountReachedConsideration()
        {
        }

        public ScandalCountReachedConsideration(int scandalCount, float multiplierIfMet)
        {
            this.scandalCount = new NamedInt();
            this.scandalCount.Value = scandalCount;

            this.multiplierIfMet = new NamedFloat();
            this.multiplierIfMet.Value = multiplierIfMet;
        }

        [IntValueRange(1, 10)]
        public NamedInt scandalCount { get; set; }

        [FloatValueRange(0, 10)]
        public NamedFloat multiplierIfMet { get; set; }

        public override void ComputeUtilities(PossibleAssignment assignment)
        {
            this.Clear();

            DistrictViewModel district = (DistrictViewModel)assignment.Task.GetParameter("District");
            CandidateViewModel candidate = assignment.Actor.Staff.ParentCandidate;
            ScandalViewModel scandal = district.FindScandal(candidate.Identifier);
            // For example, with scandalCount 3, a displayed count of 3 or more applies
            // multiplierIfMet. If that value is 0, TaskScorer vetoes the task with this Reason.
            if (scandal.DisplayCount >= this.scandalCount.Value) {
                this.Multiplier = this.multiplierIfMet.Value;
                this.Reason = "ScandalCountReachedConsideration";
            }
            else {
                this.Multiplier = 0.0001f;
            }
        }
    }
}

/*
 * Sets a district task's multiplier from how strongly the candidate's best concern in that
 * district scores, relative to a tunable threshold.
 */
using Common;

namespace Game
{
    public class BestConcernConsideration : TaskConsiderationAdapter
    {
        public BestConcernConsideration()
        {
        }

        public BestConcernConsideration(int concernThreshold)
        {
            this.concernThreshold = new NamedInt();
            this.concernThreshold.Value = concernThreshold;
        }

        [IntValueRange(0, 100)]
        public NamedInt concernThreshold
        {
            get;
            set;
        }

        public override void ComputeUtilities(PossibleAssignment assignment)
        {
            Clear();

            DistrictViewModel district = (DistrictViewModel)assignment.Task.GetParameter("District");
            CandidateViewModel candidate = assignment.Actor.Staff.ParentCandidate;
            ConcernViewModel concern = district.ResolveBestConcernForCandidate(candidate);

            // With no best concern, the multiplier falls back to 1/threshold, the same as a
            // concern value of 1; with a threshold of 50 that is 0.02.
            if (concern == null)
            {
                Multiplier = 1.0f / concernThreshold.Value;
                return;
            }

            // Values of zero or below are clamped to 1 so the multiplier stays above zero for a
            // positive threshold; for example, value 30 with threshold 60 gives 0.5, and value -4
            // gives 1/60.
            int value = concern.Value <= 0 ? 1 : concern.Value;
            Multiplier = (float)value / (float)concernThreshold.Value;

            // Only an exact zero gets this reason; negative values are clamped without one.
            if(concern.Value == 0)
            {
                Reason = "Just zero concern value";
            }
        }
    }
}

/*
 * Compares the candidate's scandal count in the task's district with the candidate's own
 * ScandalThreshold. Once the count reaches that threshold, it demotes the task to rank -1 and
 * multiplies it by 0.0001 without vetoing it.
 */
namespace Game
{
    internal class ScandalThresholdConsideration : TaskConsiderationAdapter
    {
        public ScandalThresholdConsideration()
        {
        }

        public override void ComputeUtilities(PossibleAssignment assignment)
        {
            this.Clear();

            DistrictViewModel district = (DistrictViewModel)assignment.Task.GetParameter("District");
            CandidateViewModel candidate = assignment.Actor.Staff.ParentCandidate;
            ScandalViewModel scandal = district.FindScandal(candidate.Identifier);
            if (scandal.DisplayCount >= candidate.ScandalThreshold) {
                this.Rank = -1;
                this.Multiplier = 0.0001f;
            }
        }
    }
}

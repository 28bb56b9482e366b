/*
 * Gives a 0.01 multiplier to tasks whose district is neither a funds source for the candidate nor
 * a neighbor of one. Neighbor ids are resolved through CoreUtils.GetDistrictViewModel.
 */
namespace Game
{
    public class NearFundsSourceConsideration : TaskConsiderationAdapter
    {
        public NearFundsSourceConsideration()
        {
        }

        public override void ComputeUtilities(PossibleAssignment assignment)
        {
            // There is no early exit for a candidate without any funds source, so in that case
            // every district gets 0.01 and their relative order is unchanged.
            this.Clear();
            CandidateViewModel candidate = assignment.Actor.Staff.ParentCandidate;

            DistrictViewModel district = (DistrictViewModel)assignment.Task.GetParameter("District");
            if (district.IsFundsSource(candidate.Identifier)) {
                return;
            }

            for (int i = 0; i < district.Neighbors.Count; i++) {
                DistrictViewModel neighbor = CoreUtils.GetDistrictViewModel(district.Neighbors[i]);
                if (neighbor.IsFundsSource(candidate.Identifier)) {
                    return;
                }
            }

            this.Multiplier = 0.01f;
        }
    }
}

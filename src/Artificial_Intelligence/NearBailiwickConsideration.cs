/*
 * Penalises tasks in districts that are neither a bailiwick of the candidate nor next to one, with
 * a multiplier of 0.01. It applies no penalty while the candidate has no bailiwick at all. Each
 * neighbor id is resolved to a district through the query system, and the search stops at the
 * first bailiwick it finds.
 */
using Common;
using Common.Query;

namespace Game
{
    public class NearBailiwickConsideration : TaskConsiderationAdapter
    {
        public NearBailiwickConsideration()
        {
        }

        public override void ComputeUtilities(PossibleAssignment assignment)
        {
            this.Clear();
            CandidateViewModel candidate = assignment.Actor.Staff.ParentCandidate;
            // With no bailiwick every district would fail the check, so the ordering is left
            // untouched instead.
            if (CoreUtils.GetBailiwickCount(candidate) == 0) {
                return;
            }

            DistrictViewModel district = (DistrictViewModel)assignment.Task.GetParameter("District");
            if (district.IsBailiwick(candidate.Identifier)) {
                return;
            }

            for (int i = 0; i < district.Neighbors.Count; i++) {
                if (IsBailiwick(district.Neighbors[i], candidate.Identifier)) {
                    return;
                }
            }

            this.Multiplier = 0.01f;
        }

        /// <summary>
        /// Runs one GetDistrictIslandView query for each neighbor checked, because Neighbors holds
        /// ids rather than district view models.
        /// </summary>
        private static bool IsBailiwick(string districtId, string candidateId)
        {
            IQueryRequest request = QuerySystem.Start("GetDistrictIslandView");
            request.AddParameter("DistrictId", districtId);
            DistrictIslandView view = QuerySystem.Complete<DistrictIslandView>(request);
            return view.District.IsBailiwick(candidateId);
        }
    }
}

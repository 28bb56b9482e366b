/*
 * Leaves the task unchanged when the district is a funds source for either the candidate or the
 * opponent. Otherwise it drops the rank to -20 and the multiplier to 0.0001, which pushes the task
 * far down without reaching the zero filter.
 */
using Common;
using UnityEngine;

namespace Game {
    internal class EitherFundsSourceConsideration : TaskConsiderationAdapter {

        public EitherFundsSourceConsideration() { }

        public override void ComputeUtilities(PossibleAssignment assignment) {
            Clear();
            CandidateViewModel candidate = assignment.Actor.Staff.ParentCandidate;
            DistrictViewModel district = (DistrictViewModel)assignment.Task.GetParameter("District");
            if (district.IsFundsSource(candidate.Identifier) ||
                district.IsFundsSource(candidate.Opponent.Identifier)) {

                return;
            }
            Rank = -20;
            Multiplier = 0.0001f;
        }

    }

} // namespace Game

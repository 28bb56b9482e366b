/*
 * Zeroes the multiplier, with a reason, when the staff member's candidate cannot afford
 * InspireController's price. The task's District parameter is read and cast but plays no part in
 * the result.
 */
using Game;
using UnityEngine;

namespace Game
{
    class CanAffordInspireConsideration : TaskConsiderationAdapter
    {
        public CanAffordInspireConsideration()
        {
        }

        public override void ComputeUtilities(PossibleAssignment assignment)
        {
            Clear();

            StaffViewModel staff = assignment.Actor.Staff;
            CandidateViewModel candidate = staff.ParentCandidate;
            DistrictViewModel district = (DistrictViewModel)assignment.Task.GetParameter("District");

            if (!candidate.CanAfford(InspireController.ResolvePrice()))
            {
                Multiplier = 0.0f;
                Reason = "CanAffordInspireConsideration";
            }
        }
    }
}

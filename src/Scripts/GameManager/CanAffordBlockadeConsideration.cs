/*
 * Zeroes the multiplier, with a reason, when the staff member's candidate cannot afford the budget
 * BlockadeController resolves for argument 1; affordable assignments keep the values Clear leaves.
 */
using Game;
using UnityEngine;

namespace Game
{
    class CanAffordBlockadeConsideration : TaskConsiderationAdapter
    {
        public CanAffordBlockadeConsideration()
        {
        }

        public override void ComputeUtilities(PossibleAssignment assignment)
        {
            Clear();

            StaffViewModel staff = assignment.Actor.Staff;
            CandidateViewModel candidate = staff.ParentCandidate;
            int intelligence = BlockadeController.ResolveBudget(1);

            if (!candidate.CanAfford(intelligence))
            {
                Multiplier = 0.0f;
                Reason = "Can't afford Blockade price.";
            }
        }
    }
}

/*
 * Zeroes the multiplier, with a reason, when the staff member's candidate cannot afford
 * InvestigateController's price; affordable assignments keep the values Clear leaves, and the task
 * itself is not inspected.
 */
using Game;
using UnityEngine;

namespace Game
{
    class CanAffordInvestigateConsideration : TaskConsiderationAdapter
    {
        public CanAffordInvestigateConsideration()
        {
        }

        public override void ComputeUtilities(PossibleAssignment assignment)
        {
            Clear();

            CandidateViewModel candidate = assignment.Actor.Staff.ParentCandidate;

            if (!candidate.CanAfford(InvestigateController.ResolvePrice()))
            {
                Multiplier = 0.0f;
                Reason = "CanAffordInvestigateConsideration";
            }
        }
    }
}

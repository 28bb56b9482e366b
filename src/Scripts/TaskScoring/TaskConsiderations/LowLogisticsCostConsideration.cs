/*
 * Sets the multiplier to the square of the candidate's influence patron relationship as a fraction
 * of 100, so low relationships are cut hard.
 */
using Common;
using UnityEngine;

namespace Game {
    public class LowLogisticsCostConsideration : TaskConsiderationAdapter {

        public LowLogisticsCostConsideration() { }

        public override void ComputeUtilities(PossibleAssignment assignment) {

            Clear();

            CandidateViewModel candidate = assignment.Actor.Staff.ParentCandidate;
            DistrictViewModel district = (DistrictViewModel)assignment.Task.GetParameter("District");
            PatronViewModel influencePatron = district.FindPatronByType(PatronType.Influence);
            RelationshipViewModel relationship = influencePatron.FindRelationship(candidate.Identifier);
            // Clamping to 1–100 keeps the multiplier between 0.0001 and 1. A value of 50 gives
            // 0.25, and 0 or less gives 0.0001.
            float influenceRelationship = UnityEngine.Mathf.Clamp(relationship.Value, 1, 100);

            float exponentialScale = influenceRelationship / 100f;
            Multiplier = exponentialScale * exponentialScale;
        }

    }

} // namespace Game

/*
 * Zeroes the multiplier once the candidate's relationship with the district patron of the task's
 * PatronType reaches a configured maximum of 80–100. Tasks without a PatronType parameter are
 * unchanged.
 */
using Common;
using UnityEngine;

namespace Game {
    public class MaxRelationshipReachedConsideration : TaskConsiderationAdapter {

        public MaxRelationshipReachedConsideration() { }

        public MaxRelationshipReachedConsideration(int maxRelationship) {

            this.maxRelationship = new NamedInt();
            this.maxRelationship.Value = maxRelationship;
        }

        [IntValueRange(80, 100)]
        public NamedInt maxRelationship { get; set; }

        public override void ComputeUtilities(PossibleAssignment assignment) {

            Clear();

            if (!assignment.Task.HasParameter("PatronType")) {

                return;
            }

            CandidateViewModel candidate = assignment.Actor.Staff.ParentCandidate;
            DistrictViewModel district = (DistrictViewModel)assignment.Task.GetParameter("District");
            PatronType type = (PatronType)assignment.Task.GetParameter("PatronType");
            PatronViewModel patron = district.FindPatronByType(type);
            RelationshipViewModel relationship = patron.FindRelationship(candidate.Identifier);

            // The comparison is inclusive: with a maximum of 90, a relationship of exactly 90
            // zeroes the task.
            if (relationship.Value >= maxRelationship.Value) {

                Multiplier = 0.0f;
                Reason = "MaxRelationshipReachedConsideration";
            }
        }

    }
} // namespace Game

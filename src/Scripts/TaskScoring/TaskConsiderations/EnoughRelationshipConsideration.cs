/*
 * Zeroes the multiplier once the candidate's relationship with the district patron of the task's
 * PatronType reaches a configured target, and records that the target was reached.
 */
using Common;

namespace Game {
    public class EnoughRelationshipConsideration : TaskConsiderationAdapter {

        public EnoughRelationshipConsideration() { }

        public EnoughRelationshipConsideration(int targetRelationship) {

            this.targetRelationship = new NamedInt();
            this.targetRelationship.Value = targetRelationship;
        }

        /// <summary>
        /// The range attribute holds the target to 0–100, the same scale as the relationship values
        /// it is compared with.
        /// </summary>
        [IntValueRange(0, 100)]
        public NamedInt targetRelationship { get; set; }

        public override void ComputeUtilities(PossibleAssignment assignment) {

            Clear();

            // Tasks without a PatronType parameter skip the check entirely, so the District
            // parameter is never read for them.
            if (!assignment.Task.HasParameter("PatronType")) {

                return;
            }

            DistrictViewModel district = (DistrictViewModel)assignment.Task.GetParameter("District");
            PatronType patronType = (PatronType)assignment.Task.GetParameter("PatronType");
            CandidateViewModel candidate = assignment.Actor.Staff.ParentCandidate;
            RelationshipViewModel relationship = district.FindPatronByType(patronType).FindRelationship(candidate.Identifier);

            // The comparison is inclusive: with a target of 60, a relationship of exactly 60
            // already zeroes the task.
            if (relationship.Value >= targetRelationship.Value) {

                Multiplier = 0.0f;
                Reason = "Relationship target has already been reached";
            }
        }

    }
} // namespace Game

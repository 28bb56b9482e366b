/*
 * Applies only to tasks that carry a PatronType parameter. It scores progress toward a target
 * relationship between the district's patron of that type and the candidate. Once the target is
 * reached, it demotes the task to rank -1 and multiplies it by 0.001. No constructor fills the two
 * tuned properties, so they must be assigned before use.
 */
using Common;

namespace Game
{
    internal class ReachRelationshipConsideration : TaskConsiderationAdapter
    {
        public ReachRelationshipConsideration()
        {
        }

        [IntValueRange(80, 100)]
        public NamedInt targetRelationship { get; set; }

        [FloatValueRange(0, 10)]
        public NamedFloat baseMultiplier { get; set; }

        public override void ComputeUtilities(PossibleAssignment assignment)
        {
            this.Clear();

            if (!assignment.Task.HasParameter("PatronType")) {
                return;
            }

            DistrictViewModel district = (DistrictViewModel)assignment.Task.GetParameter("District");
            PatronType type = (PatronType)assignment.Task.GetParameter("PatronType");
            PatronViewModel patron = district.FindPatronByType(type);
            CandidateViewModel candidate = assignment.Actor.Staff.ParentCandidate;
            RelationshipViewModel relationship = patron.FindRelationship(candidate.Identifier);
            if (relationship.Value >= this.targetRelationship.Value) {
                this.Multiplier = 0.001f; // Can't help
                this.Rank = -1;
            }
            else {
                // Values of 0 or below are raised to 1. For example, with baseMultiplier 1 and
                // target 80, a relationship of 40 gives 1 + 0.5 = 1.5.
                int relationshipValue = relationship.Value <= 0 ? 1 : relationship.Value;
                this.Multiplier = this.baseMultiplier.Value + ((float)relationshipValue / this.targetRelationship.Value);
            }
        }
    }
}

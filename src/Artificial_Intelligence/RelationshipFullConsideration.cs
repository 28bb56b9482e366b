/*
 * Applies only to tasks that carry a PatronType parameter. Once the candidate's relationship with
 * that patron in the district is 100 or more, the multiplier of 0 makes TaskScorer drop the task
 * with this Reason.
 */
namespace Game
{
    internal class RelationshipFullConsideration : TaskConsiderationAdapter
    {
        public RelationshipFullConsideration()
        {
        }

        public override void ComputeUtilities(PossibleAssignment assignment)
        {
            this.Clear();

            if (!assignment.Task.HasParameter("PatronType")) {
                return;
            }

            PatronType type = (PatronType)assignment.Task.GetParameter("PatronType");
            DistrictViewModel district = (DistrictViewModel)assignment.Task.GetParameter("District");
            PatronViewModel patron = district.FindPatronByType(type);

            CandidateViewModel candidate = assignment.Actor.Staff.ParentCandidate;
            RelationshipViewModel relationship = patron.FindRelationship(candidate.Identifier);
            if (relationship.Value >= 100) {
                this.Multiplier = 0; // Can't help anymore
                this.Reason = "RelationshipFullConsideration";
            }
        }
    }
}

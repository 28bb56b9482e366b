/*
 * Sets the multiplier to the candidate's relationship with the district's popularity patron
 * divided by 100. A value of 75 gives 0.75, and 0 gives a zero multiplier. The reason is set on
 * every path.
 */
using Common;
using UnityEngine;

namespace Game {
    internal class HigherPopularPatronConsideration : TaskConsiderationAdapter {

        public HigherPopularPatronConsideration() { }

        public override void ComputeUtilities(PossibleAssignment assignment) {

            Clear();

            CandidateViewModel candidate = assignment.Actor.Staff.ParentCandidate;
            DistrictViewModel district = (DistrictViewModel)assignment.Task.GetParameter("District");
            PatronViewModel popularity = district.FindPatronByType(PatronType.Popularity);
            RelationshipViewModel relationship = popularity.FindRelationship(candidate.Identifier);
            Multiplier = relationship.Value / 100f;
            Reason = "HigherPopularPatronConsideration";
        }

    }

} // namespace Game

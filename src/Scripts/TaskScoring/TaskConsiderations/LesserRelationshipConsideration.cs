/*
 * Adds a bonus of 1 when the opponent's relationship with the task's patron exceeds the
 * candidate's by at least a configured threshold, and cuts the multiplier to 0.1 otherwise. Tasks
 * without a PatronType parameter are unchanged.
 */
using Common;
using UnityEngine;

namespace Game {
    public class LesserRelationshipConsideration : TaskConsiderationAdapter {

        public LesserRelationshipConsideration() { }

        public LesserRelationshipConsideration(int differenceThreshold) {
            this.differenceThreshold = new NamedInt();
            this.differenceThreshold.Value = differenceThreshold;
        }

        [IntValueRange(0, 100)]
        public NamedInt differenceThreshold { get; set; }

        public override void ComputeUtilities(PossibleAssignment assignment) {

            Clear();

            if (!assignment.Task.HasParameter("PatronType")) {

                return;
            }

            CandidateViewModel candidate = assignment.Actor.Staff.ParentCandidate;
            DistrictViewModel district = (DistrictViewModel)assignment.Task.GetParameter("District");
            PatronType type = (PatronType)assignment.Task.GetParameter("PatronType");
            Assertion.AssertNotNull(type);
            PatronViewModel patron = district.FindPatronByType(type);
            RelationshipViewModel candidateRelationship = patron.FindRelationship(candidate.Identifier);
            RelationshipViewModel opponentRelationship = patron.FindRelationship(candidate.Opponent.Identifier);

            // Not subject to clamping
            int dif = opponentRelationship.Value - candidateRelationship.Value;

            // With a threshold of 10, an opponent at 50 and a candidate at 35 give 15 and earn the
            // bonus; a candidate at 45 gives 5 and the cut. A threshold of 0 lets equal
            // relationships qualify. A candidate who is ahead gives a negative difference.
            if (dif >= differenceThreshold.Value) {

                Bonus = 1;
            } else {

                Multiplier = 0.1f;
            }
        }

    }

} // Namespace Game

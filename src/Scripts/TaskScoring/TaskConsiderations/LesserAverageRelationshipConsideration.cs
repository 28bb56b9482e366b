/*
 * Gives a configured bonus when the candidate's average patron relationship in the district is
 * below the opponent's. Otherwise it keeps the task with a very low multiplier and a rank of -1.
 */
using Common;

namespace Game {
    public class LesserAverageRelationshipConsideration : TaskConsiderationAdapter {

        public LesserAverageRelationshipConsideration() { }

        public LesserAverageRelationshipConsideration(int bonusIfMet) {
            this.bonusIfMet = new NamedInt();
            this.bonusIfMet.Value = bonusIfMet;
        }

        [IntValueRange(0, 10)]
        public NamedInt bonusIfMet { get; set; }

        public override void ComputeUtilities(PossibleAssignment assignment) {

            Clear();

            CandidateViewModel candidate = assignment.Actor.Staff.ParentCandidate;
            DistrictViewModel district = (DistrictViewModel)assignment.Task.GetParameter("District");
            int averageCandidateRelationship = district.GetAveragePatronRelationship(candidate.Identifier);
            int averageOpponentRelationship = district.GetAveragePatronRelationship(candidate.Opponent.Identifier);

            // The comparison is strict, so equal averages take the else branch.
            if (averageCandidateRelationship < averageOpponentRelationship) {

                Bonus = bonusIfMet.Value;
            } else {

                // Minimizing the chance of this to be played but still include it
                Multiplier = 0.01f;
                Rank = -1;
            }
        }

    }
} // Namespace Game

/*
 * Takes its multiplier entirely from TaskScoringUtils.ComputeDistrictDistanceMultiplier for the
 * acting staff member and the task's district, with no rank, bonus or reason of its own.
 */
using Common;

namespace Game {
    public class DistrictDistanceConsideration : TaskConsiderationAdapter {

        public DistrictDistanceConsideration() { }

        public override void ComputeUtilities(PossibleAssignment assignment) {

            Clear();

            DistrictViewModel district = (DistrictViewModel)assignment.Task.GetParameter("District");

            Multiplier = TaskScoringUtils.ComputeDistrictDistanceMultiplier(assignment.Actor.Staff, district);
        }

    }

} // Namespace Game

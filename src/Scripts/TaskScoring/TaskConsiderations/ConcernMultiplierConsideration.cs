/*
 * Sets the multiplier to the named concern's level divided by 6. Level 3 gives 0.5, level 6 gives
 * 1.0, and higher levels exceed 1.
 */
using Common;
using UnityEngine;

namespace Game {
    public class ConcernMultiplierConsideration : TaskConsiderationAdapter {

        public ConcernMultiplierConsideration() { }

        public override void ComputeUtilities(PossibleAssignment assignment) {

            Clear();

            DistrictViewModel district = (DistrictViewModel)assignment.Task.GetParameter("District");
            string concernName = (string)assignment.Task.GetParameter("ConcernName");

            // Without a concern name, the multiplier stays as Clear left it.
            if (string.IsNullOrEmpty(concernName)) {

                return;
            }

            int level = district.FindConcern(concernName).Level;
            Multiplier = level / 6f;

        }

    }
} // namespace Game

/*
 * Vetoes a district task by setting its multiplier to zero when the assigned staff member is
 * blockaded in that district; other assignments keep the values Clear leaves.
 */
using Game;
using UnityEngine;

namespace Game
{
    public class BlockadedDistrictConsideration : TaskConsiderationAdapter
    {
        public BlockadedDistrictConsideration()
        {
        }

        public override void ComputeUtilities(PossibleAssignment assignment)
        {
            Clear();

            StaffViewModel staff = assignment.Actor.Staff;
            DistrictViewModel district = (DistrictViewModel)assignment.Task.GetParameter("District");

            if (CoreUtils.IsBlockaded(staff, district))
            {
                Multiplier = 0.0f;
                Reason = "Blockaded district";
            }
        }
    }
}

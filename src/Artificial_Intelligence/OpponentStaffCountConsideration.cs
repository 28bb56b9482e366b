/*
 * Compares the candidate's staff count in the task's district with the opponent's. It counts the
 * acting staff as already present when the task would take them there in one move or less.
 */
using System;

namespace Game
{
    public class OpponentStaffCountConsideration : TaskConsiderationAdapter
    {
        public OpponentStaffCountConsideration()
        {
        }

        public override void ComputeUtilities(PossibleAssignment assignment)
        {
            this.Clear();

            DistrictViewModel district = (DistrictViewModel)assignment.Task.GetParameter("District");

            StaffViewModel staff = assignment.Actor.Staff;
            CandidateViewModel candidate = staff.ParentCandidate;
            int myStaffCount = candidate.GetStaffCountInDistrict(district.Identifier);

            // If the staff is already in this district, they are presumably already included in
            // GetStaffCountInDistrict, so only outside staff are added.
            if (!staff.CurrentDistrict.Equals(district.Identifier)) {
                // Task is outside current district. Check if it ends up in the current district for count purposes.
                int moveDistance = CoreUtils.ResolveMoveDistance(staff, district);
                if (moveDistance <= 1) {
                    myStaffCount++;
                }
            }

            CandidateViewModel opponent = candidate.Opponent;
            int opponentStaffCount = opponent.GetStaffCountInDistrict(district.Identifier);

            int staffDifference = myStaffCount - opponentStaffCount;
            // A lead becomes a bonus equal to the gap; for example, 3 against 1 adds 2.
            if (staffDifference > 0) {
                this.Bonus = staffDifference;
            }
            else if (staffDifference < 0) {
                // A deficit divides the multiplier by the gap. For example, 1 against 4 gives 1/3.
                // Equal counts leave the neutral values.
                this.Multiplier = (float)1 / (staffDifference * -1);
            }
        }
    }
}

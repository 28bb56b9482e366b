using System.Collections.Generic;

namespace Game
{
    /// <summary>
    /// The opponent's staff (the opponent candidate too, as the four target toggles expect) that stand in a district, seen from a candidate.
    /// </summary>
    public class StaffInDistrictInfo
    {
        private readonly List<StaffViewModel> opponentStaffList = new List<StaffViewModel>();

        public void ChangePerspective(CandidateViewModel candidate, string districtId)
        {
            opponentStaffList.Clear();

            CandidateViewModel opponent = candidate.Opponent;
            for (int i = 0; i < opponent.StaffList.Count; i++)
            {
                StaffViewModel staff = opponent.StaffList[i];
                if (districtId.Equals(staff.CurrentDistrict))
                {
                    opponentStaffList.Add(staff);
                }
            }
        }

        public int OpponentStaffCount
        {
            get { return opponentStaffList.Count; }
        }

        public StaffViewModel GetOpponentStaffAt(int index)
        {
            return opponentStaffList[index];
        }
    }
}

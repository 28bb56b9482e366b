/*
 * Generates Threaten tasks against the opponent's staff, but only when the candidate has a Thug.
 * For each reachable district where that thug is not blockaded, it adds one task per opponent
 * staff member currently in the district whose type is neither Thug nor None. Each task carries
 * the district and the target staff member.
 */
using System.Collections.Generic;
using Common.Utils;
using Game;

namespace Game
{
    class ThreatenTaskGenerator : DistrictActionGenerator
    {
        public ThreatenTaskGenerator(CandidateViewModel candidate)
            : base(candidate)
        {
        }

        public override void Generate(TaskList taskList)
        {
            StaffViewModel thug = Candidate.GetStaffWithType(StaffType.Thug);

            if (thug == null)
            {
                return;
            }

            IEnumerable<DistrictViewModel> accessibleDistricts = CollectAccessibleDistricts();

            foreach (DistrictViewModel district in accessibleDistricts)
            {
                if (CoreUtils.IsBlockaded(thug, district))
                {
                    continue;
                }

                AddTasks(taskList, district);
            }
        }

        // Get staff of the opponent candidate and create task for each one.
        private void AddTasks(TaskList taskList, DistrictViewModel district)
        {
            CandidateViewModel opponent = Candidate.Opponent;

            for (int i = 0; i < opponent.StaffList.Count; ++i)
            {
                StaffViewModel target = opponent.StaffList[i];

                // Targets must be standing in this district; opponent staff elsewhere are skipped.
                if (!target.CurrentDistrict.Equals(district.Identifier))
                {
                    continue;
                }

                // Opposing thugs and staff of type None are never threatened.
                if (target.Type == StaffType.Thug || target.Type == StaffType.None)
                {
                    continue;
                }

                Task task = Request("Threaten");
                task.AddParameter("District", district);
                task.AddParameter("TargetStaff", target);
                taskList.Add(task);
            }
        }
    }
}

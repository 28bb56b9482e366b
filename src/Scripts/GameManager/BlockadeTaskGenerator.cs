/*
 * Creates one Blockade task per district that the candidate's staff can reach, provided the
 * candidate has a Security staff member who is not blockaded there and the candidate does not
 * already blockade the district.
 */
using System.Collections.Generic;
using Game;
using UnityEngine;

namespace Game
{
    public class BlockadeTaskGenerator : DistrictActionGenerator
    {
        public BlockadeTaskGenerator(CandidateViewModel candidate)
            : base(candidate)
        {
        }

        public override void Generate(TaskList taskList)
        {
            StaffViewModel thug = Candidate.GetStaffWithType(StaffType.Security);

            // Without a Security staff member, no Blockade tasks are generated at all.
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

                // Districts this candidate already blockades get no new task.
                if (district.IsBlockadedBy(Candidate.Identifier))
                {
                    continue;
                }

                Task task = Request("Blockade");
                task.AddParameter("District", district);
                taskList.Add(task);
            }
        }
    }
}

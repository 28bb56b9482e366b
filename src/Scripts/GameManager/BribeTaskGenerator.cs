/*
 * Generates Bribe tasks for the districts the candidate's staff can reach, adding one task for
 * each pairing of staff member and district where that member is not blockaded. A district can
 * therefore yield up to one task per staff member, even though each task records only the
 * district.
 */
using System.Collections.Generic;
using Game;
using UnityEngine;

namespace Game
{
    public class BribeTaskGenerator : DistrictActionGenerator
    {
        public BribeTaskGenerator(CandidateViewModel candidate)
            : base(candidate)
        {
        }

        public override void Generate(TaskList taskList)
        {
            IEnumerable<DistrictViewModel> accessibleDistricts = CollectAccessibleDistricts();

            for (int i = 0; i < Candidate.StaffList.Count; ++i)
            {
                StaffViewModel staff = Candidate.StaffList[i];

                foreach (DistrictViewModel district in accessibleDistricts)
                {
                    if (CoreUtils.IsBlockaded(staff, district))
                    {
                        continue;
                    }

                    Task task = Request("Bribe");
                    task.AddParameter("District", district);
                    taskList.Add(task);
                }
            }
        }
    }
}

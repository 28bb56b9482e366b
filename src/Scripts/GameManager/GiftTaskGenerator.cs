/*
 * Generates gift tasks for three patron types in each district the candidate's staff can reach.
 * For each staff member and each district where that member is not blockaded, it adds a Funds, an
 * Influence and a Popularity task. Each task carries the district and the patron type and uses a
 * task id matched to that type.
 */
using System.Collections.Generic;
using Game;
using UnityEngine;

namespace Game
{
    public class GiftTaskGenerator : DistrictActionGenerator
    {
        public GiftTaskGenerator(CandidateViewModel candidate)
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

                    // Two staff members who are unblockaded in four districts give 2 × 4 × 3 = 24
                    // tasks.
                    AddTask(taskList, district, PatronType.Funds);
                    AddTask(taskList, district, PatronType.Influence);
                    AddTask(taskList, district, PatronType.Popularity);
                }
            }
        }

        private void AddTask(TaskList taskList, DistrictViewModel district, PatronType patronType)
        {
            Task task = Request(ResolveTaskId(patronType));
            task.AddParameter("District", district);
            task.AddParameter("PatronType", patronType);
            taskList.Add(task);
        }

        /// <summary>
        /// Maps the three handled patron types to their task ids; any other value fails the
        /// assertion and falls back to Gift.
        /// </summary>
        private static string ResolveTaskId(PatronType patronType)
        {
            switch (patronType)
            {
                case PatronType.Funds:
                    {
                        return "GiftFundPatron";
                    }
                case PatronType.Influence:
                    {
                        return "GiftInfluencePatron";
                    }
                case PatronType.Popularity:
                    {
                        return "GiftPopularityPatron";
                    }
            }

            Assertion.Assert(false, "Task ID can't be resolved.");
            return "Gift";
        }
    }
}

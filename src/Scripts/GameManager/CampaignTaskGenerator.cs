/*
 * Produces Campaign tasks, each carrying a district and a concern name, for every district the
 * candidate's staff can reach. Where the candidate has a best concern in the district, only that
 * concern is used; otherwise tasks are made for each of the district's concerns. For each concern
 * chosen, one task is added per staff member not blockaded in that district.
 */
using System.Collections.Generic;
using Common.Utils;
using Game;

namespace Game
{
    public class CampaignTaskGenerator : DistrictActionGenerator
    {
        private readonly UniqueSet<DistrictViewModel> districtsSet = new UniqueSet<DistrictViewModel>();

        public CampaignTaskGenerator(CandidateViewModel candidate)
            : base(candidate)
        {
        }

        public override void Generate(TaskList taskList)
        {
            IEnumerable<DistrictViewModel> accessibleDistricts = CollectAccessibleDistricts();

            foreach (DistrictViewModel district in accessibleDistricts)
            {
                GenerateTasks(taskList, district);
            }
        }

        private void GenerateTasks(TaskList taskList, DistrictViewModel district)
        {
            // A null here means no best concern, which widens generation to every concern; for
            // example, a district with three concerns and two unblockaded staff yields six tasks
            // instead of two.
            string concern = GetSuitableConcernToSortie(district);

            if (string.IsNullOrEmpty(concern))
            {
                for (int i = 0; i < district.Concerns.Count; ++i)
                {
                    ConcernViewModel item = district.Concerns[i];
                    GenerateTasksForEachStaff(taskList, district, item.Name);
                }
            }
            else
            {
                GenerateTasksForEachStaff(taskList, district, concern);
            }
        }

        private void GenerateTasksForEachStaff(TaskList taskList, DistrictViewModel district, string concern)
        {
            for (int i = 0; i < Candidate.StaffList.Count; ++i)
            {
                StaffViewModel staff = Candidate.StaffList[i];

                if (CoreUtils.IsBlockaded(staff, district))
                {
                    continue;
                }

                Task task = Request("Campaign");
                task.AddParameter("District", district);
                task.AddParameter("ConcernName", concern);
                taskList.Add(task);
            }
        }

        /// <summary>
        /// Returns the name of the candidate's best concern in the district, or null when the
        /// district resolves none.
        /// </summary>
        private string GetSuitableConcernToSortie(DistrictViewModel district)
        {
            ConcernViewModel concernViewModel = district.ResolveBestConcernForCandidate(Candidate);

            if (concernViewModel == null)
            {
                return null;
            }

            return concernViewModel.Name;
        }
    }
}

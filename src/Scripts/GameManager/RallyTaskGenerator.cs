/*
 * Generates Rally tasks for the candidate's best concern in each district reachable from its
 * staff's current districts. It derives directly from TaskGeneratorAdapter and gathers the
 * reachable districts with its own UniqueSet. Districts with no best concern are skipped;
 * elsewhere, one task is added per unblockaded staff member, each carrying the district and the
 * concern name.
 */
using Common.Utils;
using Game;

namespace Game
{
    public class RallyTaskGenerator : TaskGeneratorAdapter
    {
        private readonly CandidateViewModel candidate;
        private readonly UniqueSet<DistrictViewModel> districtsSet = new UniqueSet<DistrictViewModel>();

        public RallyTaskGenerator(CandidateViewModel candidate)
        {
            this.candidate = candidate;
        }

        public override void Generate(TaskList taskList)
        {
            districtsSet.Clear();

            for (int i = 0; i < candidate.StaffList.Count; ++i)
            {
                StaffViewModel staff = candidate.StaffList[i];
                CoreUtils.PopulateAccessibleDistricts(staff.CurrentDistrict, districtsSet);
            }

            foreach (DistrictViewModel districtViewModel in districtsSet.Items)
            {
                // Without a best concern, no Rally is offered in the district;
                // CampaignTaskGenerator instead falls back to every concern in that case.
                ConcernViewModel bestConcern = CoreUtils.GetBestConcern(districtViewModel, candidate);

                if (bestConcern == null)
                {
                    continue;
                }

                for (int i = 0; i < candidate.StaffList.Count; ++i)
                {
                    StaffViewModel staff = candidate.StaffList[i];

                    if (CoreUtils.IsBlockaded(staff, districtViewModel))
                    {
                        continue;
                    }

                    Task task = Request("Rally");
                    task.AddParameter("District", districtViewModel);
                    task.AddParameter("ConcernName", bestConcern.Name);
                    taskList.Add(task);
                }
            }
        }
    }
}

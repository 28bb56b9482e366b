/*
 * Generates one Fabricate task per district reachable from the current district of the candidate's
 * Agent, and nothing when the candidate has no Agent. It fills its own UniqueSet, cleared on each
 * call, instead of using the base class's all-staff collection, and does not filter blockaded
 * districts.
 */
using Common.Utils;

namespace Game
{
    class FabricateGenerator : DistrictActionGenerator
    {
        private readonly UniqueSet<DistrictViewModel> accessibleDistricts;

        public FabricateGenerator(CandidateViewModel candidate)
            : base(candidate)
        {
            this.accessibleDistricts = new UniqueSet<DistrictViewModel>();
        }

        public override void Generate(TaskList taskList)
        {
            StaffViewModel agent = Candidate.GetStaffWithType(StaffType.Agent);

            if (agent == null)
            {
                return;
            }

            accessibleDistricts.Clear();
            CoreUtils.PopulateAccessibleDistricts(agent.CurrentDistrict, accessibleDistricts);

            foreach (DistrictViewModel district in accessibleDistricts.Items)
            {
                Task task = Request("Fabricate");
                task.AddParameter("District", district);
                taskList.Add(task);
            }
        }
    }
}

/*
 * Default AI strategy that registers the candidate's task generators with the resource assignment.
 * Generators are added in a fixed order, with the duty generators first and the default
 * raise-funds action last. RaiseFundsGenerator is added twice, once for the regular duty id and
 * once for the default action id, so both task kinds come from the same generator class.
 */
namespace Game
{
    public class StandardStrategy : AiStrategy
    {
        public StandardStrategy()
        {
            
        }

        protected override void PrepareTaskGenerators()
        {
            CandidateViewModel candidateVm = Candidate;

            //Duties
            resourceAssignment.AddTaskGenerator(new RallyTaskGenerator(candidateVm));            
            resourceAssignment.AddTaskGenerator(new CampaignTaskGenerator(candidateVm));
            resourceAssignment.AddTaskGenerator(new RaiseFundsGenerator(candidateVm, TaskIds.RAISE_FUNDS));
            resourceAssignment.AddTaskGenerator(new FabricateGenerator(candidateVm));            
            resourceAssignment.AddTaskGenerator(new GiftTaskGenerator(candidateVm));
            resourceAssignment.AddTaskGenerator(new BribeTaskGenerator(candidateVm));
            resourceAssignment.AddTaskGenerator(new BlockadeTaskGenerator(candidateVm));            
            resourceAssignment.AddTaskGenerator(new ThreatenTaskGenerator(candidateVm));

            //Actions
            resourceAssignment.AddTaskGenerator(new RaiseFundsGenerator(candidateVm, TaskIds.DEFAULT_RAISE_FUNDS));
        }
    }
}

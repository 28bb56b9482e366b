/*
 * Scales a task by its district's population relative to the largest district population from the
 * query system.
 */
using Common;
using Common.Query;

namespace Game
{
    public class PopulationConsideration : TaskConsiderationAdapter
    {
        public PopulationConsideration()
        {
        }

        public override void ComputeUtilities(PossibleAssignment assignment)
        {
            this.Clear();

            DistrictViewModel district = (DistrictViewModel)assignment.Task.GetParameter("District");
            int largestPopulation = QuerySystem.Query<int>("GetLargestDistrictPopulation");
            Assertion.Assert(district.Population <= largestPopulation);
            // For example, 250 against a largest population of 1000 gives 0.25. The assertion
            // keeps the result at 1 or below. A district with population 0 gives 0, which vetoes
            // the task.
            this.Multiplier = (float)district.Population / largestPopulation;
        }
    }
}

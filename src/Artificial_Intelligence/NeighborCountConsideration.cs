/*
 * Scales a task by how many neighbors its district has compared with a desired count.
 */
using Common;

namespace Game
{
    public class NeighborCountConsideration : TaskConsiderationAdapter
    {
        public NeighborCountConsideration()
        {
        }

        public NeighborCountConsideration(int desirableCount)
        {
            this.desirableCount = new NamedInt();
            this.desirableCount.Value = desirableCount;
        }

        [IntValueRange(1, 5)]
        public NamedInt desirableCount { get; set; }

        public override void ComputeUtilities(PossibleAssignment assignment)
        {
            this.Clear();
            DistrictViewModel district = (DistrictViewModel)assignment.Task.GetParameter("District");
            // For example, 3 neighbors with desirableCount 2 gives 1.5. A district with no
            // neighbors gives 0, which makes TaskScorer veto the task. The 1–5 range keeps the
            // divisor non-zero.
            this.Multiplier = (float)district.Neighbors.Count / (float)this.desirableCount.Value;
        }
    }
}

/*
 * Sets a fixed tuned rank on every evaluation, from -20 to 20. TaskScorer keeps the highest
 * non-zero rank, so a value of 0 has no effect on ranking.
 */
using Common;

namespace Game
{
    public class RankTuningConsideration : TaskConsiderationAdapter
    {
        public RankTuningConsideration()
        {
        }

        public RankTuningConsideration(int rankToSet)
        {
            this.rankToSet = new NamedInt();
            this.rankToSet.Value = rankToSet;
        }

        [IntValueRange(-20, 20)]
        public NamedInt rankToSet { get; set; }

        public override void ComputeUtilities(PossibleAssignment assignment)
        {
            this.Clear();
            this.Rank = this.rankToSet.Value;
        }
    }
}

/*
 * A named reward rule for a candidate and district, with a terminal test.
 */
namespace Game
{
    public interface IRewardModel
    {
        string Name { get; }

        float ComputeReward(QTableStateData data, CandidateViewModel candidate, DistrictViewModel district);

        bool IsTerminal(CandidateViewModel candidate, DistrictViewModel district);
    }
}

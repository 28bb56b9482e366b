/*
 * Runs one step on a candidate, one candidate per call.
 */
namespace Game
{
    public interface IStartOfTurnProcess
    {
        void Execute(CandidateViewModel candidate);
    }
}

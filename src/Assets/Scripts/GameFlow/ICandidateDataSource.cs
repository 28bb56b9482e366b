/*
 * Returns the data of the first and of the second candidate.
 */
namespace Game
{
    public interface ICandidateDataSource
    {
        CandidateData GetCandidate1();

        CandidateData GetCandidate2();
    }
}

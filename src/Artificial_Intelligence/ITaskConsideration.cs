/*
 * Declares ComputeUtilities over a PossibleAssignment, a Clear method, and read-only Rank, Bonus,
 * Multiplier and Reason.
 */
namespace Game
{
    public interface ITaskConsideration
    {
        int Rank { get; }

        float Bonus { get; }

        float Multiplier { get; }

        string Reason { get; }

        void Clear();

        void ComputeUtilities(PossibleAssignment assignment);
    }
}

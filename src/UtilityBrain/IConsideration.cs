/*
 * Utility factor exposing rank, bonus and multiplier, which computes utilities for an option.
 */
namespace UtilityBrain {
    public interface IConsideration {
        int Rank { get; }
        float Bonus { get; }
        float Multiplier { get; }

        void ComputeUtilities(Option option);
    }
}

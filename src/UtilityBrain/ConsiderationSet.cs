using System.Collections.Generic;

namespace UtilityBrain {
    public class ConsiderationSet {
        private readonly List<IConsideration> considerations = new List<IConsideration>();

        public void Add(IConsideration consideration) {
            considerations.Add(consideration);
        }

        // The highest rank, and the summed bonuses times every multiplier as weight; a multiplier of zero or less
        // rules the option out (weight 0).
        public void Evaluate(Option option) {
            int rank = 0;
            float bonus = 0;
            float multiplier = 1;
            for (int i = 0; i < considerations.Count; i++) {
                IConsideration consideration = considerations[i];
                consideration.ComputeUtilities(option);

                if (consideration.Multiplier <= 0) {
                    option.SetUtilityValues(0, 0);
                    return;
                }

                if (consideration.Rank > rank) {
                    rank = consideration.Rank;
                }
                bonus += consideration.Bonus;
                multiplier *= consideration.Multiplier;
            }

            option.SetUtilityValues(rank, bonus * multiplier);
        }
    }
}

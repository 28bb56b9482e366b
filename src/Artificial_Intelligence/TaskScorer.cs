/*
 * Runs an ordered list of considerations against one possible assignment and writes the combined
 * rank, bonus and multiplier onto it. The first consideration whose multiplier is 0 or less vetoes
 * the assignment. Its Reason is copied, and the considerations after it never run, so list order
 * decides which veto reason is reported.
 */
using System;
using Common;
using Common.Utils;

namespace Game
{
    public class TaskScorer
    {
        private readonly string id;
        private readonly SimpleList<ITaskConsideration> considerationList;

        public TaskScorer(string id)
        {
            this.id = id;
            this.considerationList = new SimpleList<ITaskConsideration>();
        }

        public void Add(ITaskConsideration consideration)
        {
            this.considerationList.Add(consideration);
        }

        public string Id {
            get {
                return this.id;
            }
        }

        public void AssignUtilityValues(PossibleAssignment assignment)
        {
            int rank = 0;
            float bonus = 0;
            float multiplier = 1;
            for (int i = 0; i < this.considerationList.Count; i++) {
                ITaskConsideration consideration = this.considerationList[i];
                // The scorer clears each consideration itself as well, so results never carry over
                // from an earlier assignment.
                consideration.Clear();
                consideration.ComputeUtilities(assignment);

                // The tolerant comparison treats a multiplier that is zero within float tolerance
                // as a veto too.
                if (Comparison.TolerantLesserThanOrEquals(consideration.Multiplier, 0)) {
                    // Shortcircuit - This utility is negated: No further processing and no need to set
                    // reason as it's already set by sub class
                    assignment.SetUtilityValues(0, 0, 0);
                    assignment.Reason = consideration.Reason;
                    return;
                }

                // Together, these two branches keep the highest non-zero rank, or 0 if every rank
                // is 0. For example, ranks 0, -1, 20 end at 20, and 5, -1 stay at 5.
                if (rank == 0) {
                    rank = consideration.Rank;
                }
                else if (consideration.Rank != 0 && consideration.Rank > rank) {
                    rank = consideration.Rank;
                }

                // Bonuses add and multipliers multiply; for example, bonuses 1 and 3 with
                // multipliers 0.5 and 2 give bonus 4 and multiplier 1.
                bonus += consideration.Bonus;
                multiplier = multiplier * consideration.Multiplier;
            }

            assignment.SetUtilityValues(rank, bonus, multiplier);
            assignment.Reason = null; // No reason to be set
        }
    }
}

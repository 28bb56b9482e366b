/*
 * Zeroes the multiplier when the actor's allocated budget is below a configured minimum of
 * 100–100000.
 */
using Common;
using UnityEngine;

namespace Game {
    public class MinimumBudgetConsideration : TaskConsiderationAdapter {

        public MinimumBudgetConsideration() { }

        public MinimumBudgetConsideration(int minimumBudget) {

            this.minimumBudget = new NamedInt();
            this.minimumBudget.Value = minimumBudget;

            // Only this constructor asserts a positive minimum; the parameterless one skips the
            // check and leaves the property unset.
            Assertion.Assert(this.minimumBudget.Value > 0);
        }

        [IntValueRange(100, 100000)]
        public NamedInt minimumBudget { get; set; }

        public override void ComputeUtilities(PossibleAssignment assignment) {

            Clear();

            // The comparison is strict, so a budget equal to the minimum passes.
            if (assignment.Actor.AllocatedBudget < minimumBudget.Value) {

                // Make this a hard filter
                Multiplier = 0.0f;
                Reason = "Minimum budget not reached";
            }
        }

    }
}

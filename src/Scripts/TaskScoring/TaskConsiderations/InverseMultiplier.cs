/*
 * Runs its child consideration and passes on the child's rank and bonus. The multiplier is
 * replaced by 1 minus the child's: 0.25 becomes 0.75, and a zero filter becomes 1.
 */
using Common;
using UnityEngine;

namespace Game {
    public class InverseMultiplier : TaskConsiderationDecorator {

        public InverseMultiplier() { }

        public InverseMultiplier(ITaskConsideration child) : base(child) { }

        public override void ComputeUtilities(PossibleAssignment assignment) {

            Clear();

            Assertion.AssertNotNull(Child);
            Child.ComputeUtilities(assignment);

            Rank = Child.Rank;
            Bonus = Child.Bonus;
            Multiplier = 1 - Child.Multiplier;
            Reason = "InverseMultiplier";
        }

    }

} // namespace Game

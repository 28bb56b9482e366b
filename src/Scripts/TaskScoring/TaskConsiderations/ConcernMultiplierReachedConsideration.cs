/*
 * Gives a task a configured rank once the named concern's level in the task's district reaches a
 * target level; the multiplier and bonus stay as Clear left them.
 */
using Common;
using UnityEngine;

namespace Game {
    public class ConcernMultiplierReachedConsideration : TaskConsiderationAdapter {

        public ConcernMultiplierReachedConsideration() { }

        public ConcernMultiplierReachedConsideration(
            int targetLevel,
            int rankIfMet) {
            
            this.targetLevel = new NamedInt();
            this.targetLevel.Value = targetLevel;

            this.rankIfMet = new NamedInt();
            this.rankIfMet.Value = rankIfMet;
        }

        /// <summary>
        /// The range attributes limit the target level to 0–10 and the rank to 0–20.
        /// </summary>
        [IntValueRange(0, 10)]
        public NamedInt targetLevel { get; set; }
        [IntValueRange(0, 20)]
        public NamedInt rankIfMet { get; set; }

        public override void ComputeUtilities(PossibleAssignment assignment) {

            Clear();

            DistrictViewModel district = (DistrictViewModel)assignment.Task.GetParameter("District");
            string concernName = (string)assignment.Task.GetParameter("ConcernName");

            if (string.IsNullOrEmpty(concernName)) {

                return;
            }

            int concernLevel = district.FindConcern(concernName).Level;
            // The test is inclusive: with a target of 4, a concern at level 4 already earns the
            // rank.
            if (concernLevel >= targetLevel.Value) {

                Rank = rankIfMet.Value;
            }
        }

    }
} // namespace Game

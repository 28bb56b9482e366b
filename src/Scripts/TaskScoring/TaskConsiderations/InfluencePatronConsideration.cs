/*
 * Applies a configured multiplier of 1–5 to tasks whose PatronType parameter is Influence. Tasks
 * without that parameter, or with another patron type, are unchanged.
 */
using Common;
using UnityEngine;

namespace Game {
    public class InfluencePatronConsideration : TaskConsiderationAdapter {

        public InfluencePatronConsideration() { }

        /// <summary>
        /// No constructor sets this, so it must be assigned before an Influence task is scored.
        /// </summary>
        [FloatValueRange(1, 5)]
        public NamedFloat multiplierIfMet { get; set; }

        public override void ComputeUtilities(PossibleAssignment assignment) {

            Clear();

            if (!assignment.Task.HasParameter("PatronType")) {

                return;
            }
            PatronType type = (PatronType)assignment.Task.GetParameter("PatronType");
            if (type == PatronType.Influence) {

                Multiplier = multiplierIfMet.Value;
                Reason = "InfluencePatronConsideration";
            }
        }

    }

} // namespace Game

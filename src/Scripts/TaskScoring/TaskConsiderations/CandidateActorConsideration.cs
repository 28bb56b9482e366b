/*
 * Applies a configured bonus and multiplier only when the acting staff member is of type
 * Candidate; any other staff member keeps the values left by Clear.
 */
using Common;

namespace Game {
    public class CandidateActorConsideration : TaskConsiderationAdapter {

        public CandidateActorConsideration() { }

        /// <summary>
        /// Wraps the raw values in named holders; the parameterless constructor leaves both
        /// properties unset, so they must be assigned before scoring.
        /// </summary>
        public CandidateActorConsideration(int bonusIfMet, float multiplierIfMet) {
            this.bonusIfMet = new NamedInt();
            this.bonusIfMet.Value = bonusIfMet;

            this.multiplierIfMet = new NamedFloat();
            this.multiplierIfMet.Value = multiplierIfMet;
        }

        [IntValueRange(0, 10)]
        public NamedInt bonusIfMet { get; set; }
        [FloatValueRange(0, 10)]
        public NamedFloat multiplierIfMet { get; set; }

        public override void ComputeUtilities(PossibleAssignment assignment) {

            Clear();

            // Are we dealing with the candidate?
            StaffViewModel staff = assignment.Actor.Staff;
            if (staff.Type == StaffType.Candidate) {

                Bonus = bonusIfMet.Value;
                Multiplier = multiplierIfMet.Value;

                // TolerantEquals avoids an exact float comparison, so a configured multiplier at
                // or near zero still records why the task was filtered out.
                if (Common.Comparison.TolerantEquals(Multiplier, 0)) {

                    Reason = "Zero was set as multiplier in CandidateActorConsideration";
                }
            }
        }

    }
} // namespace Game

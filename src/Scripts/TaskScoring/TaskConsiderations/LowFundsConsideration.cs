/*
 * When the candidate's money left after one day of staff salaries falls below a fraction of its
 * starting money, sets rank 25 and a multiplier that grows sharply as funds shrink. Otherwise the
 * multiplier is 0.01.
 */
using Common;
using UnityEngine;

namespace Game {
    public class LowFundsConsideration : TaskConsiderationAdapter {

        public LowFundsConsideration() { }

        public LowFundsConsideration(float fundsThreshold) {
            this.fundsThreshold = new NamedFloat();
            this.fundsThreshold.Value = fundsThreshold;
        }

        [FloatValueRange(0f, 1f)]
        public NamedFloat fundsThreshold { get; set; }

        public override void ComputeUtilities(PossibleAssignment assignment) {
            
            Clear();

            CandidateViewModel candidate = assignment.Actor.Staff.ParentCandidate;
            // Money 600, salaries 100 and starting money 1000 give 0.5. With a threshold of 0.6,
            // the inverse 0.5 squared gives a multiplier of 0.25.
            float availableFundsPercentage = (float)(candidate.Money - candidate.TotalStaffDailySalary) / (float)candidate.StartingMoney;
            float inverseMultiplier = 1 - availableFundsPercentage;
            // Funds above the starting amount would make this negative, so it is clamped to zero.
            if(inverseMultiplier < 0) {
                inverseMultiplier = 0;
            }

            if (availableFundsPercentage < fundsThreshold.Value) {
                
                Multiplier = inverseMultiplier * inverseMultiplier;
                Rank = 25;
                
            } else {
                
                Multiplier = 0.01f;
            }
        }

    }

} // namespace Game

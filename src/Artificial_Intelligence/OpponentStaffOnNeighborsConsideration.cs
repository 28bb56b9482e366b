/*
 * Counts the opponent's staff whose current district neighbors the task's district. When the count
 * reaches the tuned threshold, the task gets the tuned bonus and multiplier. Below the threshold,
 * the multiplier is 0, which makes TaskScorer veto the task. Reason is set on both paths, but
 * TaskScorer only reports it when the multiplier is 0 or below.
 */
using Common;

namespace Game
{
    public class OpponentStaffOnNeighborsConsideration : TaskConsiderationAdapter
    {
        public OpponentStaffOnNeighborsConsideration()
        {
        }

        public OpponentStaffOnNeighborsConsideration(int thresholdCount, int bonusOnThreshold, float multiplierOnThreshold)
        {
            this.thresholdCount = new NamedInt();
            this.thresholdCount.Value = thresholdCount;

            this.bonusOnThreshold = new NamedInt();
            this.bonusOnThreshold.Value = bonusOnThreshold;

            this.multiplierOnThreshold = new NamedFloat();
            this.multiplierOnThreshold.Value = multiplierOnThreshold;
        }

        [IntValueRange(1, 4)]
        public NamedInt thresholdCount { get; set; }

        [IntValueRange(0, 10)]
        public NamedInt bonusOnThreshold { get; set; }

        [FloatValueRange(0, 10)]
        public NamedFloat multiplierOnThreshold { get; set; }

        public override void ComputeUtilities(PossibleAssignment assignment)
        {
            this.Clear();
            DistrictViewModel district = (DistrictViewModel)assignment.Task.GetParameter("District");
            CandidateViewModel candidate = assignment.Actor.Staff.ParentCandidate;
            int neighborStaffCount = ResolveOpponentStaffOnNeighborsCount(district, candidate);
            // For example, with thresholdCount 2 and three opponent staff in neighboring
            // districts, the bonus and multiplier apply. With one staff member, the task is
            // vetoed.
            if (neighborStaffCount >= this.thresholdCount.Value) {
                this.Bonus = this.bonusOnThreshold.Value;
                this.Multiplier = this.multiplierOnThreshold.Value;
            }
            else {
                this.Multiplier = 0; // Can't help
            }

            this.Reason = "OpponentStaffOnNeighborsConsideration";
        }

        /// <summary>
        /// Goes through every opponent staff member and tests their current district with
        /// district.IsNeighbor, counting one per staff member. Two staff in the same neighbor
        /// therefore count twice.
        /// </summary>
        private static int ResolveOpponentStaffOnNeighborsCount(DistrictViewModel district, CandidateViewModel candidate)
        {
            CandidateViewModel opponent = candidate.Opponent;
            int count = 0;
            for (int i = 0; i < opponent.StaffList.Count; i++) {
                StaffViewModel opponentStaff = opponent.StaffList[i];
                string state = opponentStaff.CurrentDistrict;
                if (district.IsNeighbor(state)) {
                    count++;
                }
            }

            return count;
        }
    }
}

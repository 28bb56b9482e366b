/*
 * Scores progress toward a reputation target that is a share of the district's population. Once
 * the target is reached, the multiplier is 0, which makes TaskScorer veto the task.
 */
using Common;

namespace Game
{
    public class ReachReputationConsideration : TaskConsiderationAdapter
    {
        public ReachReputationConsideration()
        {
        }

        public ReachReputationConsideration(float populationPercentage)
        {
            this.populationPercentage = new NamedFloat();
            this.populationPercentage.Value = populationPercentage;
        }

        [FloatValueRange(0.05f, 1)]
        public NamedFloat populationPercentage { get; set; }

        public override void ComputeUtilities(PossibleAssignment assignment)
        {
            this.Clear();
            StaffViewModel staff = assignment.Actor.Staff;

            DistrictViewModel district = (DistrictViewModel)assignment.Task.GetParameter("District");
            // The cast truncates the target; for example, population 1000 at 0.25 gives 250.
            int targetReputation = (int)(district.Population * this.populationPercentage.Value);
            ReputationViewModel districtReputation = district.FindReputation(staff.ParentCandidate.Identifier);
            if (districtReputation.Value >= targetReputation) {
                this.Multiplier = 0; // Can't help
                this.Reason = "ReachReputationConsideration";
                return;
            }

            // The +1 keeps zero reputation from producing a veto. For example, a reputation of 99
            // against 250 gives 100/250 = 0.4.
            this.Multiplier = ((float)(districtReputation.Value + 1) / targetReputation);
        }
    }
}

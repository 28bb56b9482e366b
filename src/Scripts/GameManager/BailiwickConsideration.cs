/*
 * Scores a district task by whether the district is a bailiwick of the staff member's candidate: a
 * match applies the tuned bonus and multiplier, and any other district gets a multiplier of 0.5.
 */
using UnityEngine;
using Common;

namespace Game
{
    public class BailiwickConsideration : TaskConsiderationAdapter
    {
        public BailiwickConsideration()
        {
        }

        public BailiwickConsideration(int addedBonus, float multiplierScale)
        {
            this.addedBonus = new NamedInt();
            this.addedBonus.Value = addedBonus;
            this.multiplierScale = new NamedFloat();
            this.multiplierScale.Value = multiplierScale;
        }

        [IntValueRange(0, 5)]
        public NamedInt addedBonus
        {
            get;
            set;
        }

        [FloatValueRange(0.0f, 10.0f)]
        public NamedFloat multiplierScale
        {
            get;
            set;
        }

        public override void ComputeUtilities(PossibleAssignment assignment)
        {
            // Clear resets the inherited outputs before this assignment is scored.
            Clear();

            CandidateViewModel candidate = assignment.Actor.Staff.ParentCandidate;
            // The cast assumes the task's District parameter holds a DistrictViewModel.
            DistrictViewModel district = (DistrictViewModel)assignment.Task.GetParameter("District");

            if (district.IsBailiwick(candidate.Identifier))
            {
                Bonus = addedBonus.Value;
                Multiplier = multiplierScale.Value;
                Reason = "BailiwickConsideration";
            }
            else
            {
                // Outside the bailiwick, Bonus and Reason stay as Clear left them and only the
                // multiplier is lowered.
                Multiplier = 0.5f;
            }
        }
    }
}

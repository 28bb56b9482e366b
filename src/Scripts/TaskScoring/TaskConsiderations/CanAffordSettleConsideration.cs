/*
 * Zeroes the multiplier when the candidate cannot afford to settle its own scandal in the task's
 * district, pricing it from that scandal's DisplayCount through
 * SettleController.CalculateSettlePrice.
 */
using Common;
using UnityEngine;

namespace Game {
    internal class CanAffordSettleConsideration : TaskConsiderationAdapter {

        public CanAffordSettleConsideration() { }

        public override void ComputeUtilities(PossibleAssignment assignment) {

            Clear();

            // Data
            StaffViewModel staff = assignment.Actor.Staff;
            CandidateViewModel candidate = staff.ParentCandidate;
            DistrictViewModel district = (DistrictViewModel)assignment.Task.GetParameter("District");

            // The scandal is looked up by the candidate's own identifier, so the price follows the
            // candidate's count, not the opponent's.
            ScandalViewModel scandal = district.FindScandal(candidate.Identifier);
            int price = SettleController.CalculateSettlePrice(scandal.DisplayCount);

            if (!candidate.CanAfford(price)) {

                Multiplier = 0.0f;
                Reason = "CanAffordSettleConsideration";
            }
        }

    }
}

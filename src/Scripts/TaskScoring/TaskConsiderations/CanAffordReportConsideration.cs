/*
 * Zeroes the multiplier when the acting staff member's candidate cannot afford the report price.
 * ReportController.ResolvePrice takes no arguments, so the price is the same for every district
 * and staff member.
 */
using Common;
using UnityEngine;

namespace Game {
    internal class CanAffordReportConsideration : TaskConsiderationAdapter {

        public CanAffordReportConsideration() { }

        public override void ComputeUtilities(PossibleAssignment assignment) {

            Clear();

            // Data
            StaffViewModel staff = assignment.Actor.Staff;
            CandidateViewModel candidate = staff.ParentCandidate;
            DistrictViewModel district = (DistrictViewModel)assignment.Task.GetParameter("District");

            int price = ReportController.ResolvePrice();

            if (!candidate.CanAfford(price)) {

                Multiplier = 0.0f;
                Reason = "CanAffordReportConsideration";
            }
        }

    }
}

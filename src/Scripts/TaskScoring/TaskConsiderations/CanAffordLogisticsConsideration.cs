/*
 * Zeroes a task's multiplier when the acting staff member's candidate has fewer command points
 * than the task's logistics price. The price comes from a static table keyed by task id. The
 * matching resolver is called with the acting staff member and the task's "District" parameter.
 * Several gift ids share one resolver, and so do both raise-funds ids. A task that needs this
 * check must have its id added to the table: a missing id fails the assertion, and the dictionary
 * indexer throws KeyNotFoundException for a missing key.
 */
using System.Collections.Generic;
using Common;
using UnityEngine;

namespace Game {
    // Applied on Campaigns, Bribes, Etc, make sure that the candidate has the money
    // to swing the logistics
    public class CanAffordLogisticsConsideration : TaskConsiderationAdapter {

        /// <summary>
        /// Every table entry must match this shape: given the acting staff member and the target
        /// district, return the price as an int, which is compared directly with the candidate's
        /// command points.
        /// </summary>
        private delegate int LogisticsResolver(
            StaffViewModel staff,
            DistrictViewModel district);

        /// <summary>
        /// Has no configuration; all behaviour comes from the static table, so every instance
        /// scores the same way.
        /// </summary>
        public CanAffordLogisticsConsideration() { }

        // Mapping of TaskIdentifier to a method that will compute the cost of the task
        private static readonly Dictionary<string, LogisticsResolver> LOGISTICS_RESOLVER_MAP 
            = new Dictionary<string, LogisticsResolver>() {
                { 
                    "Rally", 
                    CampaignController.ResolveLogistics 
                },
                {
                    "Campaign",
                    SortieController.ResolveLogistics
                },
                {
                    "Bribe",
                    BribeController.ResolveLogistics
                },
                {
                    "Gift",
                    GiftController.ResolveLogistics
                },
                {
                    "GiftFundPatron",
                    GiftController.ResolveLogistics
                },
                {
                    "GiftInfluencePatron",
                    GiftController.ResolveLogistics
                },
                {
                    "GiftPopularityPatron",
                    GiftController.ResolveLogistics
                },
                {
                    "RaiseFunds",
                    RaiseFundsController.ResolveLogistics
                },
                {
                    "DefaultRaiseFunds",
                    RaiseFundsController.ResolveLogistics
                },
                {
                    "Fabricate",
                    FabricateController.ResolveLogistics
                },
                {
                    "Blockade",
                    BlockadeController.ResolveLogistics
                },
                {
                    "Threaten",
                    TerrorizeController.ResolveLogistics
                },
                {
                    "Settle",
                    SettleController.ResolveLogistics
                },
                {
                    "Investigate",
                    InvestigateController.ResolveLogistics
                },
                {
                    "Expel",
                    ExpelController.ResolveLogistics
                },
                {
                    "Report",
                    ReportController.ResolveLogistics
                },
                {
                    "PeoplePower",
                    PeoplePowerController.ResolveLogistics
                },
                {
                    "Inspire",
                    InspireController.ResolveLogistics
                }
        };

        public override void ComputeUtilities(PossibleAssignment assignment) {
            
            Clear();

            // Resolve the resolver
            string taskIdentifier = assignment.Task.Id;
            StaffViewModel staff = assignment.Actor.Staff;
            // The "District" parameter is cast without a check, so a value of another type throws
            // InvalidCastException before any price is resolved.
            DistrictViewModel district = (DistrictViewModel)assignment.Task.GetParameter("District");

            Assertion.Assert(LOGISTICS_RESOLVER_MAP.ContainsKey(taskIdentifier), taskIdentifier);
            int logisticsPrice = LOGISTICS_RESOLVER_MAP[taskIdentifier](staff, district);

            // Check if candidate has sufficient amount
            if (staff.ParentCandidate.CommandPoints < logisticsPrice) {

                // The comparison above is strict, so a price equal to the points is affordable.
                // With 3 points, a price of 3 keeps the task and a price of 4 zeroes it. A zero
                // multiplier is the hard-filter value, as in the other affordability checks.
                Multiplier = 0.0f;
                Reason = "CanAffordLogisticsConsideration";
            }
        }

    }

} // namespace Game

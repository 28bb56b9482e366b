/*
 * Scores fund raising by comparing the funds the candidate is expected to raise in the task's
 * district with a preferred amount. The expectation comes from
 * RaiseFundsController.ComputeExpectedFunds. It is fed the district funds record, the candidate's
 * reputation there, its relationship with the funds patron, and the combined RAISE_FUNDS_RESULT
 * bonus rate of the staff member and the candidate.
 */
using Common;
using UnityEngine;

namespace Game {
    public class HasSignificantFundsConsideration : TaskConsiderationAdapter {

        public HasSignificantFundsConsideration() { }

        public HasSignificantFundsConsideration(int preferredAmountToRaise) {
            this.preferredAmountToRaise = new NamedInt();
            this.preferredAmountToRaise.Value = preferredAmountToRaise;
        }

        [IntValueRange(1, 100000)]
        public NamedInt preferredAmountToRaise { get; set; }

        public override void ComputeUtilities(PossibleAssignment assignment) {
            // Starts from the adapter's base ComputeUtilities instead of calling Clear directly.
            base.ComputeUtilities(assignment);

            // Data
            StaffViewModel staff = assignment.Actor.Staff;
            CandidateViewModel candidate = assignment.Actor.Staff.ParentCandidate;
            DistrictViewModel district = (DistrictViewModel)assignment.Task.GetParameter("District");
            ReputationViewModel reputation = district.FindReputation(candidate.Identifier);
            PatronViewModel patron = district.FindPatronByType(PatronType.Funds);
            RelationshipViewModel relationship = patron.FindRelationship(candidate.Identifier);
            float candidateRaiseFundsResultBonusRate = CandidateBonusController.GetTotalBonusRate(staff.Bonuses, CandidateBonusType.RAISE_FUNDS_RESULT);
            // The two rates are added, so a staff rate of 0.1 and a candidate rate of 0.2 give
            // 0.3.
            candidateRaiseFundsResultBonusRate += CandidateBonusController.GetTotalBonusRate(candidate.Bonuses, CandidateBonusType.RAISE_FUNDS_RESULT);
            FundsViewModel opponentFunds = district.FindFunds(candidate.Identifier);

            // Check
            int expectedAmountToRaise = RaiseFundsController.ComputeExpectedFunds(opponentFunds, reputation.Value, relationship.Value, candidateRaiseFundsResultBonusRate);
            // The ratio is not capped. Expecting 500 against a preferred 1000 gives 0.5, and 2000
            // gives 2.0. An expected zero gives a zero multiplier, explained by the reason below.
            // The 1–100000 range keeps the divisor positive.
            Multiplier = (float)expectedAmountToRaise / (float)preferredAmountToRaise.Value;

            if (expectedAmountToRaise == 0) {

                Reason = "Expected amount to raise is zero";
            }
        }

    }

} // namespace Game

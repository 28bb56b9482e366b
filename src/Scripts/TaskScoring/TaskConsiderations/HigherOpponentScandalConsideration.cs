/*
 * Zeroes the task when the candidate holds more scandal tokens in the district than the opponent.
 * Otherwise it adds a bonus that grows with the opponent's token lead.
 */
using Common;
using UnityEngine;

namespace Game {
    public class HigherOpponentScandalConsideration : TaskConsiderationAdapter {

        public HigherOpponentScandalConsideration() { }

        public override void ComputeUtilities(PossibleAssignment assignment) {

            Clear();

            CandidateViewModel candidate = assignment.Actor.Staff.ParentCandidate;
            CandidateViewModel opponent = candidate.Opponent;
            DistrictViewModel district = (DistrictViewModel)assignment.Task.GetParameter("District");
            ScandalViewModel scandal = district.FindScandal(candidate.Identifier);
            ScandalViewModel opponentScandal = district.FindScandal(opponent.Identifier);

            if (scandal.TokenCount > opponentScandal.TokenCount) {

                Multiplier = 0.0f;
                Reason = "HigherOpponentScandalConsideration";

                return;
            }

            // Equal counts give a bonus of 1; an opponent with 3 against a candidate with 1 gives
            // 3.
            Bonus = opponentScandal.TokenCount - scandal.TokenCount + 1;
        }

    }
} // namespace Game

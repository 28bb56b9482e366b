/*
 * Gives the configured bonus, multiplier and rank when the candidate's scandal display count in
 * the district is no higher than the opponent's, and zeroes the multiplier otherwise. The reason
 * is set on both paths.
 */
using Common;
using UnityEngine;

namespace Game {
    public class LesserScandalConsideration : TaskConsiderationAdapter {

        public LesserScandalConsideration() { }

        /// <summary>
        /// The bonusIfMet argument fills the minimumBonusIfMet property. The parameterless
        /// constructor leaves all three properties unset.
        /// </summary>
        public LesserScandalConsideration(int bonusIfMet, float multiplierIfMet, int rankIfMet) {

            this.minimumBonusIfMet = new NamedInt();
            this.minimumBonusIfMet.Value = bonusIfMet;

            this.multiplierIfMet = new NamedFloat();
            this.multiplierIfMet.Value = multiplierIfMet;

            this.rankIfMet = new NamedInt();
            this.rankIfMet.Value = rankIfMet;
        }

        [IntValueRange(0, 10)]
        public NamedInt minimumBonusIfMet { get; set; }
        [FloatValueRange(0f, 10f)]
        public NamedFloat multiplierIfMet { get; set; }
        [IntValueRange(0, 20)]
        public NamedInt rankIfMet { get; set; }

        public override void ComputeUtilities(PossibleAssignment assignment) {
            Clear();

            DistrictViewModel district = (DistrictViewModel)assignment.Task.GetParameter("District");
            CandidateViewModel candidate = assignment.Actor.Staff.ParentCandidate;
            ScandalViewModel scandal = district.FindScandal(candidate.Identifier);
            ScandalViewModel opponentScandal = district.FindScandal(candidate.Opponent.Identifier);

            // The comparison is inclusive: equal counts, including both at zero, take the
            // configured values.
            if (scandal.DisplayCount <= opponentScandal.DisplayCount) {
                
                Bonus = minimumBonusIfMet.Value;
                Multiplier = multiplierIfMet.Value;
                Rank = rankIfMet.Value;
                
            } else {
                
                Multiplier = 0f;
            }

            Reason = "LesserScandalConsideration";
        }

    }
} // namespace Game

/*
 * Scores progress toward making a district the candidate's funds source. A scandal count above the
 * one stored in the previous state data costs -2 before anything else is checked. Otherwise, newly
 * becoming the funds source pays 1, but only while the candidate's relationship with the
 * district's influence patron is at least 80. IsTerminal uses the same two conditions, so
 * districts already meeting them can be skipped. IsGoal looks for both patron markers in a
 * transition state's text id.
 */
using JalnoRix.AStar;

namespace Game
{
    internal class FundsSourceRewardModel : IRewardModel, GoalIdentifier<QTableTransitionState>
    {
        public const string NAME = "FundsSource";

        public string Name {
            get {
                return NAME;
            }
        }

        public float ComputeReward(QTableStateData data, CandidateViewModel candidate, DistrictViewModel district) {
            ScandalViewModel scandal = district.FindScandal( candidate.Identifier );

            if (scandal.DisplayCount > data.ScandalCount)
                return -2; // penalty if gains a new scandal

            if (!data.FundSource && QTableStateData.IsFundSource( district, candidate.Identifier )) {
                PatronViewModel patron = district.FindPatronByType( PatronType.Influence );
                RelationshipViewModel influence = patron.FindRelationship( candidate.Identifier );
                // A relationship of 79 gives 0 even on the turn the district becomes the funds
                // source.
                if (influence.Value >= 80)
                    return 1;
            }

            return 0;
        }

        public bool IsTerminal(CandidateViewModel candidate, DistrictViewModel district) {
            bool matchingConcern = QTableStateData.IsFundSource( district, candidate.Identifier );
            PatronViewModel patron = district.FindPatronByType( PatronType.Influence );
            RelationshipViewModel influence = patron.FindRelationship( candidate.Identifier );
            bool maxInfluence = influence.Value >= 80;
            return matchingConcern && maxInfluence;
        }

        public bool IsGoal(QTableTransitionState state) {
            bool goalPatrons = state.TextId.Contains( "FundsPatron3" ) && state.TextId.Contains( "InfluencePatron3" );
            return goalPatrons;
        }
    }
}

/*
 * Computes how much a staff action costs in logistics. Each action kind has a string key that
 * names its own integer game variable holding the base cost. ResolveLogistics adds two things to
 * that base: the modifier from the district influence patron's relationship, and the candidate's
 * command-cost bonuses. It then clamps the result at zero. The key table is built once in the
 * static constructor, so every key passed to ResolveLogistics must be one of the constants
 * declared here.
 */
using System.Collections.Generic;


namespace Game {
    
    public static class LogisticsUtils {

        public const string RALLY = "RallyLogistics";
        public const string CAMPAIGN = "CampaignLogistics";
        public const string GIFT = "GiftLogistics";
        public const string RAISE_FUNDS = "RaiseFundsLogistics";
        public const string BRIBE = "BribeLogistics";
        public const string SETTLE = "SettleLogistics";
        public const string BLOCKADE = "BlockadeLogistics";
        public const string FABRICATE = "FabricateLogistics";
        public const string THREATEN = "ThreatenLogistics";
        public const string EXPEL = "ExpelLogistics";
        public const string EXTRA_MOVE = "ExtraMoveLogistics";
        public const string INVESTIGATE = "InvestigateLogistics";
        public const string REPORT = "ReportLogistics";
        public const string PEOPLE_POWER = "PeoplePowerLogistics";
        public const string INSPIRE = "InspireLogistics";
        public const string POWER_INTERRUPTION = "PowerInterruptionLogistics";
        public const string DISTRACT_VOTERS = "DistractVotersLogistics";

        /// <summary>
        /// Keyed by the constants above, and each value is a game variable looked up by that same
        /// name. Nothing writes to it after the static constructor.
        /// </summary>
        private static readonly Dictionary<string, IntGameVariable> baseCostMap;

        /// <summary>
        /// Dictionary.Add throws on a repeated key, so each constant must stay distinct. A new
        /// action kind needs both a constant and an entry here.
        /// </summary>
        static LogisticsUtils() {
            Dictionary<string, IntGameVariable> map = new Dictionary<string, IntGameVariable>();
            
            map.Add(RALLY, new IntGameVariable(RALLY));
            map.Add(CAMPAIGN, new IntGameVariable(CAMPAIGN));
            map.Add(GIFT, new IntGameVariable(GIFT));
            map.Add(RAISE_FUNDS, new IntGameVariable(RAISE_FUNDS));
            map.Add(BRIBE, new IntGameVariable(BRIBE));
            map.Add(SETTLE, new IntGameVariable(SETTLE));
            map.Add(BLOCKADE, new IntGameVariable(BLOCKADE));
            map.Add(FABRICATE, new IntGameVariable(FABRICATE));
            map.Add(THREATEN, new IntGameVariable(THREATEN));
            map.Add(EXPEL, new IntGameVariable(EXPEL));
            map.Add(EXTRA_MOVE, new IntGameVariable(EXTRA_MOVE));
            map.Add(INVESTIGATE, new IntGameVariable(INVESTIGATE));
            map.Add(REPORT, new IntGameVariable(REPORT));
            map.Add(PEOPLE_POWER, new IntGameVariable(PEOPLE_POWER));
            map.Add(INSPIRE, new IntGameVariable(INSPIRE));
            map.Add(POWER_INTERRUPTION, new IntGameVariable(POWER_INTERRUPTION));
            map.Add(DISTRACT_VOTERS, new IntGameVariable(DISTRACT_VOTERS));

            baseCostMap = map;
        }
    
        /// <summary>
        /// Precondition: the district has an Influence patron holding a relationship with the
        /// staff's parent candidate. Example: base 3, relationship modifier -1 and command-cost
        /// bonuses -4 give -2, which is returned as 0. Base 5 with +2 and 0 gives 7.
        /// </summary>
        public static int ResolveLogistics(StaffViewModel staff, DistrictViewModel district, string baseCostGameVariable ) {
            Assertion.AssertNotNull( district );
            PatronViewModel influencePatron = district.FindPatronByType( PatronType.Influence );
            RelationshipViewModel relationship = influencePatron.FindRelationship( staff.ParentCandidate.Identifier );


            IntGameVariable baseCostGameVariableObject = null;
            // An unknown key fails this assertion and leaves the variable null.
            Assertion.Assert(baseCostMap.TryGetValue(baseCostGameVariable, out baseCostGameVariableObject));

            int logisticsCost = baseCostGameVariableObject.Value + RelationshipController.ResolveLogisticsCostModifier(relationship.Value);

            // The bonuses summed here are the parent candidate's, not ones held by this staff
            // member alone.
            logisticsCost += CandidateBonusController.GetTotalBonusAmount(staff.ParentCandidate.Bonuses,
                CandidateBonusType.COMMAND_COST_MODIFIER);

            if(logisticsCost < 0) {
                return 0;
            }else {
                return logisticsCost;
            }
        }
    }

}

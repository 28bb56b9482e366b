/*
 * String ids for every task kind, plus conversion between an id and its position in ALL_TASK_IDS.
 * The array's order defines the mapped index. ResolveMappedIndex and ResolveAction are therefore
 * inverses only for ids in the array, and reordering or inserting entries changes every index they
 * produce. PatronType values are mapped to the matching gift id.
 */
using Common.Utils;
using System;

namespace Game
{
    public static class TaskIds
    {
        //Duties
        public const string RALLY = "Rally";
        public const string CAMPAIGN = "Campaign";
        public const string BRIBE = "Bribe";
        public const string BLOCKADE = "Blockade";
        public const string RAISE_FUNDS = "RaiseFunds";
        public const string FABRICATE = "Fabricate";
        public const string THREATEN = "Threaten";
        public const string GIFT = "Gift";
        public const string GIFT_FUND_PATRON = "GiftFundPatron";
        public const string GIFT_INFLUENCE_PATRON = "GiftInfluencePatron";
        public const string GIFT_POPULARITY_PATRON = "GiftPopularityPatron";

        //default actions
        public const string DEFAULT_RAISE_FUNDS = "DefaultRaiseFunds";
        public const string DEFAULT_RALLY = "DefaultRally";

        //Actions
        public const string DAILY_SCANDAL_CHECK = "DailyScandalCheck";        
        public const string SETTLE = "Settle";
        public const string INVESTIGATE = "Investigate";
        public const string EXPEL = "Expel";
        public const string REPORT = "Report";
        public const string PEOPLE_POWER = "PeoplePower";
        public const string INSPIRE = "Inspire";

        public const string HOP = "Hop";
        public const string NOTHING = "Nothing";

        /// <summary>
        /// Ids appear here in index order; GIFT, DEFAULT_RALLY and NOTHING are not included, so
        /// they have no mapped index.
        /// </summary>
        public static readonly string[] ALL_TASK_IDS = new string[] { RALLY, CAMPAIGN, BRIBE, BLOCKADE, RAISE_FUNDS, FABRICATE, THREATEN, GIFT_FUND_PATRON, GIFT_INFLUENCE_PATRON, GIFT_POPULARITY_PATRON, DAILY_SCANDAL_CHECK, SETTLE, INVESTIGATE, EXPEL, REPORT, PEOPLE_POWER, INSPIRE, HOP, DEFAULT_RAISE_FUNDS };

        /// <summary>
        /// Linear search that returns the first matching position, e.g. "Blockade" gives 3. An id
        /// absent from the array fails the assertion and returns -1.
        /// </summary>
        public static int ResolveMappedIndex(string taskId)
        {
            for(int i = 0; i < ALL_TASK_IDS.Length; ++i)
            {
                if (ALL_TASK_IDS[i].Equals(taskId))
                {
                    return i;
                }
            }

            Assertion.Assert(false, "Can't find value mapping for " + taskId);

            return -1;
        }
      
        /// <summary>
        /// Reverse lookup; an index at or past the array length yields null instead of throwing.
        /// </summary>
        public static string ResolveAction(int index)
        {
            if (index >= ALL_TASK_IDS.Length)
            {
                return null;
            }

            return ALL_TASK_IDS[index];
        }

        /// <summary>
        /// An unlisted patron type fails the assertion and falls back to the generic GIFT id.
        /// </summary>
        public static string ResolveGiftTaskId(PatronType patronType)
        {
            switch (patronType)
            {
                case PatronType.Funds:
                    return GIFT_FUND_PATRON;

                case PatronType.Influence:
                    return GIFT_INFLUENCE_PATRON;

                case PatronType.Popularity:
                    return GIFT_POPULARITY_PATRON;
            }

            Assertion.Assert(false, "Can't identify with " + patronType);

            return GIFT;
        }
    }
}

/*
 * Fixed set of six concern kinds. Each has an id, used for lookups and sprite keys, and a display
 * key translated under Concerns/. ALL fixes their order, which ConcernSelector uses as its index
 * space.
 */
namespace Game
{
    public class ConcernType
    {
        public static readonly ConcernType EDUCATION = new ConcernType("Education", "Education");
        public static readonly ConcernType EMPLOYMENT = new ConcernType("Employment", "Employment");
        public static readonly ConcernType HEALTH = new ConcernType("Health", "Health");
        public static readonly ConcernType LAW_ORDER = new ConcernType("LawOrder", "LawOrder");
        public static readonly ConcernType PUBLIC_WORKS = new ConcernType("PublicWorks", "PublicWorks");
        public static readonly ConcernType RELIGION = new ConcernType("Religion", "Religion");

        /// <summary>
        /// This order is the order selectors cycle through. A new concern must be added to this
        /// array to be selectable or found by Convert.
        /// </summary>
        public static readonly ConcernType[] ALL = { 
            EDUCATION,
            EMPLOYMENT,
            HEALTH,
            LAW_ORDER,
            PUBLIC_WORKS,
            RELIGION};

        private readonly string id;
        private readonly string displayText;

        private ConcernType(string id, string displayText)
        {
            this.id = id;
            this.displayText = displayText;
        }

        /// <summary>
        /// Linear search by exact, case-sensitive id. For example, "Health" gives HEALTH but
        /// "health" or an unknown id gives null.
        /// </summary>
        public static ConcernType Convert(string concernId)
        {
            for (int i = 0; i < ALL.Length; ++i)
            {
                if (ALL[i].Id.Equals(concernId))
                {
                    return ALL[i];
                }
            }

            return null;
        }

        public string Id
        {
            get
            {
                return id;
            }
        }

        /// <summary>
        /// Translated on each read, so it follows the current localization.
        /// </summary>
        public string DisplayText
        {
            get
            {
                return LocalizationCenter.GetTranslation("Concerns/" + displayText);
            }
        }
    }
}

/*
 * Holds the achievement identifiers as string constants. The formats vary: most values are words
 * separated by spaces, such as "Team Spirit". The seasonal and regional variants join the base
 * word and the suffix with an underscore, such as "Trekker_Summer". The moral values run the words
 * together, such as "MoralClean". TREKKER and EXPLORER are separate ids from their underscored
 * variants, so unlocking one does not match the others by value. Being const, the text is copied
 * into each using site at build time.
 */
namespace Game.Achievements {
    public static class Achievements {
        public const string PRAGMATIC = "Pragmatic";
        public const string MACHIAVELLIAN = "Machiavellian";
        public const string UTOPIAN = "Utopian";

        public const string TEAM_SPIRIT = "Team Spirit";

        public const string EXPLORER = "Explorer";
        public const string TREKKER = "Trekker";
        public const string PATRON_SAINT = "Patron Saint";
        public const string POLICY_WONK = "Policy Wonk";
        public const string MONEY_MAKER = "Money Maker";
        public const string ORATOR = "Orator";
        public const string KICKBACK = "Kickback";
        public const string CORRESPONDENT = "Correspondent";
        public const string HIP_HOPPER = "Hip Hopper";
        public const string RABBLE_ROUSER = "Rabble Rouser";
        public const string EVANGELIST = "Evangelist";
        public const string LAWYER_UP = "Lawyer Up";
        public const string THUG_LIFE = "Thug Life";
        public const string BUILD_A_WALL = "Build A Wall";
        public const string SPIN_DOCTOR = "Spin Doctor";
        public const string LANDSLIDE = "Landslide";
        public const string CRUSHED = "Crushed";
        public const string CLOSE_CALL = "Close Call";

        public const string MAYOR = "Mayor";
        public const string GOVERNOR = "Governor";
        public const string PRESIDENT = "President";

        /// <summary>
        /// The seasonal president ids use spaces, unlike the underscored seasonal trekker ids
        /// below.
        /// </summary>
        public const string SUMMER_PRESIDENT = "Summer President";
        public const string AUTUMN_PRESIDENT = "Autumn President";
        public const string WINTER_PRESIDENT = "Winter President";
        public const string SPRING_PRESIDENT = "Spring President";

        public const string TREKKER_SUMMER = "Trekker_Summer";
        public const string TREKKER_SPRING = "Trekker_Spring";
        public const string TREKKER_AUTUMN = "Trekker_Autumn";
        public const string TREKKER_WINTER = "Trekker_Winter";

        public const string EXPLORER_NORTH = "Explorer_North";
        public const string EXPLORER_EAST = "Explorer_East";
        public const string EXPLORER_WEST = "Explorer_West";
        public const string EXPLORER_SOUTH = "Explorer_South";

        public const string MORAL_CLEAN = "MoralClean";
        public const string MORAL_PRAGMATIC = "MoralPragmatic";
        public const string MORAL_CORRUPT = "MoralCorrupt";
    }
}

/*
 * Holds the string ids of queries, one const per query, grouped by topic: sprites, district
 * distances and paths, game and persistence variables, static data, and random picks. Every value
 * in this class is distinct, so each id names exactly one query. Some values differ from their
 * constant names; for example, GET_NEW_STAFF_NAME is "GetNewNameWithProperty" and
 * GET_ACHIEVEMENT_COLLECTION is "GetAchievementViewModel". Trace a query by its value rather than
 * its name. Being const, the text is copied into each using site at build time.
 */
namespace Game {
    /// <summary>
    /// The class is static with only const members, so adding an id needs no setup. A new value
    /// must not repeat an existing one, or two constants would name the same query.
    /// </summary>
    public static class QueryIds {
        public const string GET_DISTRICT_ISLAND_VIEW = "GetDistrictIslandView";
        public const string GET_DISTRICT_VIEW_MODEL = "GetDistrictViewModel";
        public const string GET_ALL_DISTRICT_VIEWS = "GetAllDistrictViews";

        public const string REQUEST_STAFF_TOKEN_AVATAR = "RequestStaffTokenAvatar";

        public const string GET_ISSUE_ICON_SPRITE = "GetIssueIconSprite";
        public const string GET_DISTRICT_ICON_SPRITE = "GetDistrictIconSprite";
        public const string GET_SMALL_DISTRICT_ICON_SPRITE = "GetSmallDistrictIconSprite";
        public const string GET_DISTRICT_STRUCTURE_SPRITE = "GetDistricStructureSprite";
        public const string GET_SMALL_CHARACTER_AVATAR_SPRITE = "GetSmallCharacterAvatarSprite"; 
        public const string GET_CHARACTER_AVATAR_SPRITE = "GetCharacterAvatarSprite";
        public const string GET_ACTION_SPRITE = "GetActionSprite"; 
        public const string GET_WORLD_CHARACTER_SPRITE = "GetWorldCharacterSprite";
        public const string GET_CHARACTER_POSTER_SPRITE = "GetCharacterPosterSprite";
        public const string GET_SMALL_MAP_SPRITE = "GetSmallMapSprite";

        /// <summary>
        /// District distance comes in two separate ids, one taking districts and one taking
        /// district ids.
        /// </summary>
        public const string GET_DISTRICTS_DISTANCE = "GetDistrictsDistance";
        public const string GET_DISTRICTS_DISTANCE_BY_ID = "GetDistrictsDistanceById";
        public const string RESOLVE_NEXT_DISTRICT_PATH = "ResolveNextDistrictPath";
        public const string IS_REACHABLE = "IsReachable";

        public const string GET_DISTRICT_DATA = "GetDistrictData";

        /// <summary>
        /// Game variables are read through one generic id plus one id per type: int, float and
        /// bool. The persistence variables below follow the same four-way split.
        /// </summary>
        public const string GET_GAME_VAR = "GetGameVariable";
        public const string GET_INT_GAME_VAR = "GetIntGameVariable";
        public const string GET_FLOAT_GAME_VAR = "GetFloatGameVariable";
        public const string GET_BOOL_GAME_VAR = "GetBoolGameVariable";

        public const string GET_PERSISTENCE_VAR = "GetPersistenceVar";
        public const string GET_INT_PERSISTENCE_VAR = "GetIntPersistenceVar";
        public const string GET_FLOAT_PERSISTENCE_VAR = "GetFloatPersistenceVar";
        public const string GET_BOOL_PERSISTENCE_VAR = "GetBoolPersistenceVar";

        public const string RESOLVE_STAFF_TOKEN_VIEW = "ResolveStaffTokenView";

        public const string GET_THEME_COLOR = "GetThemeColor";

        public const string GET_CANDIDATE_INVISIBLE_VIEW = "GetCandidateInvisibleView";
        public const string GET_CURRENT_CANDIDATE = "GetCurrentCandidate";
        public const string GET_CANDIDATE_VIEW_MODEL = "GetCandidateViewModel";

        public const string GET_EVENT_ICON_SPRITE = "GetEventIconSprite";

        public const string RESOLVE_NEXT_DAY_COMMAND_POINTS = "ResolveNextDayCommandPoints";

        public const string GET_LARGEST_DISTRICT_POPULATION = "GetLargestDistrictPopulation";

        public const string GET_DAY_NUMBER = "GetDayNumber";

        public const string GET_REMAINING_CAMPAIGN_DAYS = "GetRemainingCampaignDays";
        public const string GET_TOTAL_CAMPAIGN_DAYS = "GetTotalCampaignDays";

        public const string GET_DISTRICT_VISUAL_ELEMENTS = "GetDistrictVisualElement";
        public const string GET_DISTRICT_STATIC_DATA = "GetDistrictStaticData";

        /// <summary>
        /// Static data lookups come as separate single, random and all-entries ids. The bonus,
        /// district set and staff groups below repeat this pattern, and district sets add by-index
        /// and by-id forms.
        /// </summary>
        public const string GET_CHARACTER_STATIC_DATA = "GetCharacterStaticData";
        public const string GET_RANDOM_CHARACTER_STATIC_DATA = "GetRandomCharacterStaticData";
        public const string GET_ALL_CHARACTER_STATIC_DATA = "GetAllCharacterStaticData";

        public const string GET_BONUS_SET = "GetBonusSet";
        public const string GET_BONUS_ENTRY = "GetBonusEntry";
        public const string GET_RANDOM_BONUS_ENTRY = "GetRandomBonusEntry";

        public const string GET_DISTRICT_SET_DATA_AT_INDEX = "GetDistrictSetDataAtIndex";
        public const string GET_DISTRICT_SET_DATA_BY_ID = "GetDistrictSetDataById";
        public const string GET_RANDOM_DISTRICT_SET_DATA = "GetRandomDistrictSetData";
        
        public const string GET_STAFF_VIEW_MODEL = "GetStaffViewModel";

        public const string GET_STAFF_STATIC_DATA = "GetStaffStaticData";
        public const string GET_ALL_STAFF_STATIC_DATA = "GetAllStaffStaticData";
        public const string GET_RANDOM_STAFF_STATIC_DATA = "GetRandomStaffStaticData";

        public const string GET_NEW_NAME = "GetNewName";
        public const string GET_NEW_STAFF_NAME = "GetNewNameWithProperty";

        public const string GET_CONTEXT_TEXT = "GetContextText";

        public const string GET_CANDIDATE_ACTION_ENTRIES = "GetCandidateActionEntries";
        public const string GET_RANDOM_CANDIDATE_ACTION_ENTRY = "GetRandomCandidateActionEntry";

        public const string GET_EVENT_DATA = "GetEventData";

        public const string ARE_ALL_STAFF_IDLE = "AreAllStaffIdle";

        public const string GET_FITTEST_SCORER_SET = "GetFittestScorerSet";

        public const string IS_GAME_SETUP_FINISHED = "IsGameSetupFinished";

        public const string REQUEST_CONNECTION = "RequestConnection";

        public const string IS_LOADING_GAME = "IsLoadingGame";

        /// <summary>
        /// There are two ids for the actions Q network, a plain one and one whose name marks a file
        /// source.
        /// </summary>
        public const string GET_ACTIONS_QNETWORK = "GetActionsQNetwork";
        public const string GET_ACTIONS_QNETWORK_FROM_FILE = "GetActionsQNetworkFromFile";

        public const string GET_STAFF_SELECTION_VISUAL = "GetStaffSelectionVisual";

        public const string GET_ELECTION_COUNT_MANAGER = "GetElectionCountManager";

        public const string GET_PLAYER_CORRUPTION_POINTS = "GetPlayerCorruptionPoints";

        public const string GET_CURRENT_DISTRICT_SET = "GetCurrentDistrictSet";

        public const string GET_ACHIEVEMENT_COLLECTION = "GetAchievementViewModel";

        /// <summary>
        /// Opponent and difficulty types each have an all/one pair of ids, while starting funds
        /// have only an all form.
        /// </summary>
        public const string GET_ALL_OPPONENT_TYPES = "GetAllOpponentTypes";
        public const string GET_OPPONENT_TYPE = "GetOpponentType";

        public const string GET_ALL_DIFFICULTY_TYPES = "GetAllDifficultyTypes";
        public const string GET_DIFFICULTY_TYPE = "GetDifficultyType";
        public const string GET_ALL_STARTING_FUNDS_DATA = "GetAllStartingFundsData";

        public const string GET_CANDIDATE_SPRITE_ANIMATOR = "GetCandidateSpriteAnimator";

        public const string GET_SOUND_EFFECTS_VOLUME = "GetSoundEffectsVolume";
        public const string GET_CAMPAIGN_LENGTH_CHOICES = "GetCampaignLengthChoices";

        public const string GET_STEAM_USER_NAME = "GetSteamUserName";
    }
}

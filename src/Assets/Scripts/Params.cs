/*
 * Holds the shared string keys used to name parameters, so callers reuse one spelling instead of
 * typing literals. Most values are the CamelCase form of their constant names, but some differ,
 * for example DISTRICT_VIEW_DEST holds "DistrictViewDestination". When tracing a key, search for
 * its value as well as its name. Because these are const, their text is copied into each using
 * site at build time, so code built separately keeps the old text until it is rebuilt.
 */
namespace Game {
    /// <summary>
    /// The class is static with only const members, so it is never instantiated and a new key needs
    /// no setup. Keep each new value's text distinct from the others, because two constants with
    /// equal text would name the same key.
    /// </summary>
    public static class Params {
        /// <summary>
        /// The input layer keys come as a pair: one names the layer and the other an element of it.
        /// </summary>
        public const string INPUT_LAYER_NAME = "InputLayerName";
        public const string INPUT_LAYER_ELEMENT = "InputLayerElement";

        public const string WORLD_POSITION = "WorldPosition";
        public const string DISTRICT_SET_ID = "DistrictSetId";
        public const string DISTRICT_ID = "DistrictId";
        public const string DISTRICT_ISLAND_VIEW = "DistrictIslandView";
        public const string DISTRICT = "District";
        public const string DISTRICT_AVATAR_NAME = "DistrictAvatarName";
        
        public const string STAFF_TOKEN_VIEW_REQUESTER = "StaffTokenViewRequester";
        
        /// <summary>
        /// CANDIDATE, CANDIDATE1, CANDIDATE2 and CURRENT_CANDIDATE are four separate texts, so a
        /// value stored under one key is not found under another.
        /// </summary>
        public const string CANDIDATE = "Candidate";
        public const string CANDIDATE1 = "Candidate1";
        public const string CANDIDATE2 = "Candidate2";
        public const string CURRENT_CANDIDATE = "CurrentCandidate";
        public const string CANDIDATE_VIEW_MODEL = "CandidateViewModel";
        
        public const string STAFF_AVATAR_NAME = "StaffAvatarName";
        public const string STAFF_TOKEN_AVATAR = "StaffTokenAvatar";
        public const string STAFF_VIEW_MODEL = "StaffViewModel";
        
        public const string STAFF_ID = "StaffId";
        public const string NAME = "Name";
        public const string HEADER = "Header";
        public const string CONTENT = "Content";
        public const string SUCCESS = "Success";
        
        /// <summary>
        /// These reputation keys come in previous/current pairs per candidate. REPUTATION_CHANGE is
        /// a separate key, and nothing in this class ties it to the difference within a pair.
        /// </summary>
        public const string CANDIDATE_1_PREVIOUS_REPUTATION = "Candidate1PreviousReputation";
        public const string CANDIDATE_1_CURRENT_REPUTATION = "Candidate1CurrentReputation";
        public const string CANDIDATE_2_PREVIOUS_REPUTATION = "Candidate2PreviousReputation";
        public const string CANDIDATE_2_CURRENT_REPUTATION = "Candidate2CurrentReputation";
        public const string REPUTATION_CHANGE = "ReputationChange";

        /// <summary>
        /// AUTO_RECYCLE and RECYCLE_AUTOMATICALLY below hold different text, so they are two
        /// separate keys and cannot stand in for each other.
        /// </summary>
        public const string AUTO_RECYCLE = "AutoRecycle";
        
        
        public const string CONCERN_NAME = "ConcernName";
        public const string CURRENT_CONCERN = "CurrentConcern";
        public const string CONCERN_CHANGE = "ConcernChange";

        public const string CANDIDATE_PREVIOUS_RELATIONSHIP = "Candidate2PreviousRelationship";
        public const string CANDIDATE_CURRENT_RELATIONSHIP = "Candidate2CurrentRelationship";
        public const string RELATIONSHIP_CHANGE = "RelationshipChange";

        public const string CANDIDATE_1_AVATAR = "Candidate1Avatar";
        public const string CANDIDATE_2_AVATAR = "Candidate2Avatar";
        
        /// <summary>
        /// Start and destination keys exist both for district views and for district ids. The DEST
        /// constants spell out "Destination" in full in their values.
        /// </summary>
        public const string VISITOR = "Visitor";
        public const string DISTRICT_VIEWS = "DistrictViews";
        public const string DISTRICT_ISLAND_VIEW_CONDITION = "DistrictIslandViewCondition";
        public const string DISTRICT_VIEW_START = "DistrictViewStart";
        public const string DISTRICT_VIEW_DEST = "DistrictViewDestination";
        public const string DISTRICT_ID_START = "DistrictIdStart";
        public const string DISTRICT_ID_DEST = "DistrictIdDestination";

        /// <summary>
        /// KEY and VALUE are generic keys that carry the two halves of a pair.
        /// </summary>
        public const string KEY = "Key";
        public const string VALUE = "Value";

        public const string DAY = "Day";
        public const string ACTION_NAME = "ActionName";

        public const string BUDGET = "Budget";
        public const string CAMPAIGN_PRO = "CampaignPro";
        public const string CANDIDATE_NAME = "CandidateName";
        public const string CANDIDATE_ID = "CandidateId";
        
        public const string TITLE = "Title";
        public const string MESSAGE = "Message";
        public const string AVATAR_ID = "AvatarId";
        public const string UI_ELEMENT = "UiElement";
        public const string ACTION_NOTIFICATION_VIEW_MODEL = "ActionNotificationViewModel";

        public const string TEXT = "Text";
        public const string STATUS_TEXT = "StatusText";
        public const string ACTION_TEXT = "ActionText";
        
        public const string DIALOG = "Dialog";
        public const string DIALOG_ID = "DialogId";
        public const string CHOICE_ID = "ChoiceId";

        public const string PATRON_NAME = "PatronName";
        public const string PATRON_TYPE = "PatronType";
        public const string PATRON_VIEW_MODEL = "PatronViewModel";

        public const string TARGET_STAFF = "TargetStaff";
        public const string REPUTATION_VIEW_MODEL = "ReputationViewModel";
        
        public const string BONUS_RATE = "BonusRate";
        public const string REDUCTION_RATE = "ReductionRate";
        public const string ID = "Id";
        
        public const string AMOUNT = "Amount";
        public const string COUNT = "Count";
        public const string INDEX = "Index";
        public const string STAFF_TYPE = "StaffType";

        public const string TEXT_ID = "TextId";
        
        public const string EXPLICIT_TEXT = "ExplicitText";

        public const string PENALTY_VIEW_MODEL = "PenaltyViewModel";
        public const string COLOR = "Color";
        public const string RECYCLE_AUTOMATICALLY = "RecycleAutomatically";

        public const string EVENT_ID = "EventId";
        public const string SPRITE = "Sprite";

        public const string SCANDAL_NOTIFICATION_VIEW_MODEL = "ScandalNotificationViewModel";

        public const string DISTRICT_ACQUISITION_NOTIFICATION_VIEW_MODEL = "DistrictAcquisitionNotificationViewModel";
        
        public const string FUNDS_DEPLETED_NOTIFICATION_VIEW_MODEL = "FundsDepeletedNotificationViewModel";

        public const string LEADING_NOTIFICATION_VIEW_MODEL = "LeadingNotificationViewModel";
        
        public const string POPULAR_NOTIFICATION_VIEW_MODEL = "PopularNotificationViewModel";
        
        public const string INFLUENTIAL_NOTIFICATION_VIEW_MODEL = "InfluentialNotificationViewModel";
        
        public const string CAPTURED_NOTIFICATION_VIEW_MODEL = "CapturedNotificationViewModel";
        
        public const string LOST_SUPPORT_NOTIFICATION_VIEW_MODEL = "LostSupportNotificationViewModel";
        
        public const string ACHIEVEMENT_NOTIFICATION_VIEW_MODEL = "AchievementNotificationViewModel";
        
        public const string ENEMY_ACTION_NOTIFICATION_VIEW_MODEL = "EnemyActionNotificationViewModel";
        
        public const string OPPONENT_EVENT_NOTIFICATION_VIEW_MODEL = "OpponentEventNotificationViewModel";

        public const string PREVIOUS_VALUE = "PreviousValue";
        public const string CURRENT_VALUE = "CurrentValue";
    
        public const string SCANDAL_VIEW_MODEL = "ScandalViewModel";

        /// <summary>
        /// Each vote figure has its own key: both candidates' counts, the undecided count and the
        /// total voters.
        /// </summary>
        public const string CANDIDATE1_VOTES = "Candidate1Votes";
        public const string CANDIDATE2_VOTES = "Candidate2Votes";
        public const string UNDECIDED = "Undecided";
        public const string TOTAL_VOTERS = "TotalVoters";

        public const string ACTION = "Action";
        public const string TRANSITION_ACTION = "TransitionAction";
        public const string FINISH_ACTION = "FinishAction";

        public const string SCORER_1 = "Scorer1";
        public const string SCORER_2 = "Scorer2";
        public const string INDIVIDUAL = "Individual";

        public const string SQL = "Sql";
        public const string RESULT = "Result";
        public const string TRANSACTION = "Transaction";

        /// <summary>
        /// A Q value and its rank are carried under two separate keys.
        /// </summary>
        public const string Q_VALUE = "QValue";
        public const string Q_VALUE_RANK = "QValueRank";

        public const string ACTOR_AVATAR = "ActorAvatar";
        public const string TARGET_AVATAR = "TargetAvatar";

        public const string BONUS_ENTRY_DATA = "BonusEntryData";

        public const string PARENT_TRANSFORM = "ParentTransform";
        public const string OFFSET = "Offset";
        
        public const string LOGISTICS = "Logistics";
        public const string FUNDS_RAISED = "FundsRaised";

        public const string CHARACTER_AVATAR = "CharacterAvatar";
        public const string EVENT_CHOICE_VIEW_MODEL = "EventChoiceViewModel";
        public const string EVENT_DATA = "EventData";

        public const string ACHIEVEMENT_VIEWMODEL = "AchievementViewModel";
        public const string ACHIEVEMENT_UNLOCK_TEXT = "AchievementUnlockText";

        public const string RECEIVER_ID = "ReceiverId";
        
        public const string OPENED_FROM = "OpenedFrom";
        
        /// <summary>
        /// The modal choice keys are numbered from 1, like the candidate keys, not from 0.
        /// </summary>
        public const string MODAL_CHOICE1 = "ModalChoice1";
        public const string MODAL_CHOICE2 = "ModalChoice2";

        public const string ANIMATOR = "Animator";
    }
}

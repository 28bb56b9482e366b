/*
 * Declares the game's named Signal instances as static readonly fields and keeps a lazily built
 * dictionary, the name table, that maps a chosen subset of them from each signal's Name to the
 * instance itself. The private StringToSignalMapping property fills the table on its first read by
 * calling PopulateStringToSignalMapping, which passes each chosen field to AddStringMapping.
 * Dispatch, GetSignal and HasSignal each read through that property, so whichever of them is
 * called first triggers the fill. A signal declared here but never passed to AddStringMapping can
 * be used only through its field: HasSignal returns false for its Name, and Dispatch or GetSignal
 * fails its assertion.
 */
using System;
using System.Collections.Generic;
using Common.Signal;

namespace Game {
	/// <summary>
	/// Being a static class, it cannot be instantiated, so every caller shares one instance per
	/// field and one name table for the life of the application domain. The fields are initialized
	/// when the type is initialized. That always happens before any of its static methods reads a
	/// field, so by the time PopulateStringToSignalMapping runs, every signal it passes is already
	/// constructed and non-null.
	/// </summary>
	public static class GameSignals {
		/// <summary>
		/// Of the four signals in this first group, only QUIT_APPLICATION goes into the name table.
		/// RESET_GAME, LOAD_GAME and MARK_LOADING_DONE can be reached only through these fields.
		/// Passing their Name to HasSignal returns false, and passing it to Dispatch(string) or
		/// GetSignal fails the assertion there.
		/// </summary>
		public static readonly Signal RESET_GAME = new Signal("ResetGame");
		public static readonly Signal LOAD_GAME = new Signal("LoadGame");
		public static readonly Signal MARK_LOADING_DONE = new Signal("MarkLoadingDone");
		/// <summary>
		/// QUIT_APPLICATION is the first entry PopulateStringToSignalMapping adds.
		/// GetSignal(QUIT_APPLICATION.Name) therefore returns this very instance, not a copy, so
		/// dispatching by field or by name acts on the same object.
		/// </summary>
		public static readonly Signal QUIT_APPLICATION = new Signal("QuitApplication");

		/// <summary>
		/// All three start-game signals are in the name table. START_NEW_GAME is a separate object
		/// from the one-player and two-player signals, so dispatching one of them does not dispatch
		/// either of the others through this class.
		/// </summary>
		public static readonly Signal START_NEW_ONE_PLAYER_GAME = new Signal("StartNewOnePlayerGame");
		public static readonly Signal START_NEW_TWO_PLAYER_GAME = new Signal("StartNewTwoPlayerGame");
		public static readonly Signal START_NEW_GAME = new Signal("StartNewGame");

		/// <summary>
		/// The four title screen and title cover signals are all added to the name table. They can
		/// be opened, closed, applied or removed by Name as well as through the fields.
		/// </summary>
		public static readonly Signal OPEN_TITLE_SCREEN = new Signal("OpenTitleScreen");
		public static readonly Signal CLOSE_TITLE_SCREEN = new Signal("CloseTitleScreen");
		public static readonly Signal APPLY_TITLE_COVER = new Signal("ApplyTitleCover");
		public static readonly Signal REMOVE_TITLE_COVER = new Signal("RemoveTitleCover");

		/// <summary>
		/// Both encyclopedia signals are in the name table. They are added in the tutorial section
		/// of PopulateStringToSignalMapping together with the tutorial lock and mode signals, not
		/// next to the other screen signals.
		/// </summary>
		public static readonly Signal OPEN_TUTORIAL_ENCYCLOPEDIA_SCREEN = new Signal("OpenTutorialEncyclopediaScreen");
		public static readonly Signal CLOSE_TUTORIAL_ENCYCLOPEDIA_SCREEN = new Signal("CloseTutorialEncyclopediaScreen");

		/// <summary>
		/// None of the four input layer signals is in the name table, so they can be used only
		/// through these fields. This differs from ADD_STAFF_INPUT_LAYER_ELEMENT and
		/// REMOVE_STAFF_INPUT_LAYER_ELEMENT further down, which are both added.
		/// </summary>
		public static readonly Signal PUSH_INPUT_LAYER = new Signal("PushInputLayer");
		public static readonly Signal POP_INPUT_LAYER = new Signal("PopInputLayer");
		public static readonly Signal ACTIVATE_INPUT_LAYER = new Signal("ActivateInputLayer");
		public static readonly Signal DEACTIVATE_INPUT_LAYER = new Signal("DeactivateInputLayer");
		
		/// <summary>
		/// PAUSE_WORLD is not in the name table, while RESUME_WORLD and SPEED_UP_WORLD are. A
		/// caller that works only with names can therefore dispatch resume and speed-up, but it
		/// needs this field to pause.
		/// </summary>
		public static readonly Signal PAUSE_WORLD = new Signal("PauseWorld");
		public static readonly Signal RESUME_WORLD = new Signal("ResumeWorld");
		public static readonly Signal SPEED_UP_WORLD = new Signal("SpeedUpWorld");
		/// <summary>
		/// SPEED_UP_ELECTION_TIME and NORMALIZE_ELECTION_TIME are both in the name table.
		/// PopulateStringToSignalMapping adds them right after SPEED_UP_WORLD.
		/// </summary>
		public static readonly Signal SPEED_UP_ELECTION_TIME = new Signal ("SpeedUpElectionTime");
		public static readonly Signal NORMALIZE_ELECTION_TIME = new Signal ("NormalizeElectionTime");
		/// <summary>
		/// From REQUEST_SCENE_TRANSITION through MOVE_COMPLETED, CANDIDATE_MONEY_CHANGED is the
		/// only signal added to the name table. Every other signal in this run, including all the
		/// SHOW_*_STATUS and SHOW_*_RESULT signals, is reachable only through its field.
		/// </summary>
		public static readonly Signal REQUEST_SCENE_TRANSITION = new Signal("RequestSceneTransition");
		public static readonly Signal PREPARE_CANDIDATES = new Signal("PrepareCandidates");
		public static readonly Signal CANDIDATES_INITIALIZED = new Signal("CandidatesInitialized");
		public static readonly Signal SELECT_STAFF = new Signal("SelectStaff");
		public static readonly Signal SELECT_STAFF_SILENTLY = new Signal("SelectStaffSilently");
		/// <summary>
		/// This signal is added to the name table in the funds section of
		/// PopulateStringToSignalMapping, next to FUNDS_ADDED and FUNDS_DEDUCTED, not with the
		/// neighbouring fields.
		/// </summary>
		public static readonly Signal CANDIDATE_MONEY_CHANGED = new Signal("CandidateMoneyChanged");
		public static readonly Signal SHOW_RELATIONSHIP_CHANGE_RESULT = new Signal("ShowRelationshipChangeResult");
		public static readonly Signal SHOW_STAFF_STATUS = new Signal("ShowStaffStatus");
		public static readonly Signal SHOW_CANDIDATE_SCANDALS_STATUS = new Signal("ShowCandidateScandalsStatus");
		public static readonly Signal SHOW_TARGETTED_STAFF_STATUS = new Signal("ShowTargettedStaffStatus");
		public static readonly Signal SHOW_CANDIDATE_STATUS = new Signal("ShowCandidateStatus");
		public static readonly Signal SHOW_DISTRICT_STATUS = new Signal("ShowDistrictStatus");
		public static readonly Signal SHOW_FUNDS_RESULT = new Signal("ShowFundsResult");
		public static readonly Signal SHOW_SCANDAL_STATUS = new Signal("ShowScandalStatus");
		public static readonly Signal SHOW_LOGISTICS_RESULT = new Signal("ShowLogisticsResult");
		/// <summary>
		/// ACTION_EXECUTION_COMPLETED and ACTION_EXECUTION_COMPLETED_SUCCESS are two separate
		/// Signal objects. Dispatching one of them in this class never dispatches the other.
		/// </summary>
		public static readonly Signal ACTION_EXECUTION_COMPLETED = new Signal("ActionExecutionCompleted");
		public static readonly Signal ACTION_EXECUTION_COMPLETED_SUCCESS = new Signal("ActionExecutionCompletedSuccess");
		public static readonly Signal MOVE_COMPLETED = new Signal("MoveCompleted");

		
		/// <summary>
		/// The first three actions panel signals are in the name table.
		/// OPEN_ACTIONS_PANEL_NO_PARAMETERS is not, so it must be dispatched through its field.
		/// </summary>
		public static readonly Signal OPEN_ACTIONS_PANEL = new Signal("OpenActionsPanel");
		public static readonly Signal CANCEL_ACTIONS_PANEL_USAGE = new Signal("CancelActionsPanelUsage");
		public static readonly Signal CLOSE_ACTIONS_PANEL = new Signal("CloseActionsPanel");
		public static readonly Signal OPEN_ACTIONS_PANEL_NO_PARAMETERS = new Signal("OpenActionsPanelNoParameters");
		
		/// <summary>
		/// REQUEST_MOVE_TOKEN and both move token toggles are in the name table.
		/// SET_ALL_TOGGLES_OFF and MOVE_EXECUTED are not.
		/// </summary>
		public static readonly Signal TOGGLE_ON_MOVE_TOKEN = new Signal("ToggleOnMoveToken");
		public static readonly Signal TOGGLE_OFF_MOVE_TOKEN = new Signal("ToggleOffMoveToken");
		public static readonly Signal SET_ALL_TOGGLES_OFF = new Signal("SetAllTogglesOff");
		public static readonly Signal REQUEST_MOVE_TOKEN = new Signal("RequestMoveToken");
		public static readonly Signal MOVE_EXECUTED = new Signal("MoveExecuted");
		
		/// <summary>
		/// For campaign, REQUEST, CLOSE and both toggles are in the name table, but
		/// OPEN_CAMPAIGN_ACTION_PANEL and CAMPAIGN_EXECUTED are not. A name-based caller can close
		/// the campaign panel but cannot open it.
		/// </summary>
		public static readonly Signal REQUEST_CAMPAIGN = new Signal("RequestCampaign");
		public static readonly Signal OPEN_CAMPAIGN_ACTION_PANEL = new Signal("OpenCampaignActionPanel");
		public static readonly Signal CLOSE_CAMPAIGN_ACTION_PANEL = new Signal("CloseCampaignActionPanel");
		public static readonly Signal CAMPAIGN_EXECUTED = new Signal("CampaignExecuted");
		public static readonly Signal TOGGLE_ON_CAMPAIGN = new Signal("ToggleOnCampaign");
		public static readonly Signal TOGGLE_OFF_CAMPAIGN = new Signal("ToggleOffCampaign");

		
		/// <summary>
		/// Rally follows the same split as campaign. REQUEST, CLOSE and both toggles are added,
		/// while OPEN_RALLY_ACTION_PANEL, SHOW_RALLY_RESULT and RALLY_EXECUTED are reachable only
		/// through their fields.
		/// </summary>
		public static readonly Signal REQUEST_RALLY = new Signal("RequestRally");
		public static readonly Signal OPEN_RALLY_ACTION_PANEL = new Signal("OpenRallyActionPanel");
		public static readonly Signal CLOSE_RALLY_ACTION_PANEL = new Signal("CloseRallyActionPanel");
		public static readonly Signal SHOW_RALLY_RESULT = new Signal("ShowRallyResult");
		public static readonly Signal RALLY_EXECUTED = new Signal("RallyExecuted");
		public static readonly Signal TOGGLE_ON_RALLY = new Signal("ToggleOnRally");
		public static readonly Signal TOGGLE_OFF_RALLY = new Signal("ToggleOffRally");
		
		/// <summary>
		/// For bribe, REQUEST, both CLOSE variants and both toggles are in the name table.
		/// OPEN_BRIBE_ACTION_PANEL, SHOW_BRIBE_RESULT and BRIBE_EXECUTED are not.
		/// </summary>
		public static readonly Signal REQUEST_BRIBE = new Signal("RequestBribe");
		public static readonly Signal OPEN_BRIBE_ACTION_PANEL = new Signal("OpenBribeActionPanel");
		public static readonly Signal CLOSE_BRIBE_ACTION_PANEL = new Signal("CloseBribeActionPanel");
		/// <summary>
		/// This is a separate object from CLOSE_BRIBE_ACTION_PANEL. Dispatching one of them does
		/// not dispatch the other through this class, and both are in the name table.
		/// </summary>
		public static readonly Signal CLOSE_BRIBE_ACTION_PANEL_ON_EXECUTE = new Signal("CloseBribeActionPanelOnExecute");
		public static readonly Signal SHOW_BRIBE_RESULT = new Signal("ShowBribeResult");
		public static readonly Signal BRIBE_EXECUTED = new Signal("BribeExecuted");
		public static readonly Signal TOGGLE_ON_BRIBE = new Signal("ToggleOnBribe");
		public static readonly Signal TOGGLE_OFF_BRIBE = new Signal("ToggleOffBribe");

		/// <summary>
		/// Every blockade signal except OPEN_BLOCKADE_ACTION_PANEL is in the name table, including
		/// CANCEL_BLOCKADE_ACTION_PANEL.
		/// </summary>
		public static readonly Signal REQUEST_BLOCKADE = new Signal("RequestBlockade");
		public static readonly Signal OPEN_BLOCKADE_ACTION_PANEL = new Signal("OpenBlockadeActionPanel");
		public static readonly Signal CLOSE_BLOCKADE_ACTION_PANEL = new Signal("CloseBlockadeActionPanel");
		public static readonly Signal CANCEL_BLOCKADE_ACTION_PANEL = new Signal("CancelBlockadeActionPanel");
		public static readonly Signal TOGGLE_ON_BLOCKADE = new Signal("ToggleOnBlockade");
		public static readonly Signal TOGGLE_OFF_BLOCKADE = new Signal("ToggleOffBlockade");
		
		/// <summary>
		/// Gift is the first action whose six signals (REQUEST, OPEN, CLOSE, CANCEL, TOGGLE_ON,
		/// TOGGLE_OFF) are all in the name table. Raise funds, fabricate, terrorize, settle,
		/// investigate, people power, inspire, report and the extra move group follow the same full
		/// pattern.
		/// </summary>
		public static readonly Signal REQUEST_GIFT = new Signal("RequestGift");
		public static readonly Signal OPEN_GIFT_ACTION_PANEL = new Signal("OpenGiftActionPanel");
		public static readonly Signal CLOSE_GIFT_ACTION_PANEL = new Signal("CloseGiftActionPanel");
		public static readonly Signal CANCEL_GIFT_ACTION_PANEL = new Signal("CancelGiftActionPanel");
		public static readonly Signal TOGGLE_ON_GIFT = new Signal("ToggleOnGift");
		public static readonly Signal TOGGLE_OFF_GIFT = new Signal("ToggleOffGift");

		/// <summary>
		/// All six raise funds signals are added to the name table, in the same order as they are
		/// declared.
		/// </summary>
		public static readonly Signal REQUEST_RAISE_FUNDS = new Signal("RequestRaiseFunds");
		public static readonly Signal OPEN_RAISE_FUNDS_ACTION_PANEL = new Signal("OpenRaiseFundsActionPanel");
		public static readonly Signal CLOSE_RAISE_FUNDS_ACTION_PANEL = new Signal("CloseRaiseFundsActionPanel");
		public static readonly Signal CANCEL_RAISE_FUNDS_ACTION_PANEL = new Signal("CancelRaiseFundsActionPanel");
		public static readonly Signal TOGGLE_ON_RAISE_FUNDS = new Signal("ToggleOnRaiseFunds");
		public static readonly Signal TOGGLE_OFF_RAISE_FUNDS = new Signal("ToggleOffRaiseFunds");
		
		/// <summary>
		/// All six fabricate signals are in the name table.
		/// </summary>
		public static readonly Signal REQUEST_FABRICATE = new Signal("RequestFabricate");
		public static readonly Signal OPEN_FABRICATE_ACTION_PANEL = new Signal("OpenFabricateActionPanel");
		public static readonly Signal CLOSE_FABRICATE_ACTION_PANEL = new Signal("CloseFabricateActionPanel");
		public static readonly Signal CANCEL_FABRICATE_ACTION_PANEL = new Signal("CancelFabricateActionPanel");
		public static readonly Signal TOGGLE_ON_FABRICATE = new Signal("ToggleOnFabricate");
		public static readonly Signal TOGGLE_OFF_FABRICATE = new Signal("ToggleOffFabricate");


		/// <summary>
		/// All six terrorize signals are in the name table.
		/// </summary>
		public static readonly Signal REQUEST_TERRORIZE = new Signal("RequestTerrorize");
		public static readonly Signal OPEN_TERRORIZE_ACTION_PANEL = new Signal("OpenTerrorizeActionPanel");
		public static readonly Signal CLOSE_TERRORIZE_ACTION_PANEL = new Signal("CloseTerrorizeActionPanel");
		public static readonly Signal CANCEL_TERRORIZE_ACTION_PANEL = new Signal("CancelTerrorizeActionPanel");
		public static readonly Signal TOGGLE_ON_TERRORIZE = new Signal("ToggleOnTerrorize");
		public static readonly Signal TOGGLE_OFF_TERRORIZE = new Signal("ToggleOffTerrorize");
		
		/// <summary>
		/// All six settle signals are in the name table.
		/// </summary>
		public static readonly Signal REQUEST_SETTLE = new Signal("RequestSettle");
		public static readonly Signal OPEN_SETTLE_ACTION_PANEL = new Signal("OpenSettleActionPanel");
		public static readonly Signal CLOSE_SETTLE_ACTION_PANEL = new Signal("CloseSettleActionPanel");
		public static readonly Signal CANCEL_SETTLE_ACTION_PANEL = new Signal("CancelSettleActionPanel");
		public static readonly Signal TOGGLE_ON_SETTLE = new Signal("ToggleOnSettle");
		public static readonly Signal TOGGLE_OFF_SETTLE = new Signal("ToggleOffSettle");
		
		/// <summary>
		/// Expel has five signals: this class declares TOGGLE_OFF_EXPEL but no TOGGLE_ON_EXPEL. All
		/// five are in the name table.
		/// </summary>
		public static readonly Signal REQUEST_EXPEL = new Signal("RequestExpel");
		public static readonly Signal OPEN_EXPEL_ACTION_PANEL = new Signal("OpenExpelActionPanel");
		public static readonly Signal CLOSE_EXPEL_ACTION_PANEL = new Signal("CloseExpelActionPanel");
		public static readonly Signal CANCEL_EXPEL_ACTION_PANEL = new Signal("CancelExpelActionPanel");
		public static readonly Signal TOGGLE_OFF_EXPEL = new Signal("ToggleOffExpel");

		/// <summary>
		/// All six investigate signals are in the name table.
		/// </summary>
		public static readonly Signal REQUEST_INVESTIGATE = new Signal("RequestInvestigate");
		public static readonly Signal OPEN_INVESTIGATE_ACTION_PANEL = new Signal("OpenInvestigateActionPanel");
		public static readonly Signal CLOSE_INVESTIGATE_ACTION_PANEL = new Signal("CloseInvestigateActionPanel");
		public static readonly Signal CANCEL_INVESTIGATE_ACTION_PANEL = new Signal("CancelInvestigateActionPanel");
		public static readonly Signal TOGGLE_ON_INVESTIGATE = new Signal("ToggleOnInvestigate");
		public static readonly Signal TOGGLE_OFF_INVESTIGATE = new Signal("ToggleOffInvestigate");

		/// <summary>
		/// The request and toggle fields in this group say EXTRA_MOVE, but the three panel fields
		/// say DON. A text search for one spelling misses the other half of the group. All six are
		/// in the name table.
		/// </summary>
		public static readonly Signal REQUEST_EXTRA_MOVE = new Signal("RequestExtraMove");
		public static readonly Signal OPEN_DON_ACTION_PANEL = new Signal("OpenDonActionPanel");
		public static readonly Signal CLOSE_DON_ACTION_PANEL = new Signal("CloseDonActionPanel");
		public static readonly Signal CANCEL_DON_ACTION_PANEL = new Signal("CancelDonActionPanel");
		public static readonly Signal TOGGLE_ON_EXTRA_MOVE = new Signal("ToggleOnExtraMove");
		public static readonly Signal TOGGLE_OFF_EXTRA_MOVE = new Signal("ToggleOffExtraMove");

		/// <summary>
		/// The panel fields here leave out ACTION, while their constructor strings include it. When
		/// renaming or searching, check both the field name and the literal. All six signals up to
		/// TOGGLE_OFF_PEOPLE_POWER are in the name table.
		/// </summary>
		public static readonly Signal REQUEST_PEOPLE_POWER = new Signal("RequestPeoplePower");
		public static readonly Signal OPEN_PEOPLE_POWER_PANEL = new Signal("OpenPeoplePowerActionPanel");
		public static readonly Signal CLOSE_PEOPLE_POWER_PANEL = new Signal("ClosePeoplePowerActionPanel");
		public static readonly Signal CANCEL_PEOPLE_POWER_PANEL = new Signal("CancelPeoplePowerActionPanel");
		public static readonly Signal TOGGLE_ON_PEOPLE_POWER = new Signal("ToggleOnPeoplePower");
		public static readonly Signal TOGGLE_OFF_PEOPLE_POWER = new Signal("ToggleOffPeoplePower");
		/// <summary>
		/// PEOPLE_POWER_EXECUTED is not in the name table. The same holds for MOVE_EXECUTED,
		/// CAMPAIGN_EXECUTED, RALLY_EXECUTED and BRIBE_EXECUTED, so none of the *_EXECUTED signals
		/// can be dispatched by name.
		/// </summary>
		public static readonly Signal PEOPLE_POWER_EXECUTED = new Signal("PeoplePowerExecuted");
		
		/// <summary>
		/// Power interruption has five signals and no TOGGLE_ON field in this class. All five are
		/// in the name table.
		/// </summary>
		public static readonly Signal REQUEST_POWER_INTERRUPTION = new Signal("RequestPowerInterruption");
		public static readonly Signal OPEN_POWER_INTERRUPTION_ACTION_PANEL = new Signal("OpenPowerInterruptionActionPanel");
		public static readonly Signal CLOSE_POWER_INTERRUPTION_ACTION_PANEL = new Signal("ClosePowerInterruptionActionPanel");
		public static readonly Signal CANCEL_POWER_INTERRUPTION_ACTION_PANEL = new Signal("CancelPowerInterruptionActionPanel");
		public static readonly Signal TOGGLE_OFF_POWER_INTERRUPTION = new Signal("ToggleOffPowerInterruption");

		/// <summary>
		/// All six report signals are in the name table.
		/// </summary>
		public static readonly Signal REQUEST_REPORT = new Signal("RequestReport");
		public static readonly Signal OPEN_REPORT_ACTION_PANEL = new Signal("OpenReportActionPanel");
		public static readonly Signal CLOSE_REPORT_ACTION_PANEL = new Signal("CloseReportActionPanel");
		public static readonly Signal CANCEL_REPORT_ACTION_PANEL = new Signal("CancelReportActionPanel");
		public static readonly Signal TOGGLE_ON_REPORT = new Signal("ToggleOnReport");
		public static readonly Signal TOGGLE_OFF_REPORT = new Signal("ToggleOffReport");

		/// <summary>
		/// All six inspire signals are in the name table. PopulateStringToSignalMapping adds them
		/// right after the people power group.
		/// </summary>
		public static readonly Signal REQUEST_INSPIRE = new Signal("RequestInspire");
		public static readonly Signal OPEN_INSPIRE_ACTION_PANEL = new Signal("OpenInspireActionPanel");
		public static readonly Signal CLOSE_INSPIRE_ACTION_PANEL = new Signal("CloseInspireActionPanel");
		public static readonly Signal CANCEL_INSPIRE_ACTION_PANEL = new Signal("CancelInspireActionPanel");
		public static readonly Signal TOGGLE_ON_INSPIRE = new Signal("ToggleOnInspire");
		public static readonly Signal TOGGLE_OFF_INSPIRE = new Signal("ToggleOffInspire");
		
		/// <summary>
		/// Distract voters has five signals and no TOGGLE_ON field in this class. All five are in
		/// the name table.
		/// </summary>
		public static readonly Signal REQUEST_DISTRACT_VOTERS = new Signal("RequestDistractVoters");
		public static readonly Signal OPEN_DISTRACT_VOTERS_ACTION_PANEL = new Signal("OpenDistractVotersActionPanel");
		public static readonly Signal CLOSE_DISTRACT_VOTERS_ACTION_PANEL = new Signal("CloseDistractVotersActionPanel");
		public static readonly Signal CANCEL_DISTRACT_VOTERS_ACTION_PANEL = new Signal("CancelDistractVotersActionPanel");
		public static readonly Signal TOGGLE_OFF_DISTRACT_VOTERS = new Signal("ToggleOffDistractVoters");
		
		/// <summary>
		/// None of these sixteen EXECUTE_* signals is in the name table, so each can be dispatched
		/// only through its field. EXECUTE_HOP has no REQUEST_HOP counterpart declared in this
		/// class.
		/// </summary>
		public static readonly Signal EXECUTE_MOVE = new Signal("ExecuteMove");
		public static readonly Signal EXECUTE_RALLY = new Signal("ExecuteRally");
		public static readonly Signal EXECUTE_CAMPAIGN = new Signal("ExecuteCampaign");
		public static readonly Signal EXECUTE_BRIBE = new Signal("ExecuteBribe");
		public static readonly Signal EXECUTE_GIFT = new Signal("ExecuteGift");
		public static readonly Signal EXECUTE_BLOCKADE = new Signal("ExecuteBlockade");
		public static readonly Signal EXECUTE_RAISE_FUNDS = new Signal("ExecuteRaiseFunds");
		public static readonly Signal EXECUTE_FABRICATE = new Signal("ExecuteFabricate");
		public static readonly Signal EXECUTE_TERRORIZE = new Signal("ExecuteTerrorize");
		public static readonly Signal EXECUTE_SETTLE = new Signal("ExecuteSettle");
		public static readonly Signal EXECUTE_INVESTIGATE = new Signal("ExecuteInvestigate");
		public static readonly Signal EXECUTE_EXPEL = new Signal("ExecuteExpel");
		public static readonly Signal EXECUTE_REPORT = new Signal("ExecuteReport");
		public static readonly Signal EXECUTE_PEOPLE_POWER = new Signal("ExecutePeoplePower");
		public static readonly Signal EXECUTE_INSPIRE = new Signal("ExecuteInspire");
		public static readonly Signal EXECUTE_HOP = new Signal("ExecuteHop");

		/// <summary>
		/// Of the seven district selection signals, only CLOSE_DISTRICT_SELECTION is in the name
		/// table. DISTRICT_SELECTED and DISTRICT_SELECTED_IN_WORLD are separate objects, and
		/// neither can be found by name.
		/// </summary>
		public static readonly Signal START_DISTRICT_SELECTION = new Signal("StartDistrictSelection");
		public static readonly Signal END_DISTRICT_SELECTION = new Signal("EndDistrictSelection");
		public static readonly Signal DISTRICT_SELECTED = new Signal("DistrictSelected");
		public static readonly Signal CLOSE_DISTRICT_SELECTION = new Signal("CloseDistrictSelection");
		public static readonly Signal DISTRICT_SELECTED_IN_WORLD = new Signal("DistrictSelectedInWorld");
		public static readonly Signal MOVE_SELECTED_STAFF_TO_DISTRICT = new Signal("MoveSelectedStaffToDistrict");
		public static readonly Signal RETURN_STAFF_TOKEN_AVATAR = new Signal("ReturnStaffTokenAvatar");
		
		/// <summary>
		/// Only END_TURN_REQUESTED from this group is in the name table. ENABLE_END_TURN,
		/// DISABLE_END_TURN, SWITCH_TURN_EXECUTED and OPEN_ACTION_RESULT are reachable only through
		/// their fields.
		/// </summary>
		public static readonly Signal ENABLE_END_TURN = new Signal("EnableEndTurn");
		public static readonly Signal DISABLE_END_TURN = new Signal("DisableEndTurn");
		public static readonly Signal END_TURN_REQUESTED = new Signal("EndTurnRequested");
		public static readonly Signal SWITCH_TURN_EXECUTED = new Signal ("SwitchTurnExecuted");
		public static readonly Signal OPEN_ACTION_RESULT = new Signal("OpenActionResult");
		
		/// <summary>
		/// Both district info panel signals are in the name table.
		/// </summary>
		public static readonly Signal OPEN_DISTRICT_INFO_PANEL = new Signal("OpenDistrictInfoPanel");
		public static readonly Signal CLOSE_DISTRICT_INFO_PANEL = new Signal("CloseDistrictInfoPanel");
		
		/// <summary>
		/// Neither selectable-display signal is in the name table, and neither is
		/// TRAVERSE_DISTRICT_ISLAND_VIEWS.
		/// </summary>
		public static readonly Signal SHOW_ALL_DISTRICTS_AS_SELECTABLE = new Signal("ShowAllDistrictsAsSelectable");
		public static readonly Signal SHOW_ONLY_NEIGHBOR_DISTRICTS_AS_SELECTABLE = new Signal("ShowOnlyNeighborDistrictsAsSelectable");
		
		public static readonly Signal TRAVERSE_DISTRICT_ISLAND_VIEWS = new Signal("TraverseDistrictIslandViews");
		
		/// <summary>
		/// Both candidate info panel signals are in the name table.
		/// </summary>
		public static readonly Signal OPEN_CANDIDATE_INFO_PANEL = new Signal("OpenCandidateInfoPanel");
		public static readonly Signal CLOSE_CANDIDATE_INFO_PANEL = new Signal("CloseCandidateInfoPanel");
		
		/// <summary>
		/// None of the last day, payday or day summary signals is in the name table.
		/// </summary>
		public static readonly Signal SHOW_LASTDAY_PANEL = new Signal("ShowLastDayPanel");
		public static readonly Signal SHOW_PAYDAY_PANEL = new Signal("ShowPayDayPanel");
		public static readonly Signal HIDE_PAYDAY_PANEL = new Signal("HidePayDayPanel");

		public static readonly Signal SHOW_DAY_SUMMARY_PANEL = new Signal("ShowDaySummaryPanel");
		
		/// <summary>
		/// ELECTION_DAY and the two election panel signals are in the name table.
		/// DISTRICT_SELECTED_DURING_ELECTION is not.
		/// </summary>
		public static readonly Signal ELECTION_DAY = new Signal("ElectionDay");
		public static readonly Signal DISTRICT_SELECTED_DURING_ELECTION = new Signal ("DistrictSelectedDuringElection");
		public static readonly Signal OPEN_ELECTION_PANEL = new Signal("OpenElectionPanel");
		public static readonly Signal CLOSE_ELECTION_PANEL = new Signal("CloseElectionPanel");
		
		/// <summary>
		/// Both moral compass signals are in the name table.
		/// </summary>
		public static readonly Signal OPEN_MORAL_COMPASS = new Signal("OpenMoralCompass");
		public static readonly Signal CLOSE_MORAL_COMPASS = new Signal("CloseMoralCompass");
		
		/// <summary>
		/// Four of these seven command point signals are in the name table: the panel open and
		/// close, DECLINE and CONFIRM. COMMAND_POINTS_CHANGED, REQUEST_USE_COMMAND_POINTS and
		/// CANCEL_USE_COMMAND_POINTS are not. CANCEL and DECLINE are separate objects, so
		/// dispatching one never dispatches the other here.
		/// </summary>
		public static readonly Signal COMMAND_POINTS_CHANGED = new Signal("CommandPointsChanged");
		public static readonly Signal REQUEST_USE_COMMAND_POINTS = new Signal("RequestUseCommandPoints");
		public static readonly Signal OPEN_USE_COMMAND_POINTS_PANEL = new Signal("OpenUseCommandPointsPanel");
		public static readonly Signal CLOSE_USE_COMMAND_POINTS_PANEL = new Signal("CloseUseCommandPointsPanel");
		public static readonly Signal DECLINE_USE_COMMAND_POINTS = new Signal("DeclineUseCommandPoints");
		public static readonly Signal CONFIRM_USE_COMMAND_POINTS = new Signal("ConfirmUseCommandPoints");
		public static readonly Signal CANCEL_USE_COMMAND_POINTS = new Signal("CancelUseCommandPoints");

		/// <summary>
		/// Both modal message signals are in the name table.
		/// </summary>
		public static readonly Signal SHOW_MODAL_MESSAGE = new Signal("ShowModalMessage");
		public static readonly Signal CLOSE_MODAL_MESSAGE = new Signal("CloseModalMessage");
		
		/// <summary>
		/// None of the three reputation decay and change signals here is in the name table.
		/// </summary>
		public static readonly Signal PROCESS_REPUTATION_DECAY = new Signal("ProcessReputationDecay");
		public static readonly Signal REPUTATION_DECAY_APPLIED = new Signal("ReputationDecayApplied");
		
		public static readonly Signal REPUTATION_CHANGED = new Signal("ReputationChanged");
		
		/// <summary>
		/// OPEN_ALL_MINI_INFO_PANEL, CLOSE_ALL_MINI_INFO_PANEL and ADD_WORLD_GUI are in the name
		/// table. ADD_DISTRICT_OVERLAY_UI and ADD_ACTION_NOTIFICATION are not.
		/// </summary>
		public static readonly Signal OPEN_ALL_MINI_INFO_PANEL = new Signal("OpenAllMiniInfoPanel");
		public static readonly Signal CLOSE_ALL_MINI_INFO_PANEL = new Signal("CloseAllMiniInfoPanel");
		public static readonly Signal ADD_DISTRICT_OVERLAY_UI = new Signal("AddDistrictOverlayUi");
		public static readonly Signal ADD_WORLD_GUI = new Signal("AddWorldGui");
		public static readonly Signal ADD_ACTION_NOTIFICATION = new Signal("AddActionNotification");
		
		/// <summary>
		/// Both text context signals are in the name table.
		/// </summary>
		public static readonly Signal OPEN_TEXT_CONTEXT = new Signal("OpenTextContext");
		public static readonly Signal CLOSE_TEXT_CONTEXT = new Signal("CloseTextContext");
		
		/// <summary>
		/// None of the three dialog queue signals is in the name table.
		/// </summary>
		public static readonly Signal ENQUEUE_DIALOG = new Signal("EnqueueDialog");
		public static readonly Signal DEQUEUE_DIALOG = new Signal("DequeueDialog");
		public static readonly Signal CLEAR_ALL_DIALOG = new Signal("ClearAllDialog");
		
		/// <summary>
		/// Of the event signals from OPEN_RANDOM_EVENT through ADD_EVENT_COMMAND_DISPLAY, only
		/// OPEN_EVENT_WINDOW and MINIMIZE_EVENT_WINDOW are in the name table. All the
		/// ADD_EVENT_*_DISPLAY signals and EVENT_DONE are reachable only through their fields.
		/// </summary>
		public static readonly Signal OPEN_RANDOM_EVENT = new Signal("OpenRandomEvent");
		public static readonly Signal PICK_EVENT_CHOICE = new Signal("PickEventChoice");
		public static readonly Signal SHOW_EVENT_BUTTON = new Signal("ShowEventButton");
		public static readonly Signal HIDE_EVENT_BUTTON = new Signal("HideEventButton");
		public static readonly Signal ENABLE_EVENT_BUTTON = new Signal("EnableEventButton");
		public static readonly Signal DISABLE_EVENT_BUTTON = new Signal("DisableEventButton");
		public static readonly Signal OPEN_EVENT_WINDOW = new Signal("OpenEventWindow");
		public static readonly Signal MINIMIZE_EVENT_WINDOW = new Signal("MinimizeEventWindow");
		public static readonly Signal EVENT_DONE = new Signal("EventDone");
		public static readonly Signal ADD_EVENT_ICON = new Signal("AddEventIcon");
		public static readonly Signal ADD_EVENT_REPUTATION_DISPLAY = new Signal("AddEventReputationDisplay");
		public static readonly Signal ADD_EVENT_CONCERN_DISPLAY = new Signal("AddEventConcernDisplay");
		public static readonly Signal ADD_EVENT_PATRON_DISPLAY = new Signal("AddEventPatronDisplay");
		public static readonly Signal ADD_EVENT_SCANDAL_DISPLAY = new Signal("AddEventScandalDisplay");
		public static readonly Signal ADD_EVENT_OPPONENT_SCANDAL_DISPLAY = new Signal("AddEventOpponentScandalDisplay");
		public static readonly Signal ADD_EVENT_FUNDS_DISPLAY = new Signal("AddEventFindsDisplay");
		public static readonly Signal ADD_EVENT_ALL_STAFF_DISPLAY = new Signal("AddEventAllStaffDisplay");
		public static readonly Signal ADD_EVENT_SINGLE_STAFF_DISPLAY = new Signal("AddEventSingleStaffDisplay");
		public static readonly Signal ADD_EVENT_COMMAND_DISPLAY = new Signal("AddEventCommandDisplay");
		
		/// <summary>
		/// All three main info grid signals are in the name table. TOGGLE_OFF_MAIN_INFO_GRID is a
		/// separate object from CLOSE_MAIN_INFO_GRID.
		/// </summary>
		public static readonly Signal OPEN_MAIN_INFO_GRID = new Signal("OpenMainInfoGrid");
		public static readonly Signal CLOSE_MAIN_INFO_GRID = new Signal("CloseMainInfoGrid");
		public static readonly Signal TOGGLE_OFF_MAIN_INFO_GRID = new Signal("ToggleOffMainInfoGrid");
		
		/// <summary>
		/// None of DISTRIBUTE_POPULATION, DISTRIBUTE_RELATIONSHIP or DISTRICTS_LOADED is in the
		/// name table.
		/// </summary>
		public static readonly Signal DISTRIBUTE_POPULATION = new Signal("DistributePopulation");
		public static readonly Signal DISTRIBUTE_RELATIONSHIP = new Signal("DistributeRelationship");
		public static readonly Signal DISTRICTS_LOADED = new Signal("DistrictsLoaded");
		
		/// <summary>
		/// HIDE_CANDIDATE_SPLASH and SHOW_CANDIDATE_SPLASH are in the name table.
		/// BEGIN_CANDIDATE_SPLASH and HIDE_CANDIDATE_SPLASH_IMMEDIATELY are not, so the two hide
		/// variants differ in whether they can be found by name.
		/// </summary>
		public static readonly Signal BEGIN_CANDIDATE_SPLASH = new Signal("BeginCandidateSplash");
		public static readonly Signal HIDE_CANDIDATE_SPLASH_IMMEDIATELY = new Signal("HideCandidateSplashImmediately");
		public static readonly Signal HIDE_CANDIDATE_SPLASH = new Signal("HideCandidateSplash");
		public static readonly Signal SHOW_CANDIDATE_SPLASH = new Signal("ShowCandidateSplash");
		
		/// <summary>
		/// RESOLVE_DISTRICT_CAPTURE_EFFECTS is not in the name table.
		/// </summary>
		public static readonly Signal RESOLVE_DISTRICT_CAPTURE_EFFECTS = new Signal("ResolveDistrictCaptureEffects");
		
		/// <summary>
		/// Both staff status panel signals are in the name table.
		/// </summary>
		public static readonly Signal OPEN_STAFF_STATUS_PANEL = new Signal("OpenStaffStatusPanel");
		public static readonly Signal CLOSE_STAFF_STATUS_PANEL = new Signal("CloseStaffStatusPanel");
		
		/// <summary>
		/// Neither district reset nor creation is in the name table, and neither are BEGIN_SETUP,
		/// START_UI_SETUP or OPEN_RANDOMIZE_SETUP that follow.
		/// </summary>
		public static readonly Signal RESET_DISTRICTS = new Signal("ResetDistricts");
		public static readonly Signal CREATE_DISTRICT = new Signal("CreateDistrict");
		
		public static readonly Signal BEGIN_SETUP = new Signal("BeginSetup");
		public static readonly Signal START_UI_SETUP = new Signal("StartUiSetup");
		
		public static readonly Signal OPEN_RANDOMIZE_SETUP = new Signal("OpenRandomizeSetup");

		/// <summary>
		/// Both mode signals are in the name table. They are added in the tutorial section of
		/// PopulateStringToSignalMapping.
		/// </summary>
		public static readonly Signal ENABLE_TUTORIAL_MODE = new Signal("EnableTutorialMode");
		public static readonly Signal ENABLE_NORMAL_MODE = new Signal("EnableNormalMode");

		/// <summary>
		/// The candidate selection open and close signals are in the name table. None of the nine
		/// *_CHANGED signals declared after them is.
		/// </summary>
		public static readonly Signal OPEN_CANDIDATE_SELECTION_SETUP = new Signal("OpenCandidateSelectionSetup");
		public static readonly Signal CLOSE_CANDIDATE_SELECTION_SETUP = new Signal("CloseCandidateSelectionSetup");
		public static readonly Signal SELECTED_TRAITS_CHANGED = new Signal("SelectedTraitsChanged");
		public static readonly Signal CANDIDATE_ACTION_CHANGED = new Signal("CandidateActionChanged");
		public static readonly Signal PLAYER_CANDIDATE_CHANGED = new Signal("PlayerCandidateChanged");
		public static readonly Signal CANDIDATE_SELECTION_CHANGED = new Signal("CandidateSelectionChanged");
		public static readonly Signal STARTING_DISTRICT_SELECTION_CHANGED = new Signal("StartingDistrictSelectionChanged");
		public static readonly Signal SELECTED_DISTRICT_SET_CHANGED = new Signal("SelectedDistrictSetChanged");
		public static readonly Signal ISSUES_SELECTION_CHANGED = new Signal("IssuesSelectionChanged");
		public static readonly Signal STARTING_FUNDS_CHANGED = new Signal("StartingFundsChanged");
		public static readonly Signal STAFF_SELECTION_IN_SETUP_CHANGED = new Signal("StaffSelectionInSetupChanged");
		
		/// <summary>
		/// The open and close signals for traits, map, platform, staff selection and difficulty
		/// setup are all in the name table. SELECTED_PLATFORM_CHANGED and
		/// HIGHLIGHT_DISTRICTS_WITH_CONCERN are not.
		/// </summary>
		public static readonly Signal OPEN_CANDIDATE_TRAITS_SETUP = new Signal("OpenCandidateTraitsSetup");
		public static readonly Signal CLOSE_CANDIDATE_TRAITS_SETUP = new Signal("CloseCandidateTraitsSetup");
		public static readonly Signal OPEN_MAP_SELECTION_SETUP = new Signal("OpenMapSelectionSetup");
		public static readonly Signal CLOSE_MAP_SELECTION_SETUP = new Signal("CloseMapSelectionSetup");
		public static readonly Signal OPEN_PLATFORM_SELECTION_SETUP = new Signal("OpenPlatformSelectionSetup");
		public static readonly Signal CLOSE_PLATFORM_SELECTION_SETUP = new Signal("ClosePlatformSelectionSetup");
		public static readonly Signal SELECTED_PLATFORM_CHANGED = new Signal("SelectedPlatformChanged");
		public static readonly Signal HIGHLIGHT_DISTRICTS_WITH_CONCERN = new Signal("HighlightDistrictsWithConcern");
		public static readonly Signal OPEN_STAFF_SELECTION_SETUP = new Signal("OpenStaffSelectionSetup");
		public static readonly Signal CLOSE_STAFF_SELECTION_SETUP = new Signal("CloseStaffSelectionSetup");
		public static readonly Signal OPEN_DIFFICULTY_SETUP = new Signal("OpenDifficultySetup");
		public static readonly Signal CLOSE_DIFFICULTY_SETUP = new Signal("CloseDifficultySetup");
		/// <summary>
		/// EXECUTE_FINAL_SETUP, CLEAR_SETUP_PANELS and GAME_SETUP_FINISHED are not in the name
		/// table.
		/// </summary>
		public static readonly Signal EXECUTE_FINAL_SETUP = new Signal("ExecuteFinalSetup");
		public static readonly Signal CLEAR_SETUP_PANELS = new Signal("ClearSetupPanels");
		public static readonly Signal GAME_SETUP_FINISHED = new Signal("GameSetupFinished");
		
		/// <summary>
		/// The three hover text kinds each have their own open and close pair, six separate objects
		/// in all. All six are in the name table.
		/// </summary>
		public static readonly Signal OPEN_HOVER_TEXT = new Signal("OpenHoverText");
		public static readonly Signal CLOSE_HOVER_TEXT = new Signal("CloseHoverText");
		public static readonly Signal OPEN_LONG_HOVER_TEXT = new Signal("OpenLongHoverText");
		public static readonly Signal CLOSE_LONG_HOVER_TEXT = new Signal("CloseLongHoverText");
		public static readonly Signal OPEN_OVERLAPPING_HOVER_TEXT = new Signal("OpenOverlappingHoverText");
		public static readonly Signal CLOSE_OVERLAPPING_HOVER_TEXT = new Signal("CloseOverlappingHoverText");
		
		/// <summary>
		/// The decay screen open and close signals are in the name table. The four reputation
		/// result signals after them are not.
		/// </summary>
		public static readonly Signal OPEN_REPUTATION_DECAY_SCREEN = new Signal("OpenReputationDecayScreen");
		public static readonly Signal CLOSE_REPUTATION_DECAY_SCREEN = new Signal("CloseReputationDecayScreen");
		public static readonly Signal CLEAR_REPUTATION_DECAY_ITEMS = new Signal("ClearReputationDecayItems");
		public static readonly Signal SHOW_REPUTATION_RESULT = new Signal("ShowReputationResult");
		public static readonly Signal RECYCLE_ALL_REPUTATION_RESULT = new Signal("RecycleAllReputationResult");
		public static readonly Signal SHOW_THREE_BAR_REPUTATION_RESULT = new Signal("ShowThreeBarReputationResult");

		/// <summary>
		/// Of this turn and week group, only OPEN_WEEKEND_REPORT, CLOSE_WEEKEND_REPORT and
		/// WEEKEND_REPORT_CLOSED are in the name table. RESTART_TURN_SEQUENCE,
		/// DAY_COUNT_DISPLAY_FINISHED, PROCESS_WEEKEND_REPORT and END_OF_WEEK are not.
		/// </summary>
		public static readonly Signal RESTART_TURN_SEQUENCE = new Signal("RestartTurnSequence");
        public static readonly Signal DAY_COUNT_DISPLAY_FINISHED = new Signal("DayCountDisplayFinished");
		public static readonly Signal PROCESS_WEEKEND_REPORT = new Signal("ProcessWeekendReport");
		public static readonly Signal OPEN_WEEKEND_REPORT = new Signal("OpenWeekendReport");
		public static readonly Signal CLOSE_WEEKEND_REPORT = new Signal("CloseWeekendReport");
		public static readonly Signal WEEKEND_REPORT_CLOSED = new Signal("WeekendReportClosed");
		public static readonly Signal END_OF_WEEK = new Signal("EndOfWeek");

		/// <summary>
		/// The salary panel open and close signals and PLAYER_PAID_STAFF are in the name table.
		/// PROCESS_STAFF_SALARY and PROCESS_STAFF_SALARY_DONE are not.
		/// </summary>
		public static readonly Signal PROCESS_STAFF_SALARY = new Signal("ProcessStaffSalary");
		public static readonly Signal PROCESS_STAFF_SALARY_DONE = new Signal("ProcessStaffSalaryDone");
		public static readonly Signal OPEN_STAFF_SALARY_PANEL = new Signal("OpenStaffSalaryPanel");
		public static readonly Signal CLOSE_STAFF_SALARY_PANEL = new Signal("CloseStaffSalaryPanel");
		public static readonly Signal PLAYER_PAID_STAFF = new Signal("PlayerPaidStaff");
		
		/// <summary>
		/// START_AI_CONTROL is not in the name table.
		/// </summary>
		public static readonly Signal START_AI_CONTROL = new Signal("StartAiControl");
		
		/// <summary>
		/// Both command requirements signals are in the name table.
		/// </summary>
		public static readonly Signal OPEN_COMMAND_REQUIREMENTS = new Signal("OpenCommandRequirements");
		public static readonly Signal CLOSE_COMMAND_REQUIREMENTS = new Signal("CloseCommandRequirements");
		
		/// <summary>
		/// All eight overlay open and close pairs are in the name table.
		/// PopulateStringToSignalMapping adds them in a different order from this declaration, but
		/// a keyed dictionary gives the same lookups whatever order entries are added.
		/// </summary>
		public static readonly Signal OPEN_FUNDS_PATRON_OVERLAY = new Signal("OpenFundsPatronOverlay");
		public static readonly Signal CLOSE_FUNDS_PATRON_OVERLAY = new Signal("CloseFundsPatronOverlay");
		public static readonly Signal OPEN_CAMPAIGN_PATRON_OVERLAY = new Signal("OpenCampaignPatronOverlay");
		public static readonly Signal CLOSE_CAMPAIGN_PATRON_OVERLAY = new Signal("CloseCampaignPatronOverlay");
		public static readonly Signal OPEN_POPULATION_OVERLAY = new Signal("OpenPopulationOverlay");
		public static readonly Signal CLOSE_POPULATION_OVERLAY = new Signal("ClosePopulationOverlay");
		public static readonly Signal OPEN_UNDECIDED_OVERLAY = new Signal("OpenUndecidedOverlay");
		public static readonly Signal CLOSE_UNDECIDED_OVERLAY = new Signal("CloseUndecidedOverlay");
		public static readonly Signal OPEN_REPUTATION_OVERLAY = new Signal("OpenReputationOverlay");
		public static readonly Signal CLOSE_REPUTATION_OVERLAY = new Signal("CloseReputationOverlay");
		public static readonly Signal OPEN_CONCERNS_OVERLAY = new Signal("OpenConcernsOverlay");
		public static readonly Signal CLOSE_CONCERNS_OVERLAY = new Signal("CloseConcernsOverlay");
		public static readonly Signal OPEN_FUNDS_OVERLAY = new Signal("OpenFundsOverlay");
		public static readonly Signal CLOSE_FUNDS_OVERLAY = new Signal("CloseFundsOverlay");
		public static readonly Signal OPEN_BONUS_OVERLAY = new Signal("OpenBonusOverlay");
		public static readonly Signal CLOSE_BONUS_OVERLAY = new Signal("CloseBonusOverlay");
		

		
		/// <summary>
		/// All three replace staff signals are in the name table.
		/// </summary>
		public static readonly Signal OPEN_REPLACE_STAFF_PANEL = new Signal("OpenReplaceStaffPanel");
		public static readonly Signal CLOSE_REPLACE_STAFF_PANEL = new Signal("CloseReplaceStaffPanel");
		public static readonly Signal PROCESS_REPLACE_STAFF = new Signal("ProcessReplaceStaff");
		
		/// <summary>
		/// All four layer element signals are in the name table, unlike the PUSH, POP, ACTIVATE and
		/// DEACTIVATE input layer signals.
		/// </summary>
		public static readonly Signal ADD_STAFF_INPUT_LAYER_ELEMENT = new Signal("AddStaffInputLayerElement");
		public static readonly Signal REMOVE_STAFF_INPUT_LAYER_ELEMENT = new Signal("RemoveStaffInputLayerElement");
		public static readonly Signal ADD_WORLD_GUI_LAYER_ELEMENT = new Signal("AddWorldGuiLayerElement");
		public static readonly Signal REMOVE_WORLD_GUI_LAYER_ELEMENT = new Signal("RemoveWorldGuiLayerElement");
		
		
		/// <summary>
		/// LANGUAGE_CHANGED is not in the name table, and neither is CHANGE_LANGUAGE further down.
		/// </summary>
		public static readonly Signal LANGUAGE_CHANGED = new Signal("LanguageChanged");
		
		/// <summary>
		/// ADD_GAME_EVENT is not in the name table.
		/// </summary>
		public static readonly Signal ADD_GAME_EVENT = new Signal("AddGameEvent");
		
		/// <summary>
		/// Each of the eleven notification kinds from here on has a REMOVE, a SHOW_*_DETAILS and a
		/// HIDE_*_DETAILS signal, and only the HIDE_*_DETAILS signals are in the name table. A
		/// name-based caller can hide details but can neither show details nor remove a
		/// notification.
		/// </summary>
		public static readonly Signal REMOVE_SCANDAL_NOTIFICATION = new Signal("RemoveScandalNotification");
		public static readonly Signal SHOW_SCANDAL_NOTIFICATION_DETAILS = new Signal("ShowScandalNotificationDetails");
		public static readonly Signal HIDE_SCANDAL_NOTIFICATION_DETAILS = new Signal("HideScandalNotificationDetails");
		
		public static readonly Signal REMOVE_DISTRICT_ACQUISITION_NOTIFICATION = new Signal("RemoveDistrictAcquisitionNotification");
		public static readonly Signal SHOW_DISTRICT_ACQUISITION_NOTIFICATION_DETAILS = new Signal("ShowDistrictAcquisitionNotificationDetails");
		public static readonly Signal HIDE_DISTRICT_ACQUISITION_NOTIFICATION_DETAILS = new Signal("HideDistrictAcquisitionNotificationDetails");
		
		public static readonly Signal REMOVE_FUNDS_DEPLETED_NOTIFICATION = new Signal("RemoveFundsDepletedNotification");
		public static readonly Signal SHOW_FUNDS_DEPLETED_NOTIFICATION_DETAILS = new Signal("ShowFundsDepletedNotificationDetails");
		public static readonly Signal HIDE_FUNDS_DEPLETED_NOTIFICATION_DETAILS = new Signal("HideFundsDepletedNotificationDetails");

		public static readonly Signal REMOVE_LEADING_NOTIFICATION = new Signal("RemoveLeadingNotification");
		public static readonly Signal SHOW_LEADING_NOTIFICATION_DETAILS = new Signal("ShowLeadingNotificationDetails");
		public static readonly Signal HIDE_LEADING_NOTIFICATION_DETAILS = new Signal("HideLeadingNotificationDetails");
		
		public static readonly Signal REMOVE_POPULAR_NOTIFICATION = new Signal("RemovePopularNotification");
		public static readonly Signal SHOW_POPULAR_NOTIFICATION_DETAILS = new Signal("ShowPopularNotificationDetails");
		public static readonly Signal HIDE_POPULAR_NOTIFICATION_DETAILS = new Signal("HidePopularNotificationDetails");
		
		public static readonly Signal REMOVE_INFLUENTIAL_NOTIFICATION = new Signal("RemoveInfluentialNotification");
		public static readonly Signal SHOW_INFLUENTIAL_NOTIFICATION_DETAILS = new Signal("ShowInfluentialNotificationDetails");
		public static readonly Signal HIDE_INFLUENTIAL_NOTIFICATION_DETAILS = new Signal("HideInfluentialNotificationDetails");
		
		public static readonly Signal REMOVE_CAPTURED_NOTIFICATION = new Signal("RemoveCapturedNotification");
		public static readonly Signal SHOW_CAPTURED_NOTIFICATION_DETAILS = new Signal("ShowCapturedNotificationDetails");
		public static readonly Signal HIDE_CAPTURED_NOTIFICATION_DETAILS = new Signal("HideCapturedNotificationDetails");

		public static readonly Signal REMOVE_LOST_SUPPORT_NOTIFICATION = new Signal("RemoveLostSupportNotification");
		public static readonly Signal SHOW_LOST_SUPPORT_NOTIFICATION_DETAILS = new Signal("ShowLostSupportNotificationDetails");
		public static readonly Signal HIDE_LOST_SUPPORT_NOTIFICATION_DETAILS = new Signal("HideLostSupportNotificationDetails");

		public static readonly Signal REMOVE_ACHIEVEMENT_NOTIFICATION = new Signal("RemoveAchievementNotification");
		public static readonly Signal SHOW_ACHIEVEMENT_NOTIFICATION_DETAILS = new Signal("ShowAchievementNotificationDetails");
		public static readonly Signal HIDE_ACHIEVEMENT_NOTIFICATION_DETAILS = new Signal("HideAchievementNotificationDetails");

		public static readonly Signal REMOVE_ENEMY_ACTION_NOTIFICATION = new Signal("RemoveEnemyActionNotification");
		public static readonly Signal SHOW_ENEMY_ACTION_NOTIFICATION_DETAILS = new Signal("ShowEnemyActionNotificationDetails");
		public static readonly Signal HIDE_ENEMY_ACTION_NOTIFICATION_DETAILS = new Signal("HideEnemyActionNotificationDetails");

		public static readonly Signal REMOVE_OPPONENT_EVENT_NOTIFICATION = new Signal("RemoveOpponentEventNotification");
		public static readonly Signal SHOW_OPPONENT_EVENT_NOTIFICATION_DETAILS = new Signal("ShowOpponentEventNotificationDetails");
		public static readonly Signal HIDE_OPPONENT_EVENT_NOTIFICATION_DETAILS = new Signal("HideOpponentEventNotificationDetails");

		/// <summary>
		/// None of these seven EVENT_*_CHANGED signals is in the name table.
		/// </summary>
		public static readonly Signal EVENT_REPUTATION_CHANGED = new Signal("EventReputationChanged");
		public static readonly Signal EVENT_CONCERN_CHANGED = new Signal("EventConcernChanged");
		public static readonly Signal EVENT_RELATIONSHIP_CHANGED = new Signal("EventRelationshipChanged");
		public static readonly Signal EVENT_SCANDAL_CHANGED = new Signal("EventScandalChanged");
		public static readonly Signal EVENT_FUNDS_CHANGED = new Signal("EventFundsChanged");
		public static readonly Signal EVENT_STAFF_CHANGED = new Signal("EventStaffChanged");
		public static readonly Signal EVENT_COMMAND_POINTS_CHANGED = new Signal("EventCommandPointsChanged");
		
		/// <summary>
		/// Both election outcome signals are in the name table. The two count-done signals after
		/// them are not.
		/// </summary>
		public static readonly Signal ELECTION_WON = new Signal("ElectionWon");
		public static readonly Signal ELECTION_LOSE = new Signal("ElectionLose");
		
		public static readonly Signal ELECTION_COUNT_DONE = new Signal("ElectionCountDone");
		public static readonly Signal AI_OPTIMIZATION_ELECTION_COUNT_DONE = new Signal ("AiOptimizationElectionCountDone");
		
		/// <summary>
		/// CHANGE_LANGUAGE is not in the name table.
		/// </summary>
		public static readonly Signal CHANGE_LANGUAGE = new Signal("ChangeLanguage");
		
		/// <summary>
		/// All three volume signals are in the name table.
		/// </summary>
		public static readonly Signal SET_BGM_VOLUME = new Signal ("SetBgmVolume");
		public static readonly Signal SET_SOUNDS_VOLUME = new Signal ("SetSoundsVolume");
		public static readonly Signal SET_MASTER_VOLUME = new Signal ("SetMasterVolume");
		
		/// <summary>
		/// UI_CLICKED, UI_CANCEL and CONTEXT_CHANGED are all in the name table.
		/// </summary>
		public static readonly Signal UI_CLICKED = new Signal("UiClicked");
		public static readonly Signal UI_CANCEL = new Signal("UiCancel");
		public static readonly Signal CONTEXT_CHANGED = new Signal("ContextChanged");
		
		/// <summary>
		/// All five signals in this group are in the name table. FUNDS_ADDED and FUNDS_DEDUCTED are
		/// added next to CANDIDATE_MONEY_CHANGED rather than with NOTIFICATION_ADDED.
		/// </summary>
		public static readonly Signal NOTIFICATION_ADDED = new Signal("NotificationAdded");
		public static readonly Signal POSITIVE_EVENT = new Signal("PositiveEvent");
		public static readonly Signal NEGATIVE_EVENT = new Signal("NegativeEvent");
		public static readonly Signal FUNDS_ADDED = new Signal("FundsAdded");
		public static readonly Signal FUNDS_DEDUCTED = new Signal("FundsDeducted");
		
		/// <summary>
		/// MOVE_TINY, MOVE_MEDIUM, MOVE_BIG and SCANDAL_ADDED are in the name table, and so are
		/// TRANSITION_WOOSH and ROULETTE_WHEEL after them.
		/// </summary>
		public static readonly Signal MOVE_TINY = new Signal("MoveTiny");
		public static readonly Signal MOVE_MEDIUM = new Signal("MoveMedium");
		public static readonly Signal MOVE_BIG = new Signal("MoveBig");
		public static readonly Signal SCANDAL_ADDED = new Signal("ScandalAdded");
		
		public static readonly Signal TRANSITION_WOOSH = new Signal("TransitionWoosh");
		public static readonly Signal ROULETTE_WHEEL = new Signal("RouletteWheel");
		
		/// <summary>
		/// All eight response signals here are in the name table. TURTLE_RESPONSE is added before
		/// DOG_RESPONSE, which has no effect on lookups.
		/// </summary>
		public static readonly Signal HIPPO_RESPONSE = new Signal("HippoResponse");
		public static readonly Signal OWL_RESPONSE = new Signal("OwlResponse");
		public static readonly Signal WARTHOG_RESPONSE = new Signal("WarthogResponse");
		public static readonly Signal CROW_RESPONSE = new Signal("CrowResponse");
		public static readonly Signal RABBIT_RESPONSE = new Signal("RabbitResponse");
		public static readonly Signal NEW_RABBIT_RESPONSE = new Signal("NewRabbitResponse");
		public static readonly Signal DOG_RESPONSE = new Signal("DogResponse");
		public static readonly Signal TURTLE_RESPONSE = new Signal("TurtleResponse");
		
		/// <summary>
		/// All twenty-two candidate response signals are in the name table, added in the same order
		/// as they are declared.
		/// </summary>
		public static readonly Signal CANDIDATE_BEAR_RESPONSE = new Signal("CandidateBearResponse");
		public static readonly Signal CANDIDATE_BEAVER_RESPONSE = new Signal("CandidateBeaverResponse");
		public static readonly Signal CANDIDATE_CROCCY_RESPONSE = new Signal("CandidateCroccyResponse");
		public static readonly Signal CANDIDATE_DONKEY_RESPONSE = new Signal("CandidateDonkeyResponse");
		public static readonly Signal CANDIDATE_EAGLE_RESPONSE = new Signal("CandidateEagleResponse");
		public static readonly Signal CANDIDATE_ELLEPHANT_RESPONSE = new Signal("CandidateEllephantResponse");
		public static readonly Signal CANDIDATE_GOATY_RESPONSE = new Signal("CandidateGoatyResponse");
		public static readonly Signal CANDIDATE_HAWK_RESPONSE = new Signal("CandidateHawkResponse");
		public static readonly Signal CANDIDATE_MOUSEY_RESPONSE = new Signal("CandidateMouseyResponse");
		public static readonly Signal CANDIDATE_PIGGY_RESPONSE = new Signal("CandidatePiggyResponse");
		public static readonly Signal CANDIDATE_ROOSTER_RESPONSE = new Signal("CandidateRoosterResponse");
		public static readonly Signal CANDIDATE_PANDA_RESPONSE = new Signal("CandidatePandaResponse");
		public static readonly Signal CANDIDATE_LION_RESPONSE = new Signal("CandidateLionResponse");
		public static readonly Signal CANDIDATE_BUFFALO_RESPONSE = new Signal("CandidateBuffaloResponse");
		public static readonly Signal CANDIDATE_BULLDOG_RESPONSE = new Signal("CandidateBulldogResponse");
		public static readonly Signal CANDIDATE_MACAQUE_RESPONSE = new Signal("CandidateMacaqueResponse");
		public static readonly Signal CANDIDATE_TANUKI_RESPONSE = new Signal("CandidateTanukiResponse");
		public static readonly Signal CANDIDATE_WOLF_RESPONSE = new Signal("CandidateWolfResponse");
		public static readonly Signal CANDIDATE_PENGUIN_RESPONSE = new Signal("CandidatePenguinResponse");
		public static readonly Signal CANDIDATE_FERRET_RESPONSE = new Signal("CandidateFerretResponse");
		public static readonly Signal CANDIDATE_OTTER_RESPONSE = new Signal("CandidateOtterResponse");
		public static readonly Signal CANDIDATE_REINDEER_RESPONSE = new Signal("CandidateReindeerResponse");
		
		//Onomatopoeia Sounds
		public static readonly Signal SETTLE_SOUND = new Signal("SettleSound");
		public static readonly Signal INSPIRE_SOUND = new Signal("InspireSound");
		public static readonly Signal BLOCKADE_SOUND = new Signal("BlockadeSound");
		public static readonly Signal CAMPAIGN_SOUND = new Signal("CampaignSound");
		public static readonly Signal RALLY_SOUND = new Signal("RallySound");
		public static readonly Signal RALLY_CHEER_SOUND = new Signal("RallyCheerSound");
		public static readonly Signal FABRICATE_SOUND = new Signal("FabricateSound");
		
		public static readonly Signal PEOPLE_POWER_SOUND = new Signal("PeoplePowerSound");
		public static readonly Signal THREATEN_SOUND = new Signal("ThreatenSound");
		
		public static readonly Signal GIFT_SOUND = new Signal("GiftSound");
		
		/// <summary>
		/// Every sound signal, from SETTLE_SOUND down to KAPITOLYO_SOUND, is in the name table,
		/// including these eighteen and the five after them.
		/// </summary>
		public static readonly Signal BANK_SOUND = new Signal("BankSound");
		public static readonly Signal CATHEDRAL_SOUND = new Signal("CathedralSound");
		public static readonly Signal COCKFIGHT_SOUND = new Signal("CockfightSound");
		public static readonly Signal FARM_SOUND = new Signal("FarmSound");
		public static readonly Signal WESTERN_FARM_SOUND = new Signal("WesternFarmSound");
		public static readonly Signal FISHING_VILLAGE_SOUND = new Signal("FishingVillageSound");
		public static readonly Signal MINES_SOUND = new Signal("MinesSound");
		public static readonly Signal POLICE_SOUND = new Signal("PoliceSound");
		public static readonly Signal PORT_SOUND = new Signal("PortSound");
		public static readonly Signal RESORT_SOUND = new Signal("ResortSound");
		public static readonly Signal TV_STATION_SOUND = new Signal("TVStationSound");
		public static readonly Signal AIRPORT_SOUND = new Signal("AirportSound");
		public static readonly Signal CASINO_SOUND = new Signal("CasinoSound");
		public static readonly Signal FACTORY_SOUND = new Signal("FactorySound");
		public static readonly Signal POWER_PLANT_SOUND = new Signal("PowerPlantSound");
		public static readonly Signal SKI_RESORT_SOUND = new Signal("SkiResortSound");
		public static readonly Signal TRAIN_STATION_SOUND = new Signal("TrainStationSound");
		public static readonly Signal TEMPLE_SOUND = new Signal("TempleSound");
		
		public static readonly Signal REBELS_SOUND = new Signal("RebelsSound");
		public static readonly Signal CASTLE_SOUND = new Signal("CastleSound");
		public static readonly Signal CLOCK_PALACE_SOUND = new Signal("ClockPalaceSound");
		public static readonly Signal LIGHTHOUSE_SOUND = new Signal("LighthouseSound");
		public static readonly Signal KAPITOLYO_SOUND = new Signal("KapitolyoSound");
		
		/// <summary>
		/// Of these four, only TOGGLE_OFF_ALL_ACTIONS is in the name table. TOGGLE_OFF_ALL_INFO,
		/// ENABLE_ALL_INFO and DISABLE_ALL_INFO are not.
		/// </summary>
		public static readonly Signal TOGGLE_OFF_ALL_ACTIONS = new Signal("ToggleOffAllActions");
		public static readonly Signal TOGGLE_OFF_ALL_INFO = new Signal("ToggleOffAllInfo");
		public static readonly Signal ENABLE_ALL_INFO = new Signal("EnableAllInfo");
		public static readonly Signal DISABLE_ALL_INFO = new Signal("DisableAllInfo");

		//AI Related
		public static readonly Signal CANDIDATE_TURN_CONTROL_STARTED = new Signal("CandidateTurnControlStarted");
		
		/// <summary>
		/// Neither DAY_ENDED nor END_DAY_TRANSITION is in the name table.
		/// </summary>
		public static readonly Signal DAY_ENDED = new Signal("DayEnded");
		public static readonly Signal END_DAY_TRANSITION = new Signal("EndDayTransition");
		
		/// <summary>
		/// All six game, save/load and title menu signals are in the name table.
		/// </summary>
		public static readonly Signal OPEN_GAME_MENU = new Signal("OpenGameMenu");
		public static readonly Signal CLOSE_GAME_MENU = new Signal("CloseGameMenu");
		public static readonly Signal OPEN_SAVE_LOAD_MENU = new Signal("OpenSaveLoadMenu");
		public static readonly Signal CLOSE_SAVE_LOAD_MENU = new Signal("CloseSaveLoadMenu");
		public static readonly Signal OPEN_TITLE_MENU = new Signal("OpenTitleMenu");
		public static readonly Signal CLOSE_TITLE_MENU = new Signal("CloseTitleMenu");
		
		/// <summary>
		/// None of the AI scorer, logging, generation, blur camera, setup background or election
		/// reputation animation signals from here to ANIMATE_ELECTION_REPUTATION is in the name
		/// table.
		/// </summary>
		public static readonly Signal UPDATE_AI_SCORERS = new Signal("UpdateAiScorers");
		public static readonly Signal LOG_INDIVIDUAL = new Signal("LogIndividual");
		public static readonly Signal GENERATION_ASSESSED = new Signal("GenerationAssessed");
		
		public static readonly Signal ACTIVATE_BLUR_UI_CAMERA = new Signal("ActivateBlurUiCamera");
		public static readonly Signal DEACTIVATE_BLUR_UI_CAMERA = new Signal("DeactivateBlurUiCamera");
		
		public static readonly Signal CHANGE_SETUP_BACKGROUND = new Signal("ChangeSetupBackground");
		
		public static readonly Signal ANIMATE_ELECTION_REPUTATION = new Signal("AnimateElectionReputation");
		
		/// <summary>
		/// The save and load panel open and close signals, SELECT_SAVE_SLOT, OVERWRITE_SAVE,
		/// DELETE_SAVE and DELETE_LOAD are in the name table. PROCESS_SAVE, the PROCESS_DELETE_*
		/// and PROCESS_LOAD_* signals, the EXECUTE_* query and transaction signals,
		/// BEFORE/AFTER_ACTION_EXECUTION and PLAY_TURN_INTERMISSION are not.
		/// </summary>
		public static readonly Signal OPEN_SAVE_PANEL = new Signal("OpenSavePanel");
		public static readonly Signal CLOSE_SAVE_PANEL = new Signal("CloseSavePanel");
		public static readonly Signal OPEN_LOAD_PANEL = new Signal("OpenLoadPanel");
		public static readonly Signal CLOSE_LOAD_PANEL = new Signal("CloseLoadPanel");
		public static readonly Signal PROCESS_SAVE = new Signal("ProcessSave");
		/// <summary>
		/// DELETE_SAVE and PROCESS_DELETE_SAVE are separate objects, and only DELETE_SAVE is in the
		/// name table. The same holds for DELETE_LOAD and PROCESS_DELETE_LOAD.
		/// </summary>
		public static readonly Signal DELETE_SAVE = new Signal("DeleteSave");
		public static readonly Signal DELETE_LOAD = new Signal("DeleteLoad");
		public static readonly Signal PROCESS_DELETE_SAVE = new Signal("ProcessDeleteSave");
		public static readonly Signal PROCESS_DELETE_LOAD = new Signal("ProcessDeleteLoad");
		public static readonly Signal OVERWRITE_SAVE = new Signal("OverwriteSave");
		public static readonly Signal PROCESS_LOAD_CANDIDATES = new Signal("ProcessLoadCandidates");
		public static readonly Signal PROCESS_LOAD_DISTRICT_MANAGER = new Signal("ProcessLoadDistrictManager");
		public static readonly Signal PROCESS_LOAD_AFTER_MAP_LOADED = new Signal("ProcessLoadAfterMapLoaded");
		public static readonly Signal SELECT_SAVE_SLOT = new Signal("SelectSaveSlot");
		public static readonly Signal EXECUTE_NON_QUERY = new Signal("ExecuteNonQuery");
		public static readonly Signal EXECUTE_TRANSACTION = new Signal("ExecuteTransaction");
		public static readonly Signal EXECUTE_TRANSACTION_BY_COMMAND_QUEUE = new Signal("ExecuteTransactionByCommandQueue");
		public static readonly Signal BEFORE_ACTION_EXECUTION = new Signal("BeforeActionExecution");
		public static readonly Signal AFTER_ACTION_EXECUTION = new Signal("AfterActionExecution");
		public static readonly Signal PLAY_TURN_INTERMISSION = new Signal("PlayTurnIntermission");
		
		/// <summary>
		/// CANDIDATES_SPLASH_HIDDEN is not in the name table.
		/// </summary>
		public static readonly Signal CANDIDATES_SPLASH_HIDDEN = new Signal("CandidatesSplashHidden");
		
		/// <summary>
		/// Both HUD signals are in the name table.
		/// </summary>
		public static readonly Signal SHOW_HUD = new Signal("ShowHud");
		public static readonly Signal HIDE_HUD = new Signal("HideHud");
		
		//Tutorial
		public static readonly Signal CLOSE_TUTORIAL = new Signal("CloseTutorial");
		/// <summary>
		/// CLOSE_TUTORIAL, UNLOAD_TUTORIAL and every TUTORIAL_* signal down to TUTORIAL_DIFFICULTY
		/// are in the name table, as is APPLY_TUTORIAL_UI_LOCK.
		/// </summary>
		public static readonly Signal UNLOAD_TUTORIAL = new Signal("UnloadTutorial");
		/// <summary>
		/// This class treats the dotted literals in this group as whole keys and never splits them
		/// on the dots. A lookup must supply the full Name of one signal; a shared prefix does not
		/// address the group.
		/// </summary>
		public static readonly Signal TUTORIAL_WORLD_MAP = new Signal("Tutorial.WorldMap");
		public static readonly Signal TUTORIAL_WORLD_MAP_DONE = new Signal("Tutorial.WorldMap.Done");
		public static readonly Signal TUTORIAL_DISTRICT = new Signal("Tutorial.District");
		public static readonly Signal TUTORIAL_DISTRICT_GRID = new Signal("Tutorial.DistrictGrid");
		public static readonly Signal TUTORIAL_OVERLAY = new Signal("Tutorial.Overlay");
		public static readonly Signal APPLY_TUTORIAL_UI_LOCK = new Signal("ApplyTutorialUiLock");
		
		public static readonly Signal TUTORIAL_MOVE = new Signal("Tutorial.Move");
		public static readonly Signal TUTORIAL_RALLY = new Signal("Tutorial.Rally");
		public static readonly Signal TUTORIAL_CAMPAIGN = new Signal("Tutorial.Campaign");
		public static readonly Signal TUTORIAL_GIFT = new Signal("Tutorial.Gift");
		public static readonly Signal TUTORIAL_RAISE_FUNDS = new Signal("Tutorial.RaiseFunds");
		public static readonly Signal TUTORIAL_BRIBE = new Signal("Tutorial.Bribe");
		public static readonly Signal TUTORIAL_SPECIAL_ACTIONS = new Signal("Tutorial.SpecialActions");
		public static readonly Signal TUTORIAL_CANDIDATE_GENERATION = new Signal("Tutorial.CandidateGeneration");
		public static readonly Signal TUTORIAL_CANDIDATE_GENERATION_HQ = new Signal("Tutorial.CandidateGenerationHQ");
		public static readonly Signal TUTORIAL_CANDIDATE_GENERATION_PLATFORM = new Signal("Tutorial.CandidateGenerationPlatform");
		public static readonly Signal TUTORIAL_CANDIDATE_GENERATION_STAFF = new Signal("Tutorial.CandidateGenerationStaff");
		public static readonly Signal TUTORIAL_SCANDAL = new Signal("Tutorial.Scandal");
		public static readonly Signal TUTORIAL_CAPTURE = new Signal("Tutorial.Capture");
		public static readonly Signal TUTORIAL_SALARY = new Signal("Tutorial.Salary");
		/// <summary>
		/// The field name and its constructor literal use different words here, so a search by one
		/// of them will not find the other.
		/// </summary>
		public static readonly Signal TUTORIAL_REPLACE_STAFF = new Signal("Tutorial.Replacement");
		public static readonly Signal TUTORIAL_EVENT = new Signal("Tutorial.Event");
		public static readonly Signal TUTORIAL_WEEKEND_REPORT = new Signal("Tutorial.WeekendReport");
		public static readonly Signal TUTORIAL_LAST_DAY = new Signal("Tutorial.LastDay");
		public static readonly Signal TUTORIAL_UNDECIDED_VOTERS = new Signal("Tutorial.UndecidedVoters");
		public static readonly Signal TUTORIAL_DIFFICULTY = new Signal("Tutorial.Difficulty");

		/// <summary>
		/// SAVE_QNETWORK, CONSUME_ACTION, PLAY_ONE_SHOT_EFFECT and CORRUPTION_CHANGED are not in
		/// the name table.
		/// </summary>
		public static readonly Signal SAVE_QNETWORK = new Signal("SaveQNetwork");
		public static readonly Signal CONSUME_ACTION = new Signal("ConsumeAction");

		public static readonly Signal PLAY_ONE_SHOT_EFFECT = new Signal("PlayOneShotEffect");

		/// <summary>
		/// The literal here starts with On while the field does not, so a text search by the field
		/// name will not find the literal.
		/// </summary>
		public static readonly Signal CORRUPTION_CHANGED = new Signal("OnCorruptionChanged");

		/// <summary>
		/// All three music signals are in the name table.
		/// </summary>
		public static readonly Signal CHANGE_MUSIC_CLEAN = new Signal("ChangeMusicClean");
		public static readonly Signal CHANGE_MUSIC_PRAGMATIC = new Signal("ChangeMusicPragmatic");
		public static readonly Signal CHANGE_MUSIC_CORRUPT = new Signal("ChangeMusicCorrupt");
		/// <summary>
		/// The achievements panel open and close signals are in the name table. TRACK_ACHIEVEMENTS,
		/// TRACK_MAP_ACHIEVEMENTS, TRACK_STAFF_ACHIEVEMENTS, both UNLOCK_* signals and
		/// SHOW_ACHIEVEMENT_UNLOCKED are not.
		/// </summary>
		public static readonly Signal OPEN_ACHIEVEMENTS_PANEL = new Signal ("OpenAchievementsPanel");
		public static readonly Signal CLOSE_ACHIEVEMENTS_PANEL = new Signal ("CloseAchievementsPanel");
		public static readonly Signal TRACK_ACHIEVEMENTS = new Signal ("TrackAchievements");
		public static readonly Signal TRACK_MAP_ACHIEVEMENTS = new Signal ("TrackMapAchievements");
		public static readonly Signal TRACK_STAFF_ACHIEVEMENTS = new Signal ("TrackStaffAchievements");
		public static readonly Signal UNLOCK_ACHIEVEMENT = new Signal ("UnlockAchievement");
		public static readonly Signal SHOW_ACHIEVEMENT_UNLOCKED = new Signal("ShowAchievementUnlocked");
		public static readonly Signal UNLOCK_ACHIEVEMENT_WITHOUT_NOTIFICATION = new Signal ("UnlockAchievementWithoutNotification");

		
		/// <summary>
		/// Neither pointer signal is in the name table, and neither is CANDIDATE_2_TURN.
		/// </summary>
		public static readonly Signal CHANGE_POINTER = new Signal ("ChangePointer");
		public static readonly Signal CHANGE_POINTER_TO_NORMAL = new Signal ("ChangePointerToNormal");

		public static readonly Signal CANDIDATE_2_TURN = new Signal ("Candidate2Turn");
		
		/// <summary>
		/// REQUEST_QUICK_PLAY is in the name table, as are the five weather signals after it.
		/// </summary>
		public static readonly Signal REQUEST_QUICK_PLAY = new Signal("RequestQuickPlay");
		
		public static readonly Signal PLAY_NORMAL_DAY = new Signal("PlayNormalDay");
		public static readonly Signal PLAY_RAINING = new Signal("PlayRaining");
		public static readonly Signal PLAY_AUTUMN_LEAVES = new Signal("PlayAutumnLeaves");
		public static readonly Signal PLAY_SNOWING = new Signal("PlaySnowing");
		public static readonly Signal PLAY_SAKURA_LEAVES = new Signal("PlaySakuraLeaves");
		
		/// <summary>
		/// Both events menu signals are in the name table.
		/// </summary>
		public static readonly Signal OPEN_EVENTS_MENU = new Signal("OpenEventsMenu");
		public static readonly Signal CLOSE_EVENTS_MENU = new Signal("CloseEventsMenu");

		/// <summary>
		/// LOAD_EVENT is a separate object from LOAD_GAME. Neither is in the name table, and
		/// neither are BROADCAST_VALUE, the staff animation signals or
		/// RETURN_CANDIDATE_SPRITE_ANIMATOR.
		/// </summary>
		public static readonly Signal LOAD_EVENT = new Signal("LoadEvent");
		
		public static readonly Signal BROADCAST_VALUE = new Signal("BroadcastValue");

		public static readonly Signal STAFF_ANIMATION_STARTED = new Signal("StaffAnimationStarted");
		public static readonly Signal STAFF_ANIMATION_ENDED = new Signal("StaffAnimationEnded");

		public static readonly Signal RETURN_CANDIDATE_SPRITE_ANIMATOR = new Signal("ReturnCandidateSpriteAnimator");

		/// <summary>
		/// Both credits signals and OPEN_ELECTION_NEWS are in the name table.
		/// </summary>
		public static readonly Signal OPEN_CREDITS = new Signal("OpenCredits");
		public static readonly Signal CLOSE_CREDITS = new Signal("CloseCredits");
		
		public static readonly Signal OPEN_ELECTION_NEWS = new Signal("OpenElectionNews");
		
		/// <summary>
		/// Both quick play settings signals are in the name table, as are the two hotseat map
		/// selection setup signals. These are the last entries PopulateStringToSignalMapping adds.
		/// </summary>
		public static readonly Signal OPEN_QUICK_PLAY_SETTINGS = new Signal("OpenQuickPlaySettings");
		public static readonly Signal CLOSE_QUICK_PLAY_SETTINGS = new Signal("CloseQuickPlaySettings");
		
		public static readonly Signal OPEN_HOTSEAT_MAP_SELECTION_SETUP = new Signal("OpenHotseatMapSelectionSetup");
		public static readonly Signal CLOSE_HOTSEAT_MAP_SELECTION_SETUP = new Signal("CloseHotseatMapSelectionSetup");

		/// <summary>
		/// The table starts empty, and only AddStringMapping writes to it. Its keys are each added
		/// signal's Name and its values are the same instances the fields hold. It uses the default
		/// string comparer, which is case-sensitive, so a name that differs from a key only in
		/// letter case is not found.
		/// </summary>
		private static Dictionary<string, Signal> STRING_TO_SIGNAL_MAPPING = 
			new Dictionary<string, Signal >();

		/// <summary>
		/// Runs only from the StringToSignalMapping getter, and only while the table is empty. It
		/// writes through AddStringMapping straight to the field rather than through the property,
		/// so it never re-enters the getter. Declaring a new field does not make it findable by
		/// name: a call here is needed too. The order of calls affects only which duplicate trips
		/// the assertion.
		/// </summary>
		private static void PopulateStringToSignalMapping() {
			AddStringMapping( QUIT_APPLICATION );
			
			AddStringMapping( OPEN_ACTIONS_PANEL );
			AddStringMapping( CANCEL_ACTIONS_PANEL_USAGE );
			AddStringMapping( CLOSE_ACTIONS_PANEL );
			AddStringMapping( REQUEST_MOVE_TOKEN );
			AddStringMapping( TOGGLE_ON_MOVE_TOKEN );
			AddStringMapping( TOGGLE_OFF_MOVE_TOKEN );
			
			AddStringMapping( REQUEST_RALLY );
			AddStringMapping( CLOSE_RALLY_ACTION_PANEL );
			AddStringMapping( TOGGLE_ON_RALLY );
			AddStringMapping( TOGGLE_OFF_RALLY );
			
			AddStringMapping( REQUEST_CAMPAIGN );
			AddStringMapping( CLOSE_CAMPAIGN_ACTION_PANEL );
			AddStringMapping( TOGGLE_ON_CAMPAIGN );
			AddStringMapping( TOGGLE_OFF_CAMPAIGN );
			
			AddStringMapping( REQUEST_BRIBE );
			AddStringMapping( CLOSE_BRIBE_ACTION_PANEL );
			AddStringMapping( CLOSE_BRIBE_ACTION_PANEL_ON_EXECUTE );
			AddStringMapping( TOGGLE_ON_BRIBE );
			AddStringMapping( TOGGLE_OFF_BRIBE );
			
			AddStringMapping( REQUEST_BLOCKADE );
			AddStringMapping( CLOSE_BLOCKADE_ACTION_PANEL );
			AddStringMapping( CANCEL_BLOCKADE_ACTION_PANEL );
			AddStringMapping( TOGGLE_ON_BLOCKADE );
			AddStringMapping( TOGGLE_OFF_BLOCKADE );
			
			AddStringMapping( REQUEST_GIFT );
			AddStringMapping( OPEN_GIFT_ACTION_PANEL );
			AddStringMapping( CLOSE_GIFT_ACTION_PANEL );
			AddStringMapping( CANCEL_GIFT_ACTION_PANEL );
			AddStringMapping( TOGGLE_ON_GIFT );
			AddStringMapping( TOGGLE_OFF_GIFT );
			
			AddStringMapping( REQUEST_RAISE_FUNDS );
			AddStringMapping( OPEN_RAISE_FUNDS_ACTION_PANEL );
			AddStringMapping( CLOSE_RAISE_FUNDS_ACTION_PANEL );
			AddStringMapping( CANCEL_RAISE_FUNDS_ACTION_PANEL );
			AddStringMapping( TOGGLE_ON_RAISE_FUNDS );
			AddStringMapping( TOGGLE_OFF_RAISE_FUNDS );
			
			AddStringMapping( REQUEST_FABRICATE );
			AddStringMapping( OPEN_FABRICATE_ACTION_PANEL );
			AddStringMapping( CLOSE_FABRICATE_ACTION_PANEL );
			AddStringMapping( CANCEL_FABRICATE_ACTION_PANEL );
			AddStringMapping( TOGGLE_ON_FABRICATE );
			AddStringMapping( TOGGLE_OFF_FABRICATE );
			
			AddStringMapping( REQUEST_TERRORIZE );
			AddStringMapping( OPEN_TERRORIZE_ACTION_PANEL );
			AddStringMapping( CLOSE_TERRORIZE_ACTION_PANEL );
			AddStringMapping( CANCEL_TERRORIZE_ACTION_PANEL );
			AddStringMapping( TOGGLE_ON_TERRORIZE );
			AddStringMapping( TOGGLE_OFF_TERRORIZE );
			
			AddStringMapping( REQUEST_SETTLE );
			AddStringMapping( OPEN_SETTLE_ACTION_PANEL );
			AddStringMapping( CLOSE_SETTLE_ACTION_PANEL );
			AddStringMapping( CANCEL_SETTLE_ACTION_PANEL );
			AddStringMapping( TOGGLE_ON_SETTLE );
			AddStringMapping( TOGGLE_OFF_SETTLE );
			
			AddStringMapping( REQUEST_EXPEL );
			AddStringMapping( OPEN_EXPEL_ACTION_PANEL );
			AddStringMapping( CLOSE_EXPEL_ACTION_PANEL );
			AddStringMapping( CANCEL_EXPEL_ACTION_PANEL );
			AddStringMapping( TOGGLE_OFF_EXPEL );
			
			AddStringMapping( REQUEST_INVESTIGATE );
			AddStringMapping( OPEN_INVESTIGATE_ACTION_PANEL );
			AddStringMapping( CLOSE_INVESTIGATE_ACTION_PANEL );
			AddStringMapping( CANCEL_INVESTIGATE_ACTION_PANEL );
			AddStringMapping( TOGGLE_ON_INVESTIGATE );
			AddStringMapping( TOGGLE_OFF_INVESTIGATE );
			
			AddStringMapping( REQUEST_PEOPLE_POWER );
			AddStringMapping( OPEN_PEOPLE_POWER_PANEL );
			AddStringMapping( CLOSE_PEOPLE_POWER_PANEL );
			AddStringMapping( CANCEL_PEOPLE_POWER_PANEL );
			AddStringMapping( TOGGLE_ON_PEOPLE_POWER );
			AddStringMapping( TOGGLE_OFF_PEOPLE_POWER );
			
			AddStringMapping( REQUEST_INSPIRE );
			AddStringMapping( OPEN_INSPIRE_ACTION_PANEL );
			AddStringMapping( CLOSE_INSPIRE_ACTION_PANEL );
			AddStringMapping( CANCEL_INSPIRE_ACTION_PANEL );
			AddStringMapping( TOGGLE_ON_INSPIRE );
			AddStringMapping( TOGGLE_OFF_INSPIRE );
			
			AddStringMapping( REQUEST_EXTRA_MOVE );
			AddStringMapping( OPEN_DON_ACTION_PANEL );
			AddStringMapping( CLOSE_DON_ACTION_PANEL );
			AddStringMapping( CANCEL_DON_ACTION_PANEL );
			AddStringMapping( TOGGLE_ON_EXTRA_MOVE );
			AddStringMapping( TOGGLE_OFF_EXTRA_MOVE );	
			
			AddStringMapping( REQUEST_POWER_INTERRUPTION );
			AddStringMapping( OPEN_POWER_INTERRUPTION_ACTION_PANEL );
			AddStringMapping( CLOSE_POWER_INTERRUPTION_ACTION_PANEL );
			AddStringMapping( CANCEL_POWER_INTERRUPTION_ACTION_PANEL );
			AddStringMapping( TOGGLE_OFF_POWER_INTERRUPTION );
			
			AddStringMapping( REQUEST_REPORT );
			AddStringMapping( OPEN_REPORT_ACTION_PANEL );
			AddStringMapping( CLOSE_REPORT_ACTION_PANEL );
			AddStringMapping( CANCEL_REPORT_ACTION_PANEL );
			AddStringMapping( TOGGLE_ON_REPORT );
			AddStringMapping( TOGGLE_OFF_REPORT );
			

			AddStringMapping( REQUEST_DISTRACT_VOTERS );
			AddStringMapping( OPEN_DISTRACT_VOTERS_ACTION_PANEL );
			AddStringMapping( CLOSE_DISTRACT_VOTERS_ACTION_PANEL );
			AddStringMapping( CANCEL_DISTRACT_VOTERS_ACTION_PANEL );
			AddStringMapping( TOGGLE_OFF_DISTRACT_VOTERS );
			
			AddStringMapping( END_TURN_REQUESTED );

			AddStringMapping( OPEN_DISTRICT_INFO_PANEL );
			AddStringMapping( CLOSE_DISTRICT_INFO_PANEL );

			AddStringMapping( OPEN_CANDIDATE_INFO_PANEL );
			AddStringMapping( CLOSE_CANDIDATE_INFO_PANEL );

			AddStringMapping( ELECTION_DAY );
			AddStringMapping( OPEN_ELECTION_PANEL );
			AddStringMapping( CLOSE_ELECTION_PANEL );
			
			AddStringMapping( OPEN_MORAL_COMPASS );
			AddStringMapping( CLOSE_MORAL_COMPASS );
			
			AddStringMapping( OPEN_USE_COMMAND_POINTS_PANEL );
			AddStringMapping( CLOSE_USE_COMMAND_POINTS_PANEL );
			AddStringMapping( DECLINE_USE_COMMAND_POINTS );
			AddStringMapping( CONFIRM_USE_COMMAND_POINTS );

			AddStringMapping( SHOW_MODAL_MESSAGE );
			AddStringMapping( CLOSE_MODAL_MESSAGE );

			AddStringMapping( CLOSE_DISTRICT_SELECTION );
			AddStringMapping( OPEN_ALL_MINI_INFO_PANEL );
			AddStringMapping( CLOSE_ALL_MINI_INFO_PANEL );
			AddStringMapping( ADD_WORLD_GUI );

			AddStringMapping( OPEN_TEXT_CONTEXT );
			AddStringMapping( CLOSE_TEXT_CONTEXT );

			AddStringMapping( OPEN_MAIN_INFO_GRID );
			AddStringMapping( CLOSE_MAIN_INFO_GRID );
			AddStringMapping( TOGGLE_OFF_MAIN_INFO_GRID );
			
			AddStringMapping( HIDE_CANDIDATE_SPLASH );
			AddStringMapping( SHOW_CANDIDATE_SPLASH );

			AddStringMapping( OPEN_STAFF_STATUS_PANEL );
			AddStringMapping( CLOSE_STAFF_STATUS_PANEL );

			AddStringMapping( OPEN_CANDIDATE_SELECTION_SETUP );
			AddStringMapping( CLOSE_CANDIDATE_SELECTION_SETUP );
			AddStringMapping( OPEN_CANDIDATE_TRAITS_SETUP );
			AddStringMapping( CLOSE_CANDIDATE_TRAITS_SETUP );
			AddStringMapping( OPEN_MAP_SELECTION_SETUP );
			AddStringMapping( CLOSE_MAP_SELECTION_SETUP );
			AddStringMapping( OPEN_PLATFORM_SELECTION_SETUP );
			AddStringMapping( CLOSE_PLATFORM_SELECTION_SETUP );
			
			AddStringMapping( OPEN_STAFF_SELECTION_SETUP );
			AddStringMapping( CLOSE_STAFF_SELECTION_SETUP );
			AddStringMapping( OPEN_DIFFICULTY_SETUP );
			AddStringMapping( CLOSE_DIFFICULTY_SETUP );

			AddStringMapping( OPEN_HOVER_TEXT );
			AddStringMapping( CLOSE_HOVER_TEXT );

			AddStringMapping( OPEN_LONG_HOVER_TEXT );
			AddStringMapping( CLOSE_LONG_HOVER_TEXT );

			AddStringMapping( OPEN_OVERLAPPING_HOVER_TEXT );
			AddStringMapping( CLOSE_OVERLAPPING_HOVER_TEXT );
			
			AddStringMapping( OPEN_REPUTATION_DECAY_SCREEN );
			AddStringMapping( CLOSE_REPUTATION_DECAY_SCREEN );

			AddStringMapping( OPEN_WEEKEND_REPORT );
			AddStringMapping( CLOSE_WEEKEND_REPORT );
			AddStringMapping( WEEKEND_REPORT_CLOSED );

			AddStringMapping( START_NEW_ONE_PLAYER_GAME );
			AddStringMapping( START_NEW_TWO_PLAYER_GAME );
			AddStringMapping( START_NEW_GAME);
			AddStringMapping( OPEN_TITLE_SCREEN );
			AddStringMapping( CLOSE_TITLE_SCREEN );
			AddStringMapping( APPLY_TITLE_COVER );
			AddStringMapping( REMOVE_TITLE_COVER );
			AddStringMapping( RESUME_WORLD );

			AddStringMapping( SPEED_UP_WORLD );
			AddStringMapping( SPEED_UP_ELECTION_TIME );
			AddStringMapping( NORMALIZE_ELECTION_TIME );

			AddStringMapping( OPEN_STAFF_SALARY_PANEL );
			AddStringMapping( CLOSE_STAFF_SALARY_PANEL );
			AddStringMapping( PLAYER_PAID_STAFF );
			
			AddStringMapping( OPEN_COMMAND_REQUIREMENTS );
			AddStringMapping( CLOSE_COMMAND_REQUIREMENTS );
			
			AddStringMapping( OPEN_FUNDS_PATRON_OVERLAY );
			AddStringMapping( CLOSE_FUNDS_PATRON_OVERLAY );
			AddStringMapping( OPEN_REPUTATION_OVERLAY );
			AddStringMapping( CLOSE_REPUTATION_OVERLAY );
			AddStringMapping( OPEN_CAMPAIGN_PATRON_OVERLAY );
			AddStringMapping( CLOSE_CAMPAIGN_PATRON_OVERLAY );
			AddStringMapping( OPEN_POPULATION_OVERLAY );
			AddStringMapping( CLOSE_POPULATION_OVERLAY );
			AddStringMapping( OPEN_UNDECIDED_OVERLAY );
			AddStringMapping( CLOSE_UNDECIDED_OVERLAY );
			AddStringMapping( OPEN_FUNDS_OVERLAY );
			AddStringMapping( CLOSE_FUNDS_OVERLAY );
			AddStringMapping(OPEN_BONUS_OVERLAY);
			AddStringMapping(CLOSE_BONUS_OVERLAY);
			AddStringMapping( OPEN_CONCERNS_OVERLAY );
			AddStringMapping( CLOSE_CONCERNS_OVERLAY );
			AddStringMapping( PROCESS_REPLACE_STAFF );
			AddStringMapping( OPEN_REPLACE_STAFF_PANEL );
			AddStringMapping( CLOSE_REPLACE_STAFF_PANEL );
			
			AddStringMapping( ADD_STAFF_INPUT_LAYER_ELEMENT );
			AddStringMapping( REMOVE_STAFF_INPUT_LAYER_ELEMENT );
			
			AddStringMapping( ADD_WORLD_GUI_LAYER_ELEMENT );
			AddStringMapping( REMOVE_WORLD_GUI_LAYER_ELEMENT );
			
			AddStringMapping( SET_BGM_VOLUME );
			AddStringMapping( SET_SOUNDS_VOLUME );
			AddStringMapping( SET_MASTER_VOLUME );
			
			AddStringMapping( UI_CLICKED );
			AddStringMapping( UI_CANCEL );
			AddStringMapping( CONTEXT_CHANGED );
			
			AddStringMapping( NOTIFICATION_ADDED );
			AddStringMapping( POSITIVE_EVENT );
			AddStringMapping( NEGATIVE_EVENT );
			AddStringMapping( SHOW_HUD );
			AddStringMapping( HIDE_HUD );
			AddStringMapping( ELECTION_WON );
			AddStringMapping( ELECTION_LOSE );
			AddStringMapping( TOGGLE_OFF_ALL_ACTIONS );
			AddStringMapping( OPEN_EVENT_WINDOW );
			AddStringMapping( MINIMIZE_EVENT_WINDOW );
			
			AddStringMapping( OPEN_TUTORIAL_ENCYCLOPEDIA_SCREEN );
			AddStringMapping( CLOSE_TUTORIAL_ENCYCLOPEDIA_SCREEN );
			AddStringMapping( APPLY_TUTORIAL_UI_LOCK );
			AddStringMapping( ENABLE_TUTORIAL_MODE );
			AddStringMapping( ENABLE_NORMAL_MODE );
			
			AddStringMapping( OPEN_GAME_MENU );
			AddStringMapping( CLOSE_GAME_MENU );
			AddStringMapping( OPEN_SAVE_LOAD_MENU );
			AddStringMapping( CLOSE_SAVE_LOAD_MENU );
			AddStringMapping( OPEN_TITLE_MENU );
			AddStringMapping( CLOSE_TITLE_MENU );
			
			//notifications
			AddStringMapping( HIDE_SCANDAL_NOTIFICATION_DETAILS );
			AddStringMapping( HIDE_DISTRICT_ACQUISITION_NOTIFICATION_DETAILS );
			AddStringMapping( HIDE_FUNDS_DEPLETED_NOTIFICATION_DETAILS );
			AddStringMapping( HIDE_LEADING_NOTIFICATION_DETAILS );
			AddStringMapping( HIDE_POPULAR_NOTIFICATION_DETAILS );
			AddStringMapping( HIDE_INFLUENTIAL_NOTIFICATION_DETAILS );
			AddStringMapping( HIDE_CAPTURED_NOTIFICATION_DETAILS );
			AddStringMapping( HIDE_LOST_SUPPORT_NOTIFICATION_DETAILS );
			AddStringMapping( HIDE_ACHIEVEMENT_NOTIFICATION_DETAILS );
			AddStringMapping( HIDE_ENEMY_ACTION_NOTIFICATION_DETAILS );
			AddStringMapping( HIDE_OPPONENT_EVENT_NOTIFICATION_DETAILS );
			
			AddStringMapping( FUNDS_ADDED );
			AddStringMapping( FUNDS_DEDUCTED );
			AddStringMapping( CANDIDATE_MONEY_CHANGED );
			
			AddStringMapping( MOVE_TINY );
			AddStringMapping( MOVE_MEDIUM );
			AddStringMapping( MOVE_BIG );

			AddStringMapping( TRANSITION_WOOSH );
			AddStringMapping( ROULETTE_WHEEL );

			AddStringMapping( SCANDAL_ADDED );

			AddStringMapping( HIPPO_RESPONSE );
			AddStringMapping( OWL_RESPONSE );
			AddStringMapping( WARTHOG_RESPONSE );
			AddStringMapping( CROW_RESPONSE );
			AddStringMapping( RABBIT_RESPONSE );
			AddStringMapping( NEW_RABBIT_RESPONSE );
			AddStringMapping( TURTLE_RESPONSE );
			AddStringMapping( DOG_RESPONSE );
			AddStringMapping( CANDIDATE_BEAR_RESPONSE );
			AddStringMapping( CANDIDATE_BEAVER_RESPONSE );
			AddStringMapping( CANDIDATE_CROCCY_RESPONSE );
			AddStringMapping( CANDIDATE_DONKEY_RESPONSE );
			AddStringMapping( CANDIDATE_EAGLE_RESPONSE );
			AddStringMapping( CANDIDATE_ELLEPHANT_RESPONSE );
			AddStringMapping( CANDIDATE_GOATY_RESPONSE );
			AddStringMapping( CANDIDATE_HAWK_RESPONSE );
			AddStringMapping( CANDIDATE_MOUSEY_RESPONSE );
			AddStringMapping( CANDIDATE_PIGGY_RESPONSE );
			AddStringMapping( CANDIDATE_ROOSTER_RESPONSE );
			AddStringMapping( CANDIDATE_PANDA_RESPONSE );
			AddStringMapping( CANDIDATE_LION_RESPONSE );
			AddStringMapping( CANDIDATE_BUFFALO_RESPONSE );
			AddStringMapping( CANDIDATE_BULLDOG_RESPONSE );
			AddStringMapping( CANDIDATE_MACAQUE_RESPONSE );
			AddStringMapping( CANDIDATE_TANUKI_RESPONSE );
			AddStringMapping( CANDIDATE_WOLF_RESPONSE );
			AddStringMapping( CANDIDATE_PENGUIN_RESPONSE );
			AddStringMapping( CANDIDATE_FERRET_RESPONSE );
			AddStringMapping( CANDIDATE_OTTER_RESPONSE );
			AddStringMapping( CANDIDATE_REINDEER_RESPONSE );
			
			AddStringMapping( SETTLE_SOUND );
			AddStringMapping( INSPIRE_SOUND );
			AddStringMapping( BLOCKADE_SOUND );
			AddStringMapping( CAMPAIGN_SOUND );
			AddStringMapping( RALLY_SOUND );
			AddStringMapping( RALLY_CHEER_SOUND );
			AddStringMapping( FABRICATE_SOUND );
			
			AddStringMapping( PEOPLE_POWER_SOUND );
			AddStringMapping( THREATEN_SOUND );
			
			AddStringMapping( GIFT_SOUND );
			
			AddStringMapping( BANK_SOUND );
			AddStringMapping( CATHEDRAL_SOUND );
			AddStringMapping( COCKFIGHT_SOUND );
			AddStringMapping( FARM_SOUND );
			AddStringMapping( WESTERN_FARM_SOUND );
			AddStringMapping( FISHING_VILLAGE_SOUND );
			AddStringMapping( MINES_SOUND );
			AddStringMapping( POLICE_SOUND );
			AddStringMapping( PORT_SOUND );
			AddStringMapping( RESORT_SOUND );
			AddStringMapping( TV_STATION_SOUND );
			AddStringMapping( AIRPORT_SOUND );
			AddStringMapping( CASINO_SOUND );
			AddStringMapping( FACTORY_SOUND );
			AddStringMapping( POWER_PLANT_SOUND );
			AddStringMapping( SKI_RESORT_SOUND );
			AddStringMapping( TRAIN_STATION_SOUND );
			AddStringMapping( TEMPLE_SOUND );
			
			AddStringMapping( REBELS_SOUND );
			AddStringMapping( CASTLE_SOUND );
			AddStringMapping( CLOCK_PALACE_SOUND );
			AddStringMapping( LIGHTHOUSE_SOUND );
			AddStringMapping( KAPITOLYO_SOUND );
			
			AddStringMapping( OPEN_SAVE_PANEL );
			AddStringMapping( CLOSE_SAVE_PANEL );
			AddStringMapping( OPEN_LOAD_PANEL );
			AddStringMapping( CLOSE_LOAD_PANEL );
			AddStringMapping( SELECT_SAVE_SLOT );
			AddStringMapping( OVERWRITE_SAVE );
			AddStringMapping( DELETE_SAVE );
			AddStringMapping( DELETE_LOAD );

			AddStringMapping( CLOSE_TUTORIAL );
			AddStringMapping( UNLOAD_TUTORIAL );
			AddStringMapping( TUTORIAL_WORLD_MAP );
			AddStringMapping( TUTORIAL_WORLD_MAP_DONE );
			AddStringMapping( TUTORIAL_DISTRICT );
			AddStringMapping( TUTORIAL_DISTRICT_GRID );
			AddStringMapping( TUTORIAL_OVERLAY );
			AddStringMapping( TUTORIAL_MOVE );
			AddStringMapping( TUTORIAL_RALLY );
			AddStringMapping( TUTORIAL_CAMPAIGN );
			AddStringMapping( TUTORIAL_GIFT );
			AddStringMapping( TUTORIAL_RAISE_FUNDS );
			AddStringMapping( TUTORIAL_BRIBE );
			AddStringMapping( TUTORIAL_SPECIAL_ACTIONS );
			AddStringMapping( TUTORIAL_CANDIDATE_GENERATION );
			AddStringMapping( TUTORIAL_CANDIDATE_GENERATION_HQ );
			AddStringMapping( TUTORIAL_CANDIDATE_GENERATION_PLATFORM );
			AddStringMapping( TUTORIAL_CANDIDATE_GENERATION_STAFF );
			AddStringMapping( TUTORIAL_SCANDAL );
			AddStringMapping( TUTORIAL_CAPTURE );
			AddStringMapping( TUTORIAL_SALARY );
			AddStringMapping( TUTORIAL_REPLACE_STAFF );
			AddStringMapping( TUTORIAL_EVENT );
			AddStringMapping( TUTORIAL_WEEKEND_REPORT );
			AddStringMapping( TUTORIAL_LAST_DAY );
			AddStringMapping( TUTORIAL_UNDECIDED_VOTERS );
			AddStringMapping( TUTORIAL_DIFFICULTY );

			AddStringMapping( CHANGE_MUSIC_CLEAN );
			AddStringMapping( CHANGE_MUSIC_PRAGMATIC );
			AddStringMapping( CHANGE_MUSIC_CORRUPT );
			AddStringMapping( OPEN_ACHIEVEMENTS_PANEL );
			AddStringMapping( CLOSE_ACHIEVEMENTS_PANEL );

			AddStringMapping( REQUEST_QUICK_PLAY );

			AddStringMapping( PLAY_NORMAL_DAY );
			AddStringMapping( PLAY_RAINING );
			AddStringMapping( PLAY_AUTUMN_LEAVES );
			AddStringMapping( PLAY_SNOWING );
			AddStringMapping( PLAY_SAKURA_LEAVES );
			
			AddStringMapping( OPEN_EVENTS_MENU );
			AddStringMapping( CLOSE_EVENTS_MENU );

			AddStringMapping( OPEN_CREDITS );
			AddStringMapping( CLOSE_CREDITS );
			AddStringMapping( OPEN_ELECTION_NEWS );
			
			AddStringMapping( OPEN_QUICK_PLAY_SETTINGS );
			AddStringMapping( CLOSE_QUICK_PLAY_SETTINGS );
			
			AddStringMapping( OPEN_HOTSEAT_MAP_SELECTION_SETUP );
			AddStringMapping( CLOSE_HOTSEAT_MAP_SELECTION_SETUP );

		}
		/// <summary>
		/// Each of the three public lookups reads the table through this getter, which is how the
		/// lazy fill is guaranteed before any key check.
		/// </summary>
		private static System.Collections.Generic.Dictionary<string, Common.Signal.Signal> StringToSignalMapping {
			get {
				// An empty table means it has never been filled. After one fill it holds over
				// three hundred entries, and no code in this class removes any, so later reads
				// skip the fill. If a call inside the fill throws partway, the entries already
				// added keep Count above zero and the fill is not retried.
				if( STRING_TO_SIGNAL_MAPPING.Count == 0 ) {
					PopulateStringToSignalMapping();
				}
				return STRING_TO_SIGNAL_MAPPING;
			}
		}
		/// <summary>
		/// Keys each entry by signal.Name. A null signal makes the Name access throw
		/// NullReferenceException, and a null Name makes ContainsKey throw ArgumentNullException.
		/// </summary>
		private static void AddStringMapping(Signal signal) {
			// Because the indexer assignment on the next line silently replaces an existing key,
			// unlike Dictionary.Add, this assertion is the only duplicate check. For example,
			// passing GIFT_SOUND twice makes ContainsKey true on the second call.
			Assertion.Assert( false == STRING_TO_SIGNAL_MAPPING.ContainsKey( signal.Name ) );
			STRING_TO_SIGNAL_MAPPING[signal.Name] = signal;
		}

		/// <summary>
		/// Example: Dispatch(RESUME_WORLD.Name) fills the table if needed, finds the key and calls
		/// Dispatch() on RESUME_WORLD itself, with the same result as calling
		/// RESUME_WORLD.Dispatch(). Passing PAUSE_WORLD.Name instead fails the assertion, because
		/// that signal is never added.
		/// </summary>
		public static void Dispatch(string signalName) {
			// The message is built before Assert runs, since C# evaluates arguments first. A null
			// signalName makes ContainsKey throw ArgumentNullException before any message is
			// built.
			Assertion.Assert( StringToSignalMapping.ContainsKey(signalName),
			                  "String mapping of signal can't be found: " + signalName );
			// If the assertion does not end the call for a missing key, this indexer read throws
			// KeyNotFoundException. What happens on Dispatch() itself is up to the Signal class.
			StringToSignalMapping[signalName].Dispatch();
		}
		/// <summary>
		/// Lets a caller test a name before passing it to Dispatch or GetSignal, which both assert.
		/// It returns false for every declared signal that PopulateStringToSignalMapping leaves
		/// out, such as EXECUTE_MOVE. A null name throws ArgumentNullException instead of returning
		/// false.
		/// </summary>
		public static bool HasSignal(string signalName) {
			return StringToSignalMapping.ContainsKey( signalName );
		}

		/// <summary>
		/// Returns the shared instance held in the table, the same object as the matching field, so
		/// callers can keep it and dispatch it later without another lookup. It follows the same
		/// assert-then-index path as Dispatch for missing and null names.
		/// </summary>
		public static Common.Signal.Signal GetSignal(string signalName) {
			Assertion.Assert( StringToSignalMapping.ContainsKey(signalName),
			                 "String mapping of signal can't be found: " + signalName );
			return StringToSignalMapping[signalName];
		}
	}
}

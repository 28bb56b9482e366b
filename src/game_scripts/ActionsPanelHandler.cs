/*
 * Drives the per-staff actions panel entirely through game signals, which Awake registers on the
 * sibling SignalIntegrityHandler. Open stores the requesting StaffTokenView and shows or hides
 * buttons by staff type, and each later request works on that stored requester, so Open must come
 * first. A move or extra-move request enters district-selection mode: it pushes an input layer,
 * marks only reachable neighbours as selectable and disables other UI. The next DISTRICT_SELECTED
 * dispatches EXECUTE_MOVE or EXECUTE_HOP, and closing selection mode restores the UI. Other action
 * requests forward the requester to that action's own panel signal.
 */
using System;
using System.Collections;
using Common;
using Common.Signal;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
	/// <summary>
	/// This component holds up the actions panel operations. It deferes its behaviour
	/// based on the current staffs assigned to a candidate. Therefore, it presents different
	/// actions for different staffs.
	/// 
	/// The actions panel is activated when clicking on a staff token.
	/// </summary>
	public class ActionsPanelHandler : MonoBehaviour
	{
		/// <summary>
		/// Records which request the panel is serving, so OnDistrictSelected can tell a move from a
		/// hop; under OPEN or NON_MOVE a selection only closes selection mode.
		/// </summary>
		private enum Requests
		{
			OPEN,
			MOVE,
			NON_MOVE,
			EXTRA_MOVE
		}

		/// <summary>
		/// Pairs a unique-action key with its toggle; only toggles whose key equals the candidate's
		/// UniqueAction are shown.
		/// </summary>
		[Serializable]
		public class CandidateActionButtonEntry : SerializedPair<string, Toggle> 
		{
		}

		[SerializeField]
		private GameObject view;

		[SerializeField]
		private string inputLayerName;

		/// <summary>
		/// Pushed when district selection starts and popped when it ends; the two must stay
		/// matched.
		/// </summary>
		[SerializeField]
		private string selectDistrictInputLayerName;

		/// <summary>
		/// Its active state doubles as the flag for whether district-selection mode is on, which
		/// CloseDistrictSelectionMode tests before popping the input layer.
		/// </summary>
		[SerializeField]
		private GameObject selectDistrictIndicatorView;

		[SerializeField]
		private ToggleGroup actionsToggleGroup;

		[SerializeField]
		private Toggle moveButton;

		[SerializeField]
		private Toggle raiseFundsButton;

		[SerializeField]
		private Toggle sortieButton;

		[SerializeField]
		private Toggle campaignButton;

		[SerializeField]
		private Toggle giftButton;

		[SerializeField]
		private Toggle bribeButton;

		[SerializeField]
		private Toggle blockadeButton;

		[SerializeField]
		private Toggle fabricateButton;

		[SerializeField]
		private Toggle terrorizeButton;

		[SerializeField]
		private Toggle settleButton;

		[SerializeField]
		private Toggle expelButton;

		[SerializeField]
		private Toggle investigateButton;

		[SerializeField]
		private Toggle extraMoveButton;

		[SerializeField]
		private Toggle reportButton;

		[SerializeField]
		private Toggle peoplePowerButton;

		[SerializeField]
		private Toggle inspireButton;

		[SerializeField]
		private Toggle[] actionButtons;

		[SerializeField]
		private CandidateActionButtonEntry[] candidateActionButtons;

		/// <summary>
		/// Every toggle here is hidden whenever the requester is not a candidate.
		/// </summary>
		[SerializeField]
		private Toggle[] candidateOnlyActions;

		/// <summary>
		/// Null until the first Open; OpenWithNoParameters, the move requests and OpenActionPanel
		/// all reuse the last value stored here.
		/// </summary>
		private StaffTokenView currentStaffRequester;

		private SignalIntegrityHandler signalIntegrity;

		private Requests activeRequest;
		/// <summary>
		/// One shared instance whose candidate perspective is reset on every RequestMove before it
		/// is sent with the selection signal.
		/// </summary>
		private UnblockedDistrictCondition unblockedDistrictCondition = new UnblockedDistrictCondition();

		private void Awake()
		{
			Assertion.AssertNotNull(view);
			Assertion.AssertNotEmpty(inputLayerName);
			Assertion.AssertNotEmpty(selectDistrictInputLayerName);
			Assertion.AssertNotNull(selectDistrictIndicatorView);

			Assertion.AssertNotNull(actionsToggleGroup);
			Assertion.AssertNotNull(moveButton);
			Assertion.AssertNotNull(raiseFundsButton);
			Assertion.AssertNotNull(sortieButton);
			Assertion.AssertNotNull(blockadeButton);
			Assertion.AssertNotNull(fabricateButton);
			Assertion.AssertNotNull(terrorizeButton);
			Assertion.AssertNotNull(settleButton);
			Assertion.AssertNotNull(expelButton);
			Assertion.AssertNotNull(investigateButton);
			Assertion.AssertNotNull(extraMoveButton);
			Assertion.AssertNotNull(reportButton);
			Assertion.AssertNotNull(peoplePowerButton);
			Assertion.AssertNotNull(inspireButton);
			Assertion.Assert(actionButtons.Length > 0);
			Assertion.Assert(candidateActionButtons.Length > 0);
			Assertion.Assert(candidateOnlyActions.Length > 0);

			// Both views start hidden; the panel appears only when an open signal arrives.
			view.Deactivate();
			selectDistrictIndicatorView.Deactivate();

			this.signalIntegrity = GetComponent<SignalIntegrityHandler>();
			Assertion.AssertNotNull(this.signalIntegrity);

			this.signalIntegrity.Add(GameSignals.OPEN_ACTIONS_PANEL, this.Open);
			this.signalIntegrity.Add(GameSignals.OPEN_ACTIONS_PANEL_NO_PARAMETERS, this.OpenWithNoParameters);
			this.signalIntegrity.Add(GameSignals.CANCEL_ACTIONS_PANEL_USAGE, this.Close);
			this.signalIntegrity.Add(GameSignals.SET_ALL_TOGGLES_OFF, this.OnSetAllTogglesOff);
			this.signalIntegrity.Add(GameSignals.REQUEST_MOVE_TOKEN, this.OnRequestMoveToken);
			this.signalIntegrity.Add(GameSignals.REQUEST_EXTRA_MOVE, this.OnRequestExtraMove);
			this.signalIntegrity.Add(GameSignals.DISTRICT_SELECTED, this.OnDistrictSelected);
			this.signalIntegrity.Add(GameSignals.CLOSE_DISTRICT_SELECTION, this.OnCloseDistrictSelection);
			this.signalIntegrity.Add(GameSignals.ELECTION_DAY, this.OnElectionDay);
			this.signalIntegrity.Add(GameSignals.MOVE_EXECUTED, this.OnMoveExecuted);
			this.signalIntegrity.Add(GameSignals.EVENT_COMMAND_POINTS_CHANGED, this.OnCommandPointsChanged);
			this.signalIntegrity.Add(GameSignals.REQUEST_RALLY, this.OnRequestRally);
			this.signalIntegrity.Add(GameSignals.REQUEST_CAMPAIGN, this.OnRequestCampaign);
			this.signalIntegrity.Add(GameSignals.REQUEST_BRIBE, this.OnRequestBribe);
			this.signalIntegrity.Add(GameSignals.REQUEST_BLOCKADE, this.OnRequestBlockade);
			this.signalIntegrity.Add(GameSignals.REQUEST_GIFT, this.OnRequestGift);
			this.signalIntegrity.Add(GameSignals.REQUEST_RAISE_FUNDS, this.OnRequestRaiseFunds);
			this.signalIntegrity.Add(GameSignals.REQUEST_FABRICATE, this.OnRequestFabricate);
			this.signalIntegrity.Add(GameSignals.REQUEST_TERRORIZE, this.OnRequestTerrorize);
			this.signalIntegrity.Add(GameSignals.REQUEST_SETTLE, this.OnRequestSettle);
			this.signalIntegrity.Add(GameSignals.REQUEST_EXPEL, this.OnRequestExpel);
			this.signalIntegrity.Add(GameSignals.REQUEST_INVESTIGATE, this.OnRequestInvestigate);
			this.signalIntegrity.Add(GameSignals.REQUEST_REPORT, this.OnRequestReport);
			this.signalIntegrity.Add(GameSignals.REQUEST_PEOPLE_POWER, this.OnRequestPeoplePower);
			this.signalIntegrity.Add(GameSignals.REQUEST_POWER_INTERRUPTION, OnRequestPowerInterruption);
			this.signalIntegrity.Add(GameSignals.REQUEST_DISTRACT_VOTERS, OnRequestDistractVoters);
			this.signalIntegrity.Add(GameSignals.REQUEST_INSPIRE, OnRequestInspire);
		}

		/// <summary>
		/// Reads the "StaffTokenViewRequester" parameter with a cast, so the sender must supply a
		/// StaffTokenView under that key.
		/// </summary>
		private void Open(ISignalParameters parameters)
		{
			this.activeRequest = Requests.OPEN;

			this.view.Activate();
			this.currentStaffRequester = (StaffTokenView) parameters.GetParameter("StaffTokenViewRequester");

			this.UpdateInteractableElements();
		}

		/// <summary>
		/// Move stays interactable only while the staff can move. If it can neither move nor act,
		/// the status panel is requested instead of refreshing buttons, and the panel view is left
		/// as it is.
		/// </summary>
		private void UpdateInteractableElements()
		{
			this.moveButton.interactable = this.currentStaffRequester.CanMove();

			bool canExecuteActions = this.currentStaffRequester.CanExecuteActions();
			bool canMove = this.currentStaffRequester.CanMove();
			bool thereIsAnyActionAvailable = canExecuteActions || canMove;

			if (thereIsAnyActionAvailable)
			{
				// A candidate passes through UpdateStaffActionInteractability too; because
				// Candidate matches none of its eight types, that call hides every type-specific
				// button before the unique action is shown.
				if (this.currentStaffRequester.Staff.Type == StaffType.Candidate)
				{
					this.UpdateStaffActionInteractability();
					this.UpdateCandidateActionInteractability();
				}
				else
				{
					this.UpdateStaffActionInteractability();
					this.HideAllCandidateOnlyActions();
				}
			}
			else
			{
				OpenStatusPanel(this.currentStaffRequester);
			}
		}

		/// <summary>
		/// Waits one frame with yield return null, so CanMove and CanExecuteActions are read after
		/// the rest of the current frame has run.
		/// </summary>
		private IEnumerator UpdateInteractableElementsLater()
		{
			yield return null;
			this.UpdateInteractableElements();
		}

		/// <summary>
		/// Shows exactly the entries whose key equals UniqueAction; several entries sharing that
		/// key all show, and if none match, all stay hidden.
		/// </summary>
		private void UpdateCandidateActionInteractability()
		{
			string uniqueAction = String.Empty;
			if (this.currentStaffRequester.Staff.Type == StaffType.Candidate)
			{
				uniqueAction = this.currentStaffRequester.Staff.ParentCandidate.UniqueAction;
			}

			// Catches a null UniqueAction here, before Equals would be called on it.
			Assertion.AssertNotNull(uniqueAction);

			int length = this.candidateActionButtons.Length;
			for(int i = 0; i < length; ++ i)
			{
				CandidateActionButtonEntry pair = this.candidateActionButtons[i];
				pair.Second.gameObject.SetActive(uniqueAction.Equals(pair.First));
			}
		}

		private void HideAllCandidateOnlyActions()
		{
			int length = this.candidateOnlyActions.Length;
			for (int i = 0; i < length ; ++ i)
			{
				this.candidateOnlyActions[i].gameObject.SetActive(false);
			}
		}

		/// <summary>
		/// Each button is active only for its own staff type. For example, a Courier shows
		/// extraMoveButton and hides the other seven.
		/// </summary>
		private void UpdateStaffActionInteractability()
		{
			this.blockadeButton.gameObject.SetActive(this.currentStaffRequester.Staff.Type == StaffType.Security);
			this.fabricateButton.gameObject.SetActive(this.currentStaffRequester.Staff.Type == StaffType.Agent);
			this.terrorizeButton.gameObject.SetActive(this.currentStaffRequester.Staff.Type == StaffType.Thug);
			this.settleButton.gameObject.SetActive(this.currentStaffRequester.Staff.Type == StaffType.Lawyer);
			this.extraMoveButton.gameObject.SetActive(this.currentStaffRequester.Staff.Type == StaffType.Courier);
			this.reportButton.gameObject.SetActive(this.currentStaffRequester.Staff.Type == StaffType.Reporter);
			this.peoplePowerButton.gameObject.SetActive(this.currentStaffRequester.Staff.Type == StaffType.Activist);
			this.inspireButton.gameObject.SetActive(this.currentStaffRequester.Staff.Type == StaffType.Preacher);
		}

		/// <summary>
		/// Keeps the stored requester and activeRequest unchanged; it only reshows the view and
		/// refreshes the buttons a frame later.
		/// </summary>
		private void OpenWithNoParameters(ISignalParameters parameters)
		{
			this.view.Activate();
			this.StartCoroutine(this.UpdateInteractableElementsLater());
		}

		private void Close(ISignalParameters parameters)
		{
			this.Close();
		}

		/// <summary>
		/// Hides the panel and any hover text, but leaves district-selection mode as it is.
		/// </summary>
		private void Close()
		{
			this.view.Deactivate();
			GameSignals.CLOSE_HOVER_TEXT.Dispatch();
		}

		/// <summary>
		/// Returns the serialized reference itself.
		/// </summary>
		public Toggle MoveButton
		{
			get { return this.moveButton; }
		}

		/// <summary>
		/// Returns the serialized array itself, so a caller that changes its elements changes this
		/// component's array.
		/// </summary>
		public Toggle[] ActionButtons
		{
			get { return this.actionButtons; }
		}

		private void OnSetAllTogglesOff(ISignalParameters paramters)
		{
			this.actionsToggleGroup.SetAllTogglesOff();
		}

		private void OnRequestMoveToken(ISignalParameters parameters)
		{
			// The request kind must be set before selection starts, because OnDistrictSelected
			// branches on it.
			this.activeRequest = Requests.MOVE;
			this.RequestMove();
			GameSignals.TUTORIAL_MOVE.Dispatch();
		}

		private void OnRequestExtraMove(ISignalParameters parameters)
		{
			this.activeRequest = Requests.EXTRA_MOVE;
			this.RequestMove();
			GameSignals.TUTORIAL_SPECIAL_ACTIONS.Dispatch();
		}

		/// <summary>
		/// Needs currentStaffRequester from an earlier Open. Every disable dispatched here has a
		/// matching enable in CloseDistrictSelectionMode.
		/// </summary>
		private void RequestMove()
		{
			InputLayerUtils.PushInputLayer(this.selectDistrictInputLayerName);
			this.selectDistrictIndicatorView.Activate();
			GameSignals.TOGGLE_OFF_ALL_INFO.Dispatch();

			Signal signal = GameSignals.SHOW_ONLY_NEIGHBOR_DISTRICTS_AS_SELECTABLE;
			// GameSignals holds shared signal objects, so parameters left from an earlier dispatch
			// are cleared before new ones are added.
			signal.ClearParameters();
			signal.AddParameter("DistrictId", this.currentStaffRequester.CurrentDistrict);
			// Makes a blocked district count as selectable only when the requester's own candidate
			// blocked it.
			unblockedDistrictCondition.SetCandidatePerspective(this.currentStaffRequester.Staff.ParentCandidate.Identifier);
			signal.AddParameter("DistrictIslandViewCondition", unblockedDistrictCondition);
			signal.Dispatch();

			GameSignals.DISABLE_END_TURN.Dispatch();
			GameSignals.DISABLE_EVENT_BUTTON.Dispatch();
			GameSignals.DISABLE_ALL_INFO.Dispatch();
			GameSignals.CLOSE_DISTRICT_INFO_PANEL.Dispatch();
			GameSignals.START_DISTRICT_SELECTION.Dispatch();
		}

		/// <summary>
		/// Choosing the staff's current district returns early without closing selection mode, so
		/// the player can still pick another district. For example, a staff in district A that
		/// picks A gets nothing; picking B moves it to B and ends selection.
		/// </summary>
		private void OnDistrictSelected(ISignalParameters parameters)
		{
			if (this.activeRequest == Requests.MOVE)
			{
				Assertion.AssertNotNull(this.currentStaffRequester);
				string districtId = (string) parameters.GetParameter("DistrictId");

				if (districtId.Equals(this.currentStaffRequester.Staff.CurrentDistrict))
				{
					return;
				}

				ExecuteMove(this.currentStaffRequester.Staff, districtId);
				GameSignals.TOGGLE_OFF_MOVE_TOKEN.Dispatch();
				// The refresh is deferred one frame so button states reflect the dispatched move.
				StartCoroutine(this.UpdateInteractableElementsLater());
			}
			else if (this.activeRequest == Requests.EXTRA_MOVE)
			{
				Assertion.AssertNotNull(this.currentStaffRequester);
				string districtId = (string) parameters.GetParameter("DistrictId");

				if (districtId.Equals(this.currentStaffRequester.Staff.CurrentDistrict))
				{
					return;
				}

				ExecuteHop(this.currentStaffRequester.Staff, districtId);
				GameSignals.TOGGLE_OFF_EXTRA_MOVE.Dispatch();
				StartCoroutine(this.UpdateInteractableElementsLater());
			}

			// Reached for every request kind other than the early returns, so a selection under
			// OPEN or NON_MOVE only ends selection mode.
			this.CloseDistrictSelectionMode();
		}

		/// <summary>
		/// Resolves the district id to its view model and hands both to EXECUTE_MOVE; nothing is
		/// changed here directly.
		/// </summary>
		private static void ExecuteMove(StaffViewModel staff, string districtId)
		{
			Signal signal = GameSignals.EXECUTE_MOVE;
			signal.ClearParameters();
			signal.AddParameter("StaffViewModel", staff);
			DistrictViewModel district = CoreUtils.GetDistrictViewModel(districtId);
			signal.AddParameter("District", district);
			signal.Dispatch();
		}

		/// <summary>
		/// Same as ExecuteMove, but it sends EXECUTE_HOP, the path used for the extra-move request.
		/// </summary>
		private static void ExecuteHop(StaffViewModel staff, string districtId)
		{
			Signal signal = GameSignals.EXECUTE_HOP;
			signal.ClearParameters();
			signal.AddParameter("StaffViewModel", staff);
			DistrictViewModel district = CoreUtils.GetDistrictViewModel(districtId);
			signal.AddParameter("District", district);
			signal.Dispatch();
		}

		private void OnCloseDistrictSelection(ISignalParameters parameters)
		{
			this.CloseDistrictSelectionMode();
		}

		private void CloseDistrictSelectionMode()
		{
			// The guard keeps pop and push matched, so a second call is a no-op.
			if (this.selectDistrictIndicatorView.activeSelf)
			{
				InputLayerUtils.PopInputLayer(this.selectDistrictInputLayerName);
				this.selectDistrictIndicatorView.Deactivate();

				GameSignals.SHOW_ALL_DISTRICTS_AS_SELECTABLE.Dispatch();
				GameSignals.END_DISTRICT_SELECTION.Dispatch();
				GameSignals.ENABLE_ALL_INFO.Dispatch();
				GameSignals.ENABLE_EVENT_BUTTON.Dispatch();
				GameSignals.ENABLE_END_TURN.Dispatch();
			}
		}

		////////////////////////////////////////////
		// UI Actions
		////////////////////////////////////////////

		private void OnRequestRally(ISignalParameters parameters)
		{
			// Each UI action marks the request as NON_MOVE, so a later district selection does
			// nothing but close selection mode.
			this.activeRequest = Requests.NON_MOVE;
			OpenActionPanel(GameSignals.OPEN_RALLY_ACTION_PANEL);
		}

		private void OnRequestCampaign(ISignalParameters parameters)
		{
			this.activeRequest = Requests.NON_MOVE;
			OpenActionPanel(GameSignals.OPEN_CAMPAIGN_ACTION_PANEL);
		}

		private void OnRequestBribe(ISignalParameters parameters)
		{
			this.activeRequest = Requests.NON_MOVE;
			OpenActionPanel(GameSignals.OPEN_BRIBE_ACTION_PANEL);
		}

		private void OnRequestBlockade(ISignalParameters parameters)
		{
			this.activeRequest = Requests.NON_MOVE;
			OpenActionPanel(GameSignals.OPEN_BLOCKADE_ACTION_PANEL);
		}

		private void OnRequestGift(ISignalParameters parameters)
		{
			this.activeRequest = Requests.NON_MOVE;
			OpenActionPanel(GameSignals.OPEN_GIFT_ACTION_PANEL);
		}

		private void OnRequestRaiseFunds(ISignalParameters parameters)
		{
			this.activeRequest = Requests.NON_MOVE;
			OpenActionPanel(GameSignals.OPEN_RAISE_FUNDS_ACTION_PANEL);
		}

		private void OnRequestFabricate(ISignalParameters parameters)
		{
			this.activeRequest = Requests.NON_MOVE;
			OpenActionPanel(GameSignals.OPEN_FABRICATE_ACTION_PANEL);
		}

		private void OnRequestTerrorize(ISignalParameters parameters)
		{
			this.activeRequest = Requests.NON_MOVE;
			OpenActionPanel(GameSignals.OPEN_TERRORIZE_ACTION_PANEL);
		}

		private void OnRequestSettle(ISignalParameters parameters)
		{
			this.activeRequest = Requests.NON_MOVE;
			OpenActionPanel(GameSignals.OPEN_SETTLE_ACTION_PANEL);
		}

		private void OnRequestExpel(ISignalParameters parameters)
		{
			this.activeRequest = Requests.NON_MOVE;
			OpenActionPanel(GameSignals.OPEN_EXPEL_ACTION_PANEL);
		}

		private void OnRequestInvestigate(ISignalParameters parameters)
		{
			this.activeRequest = Requests.NON_MOVE;
			OpenActionPanel(GameSignals.OPEN_INVESTIGATE_ACTION_PANEL);
		}

		private void OnRequestPowerInterruption(ISignalParameters parameters)
		{
			this.activeRequest = Requests.NON_MOVE;
			OpenActionPanel(GameSignals.OPEN_POWER_INTERRUPTION_ACTION_PANEL);
		}

		private void OnRequestDistractVoters(ISignalParameters parameters)
		{
			this.activeRequest = Requests.NON_MOVE;
			OpenActionPanel(GameSignals.OPEN_DISTRACT_VOTERS_ACTION_PANEL);
		}

		private void OnRequestReport(ISignalParameters parameters)
		{
			this.activeRequest = Requests.NON_MOVE;
			OpenActionPanel(GameSignals.OPEN_REPORT_ACTION_PANEL);
		}

		private void OnRequestPeoplePower(ISignalParameters parameters)
		{
			this.activeRequest = Requests.NON_MOVE;
			OpenActionPanel(GameSignals.OPEN_PEOPLE_POWER_PANEL);
		}

		private void OnRequestInspire(ISignalParameters parameters)
		{
			this.activeRequest = Requests.NON_MOVE;
			OpenActionPanel(GameSignals.OPEN_INSPIRE_ACTION_PANEL);
		}

		/// <summary>
		/// Closes the district info panel first, then passes the stored requester to the action's
		/// panel under the same key Open reads.
		/// </summary>
		private void OpenActionPanel(Signal openActionPanelSignal)
		{
			GameSignals.CLOSE_DISTRICT_INFO_PANEL.Dispatch();

			openActionPanelSignal.ClearParameters();
			openActionPanelSignal.AddParameter("StaffTokenViewRequester", this.currentStaffRequester);
			openActionPanelSignal.Dispatch();
		}

		/// <summary>
		/// The public entry point. A terrified staff gets only the status panel; any other staff
		/// closes the status panel and then sends OPEN_ACTIONS_PANEL, which reaches Open.
		/// </summary>
		public static void RequestOpen(StaffTokenView requester)
		{
			if (requester.IsTerrified())
			{
				OpenStatusPanel(requester);
				return;
			}

			CloseStatusPanel(requester);
			OpenActionsPanel(requester);
		}

		private static void OpenActionsPanel(StaffTokenView requester)
		{
			Signal openPanelSignal = GameSignals.OPEN_ACTIONS_PANEL;
			openPanelSignal.ClearParameters();
			openPanelSignal.AddParameter("StaffTokenViewRequester", requester);
			openPanelSignal.Dispatch();
		}

		private static void OpenStatusPanel(StaffTokenView requester)
		{
			Signal staffStatusPanelRequestSignal= GameSignals.OPEN_STAFF_STATUS_PANEL;
			staffStatusPanelRequestSignal.ClearParameters();
			staffStatusPanelRequestSignal.AddParameter("StaffTokenViewRequester", requester);
			staffStatusPanelRequestSignal.Dispatch();
		}

		private static void CloseStatusPanel(StaffTokenView requester)
		{
			Signal closeStaffStatusPanelSignal = GameSignals.CLOSE_STAFF_STATUS_PANEL;
			closeStaffStatusPanelSignal.Dispatch();
		}

		private static void OpenUseCommandPoints(StaffTokenView requester)
		{
			Signal openUseCommandPointsSignal = GameSignals.REQUEST_USE_COMMAND_POINTS;
			openUseCommandPointsSignal.AddParameter("StaffTokenViewRequester", requester);
			openUseCommandPointsSignal.Dispatch();
		}

		private static void CloseUseCommandPoints(StaffTokenView requester)
		{
			Signal closeUseCommandPointsSignal = GameSignals.CANCEL_USE_COMMAND_POINTS;
			closeUseCommandPointsSignal.Dispatch();
		}

		/// <summary>
		/// Hides only the panel view; it does not touch district-selection mode.
		/// </summary>
		private void OnElectionDay(ISignalParameters parameters)
		{
			this.view.Deactivate();
		}

		/// <summary>
		/// Feeds back into OpenWithNoParameters, which reshows the panel for the same requester
		/// after a move.
		/// </summary>
		private void OnMoveExecuted(ISignalParameters parameters)
		{
			Signal signal = GameSignals.OPEN_ACTIONS_PANEL_NO_PARAMETERS;
			signal.ClearParameters();
			signal.Dispatch();
		}

		private void OnCommandPointsChanged(ISignalParameters parameters)
		{
			// Skips the refresh while the panel is hidden, and before any Open has stored a
			// requester, since the refresh dereferences it.
			if (this.currentStaffRequester == null || !this.view.activeSelf)
			{
				return;
			}

			Signal signal = GameSignals.OPEN_ACTIONS_PANEL_NO_PARAMETERS;
			signal.ClearParameters();
			signal.Dispatch();
		}
	}
}

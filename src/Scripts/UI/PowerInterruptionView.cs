/*
 * Shows the Power Interruption panel: the district icon, reputation bars, each candidate's avatar
 * with the voters they would lose, a budget slider, and a go button enabled only with a positive
 * budget. Opponents' losses are set when the district is chosen. The acting candidate's loss is
 * recomputed from the saved percentage whenever it changes. After execution the panel closes, the
 * actions panel reopens, the staff token plays its action and a staff status popup is dispatched.
 */
using Common;
using Common.Signal;
using Game;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// View of the interface when the Power Interruption action is selected.
/// </summary>
public class PowerInterruptionView : PowerInterruptionViewViewBase {
	[SerializeField]
	Image districtIcon = null;
	[SerializeField]
	ThreeBarReputationDisplay reputationDisplay = null;
	[SerializeField]
	CandidateAvatarDisplay[] candidateDisplays = null;
	[SerializeField]
	Text[] voterLossTexts = null;
	[SerializeField]
	StaffActionBudgetHandler budgetHandler = null;
	[SerializeField]
	Button goButton = null;

	public override void Awake() {
		base.Awake();
		Assertion.AssertNotNull(districtIcon);
		Assertion.AssertNotNull(reputationDisplay);
		// Candidate displays and loss texts are indexed by candidate position, so each candidate
		// needs a slot; two of each are expected.
		Assertion.Assert(candidateDisplays.Length == 2);
		Assertion.Assert(voterLossTexts.Length == 2);
		Assertion.AssertNotNull(budgetHandler);
		Assertion.AssertNotNull(goButton);

		// Slider moves are passed to ExecuteSetBudget.
		budgetHandler.SetBudgetSetter(delegate(int budget) {
			ExecuteSetBudget(budget);
		});
	}

	public override void SetDistrictExecuted() {
		districtIcon.sprite = SpritePool.ResolveSprite("GetSmallDistrictIconSprite", PowerInterruption.District.Identifier);
		reputationDisplay.UpdateDisplay(PowerInterruption.District);
		CandidatesManagerViewModel candidatesManager = PowerInterruption.District.ParentDistrictsManager.ParentModelCenter.CandidatesManager;
		string loseVotersString = LocalizationCenter.GetTranslation("LoseXVoters");
		for(int icon = 0; icon < candidatesManager.Candidates.Count; icon++) {
			candidateDisplays[icon].UpdateDisplay(candidatesManager.Candidates[icon]);
			// The acting candidate's own loss is left to SavedPercentageChanged.
			if(candidatesManager.Candidates[icon] != PowerInterruption.Staff.ParentCandidate) {
				ReputationViewModel reputation = PowerInterruption.District.FindReputation(candidatesManager.Candidates[icon].Identifier);
				// Opponents lose half their reputation, truncated: 1,234 gives 617 and 7 gives 3.
				int totalLost = (int)(reputation.Value * 0.5f);
				voterLossTexts[icon].text = string.Format(loseVotersString, TextUtils.AsCommaSeparated(totalLost));
			}
		}
		UpdateBudgetDisplay(PowerInterruption.Staff);
	}

	void UpdateBudgetDisplay(StaffViewModel staff) {
		budgetHandler.UpdateBudgetSlider(staff);
		UpdateGoButton();
	}

	void UpdateGoButton() {
		DistrictViewModel districtViewModel = PowerInterruption.District;
		// Any positive budget enables the button.
		goButton.interactable = budgetHandler.Budget > 0f;

		HoverTextDispatcher hoverTextDispatcher = goButton.GetComponent<HoverTextDispatcher>();

		if(goButton.interactable == true) {
			hoverTextDispatcher.TextId = null;
		} else {
			hoverTextDispatcher.TextId = LocalizationCenter.GetTranslation("NoEnoughFunds");
		}
	}
	public override void BudgetChanged(int value) {
		budgetHandler.UpdateView(value);
		UpdateGoButton();
	}
	public override void SavedPercentageChanged(float savePercentage) {
		// The loss comes from the district's reputation, so nothing is computed until a district
		// is set.
		if(PowerInterruption.District == null) {
			return;
		}
		CandidatesManagerViewModel candidatesManager = PowerInterruption.District.ParentDistrictsManager.ParentModelCenter.CandidatesManager;
		CandidateViewModel candidate = PowerInterruption.Staff.ParentCandidate;
		string loseVotersString = LocalizationCenter.GetTranslation("LoseXVoters");
		for(int icon = 0; icon < candidatesManager.Candidates.Count; icon++) {
			// Only the acting candidate's text changes, and the loop stops at the first match.
			if(candidatesManager.Candidates[icon] == candidate) {
				// The controller turns the saved percentage into the number of voters this
				// candidate loses in the district.
				int totalLost = PowerInterruptionController.ComputeReputationLoss(savePercentage, PowerInterruption.District, candidate.Identifier);
				voterLossTexts[icon].text = string.Format(loseVotersString, TextUtils.AsCommaSeparated(totalLost));
				break;
			}
		}
	}

	public override void DoPowerInterruptionExecuted() {
		GameSignals.TOGGLE_OFF_POWER_INTERRUPTION.Dispatch();
		GameSignals.OPEN_ACTIONS_PANEL_NO_PARAMETERS.Dispatch();
		DoAfterExecution(PowerInterruption);
	}

	/// <summary>
	/// Static so it can be called from the view model alone; the token is resolved by the staff
	/// view model.
	/// </summary>
	public static void DoAfterExecution(PowerInterruptionViewModel powerInterruption) {
		var query = Common.Query.QuerySystem.Start("ResolveStaffTokenView");
		query.AddParameter("StaffViewModel", powerInterruption.Staff);
		StaffTokenView staffRequester = Common.Query.QuerySystem.Complete<StaffTokenView>(query);
		staffRequester.DoGenericAction();
		ShowStaffStatusResult(powerInterruption.Staff);
	}
	private static void ShowStaffStatusResult(StaffViewModel staff) {
		/// Dispatched for Visual Feedback when a Power Interruption action has resolved.
		/// Parameters:
		/// 	StaffAvatarName: The name of the avatar to use when showing a Staff Token and Result.
		/// 	WorldPosition: The Staff Token position, so the display happens right above the Staff View.
		///     Text: Text popup to show
		var signal = GameSignals.SHOW_STAFF_STATUS;
		signal.ClearParameters();
		// The token is resolved again here because this helper receives only the staff view model.
		var query = Common.Query.QuerySystem.Start("ResolveStaffTokenView");
		query.AddParameter("StaffViewModel", staff);
		StaffTokenView staffRequester = Common.Query.QuerySystem.Complete<StaffTokenView>(query);
		signal.AddParameter("WorldPosition", staffRequester.WorldPosition);
		signal.AddParameter("StaffAvatarName", staff.CharacterAvatar);
		// DistrictId carries the staff's current district alongside the parameters listed above.
		signal.AddParameter("DistrictId", staff.CurrentDistrict);
		signal.AddParameter("Text", LocalizationCenter.GetTranslation("BrownoutScheduled"));
		signal.Dispatch();
	}
}

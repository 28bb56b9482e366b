/*
 * Shows the Investigate panel: the opponent's scandal tokens in the chosen district, the budget in
 * funds, and an execute button. The button is enabled only when scandals exist and none are
 * unchecked, with hover text naming the reason otherwise. After execution the panel closes, the
 * actions panel reopens, the staff token is animated, and a scandal status popup and a magnifying
 * effect are dispatched.
 */
using Common;
using Common.Signal;
using Game;
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Interface for the investigate action.
/// </summary>
public class InvestigateView : InvestigateViewViewBase {
	static readonly IntGameVariable INVESTIGATE_TEXT_COUNT = new Game.IntGameVariable("InvestigateTextCount");

	[SerializeField]
	ScandalTokenDisplay scandalDisplay = null;
	[SerializeField]
	Text budgetLabel = null;
	[SerializeField]
	Button executeButton = null;
	[SerializeField]
	HoverTextDispatcher executeButtonHover = null;

	public override void Awake() {
		base.Awake();
		Assertion.AssertNotNull(scandalDisplay);
		Assertion.AssertNotNull(budgetLabel);
		Assertion.AssertNotNull(executeButton);
		Assertion.AssertNotNull(executeButtonHover);
	}

	public override void SetDistrictExecuted() {
		base.SetDistrictExecuted();
		// Scandals are looked up for the opponent, since the investigation targets the other
		// candidate.
		CandidateViewModel opponent = Investigate.Staff.ParentCandidate.Opponent;
		ScandalViewModel scandalViewModel = Investigate.District.FindScandal(opponent.Identifier);
		scandalDisplay.UpdateDisplay(scandalViewModel);

		// Example: DisplayCount 3 with UncheckedCount 0 enables the button; DisplayCount 3 with
		// UncheckedCount 1, or DisplayCount 0, disables it.
		executeButton.interactable = scandalViewModel.DisplayCount > 0 &&
			(scandalViewModel.UncheckedCount > 0) == false;

		// Same order as the enable test: having no scandals is reported before having unchecked
		// ones, and an empty id clears the hover.
		if (scandalViewModel.DisplayCount <= 0) {
			executeButtonHover.TextId = "CantInvestigateNoScandals";
		} else if (scandalViewModel.UncheckedCount > 0) {
			executeButtonHover.TextId = "CantInvestigateActiveScandals";
		} else {
			executeButtonHover.TextId = string.Empty;
		}
	}

	public override void BudgetChanged(int value) {
		// The funds icon, wrapped in an anchor named Funds, follows the comma-separated amount.
		budgetLabel.text = TextUtils.AsCommaSeparated(value) + " <a name=\"Funds\"><quad class=\"funds\"></a>";
	}
	#region ViewFunctions
	public override void DoInvestigateExecuted() {
		GameSignals.TOGGLE_OFF_INVESTIGATE.Dispatch();
		GameSignals.OPEN_ACTIONS_PANEL_NO_PARAMETERS.Dispatch();
		DoAfterExecution(Investigate);
	}

	/// <summary>
	/// Static so it can run from a view model alone; the staff token is found through the query
	/// system by the staff view model.
	/// </summary>
	public static void DoAfterExecution(InvestigateViewModel investigate) {
		var query = Common.Query.QuerySystem.Start("ResolveStaffTokenView");
		query.AddParameter("StaffViewModel", investigate.Staff);
		StaffTokenView staffRequester = Common.Query.QuerySystem.Complete<StaffTokenView>(query);
		staffRequester.DoGenericAction();
		/// Dispatched for Visual Feedback when an Investigate action has resolved.
		/// Parameters:
		/// 	WorldPosition: The Staff Token position for spawning UI
		/// 	Color: The target candidate's Theme Color
		/// 	Count: How many scandal tokens exist for the Candidate and District
		/// 	StatusText: Text informing how many scandals were exposed
		/// 	StaffViewModel: The Staff who resolved this action
		/// 	ActionText: Text the player can interpret as the scandals discovered
		var signal = GameSignals.SHOW_SCANDAL_STATUS;
		signal.ClearParameters();
		signal.AddParameter("WorldPosition", staffRequester.WorldPosition);
		CandidateViewModel targetCandidate = investigate.Staff.ParentCandidate.Opponent;
		signal.AddParameter("Color", GameTheme.ResolveThemeColor(targetCandidate));
		ScandalViewModel scandalViewModel = investigate.District.FindScandal(targetCandidate.Identifier);
		signal.AddParameter("Count", scandalViewModel.DisplayCount);
		// Exposed picks between the found-something and found-nothing messages.
		string scandalText = investigate.Exposed ? LocalizationCenter.GetTranslation("DugDirt") : LocalizationCenter.GetTranslation("InvestigationYieldedNothing");
		signal.AddParameter("StatusText", scandalText);
		signal.AddParameter("StaffViewModel", investigate.Staff);
		// The key suffix is drawn from 0 up to one less than the count.
		var rand = UnityEngine.Random.Range(0, INVESTIGATE_TEXT_COUNT.Value);
		string text = LocalizationCenter.GetTranslation("InvestigateText/InvestigateText" + rand);
		signal.AddParameter("ActionText", text);
		signal.Dispatch();
		var effectSignal = GameSignals.PLAY_ONE_SHOT_EFFECT;
		effectSignal.ClearParameters();
		effectSignal.AddParameter("Name", "InvestigateMagnifying");
		effectSignal.AddParameter("ParentTransform", staffRequester.WorldTransform);
		effectSignal.Dispatch();
	}
	#endregion
}

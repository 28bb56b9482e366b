/*
 * Shows the People Power panel for a district: its icon, reputation bars, the popularity patron,
 * the reputation gain range, a logistics stepper with a crowd-size name, and a go button gated by
 * undecided voters and command points. The requesting staff token arrives through the open-panel
 * signal. It must be set before the district, since the go-button check reads its staff.
 * DoPrevious and DoNext keep logistics between 0 and MAX_LOGISTICS, and each change refreshes the
 * labels and the button. After execution a reputation popup and an energy effect are shown, then
 * PEOPLE_POWER_EXECUTED is dispatched.
 */
using Common;
using Common.Signal;
using Game;
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Visual representation for the people power action resolver.
/// </summary>
public class PeoplePowerView : PeoplePowerViewViewBase {
	/// <summary>
	/// Upper bound for DoNext; with 0 to 4 allowed there are five levels, matching the five entries
	/// of GROUP_NAME.
	/// </summary>
	public const int MAX_LOGISTICS = 4;
	static readonly IntGameVariable PEOPLE_POWER_TEXT_COUNT = new Game.IntGameVariable("PeoplePowerTextCount");

	[SerializeField]
	DistrictSmallIconDisplay districtIcon = null;
	[SerializeField]
	ThreeBarReputationDisplay reputation = null;
	[SerializeField]
	PatronTab patron = null;
	[SerializeField]
	Text logisticsLabel = null;
	[SerializeField]
	Text groupLabel = null;
	[SerializeField]
	Text reputationEffectLabel = null;
	[SerializeField]
	Button goButton = null;
	StaffTokenView staffRequester;

	/// <summary>
	/// Indexed directly by logistics, from 0 for Group up to 4 for Occupation, and each is looked
	/// up under PeoplePowerGroupNames.
	/// </summary>
	string[] GROUP_NAME = { "Group", "Crowd", "Protest", "Mob", "Occupation" };
	const string TO = "To";

	public override void Awake() {
		base.Awake();
		Assertion.AssertNotNull(districtIcon);
		Assertion.AssertNotNull(reputation);
		Assertion.AssertNotNull(patron);
		Assertion.AssertNotNull(logisticsLabel);
		Assertion.AssertNotNull(groupLabel);
		Assertion.AssertNotNull(reputationEffectLabel);
		Assertion.AssertNotNull(goButton);
		// Removed again in OnDestroy.
		GameSignals.OPEN_PEOPLE_POWER_PANEL.AddListener(Open);
	}

	public override void OnDestroy() {
		base.OnDestroy();
		GameSignals.OPEN_PEOPLE_POWER_PANEL.RemoveListener(Open);
	}

	void Open(ISignalParameters parameters) {
		StaffTokenView staffToken = (StaffTokenView)parameters.GetParameter("StaffTokenViewRequester");
		SetStaffRequester(staffToken);
	}

	public void SetStaffRequester(StaffTokenView staffRequester) {
		this.staffRequester = staffRequester;
		Assertion.AssertNotNull(this.staffRequester);
	}

	#region View
	public override void SetDistrictExecuted() {
		base.SetDistrictExecuted();
		DistrictViewModel district = PeoplePower.District;
		districtIcon.UpdateDisplay(district.Identifier);
		reputation.UpdateDisplay(district);
		PatronViewModel popularityPatron = district.FindPatronByType(PatronType.Popularity);
		patron.UpdateDisplay(popularityPatron, PeoplePower.Staff.ParentCandidate.Identifier);
		reputationEffectLabel.text = ResolveReputationEffectRange(PeoplePower);
		UpdateGoButton();
	}
	/// <summary>
	/// The minimum is derived from the maximum, so both come from the same view model state; with
	/// min 2 and max 5 the label reads "+2", the translated "To", then 5.
	/// </summary>
	string ResolveReputationEffectRange(PeoplePowerViewModel peoplePower) {
		int max = PeoplePowerController.ResolveMaxReputationEffect(peoplePower);
		int min = PeoplePowerController.ResolveMinReputationEffect(max);
		return string.Format("+{0} {1} {2}", min, LocalizationCenter.GetTranslation(TO), max);
	}

	void UpdateGoButton() {
		if(PeoplePower.District == null) {
			return;
		}
		DistrictViewModel district = PeoplePower.District;
		// Reads the stored requester, so SetStaffRequester must have run before this.
		StaffViewModel staff = staffRequester.Staff;
		int logisticsCost = PeoplePowerController.ResolvePeoplePowerLogistics(staff);
		// Example: logistics 2 with a cost of 1 needs at least 3 command points; at 3 the sum does
		// not exceed them and the button is enabled, at 2 it is disabled. Having no undecided
		// voters disables it regardless.
		goButton.interactable = district.UndecidedVoterCount > 0 &&
			(PeoplePower.Logistics + logisticsCost > staff.ParentCandidate.CommandPoints == false);

		HoverTextDispatcher dispatcher = goButton.GetComponent<HoverTextDispatcher>();
		var base1 = LocalizationCenter.GetTranslation("NoUndecidedVoters");
		var translation = string.Format(base1, district.Name);
		// The hover names the district only when it has no undecided voters; otherwise it is
		// cleared.
		dispatcher.ExplicitText = district.UndecidedVoterCount > 0 ? string.Empty : translation;
	}
	#endregion

	#region Listeners
	public override void DoPeoplePowerExecuted() {
		base.DoPeoplePowerExecuted();
		GameSignals.TOGGLE_OFF_PEOPLE_POWER.Dispatch();
		GameSignals.OPEN_ACTIONS_PANEL_NO_PARAMETERS.Dispatch();
		DoAfterExecution(PeoplePower, staffRequester);
	}
	/// <summary>
	/// Updates the labels and go button when the logistics change.
	/// </summary>
	/// <param name="value">The new logistics value.</param>
	public override void LogisticsChanged(int value) {
		base.LogisticsChanged(value);
		// When the new value is 0 no sign is shown; otherwise a plus precedes the current
		// logistics, e.g. "+3" after the command point icon.
		logisticsLabel.text = value == 0 ? "<quad class=\"commandpoints\"> " + PeoplePower.Logistics
			: "<quad class=\"commandpoints\"> +" + PeoplePower.Logistics;
		reputationEffectLabel.text = ResolveReputationEffectRange(PeoplePower);
		UpdateGoButton();
		UpdateGroupLabel();
	}
	public void DoPrevious() {
		// Stops at 0, so logistics does not go negative and the group name index stays valid.
		if(PeoplePower.Logistics <= 0) {
			return;
		}
		ExecuteSetLogistics(PeoplePower.Logistics - 1);
	}
	public void DoNext() {
		if(PeoplePower.Logistics >= MAX_LOGISTICS) {
			return;
		}
		ExecuteSetLogistics(PeoplePower.Logistics + 1);
	}
	void UpdateGroupLabel() {
		// Guards the array index against a negative level.
		if(PeoplePower.Logistics < 0) {
			return;
		}
		groupLabel.text = LocalizationCenter.GetTranslation("PeoplePowerGroupNames/" + GROUP_NAME[PeoplePower.Logistics]);
	}
	#endregion
	#region ViewFunctions
	/// <summary>
	/// Overload for callers with only the view model; it resolves the staff token by query first.
	/// </summary>
	public static void DoAfterExecution(PeoplePowerViewModel peoplePower) {
		var query = Common.Query.QuerySystem.Start("ResolveStaffTokenView");
		query.AddParameter("StaffViewModel", peoplePower.Staff);
		StaffTokenView staffRequester = Common.Query.QuerySystem.Complete<StaffTokenView>(query);
		DoAfterExecution(peoplePower, staffRequester);
	}
	static void DoAfterExecution(PeoplePowerViewModel peoplePower, StaffTokenView staffRequester) {
		staffRequester.DoGenericAction();
		/// Dispatched for Visual Feedback when a People Power action has resolved.
		///     StaffViewModel: The Staff who resolved this action
		/// 	WorldPosition: The Staff Token position, so the display happens right above the Staff View.
		/// 	District: The district being acted.
		/// 	ReputationChange: Amount of Reputation to change
		/// 	AutoRecycle: Whether the display can be automatically recycled.
		///     Text: Text popup to show
		var signal = GameSignals.SHOW_REPUTATION_RESULT;
		signal.ClearParameters();
		signal.AddParameter("StaffViewModel", staffRequester.Staff);
		signal.AddParameter("WorldPosition", staffRequester.WorldPosition);
		signal.AddParameter("District", peoplePower.District);
		signal.AddParameter("ReputationChange", PeoplePowerController.ResolveReputationEffect(peoplePower));
		signal.AddParameter("AutoRecycle", true);
		var rand = UnityEngine.Random.Range(0, PEOPLE_POWER_TEXT_COUNT.Value);
		string text = LocalizationCenter.GetTranslation("PeoplePowerText/PeoplePowerText" + rand);
		signal.AddParameter("Text", text);
		signal.Dispatch();
		var effectSignal = GameSignals.PLAY_ONE_SHOT_EFFECT;
		effectSignal.ClearParameters();
		effectSignal.AddParameter("Name", "PeoplePowerEnergy");
		effectSignal.AddParameter("ParentTransform", staffRequester.WorldTransform);
		effectSignal.Dispatch();
		// Dispatched last, after the result popup and effect signals.
		GameSignals.PEOPLE_POWER_EXECUTED.Dispatch();
	}
	#endregion
}

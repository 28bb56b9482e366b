/*
 * Shows the Inspire panel for a district: the district and its neighbors as icons, the total
 * reputation across them, the cost and the logistics result. The go button is enabled only when
 * the candidate can afford the budget. The staff token that opened the panel arrives through the
 * open-panel signal and is stored for use after execution. At that point the panel closes, the
 * actions panel reopens and a logistics result popup is dispatched.
 */
using Common;
using Common.Signal;
using Game;
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// View of the interface when an Inspire action is selected
/// </summary>
public class InspireView : InspireViewViewBase {
	static readonly IntGameVariable INSPIRE_TEXT_COUNT = new Game.IntGameVariable("InspireTextCount");

	[SerializeField]
	DistrictSmallIconDisplay currentDistrict = null;
	[SerializeField]
	DistrictSmallIconDisplay[] neighborDistricts = null;
	[SerializeField]
	Text reputationInDistrictsLabel = null;
	[SerializeField]
	Text costLabel = null;
	[SerializeField]
	Text resultsLabel = null;
	[SerializeField]
	Button goButton = null;
	StaffTokenView staffRequester;

	public override void Awake() {
		base.Awake();
		Assertion.AssertNotNull(currentDistrict);
		Assertion.AssertNotNull(reputationInDistrictsLabel);
		Assertion.AssertNotNull(costLabel);
		Assertion.AssertNotNull(resultsLabel);
		Assertion.AssertNotNull(goButton);

		// Subscribed here and removed in OnDestroy, so a destroyed view no longer receives open
		// requests.
		GameSignals.OPEN_INSPIRE_ACTION_PANEL.AddListener(Open);
	}

	public override void OnDestroy() {
		base.OnDestroy();
		GameSignals.OPEN_INSPIRE_ACTION_PANEL.RemoveListener(Open);
	}

	void Open(ISignalParameters parameters) {
		// The signal must carry the requesting token under this key; DoInspireExecuted later
		// animates it.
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
		UpdateDisplay();
	}
	void UpdateDisplay() {
		DistrictViewModel district = Inspire.District;
		CandidateViewModel candidate = Inspire.Staff.ParentCandidate;
		currentDistrict.UpdateDisplay(district.Identifier);
		// Slots are filled in neighbor order and spare slots are hidden; with three slots and two
		// neighbors, slot 2 is hidden, and neighbors beyond the slot count are not shown.
		for (int i = 0; i < neighborDistricts.Length; i++) {
			if (i < district.Neighbors.Count) {
				string districtIdentifier = district.Neighbors[i];
				neighborDistricts[i].UpdateDisplay(districtIdentifier);
			} else {
				neighborDistricts[i].HideDisplay();
			}
		}
		reputationInDistrictsLabel.text = ConstructReputationInDistricts(district);
		costLabel.text = ConstructCostLabel(Inspire.Budget);
		resultsLabel.text = TextUtils.AsSignedText(InspireController.ResolveLogisticsEffect(Inspire, Inspire.Staff.ParentCandidate));
		goButton.interactable = candidate.CanAfford(Inspire.Budget);
		HoverTextDispatcher hoverText = goButton.GetComponent<HoverTextDispatcher>();
		// The hover text explains the disabled state; an empty id clears it when the button is
		// usable.
		hoverText.TextId = goButton.interactable ? string.Empty : "NotEnoughFunds";
	}

	void UpdateGoButton(bool flag) {
		goButton.interactable = flag;
	}

	static string ConstructCostLabel(int cost) {
		return "<quad class=\"funds\"> " + TextUtils.AsCommaSeparated(cost);
	}
	string ConstructReputationInDistricts(DistrictViewModel district) {
		int totalReputation = InspireController.ResolveTotalReputation(Inspire);
		var replaceString = LocalizationCenter.GetTranslation("ReputationInXDistricts");
		// The district count adds one for the current district, so two neighbors give three
		// districts.
		return string.Format(replaceString, TextUtils.AsCommaSeparated(totalReputation), district.Neighbors.Count + 1);
	}
	#endregion
	#region Listeners
	public override void DoInspireExecuted() {
		base.DoInspireExecuted();
		GameSignals.TOGGLE_OFF_INSPIRE.Dispatch();
		GameSignals.OPEN_ACTIONS_PANEL_NO_PARAMETERS.Dispatch();
		DoAfterExecution(Inspire, staffRequester);
	}
	#endregion
	#region View Functions
	/// <summary>
	/// Overload for callers without the token: it is looked up by the staff view model through the
	/// query system, then the shared path runs.
	/// </summary>
	public static void DoAfterExecution(InspireViewModel inspire) {
		var query = Common.Query.QuerySystem.Start("ResolveStaffTokenView");
		query.AddParameter("StaffViewModel", inspire.Staff);
		StaffTokenView staffRequester = Common.Query.QuerySystem.Complete<StaffTokenView>(query);
		DoAfterExecution(inspire, staffRequester);
	}
	public static void DoAfterExecution(InspireViewModel inspire, StaffTokenView staffRequester) {
		staffRequester.DoGenericAction();
		var signal = GameSignals.SHOW_LOGISTICS_RESULT;
		signal.ClearParameters();
		signal.AddParameter("StaffViewModel", staffRequester.Staff);
		signal.AddParameter("WorldPosition", staffRequester.WorldPosition);
		// The amount is recomputed through the controller rather than read back from the label.
		signal.AddParameter("Amount", InspireController.ResolveLogisticsEffect(inspire, inspire.Staff.ParentCandidate));
		// Integer Random.Range excludes the upper bound, so the key suffix runs from 0 to the
		// count minus one.
		var rand = UnityEngine.Random.Range(0, INSPIRE_TEXT_COUNT.Value);
		string text = LocalizationCenter.GetTranslation("InspireText/InspireText" + rand);
		signal.AddParameter("Text", text);
		signal.Dispatch();
	}
	#endregion
}

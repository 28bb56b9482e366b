/*
 * Drives the rally panel, in which the player chooses one of the district's concerns and sets a
 * budget. The view shows the min to max effect and enables the go button only while the budget is
 * above zero and the chosen concern is below 100. Setting the staff preselects the concern that
 * CoreUtils reports as best, or the first one, and then refreshes the budget slider.
 * selectedConcernIndex is the shared state that ties together the toggles, the concern displays,
 * the go button and execution. Execution forces Pro to true, re-sends the chosen concern's name
 * and wraps the base call in "Rally" signals. Completion hands off to ShowResult.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

using Common.Signal;
using Game;
using System.Collections.Generic;

public class CampaignView : CampaignViewViewBase
{
	[SerializeField]
	private ConcernDisplay[] concernDisplays = default(ConcernDisplay[]);

	[SerializeField]
	private Toggle[] concernToggles = default(Toggle[]);

	[SerializeField]
	private StaffActionBudgetHandler budgetHandler = default(StaffActionBudgetHandler);

	[SerializeField]
	private Text effectLabel = default(Text);

	[SerializeField]
	private Button goButton = default(Button);

	private SignalIntegrityHandler signalIntegrity;
	private StaffTokenView staffRequester;
	private StringBuilder contentBuilder = new StringBuilder();
	private const string ACTION_RESULT_HEADER = "CAMPAIGN RESULT";

	private const string TO = "To";
	/// <summary>
	/// Last value given to the Budget setter, returned unchanged by its getter.
	/// </summary>
	private float valueHolder;
	/// <summary>
	/// Index into District.Concerns, concernToggles and concernDisplays at the same time. It starts
	/// at 0 and is changed only by SelectConcern.
	/// </summary>
	private int selectedConcernIndex;

	public override void Awake()
	{
		base.Awake();

		Assertion.Assert(concernToggles.Length > 0);
		Assertion.AssertNotNull(budgetHandler);
		Assertion.AssertNotNull(effectLabel);
		Assertion.AssertNotNull(goButton);

		// Routes the handler's slider value into the view model's budget command.
		budgetHandler.SetBudgetSetter(budget => { ExecuteSetBudget(budget); });
	}

	public void SetStaffRequester(StaffTokenView staffRequester)
	{
		// Only stores the token, which DoCampaignExecuted later passes to ShowResult.
		this.staffRequester = staffRequester;
	}

	public override void BudgetChanged(int value)
	{
		budgetHandler.UpdateView(value);
		UpdateGoButton();
	}

	public override void MaxEffectChanged(int value)
	{
		UpdateEffectLabel();
	}

	public override void MinEffectChanged(int value)
	{
		UpdateEffectLabel();
	}

	private void UpdateEffectLabel()
	{
		// The numbers are concatenated without formatting, for example "+5 To 10" with To
		// translated.
		effectLabel.text = "+" + Campaign.MinEffect
				+ " " + LocalizationCenter.GetTranslation(TO)
				+ " " + Campaign.MaxEffect;
	}

	/// <summary>
	/// Hides the base Budget. The setter keeps the float and sends its floor, so setting 12.7 sends
	/// ExecuteSetBudget(12).
	/// </summary>
	public new float Budget
	{
		get { return valueHolder; }
		set
		{
			valueHolder = value * 1.0f;
			ExecuteSetBudget(Mathf.FloorToInt(valueHolder));
		}
	}

	/// <summary>
	/// These setters act only on true, so turning a toggle off leaves the selection as it is. They
	/// map to the first and second concern.
	/// </summary>
	public bool ToggleConcern1 { set { if (value) SelectConcern(0); } }
	public bool ToggleConcern2 { set { if (value) SelectConcern(1); } }

	private void SelectConcern(int index)
	{
		// The index is stored first, so later budget-driven checks and ExecuteDoCampaign read the
		// concern that was just chosen.
		selectedConcernIndex = index;
		string result = Campaign.District.Concerns[selectedConcernIndex].Name;
		ExecuteSetConcern(result);
		UpdateDisplay();
	}

	public override void ExecuteSetStaff(StaffViewModel staff)
	{
		base.ExecuteSetStaff(staff);

		// The best concern is selected before the budget display is refreshed, because that
		// refresh reads Concerns[selectedConcernIndex].
		ToggleBestConcern();
		UpdateBudgetDisplay(Campaign.Staff);
	}

	public override void ExecuteSetConcern(string concern)
	{
		base.ExecuteSetConcern(concern);

		UpdateGoButton(concern);
	}

	private void UpdateBudgetDisplay(StaffViewModel staff)
	{
		budgetHandler.UpdateBudgetSlider(staff);
		UpdateGoButton();
	}

	private void UpdateGoButton()
	{
		// A zero or negative budget returns early with the budget message, without reading the
		// district.
		if (budgetHandler.Budget <= 0)
		{
			goButton.interactable = false;
			HoverTextDispatcher hoverText = goButton.GetComponent<HoverTextDispatcher>();
			string youNeedToBudgetText = LocalizationCenter.GetTranslation("YouNeedToBudget");
			hoverText.ExplicitText = youNeedToBudgetText;
			return;
		}

		DistrictViewModel district = Campaign.District;
		ConcernViewModel currentConcern = district.Concerns[selectedConcernIndex];
		// Concern values top out at 100: a value of 99 still allows the action, while 100 disables
		// it with the "full" hover text.
		bool isBelowMaxConcern = currentConcern.Value < 100;
		UpdateGoButton(isBelowMaxConcern);
	}

	private void UpdateGoButton(bool isBelowMaxConcern)
	{
		goButton.interactable = budgetHandler.Budget > 0 && isBelowMaxConcern;
		HoverTextDispatcher hover = goButton.GetComponent<HoverTextDispatcher>();
		string fullVotersText = LocalizationCenter.GetTranslation("XIsFull");
		string resultH = LocalizationCenter.GetTranslation("Concern");
		string result = string.Format(fullVotersText, resultH);
		// The hover text is empty while the concern is below the cap; otherwise XIsFull is
		// formatted with the translated Concern word.
		hover.ExplicitText = isBelowMaxConcern ? string.Empty : result;
	}

	private void UpdateGoButton(int index)
	{
		DistrictViewModel district = Campaign.District;
		ConcernViewModel currentConcern = district.Concerns[selectedConcernIndex];
		bool isBelowMaxConcern = currentConcern.Value < 100;
		UpdateGoButton(isBelowMaxConcern);
	}

	private void UpdateGoButton(string concernText)
	{
		DistrictViewModel district = Campaign.District;
		// Looks the concern up by the name ExecuteSetConcern received, not by the stored index.
		ConcernViewModel currentConcern = district.FindConcern(concernText);
		goButton.interactable =
				budgetHandler.Budget > 0
				&& currentConcern.Value < 100;

		bool isBelowMaxConcern = currentConcern.Value < 100;
		UpdateGoButton(isBelowMaxConcern);
	}

	private void ToggleBestConcern()
	{
		ConcernViewModel bestConcern = CoreUtils.GetBestConcern(Campaign.District, Campaign.Staff.ParentCandidate);

		// With no best concern, the first toggle and first concern are chosen.
		if (bestConcern == null)
		{
			concernToggles[0].isOn = true;
			SelectConcern(0);
		}
		else
		{
			IList<ConcernViewModel> concerns = Campaign.District.Concerns;
			for (int index = 0; index < concerns.Count; index++)
			{
				ConcernViewModel concern = concerns[index];
				// Matches by reference. If no element is the same object as bestConcern, no toggle
				// or concern is selected here.
				if (bestConcern == concern)
				{
					concernToggles[index].isOn = true;
					SelectConcern(index);
					break;
				}
			}
		}
	}

	public override void ExecuteDoCampaign()
	{
		// Re-sends the selected concern so the view model carries the toggle's choice at execution
		// time.
		ExecuteSetPro(true);
		string result = Campaign.District.Concerns[selectedConcernIndex].Name;
		ExecuteSetConcern(result);

		CoreUtils.DispatchExecutionSignal(GameSignals.BEFORE_ACTION_EXECUTION, "Rally",
				Campaign.Staff.ParentCandidate, Campaign.District);
		base.ExecuteDoCampaign();
		CoreUtils.DispatchExecutionSignal(GameSignals.AFTER_ACTION_EXECUTION, "Rally",
				Campaign.Staff.ParentCandidate, Campaign.District);
	}

	public override void DoCampaignExecuted()
	{
		base.DoCampaignExecuted();

		GameSignals.TOGGLE_OFF_RALLY.Dispatch();

		GameSignals.OPEN_ACTIONS_PANEL_NO_PARAMETERS.Dispatch();

		ShowResult(Campaign, staffRequester);
	}

	public static void ShowResult(CampaignViewModel campaign, StaffTokenView staffView)
	{
		staffView.Rally();

		Signal resultSignal = GameSignals.SHOW_RALLY_RESULT;
		resultSignal.ClearParameters();
		resultSignal.AddParameter("StaffViewModel", staffView.Staff);
		resultSignal.AddParameter("WorldPosition", staffView.WorldPosition);
		resultSignal.AddParameter("ConcernName", campaign.Concern);

		// The concern name must be non-empty before it is looked up in the district.
		Assertion.AssertNotEmpty(campaign.Concern);
		ConcernViewModel concern = campaign.District.FindConcern(campaign.Concern);
		resultSignal.AddParameter("CurrentConcern", concern.Value);

		// The change is signed by Pro: ConcernChange 8 with Pro false is sent as -8.
		int res = campaign.ConcernChange * (campaign.Pro ? 1 : -1);
		resultSignal.AddParameter("ConcernChange", res);

		resultSignal.Dispatch();

		Signal effectSignal = GameSignals.PLAY_ONE_SHOT_EFFECT;
		effectSignal.ClearParameters();
		effectSignal.AddParameter("Name", "Megaphones");
		effectSignal.AddParameter("ParentTransform", staffView.WorldTransform);
		effectSignal.Dispatch();

		GameSignals.RALLY_EXECUTED.Dispatch();
	}

	private void UpdateDisplay()
	{
		// The loop runs over the displays, so Concerns and concernToggles need at least as many
		// entries as concernDisplays.
		for (int index = 0; index < concernDisplays.Length; index++)
		{
			ConcernViewModel concern = Campaign.District.Concerns[index];
			concernDisplays[index].UpdateDisplay(concern, concernToggles[index].isOn);
		}
	}
}

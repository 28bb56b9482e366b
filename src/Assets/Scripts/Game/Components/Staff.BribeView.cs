/*
 * Drives the panel for a staff bribe in one district. It shows the district icon, reputation bars,
 * bribe count, budget slider and the possible reputation range. The go button is enabled only
 * while the budget is above zero and the candidate's reputation is below the district population.
 * Slider moves reach the view model through ExecuteSetBudget, and BudgetChanged and
 * DistrictChanged recompute the button. ExecuteDoBribe wraps the base call in before and after
 * action signals. DoBribeExecuted closes the panel, reopens the actions panel and hands off to
 * ShowResult, which plays the token animation, a result popup with a random text, a coin effect
 * and the executed signal.
 */
using UnityEngine;
using UnityEngine.UI;

using Common;
using Common.Signal;
using Game;

public class BribeView : global::BribeViewViewBase
{
	[SerializeField]
	private DistrictSmallIconDisplay districtIcon = default(DistrictSmallIconDisplay);

	[SerializeField]
	private ThreeBarReputationDisplay reputationDisplay = default(ThreeBarReputationDisplay);

	[SerializeField]
	private Text bribeCountLabel = default(Text);

	[SerializeField]
	private StaffActionBudgetHandler budgetHandler = default(StaffActionBudgetHandler);

	[SerializeField]
	private Text reputationChangeLabel = default(Text);

	[SerializeField]
	private Button goButton = default(Button);

	/// <summary>
	/// Token that opened the panel. SetStaffRequester must run before DistrictChanged receives a
	/// non-null district and before DoBribeExecuted, because both read it.
	/// </summary>
	private StaffTokenView staffRequester;

	private const string TO = "To";

	public override void Awake()
	{
		base.Awake();

		Assertion.AssertNotNull(districtIcon);
		Assertion.AssertNotNull(reputationDisplay);
		Assertion.AssertNotNull(bribeCountLabel);
		Assertion.AssertNotNull(budgetHandler);
		Assertion.AssertNotNull(reputationChangeLabel);

		// Routes the handler's slider value into the view model's budget command.
		budgetHandler.SetBudgetSetter(budget => { ExecuteSetBudget(budget); });
	}

	public void SetStaffRequester(StaffTokenView staffRequester)
	{
		this.staffRequester = staffRequester;
		Assertion.AssertNotNull(this.staffRequester);

		// Pushes the requester's staff into the view model as soon as the token is known.
		ExecuteSetStaff(this.staffRequester.Staff);
	}

	public override void DistrictChanged(DistrictViewModel district)
	{
		base.DistrictChanged(district);
		// For a null district the base handler still runs, but no display is touched.
		if (district == null) return;

		districtIcon.UpdateDisplay(district.Identifier);
		reputationDisplay.UpdateDisplay(district);
		bribeCountLabel.text = district.BribeCount.ToString();

		UpdateBudgetDisplay(staffRequester.Staff);
	}

	private void UpdateBudgetDisplay(StaffViewModel staff)
	{
		budgetHandler.UpdateBudgetSlider(staff);
		UpdateGoButton();
	}

	private void UpdateGoButton()
	{
		DistrictViewModel district = Bribe.District;
		ReputationViewModel selectedCandidateReputation =
				district.FindReputation(Bribe.Staff.ParentCandidate.Identifier);
		// Reputation is capped at the district population: population 5000 with reputation 5000
		// gives false, which disables the button with the "full" hover text.
		bool isBelowMaxReputation = selectedCandidateReputation.Value < district.Population;

		bool isStaffSelected = budgetHandler.Budget > 0 && isBelowMaxReputation;
		goButton.interactable = isStaffSelected;
		HoverTextDispatcher hover = goButton.GetComponent<HoverTextDispatcher>();
		if (!isStaffSelected)
		{
			// The budget case is tested first, so when both conditions fail only the budget
			// message is shown.
			if (budgetHandler.Budget <= 0)
			{
				string youNeedToBudgetText = LocalizationCenter.GetTranslation("YouNeedToBudget");
				hover.ExplicitText = youNeedToBudgetText;
			}
			else
			{
				string fullVotersText = LocalizationCenter.GetTranslation("XIsFull");
				string reputationText = LocalizationCenter.GetTranslation("Reputation");
				string result = string.Format(fullVotersText, reputationText);
				hover.ExplicitText = result;
			}
		}
		else
		{
			hover.ExplicitText = string.Empty;
		}
	}

	public override void BudgetChanged(int value)
	{
		budgetHandler.UpdateView(value);

		// UpdateGoButton reads Bribe.District, so the button is left alone until a district is
		// set; the slider view is still updated.
		if (Bribe.District == null) return;

		UpdateGoButton();
	}

	public override void MaxReputationChangeChanged(int value)
	{
		base.MaxReputationChangeChanged(value);

		// Builds "+min To max" with both numbers passed through AsCommaSeparated and the
		// translated To word between them.
		reputationChangeLabel.text =
				"+" + TextUtils.AsCommaSeparated(Bribe.MinReputationChange)
				+ " " + LocalizationCenter.GetTranslation(TO)
				+ " " + TextUtils.AsCommaSeparated(Bribe.MaxReputationChange);
	}


	public override void ExecuteDoBribe()
	{
		// The before and after signals bracket the base call, so listeners see the state on both
		// sides of the bribe.
		CoreUtils.DispatchExecutionSignal(GameSignals.BEFORE_ACTION_EXECUTION, "Bribe",
				Bribe.Staff.ParentCandidate, Bribe.District);
		base.ExecuteDoBribe();
		CoreUtils.DispatchExecutionSignal(GameSignals.AFTER_ACTION_EXECUTION, "Bribe",
				Bribe.Staff.ParentCandidate, Bribe.District);
	}

	public override void DoBribeExecuted()
	{
		GameSignals.TOGGLE_OFF_BRIBE.Dispatch();
		GameSignals.OPEN_ACTIONS_PANEL_NO_PARAMETERS.Dispatch();

		ShowResult(Bribe, staffRequester);
	}

	public static void ShowResult(BribeViewModel bribe, StaffTokenView staffView)
	{
		staffView.Bribe();

		Signal resultSignal = GameSignals.SHOW_REPUTATION_RESULT;
		// The signal object is shared, so parameters from its previous dispatch are cleared before
		// new ones are added.
		resultSignal.ClearParameters();
		resultSignal.AddParameter("StaffViewModel", staffView.Staff);
		resultSignal.AddParameter("WorldPosition", staffView.WorldPosition);
		resultSignal.AddParameter("District", bribe.District);
		resultSignal.AddParameter("ReputationChange", bribe.ReputationChange);
		resultSignal.AddParameter("AutoRecycle", true);

		// Random.Range with int bounds excludes the maximum: a count of 3 picks 0 to 2, giving
		// keys BribeText0 to BribeText2.
		int randomResult = Random.Range(0, BRIBE_TEXT_COUNT.Value);
		string text = LocalizationCenter.GetTranslation("BribeText/BribeText" + randomResult);
		resultSignal.AddParameter("Text", text);

		resultSignal.Dispatch();

		Signal effectSignal = GameSignals.PLAY_ONE_SHOT_EFFECT;
		effectSignal.ClearParameters();
		effectSignal.AddParameter("Name", "BribeCoins");
		effectSignal.AddParameter("ParentTransform", staffView.WorldTransform);
		effectSignal.Dispatch();

		GameSignals.BRIBE_EXECUTED.Dispatch();
	}

	/// <summary>
	/// Number of bribe text variants, read from the game variable BribeTextCount.
	/// </summary>
	private static readonly IntGameVariable BRIBE_TEXT_COUNT =
			new IntGameVariable("BribeTextCount");
}

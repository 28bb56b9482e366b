/*
 * Drives the distract-voters panel. When the district is set, it shows the district icon and
 * reputation bars and refreshes the budget slider. Each budget change updates the go button, which
 * needs only a positive budget. It also updates the undecided-voter loss that
 * DistractVotersController computes from the view model. On completion the panel closes and the
 * actions panel reopens. DoAfterExecution then resolves the staff's token through the query
 * system, plays its generic action and shows a staff status popup.
 */
using UnityEngine;
using UnityEngine.UI;

using Common;
using Common.Query;
using Common.Signal;
using Game;

public class DistractVotersView : DistractVotersViewViewBase
{
	[SerializeField]
	private ThreeBarReputationDisplay reputationDisplay = default(ThreeBarReputationDisplay);

	[SerializeField]
	private Image districtIcon = default(Image);

	[SerializeField]
	private Text votesLostLabel = default(Text);

	[SerializeField]
	private Text reputationEffectLabel = default(Text);

	[SerializeField]
	private StaffActionBudgetHandler budgetHandler = default(StaffActionBudgetHandler);

	[SerializeField]
	private Button goButton = default(Button);

	public override void Awake()
	{
		base.Awake();
		// Routes the handler's slider value into the view model's budget command.
		budgetHandler.SetBudgetSetter(budget => { ExecuteSetBudget(budget); });
	}

	private void UpdateBudgetDisplay(StaffViewModel staff)
	{
		budgetHandler.UpdateBudgetSlider(staff);
		UpdateGoButton();
	}

	private void UpdateGoButton()
	{
		DistrictViewModel district = DistractVoters.District;
		goButton.interactable = budgetHandler.Budget > 0;
		HoverTextDispatcher hover = goButton.GetComponent<HoverTextDispatcher>();
		// With no budget the hover shows the translated NoEnoughFunds text; otherwise its TextId
		// is cleared to null.
		if (budgetHandler.Budget <= 0)
		{
			hover.TextId = LocalizationCenter.GetTranslation("NoEnoughFunds");
		}
		else
		{
			hover.TextId = null;
		}
	}

    public override void BudgetChanged(int value)
	{
		base.BudgetChanged(value);
		budgetHandler.UpdateView(value);
		UpdateGoButton();

		// The slider and button are updated before this return; only the loss labels need a
		// district.
		if (DistractVoters.District == null) return;

		float votesLost = DistractVotersController.ResolvePercentageOfUndecided(DistractVoters);
		votesLostLabel.text = string.Format(LocalizationCenter.GetTranslation("LoseXOfVoters"), TextUtils.ToPercentText(votesLost));
		// The same fraction feeds both labels, shown as the voters lost and, negated, as the
		// reputation effect.
		reputationEffectLabel.text = TextUtils.ToPercentText(-votesLost);
	}

    public override void SetDistrictExecuted()
    {
        base.SetDistrictExecuted();
        districtIcon.sprite = SpritePool.ResolveSprite("GetSmallDistrictIconSprite", DistractVoters.District.Identifier);
        reputationDisplay.UpdateDisplay(DistractVoters.District);
		// The slider is refreshed for the action's staff only once a district is known.
		UpdateBudgetDisplay(DistractVoters.Staff);
    }

	public override void DoDistractVotersExecuted()
	{
		GameSignals.TOGGLE_OFF_DISTRACT_VOTERS.Dispatch();

		GameSignals.OPEN_ACTIONS_PANEL_NO_PARAMETERS.Dispatch();

		DoAfterExecution(DistractVoters);
	}

	public static void DoAfterExecution(DistractVotersViewModel distractVoters)
	{
		// The static method resolves the token from the staff view model through the query system,
		// so it needs no view instance.
		IQueryRequest request = QuerySystem.Start("ResolveStaffTokenView");
		request.AddParameter("StaffViewModel", distractVoters.Staff);
		StaffTokenView staffView = QuerySystem.Complete<StaffTokenView>(request);
		staffView.DoGenericAction();

		ShowStaffStatusResult(distractVoters.Staff);
	}

	private static void ShowStaffStatusResult(StaffViewModel staff)
	{
		Signal signal = GameSignals.SHOW_STAFF_STATUS;
		signal.ClearParameters();
		
		// Resolves the token again on its own to get the popup's world position.
		IQueryRequest request = QuerySystem.Start("ResolveStaffTokenView");
		request.AddParameter("StaffViewModel", staff);
		StaffTokenView staffView = QuerySystem.Complete<StaffTokenView>(request);
		signal.AddParameter("WorldPosition", staffView.WorldPosition);
		signal.AddParameter("StaffAvatarName", staff.CharacterAvatar);
		signal.AddParameter("DistrictId", staff.CurrentDistrict);
		
		signal.AddParameter("Text", LocalizationCenter.GetTranslation("BrownoutScheduled"));
		
		signal.Dispatch();
	}
}

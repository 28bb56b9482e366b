/*
 * Drives the expel panel. When the district is set, the opponent staff selector switches to that
 * district from the acting candidate's view. The execute button is enabled only if the candidate
 * can afford the budget and at least one opponent staff is there. Before the base call, execution
 * copies the selected opponent into the view model as the target. Completion closes the panel and
 * reopens the actions panel. DoAfterExecution then plays the token's generic action, shows a
 * targeted status popup with a random action text and the Expelled status, and plays a smoke
 * effect.
 */
using UnityEngine;
using UnityEngine.UI;

using Common;
using Common.Query;
using Common.Signal;
using Game;

public class ExpelView : ExpelViewViewBase
{
	[SerializeField]
	private OpponentStaffSelectionHandler staffSelectionHandler = default(OpponentStaffSelectionHandler);

	[SerializeField]
	private Text budgetLabel = default(Text);

	[SerializeField]
	private Button executeButton = default(Button);

	public override void Awake()
	{
		base.Awake();
		Assertion.AssertNotNull(staffSelectionHandler);
		Assertion.AssertNotNull(budgetLabel);
		Assertion.AssertNotNull(executeButton);
	}

	public override void SetDistrictExecuted()
	{
		staffSelectionHandler.ChangePerspective(Expel.Staff.ParentCandidate, Expel.District.Identifier);
	    // Both conditions are checked only when the district is set, not when the budget changes
	    // later.
	    executeButton.interactable =
		    Expel.Staff.ParentCandidate.CanAfford(Expel.Budget)
		    && staffSelectionHandler.OpponentStaffCount > 0;
	}

	public override void BudgetChanged(int value)
	{
		// Shows only the comma-separated number.
		budgetLabel.text = TextUtils.AsCommaSeparated(value);
	}

	public override void ExecuteDoExpel()
	{
		StaffViewModel selectedStaff = staffSelectionHandler.SelectedStaff;
		Assertion.AssertNotNull(selectedStaff);
		// The target must be set before the base call, because DoAfterExecution reads
		// expel.TargetStaff.
		ExecuteSetTargetStaff(selectedStaff);

		base.ExecuteDoExpel();
	}

	public override void DoExpelExecuted()
	{
		GameSignals.TOGGLE_OFF_EXPEL.Dispatch();

		GameSignals.OPEN_ACTIONS_PANEL_NO_PARAMETERS.Dispatch();

		DoAfterExecution(Expel);
	}

	public static void DoAfterExecution(ExpelViewModel expel)
	{
		IQueryRequest request = QuerySystem.Start("ResolveStaffTokenView");
		request.AddParameter("StaffViewModel", expel.Staff);
		StaffTokenView staffView = QuerySystem.Complete<StaffTokenView>(request);
		staffView.DoGenericAction();

		Signal signal = GameSignals.SHOW_TARGETTED_STAFF_STATUS;
		signal.ClearParameters();
		signal.AddParameter("ActorAvatar", expel.Staff.CharacterAvatar);

		// Picks 0 to ExpelTextCount minus one, because the int maximum of Random.Range is
		// excluded.
		int index = Random.Range(0, EXPEL_TEXT_COUNT.Value);
		string text = LocalizationCenter.GetTranslation("ExpelText/ExpelText" + index);
		signal.AddParameter("ActionText", text);

		signal.AddParameter("TargetAvatar", expel.TargetStaff.CharacterAvatar);
		signal.AddParameter("StatusText", LocalizationCenter.GetTranslation("Expelled"));
		signal.Dispatch();

		Signal effectSignal = GameSignals.PLAY_ONE_SHOT_EFFECT;
		effectSignal.ClearParameters();
		effectSignal.AddParameter("Name", "BlockadeSmoke");
		effectSignal.AddParameter("ParentTransform", staffView.WorldTransform);
		effectSignal.Dispatch();
	}

	/// <summary>
	/// Number of expel text variants, read from the game variable ExpelTextCount.
	/// </summary>
	private static readonly IntGameVariable EXPEL_TEXT_COUNT =
			new IntGameVariable("ExpelTextCount");
}

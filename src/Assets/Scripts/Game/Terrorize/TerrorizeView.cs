/*
 * Drives the panel where a staff member spends funds to terrorize an opposing staff member in a
 * district. When a district is set, the opponent selection handler switches to the acting staff's
 * candidate and district. The budget is then recomputed for the chosen number of turns, and the
 * execute button is enabled only if the candidate can afford it and at least one opponent staff
 * exists. The increase and decrease actions move the turn count between 1 and 5 and repeat that
 * recomputation. Executing passes the selected target and the turn count to the base view before
 * the base execution runs. Once execution completes, the static follow-up plays the token
 * animation, a one-shot effect and a status popup over the target.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Game;
using Common.Query;
using Common.Signal;
using Common;

public class TerrorizeView : TerrorizeViewViewBase
{
    /// <summary>
    /// Game variable holding how many localized threaten lines exist; it is read as the exclusive
    /// upper bound when one line is picked at random.
    /// </summary>
    private static readonly IntGameVariable THREATEN_TEXT_COUNT = new IntGameVariable("ThreatenTextCount");

    [SerializeField]
    private OpponentStaffSelectionHandler staffSelectionHandler;

    [SerializeField]
    private Text numberOfTurnsLabel;

    [SerializeField]
    private Text budgetLabel;

    [SerializeField]
    private Button executeButton;

    /// <summary>
    /// Number of turns (days) the action is bought for; it starts at 1 and is kept within 1 to 5 by
    /// IncreaseBudget and DecreaseBudget.
    /// </summary>
    private int currentNumberOfTurns = 1;

    public override void Awake()
    {
        base.Awake();

        Assertion.AssertNotNull(staffSelectionHandler);
        Assertion.AssertNotNull(numberOfTurnsLabel);
        Assertion.AssertNotNull(budgetLabel);
        Assertion.AssertNotNull(executeButton);
    }

    public override void SetDistrictExecuted()
    {
        staffSelectionHandler.ChangePerspective(Terrorize.Staff.ParentCandidate, Terrorize.District.Identifier);

        // The budget depends on the turn count, so it is recomputed for this district instead of
        // being kept from an earlier one.
        Terrorize.Budget = TerrorizeController.ResolveBudget(Terrorize, currentNumberOfTurns);

        // Both conditions must hold: the candidate can afford the new budget, and there is at
        // least one opponent staff to target.
        executeButton.interactable = Terrorize.Staff.ParentCandidate.CanAfford(Terrorize.Budget) && (staffSelectionHandler.OpponentStaffCount > 0);
    }

    public override void BudgetChanged(int value)
    {
        // Both labels are refreshed on every budget change, so the day label follows
        // currentNumberOfTurns, which is updated before the budget is reassigned.
        budgetLabel.text = TextUtils.AsCommaSeparated(value) + " <a name=\"Funds\"><quad class=\"funds\"></a>";
        numberOfTurnsLabel.text = currentNumberOfTurns + " Day";
    }

    public void IncreaseBudget()
    {
        // At the cap of 5 the call returns early and the budget is left unchanged.
        if (currentNumberOfTurns >= 5) return;
        currentNumberOfTurns++;
        UpdateBudgetRow();
    }

    public void DecreaseBudget()
    {
        // The floor is 1 turn; at 1 the call does nothing.
        if (currentNumberOfTurns <= 1) return;
        currentNumberOfTurns--;
        UpdateBudgetRow();
    }

    private void UpdateBudgetRow()
    {
        // Same recomputation as SetDistrictExecuted. For example, going from 2 to 3 turns asks
        // ResolveBudget for 3 turns and re-checks affordability.
        Terrorize.Budget = TerrorizeController.ResolveBudget(Terrorize, currentNumberOfTurns);

        executeButton.interactable = Terrorize.Staff.ParentCandidate.CanAfford(Terrorize.Budget) && (staffSelectionHandler.OpponentStaffCount > 0);
    }

    public override void ExecuteDoTerrorize()
    {
        StaffViewModel targetStaff = staffSelectionHandler.SelectedStaff;
        Assertion.AssertNotNull(targetStaff);
        // The target and turn count must be set before base.ExecuteDoTerrorize so the execution
        // sees them.
        ExecuteSetTargetStaff(targetStaff);
        ExecuteSetNumberOfTurns(currentNumberOfTurns);
        base.ExecuteDoTerrorize();
    }

    public override void DoTerrorizeExecuted()
    {
        GameSignals.TOGGLE_OFF_TERRORIZE.Dispatch();
        GameSignals.OPEN_ACTIONS_PANEL_NO_PARAMETERS.Dispatch();
        DoAfterExecution(Terrorize);
    }

    /// <summary>
    /// Static, so it works from the view model alone. It resolves the actor's token view through
    /// the query system, plays its terrorize animation and attaches the effect to that token's
    /// transform.
    /// </summary>
    public static void DoAfterExecution(TerrorizeViewModel terrorize)
    {
        IQueryRequest request = QuerySystem.Start("ResolveStaffTokenView");
        request.AddParameter("StaffViewModel", terrorize.Staff);
        StaffTokenView staffTokenView = QuerySystem.Complete<StaffTokenView>(request);
        staffTokenView.Terrorize();

        Signal signal = GameSignals.PLAY_ONE_SHOT_EFFECT;
        // The signal is a shared static instance, so earlier parameters are cleared before the new
        // ones are added.
        signal.ClearParameters();
        signal.AddParameter("Name", "ThreatenSkulls");
        signal.AddParameter("ParentTransform", staffTokenView.WorldTransform);
        signal.Dispatch();

        ShowTargetStaffStatusResult(terrorize.Staff, terrorize.TargetStaff);
    }

    private static void ShowTargetStaffStatusResult(StaffViewModel actor, StaffViewModel target)
    {
        Signal signal = GameSignals.SHOW_TARGETTED_STAFF_STATUS;
        signal.ClearParameters();

        IQueryRequest request = QuerySystem.Start("ResolveStaffTokenView");
        request.AddParameter("StaffViewModel", target);
        StaffTokenView staffTokenView = QuerySystem.Complete<StaffTokenView>(request);

        signal.AddParameter("WorldPosition", staffTokenView.WorldPosition);
        signal.AddParameter("ActorAvatar", actor.CharacterAvatar);
        // Unity's integer Random.Range excludes the upper bound, so a count of 3 gives index 0, 1
        // or 2, which is appended to the key prefix.
        int randomIndex = UnityEngine.Random.Range(0, THREATEN_TEXT_COUNT.Value);
        string key = "ThreatenText/ThreatenText" + randomIndex;
        string text = LocalizationCenter.GetTranslation(key);
        signal.AddParameter("ActionText", text);
        signal.AddParameter("TargetAvatar", target.CharacterAvatar);
        signal.AddParameter("StatusText", LocalizationCenter.GetTranslation("ScaredStiff"));
        signal.Dispatch();
    }
}

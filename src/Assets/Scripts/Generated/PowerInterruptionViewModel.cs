/*
 * Adds an Int32 budget, an Int32 count of protected voters and a Single saved percentage to
 * StaffActionViewModel. Bind creates them after the base Bind runs.
 */
using System;

[DiagramInfo("PartyAnimals")]
public class PowerInterruptionViewModelBase : StaffActionViewModel
{
    public PowerInterruptionViewModelBase(
        PowerInterruptionControllerBase controller,
        bool initialize=true) : base(controller, initialize) { }

    public PowerInterruptionViewModelBase() { }

    public P<Int32> _BudgetProperty;
    public P<Int32> _ProtectedVotersProperty;
    /// <summary>
    /// Single, unlike the Int32 voter count; Bind sets no link between the two, so nothing here
    /// derives one from the other.
    /// </summary>
    public P<Single> _SavedPercentageProperty;

    public override void Bind()
    {
        base.Bind();
        _BudgetProperty = new P<Int32>(this, "Budget");
        _ProtectedVotersProperty = new P<Int32>(this, "ProtectedVoters");
        _SavedPercentageProperty = new P<Single>(this, "SavedPercentage");
    }

    protected CommandWithSenderAndArgument<PowerInterruptionViewModel, Int32> _SetBudget;
    protected CommandWithSender<PowerInterruptionViewModel> _DoPowerInterruption;
}

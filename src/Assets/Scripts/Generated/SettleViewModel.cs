/*
 * Adds an Int32 budget and an Int32 count of settled scandals to StaffActionViewModel. Bind
 * creates both after the base Bind.
 */
using System;

[DiagramInfo("PartyAnimals")]
public class SettleViewModelBase : StaffActionViewModel
{
    public SettleViewModelBase(
        SettleControllerBase controller,
        bool initialize=true) : base(controller, initialize) { }

    public SettleViewModelBase() { }

    public P<Int32> _BudgetProperty;
    public P<Int32> _ScandalsSettledProperty;

    public override void Bind()
    {
        base.Bind();
        _BudgetProperty = new P<Int32>(this, "Budget");
        _ScandalsSettledProperty = new P<Int32>(this, "ScandalsSettled");
    }

    /// <summary>
    /// _SetBudget takes an Int32 argument; _DoSettle takes only its sender.
    /// </summary>
    protected CommandWithSenderAndArgument<SettleViewModel, Int32> _SetBudget;
    protected CommandWithSender<SettleViewModel> _DoSettle;
}

/*
 * Adds a budget and a target staff member to StaffActionViewModel. Both fields are created in Bind
 * after the base Bind and stay null before it.
 */
using System;

[DiagramInfo("PartyAnimals")]
public class ExpelViewModelBase : StaffActionViewModel
{
    public ExpelViewModelBase(
        ExpelControllerBase controller,
        bool initialize=true) : base(controller, initialize) { }

    public ExpelViewModelBase() { }

    public P<Int32> _BudgetProperty;
    public P<StaffViewModel> _TargetStaffProperty;

    public override void Bind()
    {
        base.Bind();
        _BudgetProperty = new P<Int32>(this, "Budget");
        _TargetStaffProperty = new P<StaffViewModel>(this, "TargetStaff");
    }

    /// <summary>
    /// _SetTargetStaff takes a StaffViewModel argument, the same type as the TargetStaff field.
    /// </summary>
    protected CommandWithSenderAndArgument<ExpelViewModel, StaffViewModel> _SetTargetStaff;
    protected CommandWithSender<ExpelViewModel> _DoExpel;
}

/*
 * Adds one Int32 budget field to StaffActionViewModel, created in Bind after the base Bind.
 * _SetBudget takes an Int32 argument and _DoInspire takes none; both are typed on the derived
 * InspireViewModel.
 */
using System;

[DiagramInfo("PartyAnimals")]
public class InspireViewModelBase : StaffActionViewModel
{
    public InspireViewModelBase(
        InspireControllerBase controller,
        bool initialize=true) : base(controller, initialize) { }

    public InspireViewModelBase() { }

    public P<Int32> _BudgetProperty;

    public override void Bind()
    {
        base.Bind();
        _BudgetProperty = new P<Int32>(this, "Budget");
    }

    protected CommandWithSenderAndArgument<InspireViewModel, Int32> _SetBudget;
    protected CommandWithSender<InspireViewModel> _DoInspire;
}

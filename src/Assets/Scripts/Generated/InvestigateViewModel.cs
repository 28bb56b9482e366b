/*
 * Adds an Int32 budget and a Boolean exposed flag to StaffActionViewModel. Bind creates both after
 * the base Bind runs.
 */
using System;

[DiagramInfo("PartyAnimals")]
public class InvestigateViewModelBase : StaffActionViewModel
{
    public InvestigateViewModelBase(
        InvestigateControllerBase controller,
        bool initialize=true) : base(controller, initialize) { }

    public InvestigateViewModelBase() { }

    public P<Int32> _BudgetProperty;
    public P<Boolean> _ExposedProperty;

    public override void Bind()
    {
        base.Bind();
        _BudgetProperty = new P<Int32>(this, "Budget");
        _ExposedProperty = new P<Boolean>(this, "Exposed");
    }

    /// <summary>
    /// _SetBudget carries an Int32 that matches the Budget field's type; _DoInvestigate carries
    /// only its sender.
    /// </summary>
    protected CommandWithSenderAndArgument<InvestigateViewModel, Int32> _SetBudget;
    protected CommandWithSender<InvestigateViewModel> _DoInvestigate;
}

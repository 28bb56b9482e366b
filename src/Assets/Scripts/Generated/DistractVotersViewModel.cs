/*
 * Adds an Int32 budget field named "Budget" to the StaffActionViewModel base. Bind creates it
 * after the base Bind runs.
 */
using System;

[DiagramInfo("PartyAnimals")]
public class DistractVotersViewModelBase : StaffActionViewModel
{
    public DistractVotersViewModelBase(
        DistractVotersControllerBase controller,
        bool initialize=true) : base(controller, initialize) { }

    public DistractVotersViewModelBase() { }

    public P<Int32> _BudgetProperty;

    public override void Bind()
    {
        base.Bind();
        _BudgetProperty = new P<Int32>(this, "Budget");
    }

    /// <summary>
    /// Both commands take the derived DistractVotersViewModel as sender; _SetBudget also carries an
    /// Int32 argument.
    /// </summary>
    protected CommandWithSenderAndArgument<DistractVotersViewModel, Int32> _SetBudget;
    protected CommandWithSender<DistractVotersViewModel> _DoDistractVoters;
}

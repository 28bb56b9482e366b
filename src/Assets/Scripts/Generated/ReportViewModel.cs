/*
 * Adds an Int32 budget and an Int32 reputation change to StaffActionViewModel, created in Bind
 * after the base Bind. _DoReport takes only the derived ReportViewModel as sender, and no budget
 * setter is declared here.
 */
using System;

[DiagramInfo("PartyAnimals")]
public class ReportViewModelBase : StaffActionViewModel
{
    public ReportViewModelBase(
        ReportControllerBase controller,
        bool initialize=true) : base(controller, initialize) { }

    public ReportViewModelBase() { }

    public P<Int32> _BudgetProperty;
    public P<Int32> _ReputationChangeProperty;

    public override void Bind()
    {
        base.Bind();
        _BudgetProperty = new P<Int32>(this, "Budget");
        _ReputationChangeProperty = new P<Int32>(this, "ReputationChange");
    }

    protected CommandWithSender<ReportViewModel> _DoReport;
}

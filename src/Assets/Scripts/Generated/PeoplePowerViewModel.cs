/*
 * Adds a budget and three reputation change values (the change plus a minimum and a maximum) to
 * StaffActionViewModel. It also declares three commands typed on the derived PeoplePowerViewModel.
 * Bind creates the four Int32 fields after the base Bind.
 */
using System;

[DiagramInfo("PartyAnimals")]
public class PeoplePowerViewModelBase : StaffActionViewModel
{
    public PeoplePowerViewModelBase(
        PeoplePowerControllerBase controller,
        bool initialize=true) : base(controller, initialize) { }

    public PeoplePowerViewModelBase() { }

    public P<Int32> _BudgetProperty;
    public P<Int32> _ReputationChangeProperty;
    public P<Int32> _MinReputationChangeProperty;
    public P<Int32> _MaxReputationChangeProperty;

    public override void Bind()
    {
        base.Bind();
        _BudgetProperty = new P<Int32>(this, "Budget");
        _ReputationChangeProperty = new P<Int32>(this, "ReputationChange");
        _MinReputationChangeProperty = new P<Int32>(this, "MinReputationChange");
        _MaxReputationChangeProperty = new P<Int32>(this, "MaxReputationChange");
    }

    protected CommandWithSenderAndArgument<PeoplePowerViewModel, Int32> _SetBudget;
    /// <summary>
    /// Both setter commands take an Int32 argument; _DoPeoplePower takes only its sender.
    /// </summary>
    protected CommandWithSenderAndArgument<PeoplePowerViewModel, Int32> _SetLogistics;
    protected CommandWithSender<PeoplePowerViewModel> _DoPeoplePower;
}

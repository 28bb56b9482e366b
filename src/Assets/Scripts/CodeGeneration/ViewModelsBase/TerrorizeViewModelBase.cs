/*
 * Extends StaffActionViewModel with a budget, a target staff member and a turn count, each with a
 * Set command, plus a DoTerrorize command that takes only the sender.
 */
using UnityEngine;


[DiagramInfoAttribute ("PartyAnimals")]
public class TerrorizeViewModelBase : StaffActionViewModel {
    #region Properties

    

    public P<int> _BudgetProperty;
    public P<StaffViewModel> _TargetStaffProperty;
    public P<int> _NumberOfTurnsProperty;

    #endregion

    #region Constructors

    public TerrorizeViewModelBase (
        TerrorizeControllerBase controller,
        bool initialize = true) : base (controller, initialize) {
    }

    public TerrorizeViewModelBase () {
    }

    public override void Bind () {
        // base.Bind goes through StaffActionViewModel rather than straight to ViewModel, so
        // whatever that class binds is in place before these three are added.
        base.Bind ();

        _BudgetProperty = new P<int> (this, "Budget");
        _TargetStaffProperty = new P<StaffViewModel> (this, "TargetStaff");
        _NumberOfTurnsProperty = new P<int> (this, "NumberOfTurns");
    }

    #endregion

    #region Commands

    protected CommandWithSenderAndArgument<TerrorizeViewModel, int> _SetBudget;
    protected CommandWithSenderAndArgument<TerrorizeViewModel, StaffViewModel> _SetTargetStaff;
    protected CommandWithSenderAndArgument<TerrorizeViewModel, int> _SetNumberOfTurns;
    protected CommandWithSender<TerrorizeViewModel> _DoTerrorize;

    #endregion

    #region Alerts


    #endregion
}

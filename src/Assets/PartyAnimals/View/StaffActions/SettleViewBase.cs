/*
 * Abstract staff-action view base for a SettleViewModel with an integer budget and a
 * ScandalsSettled count. It relays SetBudget and DoSettle on top of StaffActionViewBase.
 */
using System;

[DiagramInfo("PartyAnimals")]
public abstract class SettleViewBase : StaffActionViewBase
{
#region Diagram Code
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public int _Budget;
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public int _ScandalsSettled;
#endregion
    public override Type ViewModelType
    {
        get
        {
            return typeof(SettleViewModel);
        }
    }

    public SettleViewModel Settle
    {
        get
        {
            return (SettleViewModel)ViewModelObject;
        }
        set
        {
            ViewModelObject = value;
        }
    }

    public override ViewModel CreateModel()
    {
        return base.RequestViewModel(GameManager.Container.Resolve<SettleController>());
    }

    protected override void InitializeViewModel(ViewModel viewModel)
    {
        // Base initialization runs before the Settle-specific fields are copied.
        base.InitializeViewModel(viewModel);
        var vm = (SettleViewModel)viewModel;
#region Diagram Code
    vm.Budget = _Budget;
    // ScandalsSettled is seeded from the serialized value, and no command in this view changes it.
    vm.ScandalsSettled = _ScandalsSettled;
#endregion
    }


#region Diagram Code
    
/// <summary>
/// Forwards a signal to ViewModel.SetBudget
/// </summary>
public virtual void ExecuteSetBudget(int arg)
{
    // The int goes through unchanged, so negative or very large budgets are not rejected here.
    ExecuteCommand(Settle.SetBudget, arg);        
}

    
/// <summary>
/// Forwards a signal to ViewModel.DoSettle
/// </summary>
public virtual void ExecuteDoSettle()
{
    ExecuteCommand(Settle.DoSettle);        
}
#endregion
}

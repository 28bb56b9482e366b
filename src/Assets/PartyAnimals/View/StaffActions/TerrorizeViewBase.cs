/*
 * Abstract staff-action view base for a TerrorizeViewModel with a budget, a target staff link and
 * a number of turns. Each is seeded from a hidden serialized field and has its own Set command,
 * and DoTerrorize takes no parameters. Initialization runs StaffActionViewBase's copy first, then
 * these three fields.
 */
using System;

[DiagramInfo("PartyAnimals")]
public abstract class TerrorizeViewBase : StaffActionViewBase
{
#region Diagram Code
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public int _Budget;
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public ViewBase _TargetStaff;
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public int _NumberOfTurns;
#endregion
    public override Type ViewModelType
    {
        get
        {
            return typeof(TerrorizeViewModel);
        }
    }

    public TerrorizeViewModel Terrorize
    {
        get
        {
            return (TerrorizeViewModel)ViewModelObject;
        }
        set
        {
            ViewModelObject = value;
        }
    }

    public override ViewModel CreateModel()
    {
        return base.RequestViewModel(GameManager.Container.Resolve<TerrorizeController>());
    }

    protected override void InitializeViewModel(ViewModel viewModel)
    {
        base.InitializeViewModel(viewModel);
        var vm = (TerrorizeViewModel)viewModel;
#region Diagram Code
    vm.Budget = _Budget;
    // Null unless _TargetStaff is assigned and that view already holds a StaffViewModel; Budget
    // and NumberOfTurns are copied with no range check.
    vm.TargetStaff = _TargetStaff == null ? null : _TargetStaff.ViewModelObject as StaffViewModel;
    vm.NumberOfTurns = _NumberOfTurns;
#endregion
    }


#region Diagram Code
    
/// <summary>
/// Forwards a signal to ViewModel.SetBudget
/// </summary>
public virtual void ExecuteSetBudget(int arg)
{
    ExecuteCommand(Terrorize.SetBudget, arg);        
}

    
/// <summary>
/// Forwards a signal to ViewModel.SetTargetStaff
/// </summary>
public virtual void ExecuteSetTargetStaff(StaffViewModel staff)
{
    // Replaces the target at runtime through the view model, independent of the serialized
    // _TargetStaff field.
    ExecuteCommand(Terrorize.SetTargetStaff, staff);        
}

    
/// <summary>
/// Forwards a signal to ViewModel.SetNumberOfTurns
/// </summary>
public virtual void ExecuteSetNumberOfTurns(int arg)
{
    ExecuteCommand(Terrorize.SetNumberOfTurns, arg);        
}

    
/// <summary>
/// Forwards a signal to ViewModel.DoTerrorize
/// </summary>
public virtual void ExecuteDoTerrorize()
{
    // Sends no arguments; budget, target and turns are not passed with this command.
    ExecuteCommand(Terrorize.DoTerrorize);        
}
#endregion
}

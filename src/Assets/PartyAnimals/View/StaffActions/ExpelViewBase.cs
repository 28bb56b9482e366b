/*
 * Abstract staff-action view base for an ExpelViewModel. It adds an integer budget and a target
 * staff link to StaffActionViewBase and relays SetTargetStaff and DoExpel.
 */
using System;

[DiagramInfo("PartyAnimals")]
public abstract class ExpelViewBase : StaffActionViewBase
{
#region Diagram Code
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public int _Budget;
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public ViewBase _TargetStaff;
#endregion
    public override Type ViewModelType
    {
        get
        {
            return typeof(ExpelViewModel);
        }
    }

    public ExpelViewModel Expel
    {
        get
        {
            return (ExpelViewModel)ViewModelObject;
        }
        set
        {
            ViewModelObject = value;
        }
    }

    public override ViewModel CreateModel()
    {
        return base.RequestViewModel(GameManager.Container.Resolve<ExpelController>());
    }

    protected override void InitializeViewModel(ViewModel viewModel)
    {
        // The base call comes first, so StaffActionViewBase seeds its shared properties before
        // this type's own fields are applied.
        base.InitializeViewModel(viewModel);
        var vm = (ExpelViewModel)viewModel;
#region Diagram Code
    vm.Budget = _Budget;
    // Null unless _TargetStaff references a view already bound to a StaffViewModel; the budget is
    // copied with no range check.
    vm.TargetStaff = _TargetStaff == null ? null : _TargetStaff.ViewModelObject as StaffViewModel;
#endregion
    }


#region Diagram Code
    
/// <summary>
/// Forwards a signal to ViewModel.SetTargetStaff
/// </summary>
public virtual void ExecuteSetTargetStaff(StaffViewModel staff)
{
    // Sets the target at runtime through the view model's command, not through the serialized
    // _TargetStaff field.
    ExecuteCommand(Expel.SetTargetStaff, staff);        
}

    
/// <summary>
/// Forwards a signal to ViewModel.DoExpel
/// </summary>
public virtual void ExecuteDoExpel()
{
    ExecuteCommand(Expel.DoExpel);        
}
#endregion
}

/*
 * Abstract view base for a StaffSelectionViewModel that links it to the CandidatesManagerViewModel
 * of the view in _CandidatesManager. It relays three staff commands: setting the selected staff
 * and changing it, both with a SelectedStaffData argument, and setting up a candidate's staff.
 */
using System;

[DiagramInfo("PartyAnimals")]
public abstract class StaffSelectionViewBase : ViewBase
{
#region Diagram Code
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public ViewBase _CandidatesManager;
#endregion
    public override Type ViewModelType
    {
        get
        {
            return typeof(StaffSelectionViewModel);
        }
    }

    public StaffSelectionViewModel StaffSelection
    {
        get
        {
            return (StaffSelectionViewModel)ViewModelObject;
        }
        set
        {
            ViewModelObject = value;
        }
    }

    public override ViewModel CreateModel()
    {
        return base.RequestViewModel(GameManager.Container.Resolve<StaffSelectionController>());
    }

    protected override void InitializeViewModel(ViewModel viewModel)
    {
        var vm = (StaffSelectionViewModel)viewModel;
#region Diagram Code
    // Becomes null if no view is assigned or if that view's ViewModelObject is not yet a
    // CandidatesManagerViewModel, so the order in which the two views are bound matters.
    vm.CandidatesManager = _CandidatesManager == null ? null : _CandidatesManager.ViewModelObject as CandidatesManagerViewModel;
#endregion
    }


#region Diagram Code
    
/// <summary>
/// Forwards a signal to ViewModel.SetSelectedStaff
/// </summary>
public virtual void ExecuteSetSelectedStaff(SelectedStaffData arg)
{
    ExecuteCommand(StaffSelection.SetSelectedStaff, arg);        
}

    
/// <summary>
/// Forwards a signal to ViewModel.SetupCandidateStaff
/// </summary>
public virtual void ExecuteSetupCandidateStaff(CandidateViewModel candidate)
{
    // Each command is read from the bound view model at call time, so this view must already have
    // its view model or the call throws.
    ExecuteCommand(StaffSelection.SetupCandidateStaff, candidate);        
}

    
/// <summary>
/// Forwards a signal to ViewModel.ChangeSelectedStaff
/// </summary>
public virtual void ExecuteChangeSelectedStaff(SelectedStaffData arg)
{
    ExecuteCommand(StaffSelection.ChangeSelectedStaff, arg);        
}
#endregion
}

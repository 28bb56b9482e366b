/*
 * Abstract view base for a WeekendReportViewModel that links it to the ModelCenterViewModel held
 * by the view in _ModelCenter. It relays AddTally, which takes a VoteTallyViewModel, and a
 * parameterless Reset.
 */
using System;

[DiagramInfo("PartyAnimals")]
public abstract class WeekendReportViewBase : ViewBase
{
#region Diagram Code
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public ViewBase _ModelCenter;
#endregion
    public override Type ViewModelType
    {
        get
        {
            return typeof(WeekendReportViewModel);
        }
    }

    public WeekendReportViewModel WeekendReport
    {
        get
        {
            return (WeekendReportViewModel)ViewModelObject;
        }
        set
        {
            ViewModelObject = value;
        }
    }

    public override ViewModel CreateModel()
    {
        return base.RequestViewModel(GameManager.Container.Resolve<WeekendReportController>());
    }

    protected override void InitializeViewModel(ViewModel viewModel)
    {
        var vm = (WeekendReportViewModel)viewModel;
#region Diagram Code
    // Left null when _ModelCenter is unassigned, not yet bound, or bound to a different view model
    // type.
    vm.ModelCenter = _ModelCenter == null ? null : _ModelCenter.ViewModelObject as ModelCenterViewModel;
#endregion
    }


#region Diagram Code
    
/// <summary>
/// Forwards a signal to ViewModel.AddTally
/// </summary>
public virtual void ExecuteAddTally(VoteTallyViewModel voteTally)
{
    // The command is fetched from WeekendReport at call time, so a view model must already be
    // bound; otherwise the getter returns null and this call throws.
    ExecuteCommand(WeekendReport.AddTally, voteTally);        
}

    
/// <summary>
/// Forwards a signal to ViewModel.Reset
/// </summary>
public virtual void ExecuteReset()
{
    ExecuteCommand(WeekendReport.Reset);        
}
#endregion
}

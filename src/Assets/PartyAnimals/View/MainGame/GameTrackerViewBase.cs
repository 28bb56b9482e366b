/*
 * Abstract view base for a GameTrackerViewModel that links it to the view model of the view
 * referenced in _ModelCenter and forwards AddGameEvent commands to it.
 */
using System;

[DiagramInfo("PartyAnimals")]
public abstract class GameTrackerViewBase : ViewBase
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
            return typeof(GameTrackerViewModel);
        }
    }

    public GameTrackerViewModel GameTracker
    {
        get
        {
            return (GameTrackerViewModel)ViewModelObject;
        }
        set
        {
            ViewModelObject = value;
        }
    }

    public override ViewModel CreateModel()
    {
        return base.RequestViewModel(GameManager.Container.Resolve<GameTrackerController>());
    }

    protected override void InitializeViewModel(ViewModel viewModel)
    {
        var vm = (GameTrackerViewModel)viewModel;
#region Diagram Code
    // Gets null when no view is assigned, when that view has no view model yet, or when its view
    // model is not a ModelCenterViewModel, so the referenced view must be bound before this runs
    // for the link to be set.
    vm.ModelCenter = _ModelCenter == null ? null : _ModelCenter.ViewModelObject as ModelCenterViewModel;
#endregion
    }


#region Diagram Code
    
/// <summary>
/// Forwards a signal to ViewModel.AddGameEvent
/// </summary>
public virtual void ExecuteAddGameEvent(GameEventViewModel gameEvent)
{
    ExecuteCommand(GameTracker.AddGameEvent, gameEvent);        
}
#endregion
}

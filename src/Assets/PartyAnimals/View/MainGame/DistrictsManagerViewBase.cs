using System;

/// <summary>
/// View base bound to DistrictsManagerViewModel. Each Execute method below forwards to a command of
/// the same name on that model.
/// </summary>
[DiagramInfo("PartyAnimals")]
public abstract class DistrictsManagerViewBase : ViewBase
{
#region Diagram Code
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public string _SelectedDistrictSet;
#endregion
    public override Type ViewModelType
    {
        get
        {
            return typeof(DistrictsManagerViewModel);
        }
    }

    /// <summary>
    /// The getter cast throws when the bound model has another type and gives null when none is
    /// bound. The setter does no type check.
    /// </summary>
    public DistrictsManagerViewModel DistrictsManager
    {
        get
        {
            return (DistrictsManagerViewModel)ViewModelObject;
        }
        set
        {
            ViewModelObject = value;
        }
    }

    public override ViewModel CreateModel()
    {
        return base.RequestViewModel(GameManager.Container.Resolve<DistrictsManagerController>());
    }

    protected override void InitializeViewModel(ViewModel viewModel)
    {
        var vm = (DistrictsManagerViewModel)viewModel;
#region Diagram Code
    // The inspector value is copied as stored, including a null or empty string.
    vm.SelectedDistrictSet = _SelectedDistrictSet;
#endregion
    }


#region Diagram Code
    
/// <summary>
/// Forwards a signal to ViewModel.AddDistrict
/// </summary>
public virtual void ExecuteAddDistrict(DistrictDataLocator arg)
{
    // DistrictsManager is read before the command, so every Execute method here throws when no
    // model is bound.
    ExecuteCommand(DistrictsManager.AddDistrict, arg);        
}

    
/// <summary>
/// Forwards a signal to ViewModel.PrepareCurrentMapDistricts
/// </summary>
public virtual void ExecutePrepareCurrentMapDistricts()
{
    ExecuteCommand(DistrictsManager.PrepareCurrentMapDistricts);        
}

    
/// <summary>
/// Forwards a signal to ViewModel.DistributePopulation
/// </summary>
public virtual void ExecuteDistributePopulation(string arg)
{
    ExecuteCommand(DistrictsManager.DistributePopulation, arg);        
}

    
/// <summary>
/// Forwards a signal to ViewModel.Reset
/// </summary>
public virtual void ExecuteReset()
{
    // This Reset reaches only the DistrictsManager model, not the ModelCenter or WeekendReport
    // resets.
    ExecuteCommand(DistrictsManager.Reset);        
}

    
/// <summary>
/// Forwards a signal to ViewModel.DistributeRelationship
/// </summary>
public virtual void ExecuteDistributeRelationship(string arg)
{
    ExecuteCommand(DistrictsManager.DistributeRelationship, arg);        
}

    
/// <summary>
/// Forwards a signal to ViewModel.TriggerViewSignals
/// </summary>
public virtual void ExecuteTriggerViewSignals()
{
    ExecuteCommand(DistrictsManager.TriggerViewSignals);        
}
#endregion
}

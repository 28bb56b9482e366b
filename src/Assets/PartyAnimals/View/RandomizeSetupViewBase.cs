/*
 * Abstract view base for a RandomizeSetupViewModel holding eight boolean flags plus a link to the
 * ModelCenterViewModel of the view in _ModelCenter. There is one flag per part of the setup:
 * candidate and traits, platform, map, home district, district concerns, population, patrons and
 * staff. InitializeViewModel copies the serialized flags and the link onto the view model. At
 * runtime each flag has its own Set command taking a bool, and Process is a separate parameterless
 * command. The serialized fields are read only during initialization.
 */
using System;

[DiagramInfo("PartyAnimals")]
public abstract class RandomizeSetupViewBase : ViewBase
{
#region Diagram Code
    /// <summary>
    /// Serialized per instance but hidden from Unity's default inspector; false unless set in the
    /// scene or prefab data.
    /// </summary>
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public bool _CandidateAndTraits;
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public bool _Platform;
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public bool _Map;
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public bool _HomeDistrict;
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public bool _DistrictConcerns;
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public bool _DistrictPopulation;
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public bool _DistrictPatrons;
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public bool _Staff;
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public ViewBase _ModelCenter;
#endregion
    public override Type ViewModelType
    {
        get
        {
            return typeof(RandomizeSetupViewModel);
        }
    }

    public RandomizeSetupViewModel RandomizeSetup
    {
        get
        {
            return (RandomizeSetupViewModel)ViewModelObject;
        }
        set
        {
            ViewModelObject = value;
        }
    }

    public override ViewModel CreateModel()
    {
        return base.RequestViewModel(GameManager.Container.Resolve<RandomizeSetupController>());
    }

    protected override void InitializeViewModel(ViewModel viewModel)
    {
        var vm = (RandomizeSetupViewModel)viewModel;
#region Diagram Code
    // The eight flags are copied one to one, so a flag left false here starts false on the view
    // model.
    vm.CandidateAndTraits = _CandidateAndTraits;
    vm.Platform = _Platform;
    vm.Map = _Map;
    vm.HomeDistrict = _HomeDistrict;
    vm.DistrictConcerns = _DistrictConcerns;
    vm.DistrictPopulation = _DistrictPopulation;
    vm.DistrictPatrons = _DistrictPatrons;
    vm.Staff = _Staff;
    // Set last; null unless _ModelCenter references a view already bound to a
    // ModelCenterViewModel.
    vm.ModelCenter = _ModelCenter == null ? null : _ModelCenter.ViewModelObject as ModelCenterViewModel;
#endregion
    }


#region Diagram Code
    
/// <summary>
/// Forwards a signal to ViewModel.Process
/// </summary>
public virtual void ExecuteProcess()
{
    // Sends no arguments; the view model's flags at this point are whatever initialization and the
    // Set commands left.
    ExecuteCommand(RandomizeSetup.Process);        
}

    
/// <summary>
/// Forwards a signal to ViewModel.SetCandidateAndTraits
/// </summary>
public virtual void ExecuteSetCandidateAndTraits(bool arg)
{
    // Each setter forwards the given bool unchanged, for example
    // ExecuteSetCandidateAndTraits(true) passes true to SetCandidateAndTraits; none of them
    // changes the serialized fields above.
    ExecuteCommand(RandomizeSetup.SetCandidateAndTraits, arg);        
}

    
/// <summary>
/// Forwards a signal to ViewModel.SetPlatform
/// </summary>
public virtual void ExecuteSetPlatform(bool arg)
{
    ExecuteCommand(RandomizeSetup.SetPlatform, arg);        
}

    
/// <summary>
/// Forwards a signal to ViewModel.SetMap
/// </summary>
public virtual void ExecuteSetMap(bool arg)
{
    ExecuteCommand(RandomizeSetup.SetMap, arg);        
}

    
/// <summary>
/// Forwards a signal to ViewModel.SetHomeDistrict
/// </summary>
public virtual void ExecuteSetHomeDistrict(bool arg)
{
    ExecuteCommand(RandomizeSetup.SetHomeDistrict, arg);        
}

    
/// <summary>
/// Forwards a signal to ViewModel.SetDistrictConcerns
/// </summary>
public virtual void ExecuteSetDistrictConcerns(bool arg)
{
    ExecuteCommand(RandomizeSetup.SetDistrictConcerns, arg);        
}

    
/// <summary>
/// Forwards a signal to ViewModel.SetDistrictPopulation
/// </summary>
public virtual void ExecuteSetDistrictPopulation(bool arg)
{
    ExecuteCommand(RandomizeSetup.SetDistrictPopulation, arg);        
}

    
/// <summary>
/// Forwards a signal to ViewModel.SetDistrictPatrons
/// </summary>
public virtual void ExecuteSetDistrictPatrons(bool arg)
{
    ExecuteCommand(RandomizeSetup.SetDistrictPatrons, arg);        
}

    
/// <summary>
/// Forwards a signal to ViewModel.SetStaff
/// </summary>
public virtual void ExecuteSetStaff(bool arg)
{
    // Like the other setters, this throws if no RandomizeSetupViewModel is bound, because
    // RandomizeSetup then returns null.
    ExecuteCommand(RandomizeSetup.SetStaff, arg);        
}
#endregion
}

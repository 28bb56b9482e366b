using System;

/// <summary>
/// View base bound to ModelCenterViewModel. It links the candidates manager and districts manager
/// models and forwards the setup commands listed below.
/// </summary>
[DiagramInfo("PartyAnimals")]
public abstract class ModelCenterViewBase : ViewBase
{
#region Diagram Code
    /// <summary>
    /// These reference views. Their models are read once in InitializeViewModel, so a view that has
    /// no model by then leaves the link null.
    /// </summary>
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public ViewBase _CandidatesManager;
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public ViewBase _DistrictsManager;
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public string _OpponentType;
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public string _OpponentAction;
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public string _Difficulty;
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public string _CampaignId;
    /// <summary>
    /// SetupMode is kept as the enum value, unlike the string settings above.
    /// </summary>
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public SetupMode _SetupMode;
#endregion
    public override Type ViewModelType
    {
        get
        {
            return typeof(ModelCenterViewModel);
        }
    }

    public ModelCenterViewModel ModelCenter
    {
        get
        {
            return (ModelCenterViewModel)ViewModelObject;
        }
        set
        {
            ViewModelObject = value;
        }
    }

    public override ViewModel CreateModel()
    {
        return base.RequestViewModel(GameManager.Container.Resolve<ModelCenterController>());
    }

    protected override void InitializeViewModel(ViewModel viewModel)
    {
        var vm = (ModelCenterViewModel)viewModel;
#region Diagram Code
    // Each link falls back to null when the field is empty or the view's model has an unexpected
    // type. No error is raised.
    vm.CandidatesManager = _CandidatesManager == null ? null : _CandidatesManager.ViewModelObject as CandidatesManagerViewModel;
    vm.DistrictsManager = _DistrictsManager == null ? null : _DistrictsManager.ViewModelObject as DistrictsManagerViewModel;
    // Plain values are copied as stored, including null or empty strings.
    vm.OpponentType = _OpponentType;
    vm.OpponentAction = _OpponentAction;
    vm.Difficulty = _Difficulty;
    vm.CampaignId = _CampaignId;
    vm.SetupMode = _SetupMode;
#endregion
    }


#region Diagram Code
    
/// <summary>
/// Forwards a signal to ViewModel.SetSelectedDistrictSet
/// </summary>
public virtual void ExecuteSetSelectedDistrictSet(string arg)
{
    // The argument is passed on without any check here.
    ExecuteCommand(ModelCenter.SetSelectedDistrictSet, arg);        
}

    
/// <summary>
/// Forwards a signal to ViewModel.SetCandidate1StartingDistrict
/// </summary>
public virtual void ExecuteSetCandidate1StartingDistrict(string arg)
{
    // The Candidate1 commands and the CandidateForSetup commands further down are separate model
    // commands. Calling one never forwards to the other.
    ExecuteCommand(ModelCenter.SetCandidate1StartingDistrict, arg);        
}

    
/// <summary>
/// Forwards a signal to ViewModel.AddCandidate1Issue
/// </summary>
public virtual void ExecuteAddCandidate1Issue(IssueViewModel issue)
{
    ExecuteCommand(ModelCenter.AddCandidate1Issue, issue);        
}

    
/// <summary>
/// Forwards a signal to ViewModel.ChangeCandidate1Issue
/// </summary>
public virtual void ExecuteChangeCandidate1Issue(ChangeIssueData arg)
{
    ExecuteCommand(ModelCenter.ChangeCandidate1Issue, arg);        
}

    
/// <summary>
/// Forwards a signal to ViewModel.SetupCandidateStaff
/// </summary>
public virtual void ExecuteSetupCandidateStaff(CandidateViewModel candidate)
{
    // StaffSelectionViewBase has its own SetupCandidateStaff. This one goes only to the
    // ModelCenter command.
    ExecuteCommand(ModelCenter.SetupCandidateStaff, candidate);        
}

    
/// <summary>
/// Forwards a signal to ViewModel.SetupOpponent
/// </summary>
public virtual void ExecuteSetupOpponent()
{
    ExecuteCommand(ModelCenter.SetupOpponent);        
}

    
/// <summary>
/// Forwards a signal to ViewModel.SetupOpponentBonuses
/// </summary>
public virtual void ExecuteSetupOpponentBonuses()
{
    ExecuteCommand(ModelCenter.SetupOpponentBonuses);        
}

    
/// <summary>
/// Forwards a signal to ViewModel.SetupCandidatesStartingDistrict
/// </summary>
public virtual void ExecuteSetupCandidatesStartingDistrict()
{
    ExecuteCommand(ModelCenter.SetupCandidatesStartingDistrict);        
}

    
/// <summary>
/// Forwards a signal to ViewModel.MoveAllStaffToStartingDistrict
/// </summary>
public virtual void ExecuteMoveAllStaffToStartingDistrict()
{
    ExecuteCommand(ModelCenter.MoveAllStaffToStartingDistrict);        
}

    
/// <summary>
/// Forwards a signal to ViewModel.PrepareDistrictsReputation
/// </summary>
public virtual void ExecutePrepareDistrictsReputation()
{
    ExecuteCommand(ModelCenter.PrepareDistrictsReputation);        
}

    
/// <summary>
/// Forwards a signal to ViewModel.PrepareDistrictsScandal
/// </summary>
public virtual void ExecutePrepareDistrictsScandal()
{
    ExecuteCommand(ModelCenter.PrepareDistrictsScandal);        
}

    
/// <summary>
/// Forwards a signal to ViewModel.ResolveStartingBonuses
/// </summary>
public virtual void ExecuteResolveStartingBonuses()
{
    ExecuteCommand(ModelCenter.ResolveStartingBonuses);        
}

    
/// <summary>
/// Forwards a signal to ViewModel.PrepareDistrictFunds
/// </summary>
public virtual void ExecutePrepareDistrictFunds()
{
    ExecuteCommand(ModelCenter.PrepareDistrictFunds);        
}

    
/// <summary>
/// Forwards a signal to ViewModel.Reset
/// </summary>
public virtual void ExecuteReset()
{
    // This Reset targets only the ModelCenter model. The DistrictsManager and WeekendReport resets
    // are separate commands that this does not call.
    ExecuteCommand(ModelCenter.Reset);        
}

    
/// <summary>
/// Forwards a signal to ViewModel.SetupRandomStaff
/// </summary>
public virtual void ExecuteSetupRandomStaff()
{
    ExecuteCommand(ModelCenter.SetupRandomStaff);        
}

    
/// <summary>
/// Forwards a signal to ViewModel.SetOpponentType
/// </summary>
public virtual void ExecuteSetOpponentType(string arg)
{
    ExecuteCommand(ModelCenter.SetOpponentType, arg);        
}

    
/// <summary>
/// Forwards a signal to ViewModel.SetDifficulty
/// </summary>
public virtual void ExecuteSetDifficulty(string arg)
{
    ExecuteCommand(ModelCenter.SetDifficulty, arg);        
}

    
/// <summary>
/// Forwards a signal to ViewModel.RandomizeCandidate1Bonuses
/// </summary>
public virtual void ExecuteRandomizeCandidate1Bonuses()
{
    ExecuteCommand(ModelCenter.RandomizeCandidate1Bonuses);        
}

    
/// <summary>
/// Forwards a signal to ViewModel.FinalizeSetup
/// </summary>
public virtual void ExecuteFinalizeSetup()
{
    ExecuteCommand(ModelCenter.FinalizeSetup);        
}

    
/// <summary>
/// Forwards a signal to ViewModel.SetCandidateForSetupStartingDistrict
/// </summary>
public virtual void ExecuteSetCandidateForSetupStartingDistrict(string arg)
{
    ExecuteCommand(ModelCenter.SetCandidateForSetupStartingDistrict, arg);        
}

    
/// <summary>
/// Forwards a signal to ViewModel.AddCandidateForSetupIssue
/// </summary>
public virtual void ExecuteAddCandidateForSetupIssue(IssueViewModel issue)
{
    ExecuteCommand(ModelCenter.AddCandidateForSetupIssue, issue);        
}

    
/// <summary>
/// Forwards a signal to ViewModel.ChangeCandidateForSetupIssue
/// </summary>
public virtual void ExecuteChangeCandidateForSetupIssue(ChangeIssueData arg)
{
    ExecuteCommand(ModelCenter.ChangeCandidateForSetupIssue, arg);        
}

    
/// <summary>
/// Forwards a signal to ViewModel.SetSetupMode
/// </summary>
public virtual void ExecuteSetSetupMode(SetupMode arg)
{
    // This takes the enum directly, matching the type of the SetupMode field.
    ExecuteCommand(ModelCenter.SetSetupMode, arg);        
}
#endregion
}

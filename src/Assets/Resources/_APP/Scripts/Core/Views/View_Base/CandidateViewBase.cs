/*
 * Base view for a candidate. It builds a CandidateViewModel, seeds it from values set in the
 * scene, and forwards UI actions to the candidate's commands. CreateModel resolves a
 * CandidateController from GameManager.Container and passes it to RequestViewModel.
 * InitializeViewModel then fills the model it is given from the hidden serialized fields. The
 * Execute methods read Candidate, so they need a view model to be bound.
 */
using System;
using UnityEngine.UI;
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public abstract class CandidateViewBase : ViewBase
{


    /// <summary>
    /// These fields are serialized but hidden from the inspector. Each one holds the initial value
    /// for the view-model property of the same name and is read only in InitializeViewModel.
    /// </summary>
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _Name;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _CharacterId;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _PlayerType;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _StartingMoney;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _Money;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _CommandPoints;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _StartingDistrict;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _UniqueAction;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _ReplaceStaffCount;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _CorruptionPoints;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _ScandalousActionCount;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public float _CorruptionMultiplier;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _Expenditures;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _RaiseFundsAmount;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _ScandalThreshold;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _SetupStage;


    /// <summary>
    /// Tells the base class which view-model type this view binds to, and it must match the casts
    /// in Candidate and InitializeViewModel.
    /// </summary>
    public override Type ViewModelType
    {
        get { return typeof(CandidateViewModel); }
    }

    public CandidateViewModel Candidate
    {
        // A plain cast of the base object: a null stays null, and a model of any other type throws
        // InvalidCastException.
        get { return (CandidateViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<CandidateController>());
    }

    /// <summary>
    /// Copies all sixteen fields one to one, with no validation. For example, a _Money of 0 leaves
    /// the candidate with zero money whatever _StartingMoney holds, because the two are copied
    /// independently.
    /// </summary>
    protected override void InitializeViewModel(ViewModel viewModel)
    {
        var vm = (CandidateViewModel)viewModel;
        vm.Name = _Name;
        vm.CharacterId = _CharacterId;
        vm.PlayerType = _PlayerType;
        vm.StartingMoney = _StartingMoney;
        vm.Money = _Money;
        vm.CommandPoints = _CommandPoints;
        vm.StartingDistrict = _StartingDistrict;
        vm.UniqueAction = _UniqueAction;
        vm.ReplaceStaffCount = _ReplaceStaffCount;
        vm.CorruptionPoints = _CorruptionPoints;
        vm.ScandalousActionCount = _ScandalousActionCount;
        vm.CorruptionMultiplier = _CorruptionMultiplier;
        vm.Expenditures = _Expenditures;
        vm.RaiseFundsAmount = _RaiseFundsAmount;
        vm.ScandalThreshold = _ScandalThreshold;
        vm.SetupStage = _SetupStage;
    }
    /// <summary>
    /// Each Execute method passes the matching command of the current view model, plus its argument
    /// if there is one, to the base ExecuteCommand. If Candidate is null, reading the command
    /// throws NullReferenceException.
    /// </summary>
    public virtual void ExecuteSpendCommandPoints(StaffViewModel staff)
    {
        base.ExecuteCommand(Candidate.SpendCommandPoints, staff);
    }

    public virtual void ExecuteUseCommandPoints(int arg)
    {
        base.ExecuteCommand(Candidate.UseCommandPoints, arg);
    }

    public virtual void ExecuteAddCommandPoints(int arg)
    {
        base.ExecuteCommand(Candidate.AddCommandPoints, arg);
    }

    public virtual void ExecuteSetCommandPoints(int arg)
    {
        base.ExecuteCommand(Candidate.SetCommandPoints, arg);
    }

    public virtual void ExecuteAddBonus(CandidateBonusViewModel candidateBonus)
    {
        base.ExecuteCommand(Candidate.AddBonus, candidateBonus);
    }

    public virtual void ExecuteAddIssue(IssueViewModel issue)
    {
        base.ExecuteCommand(Candidate.AddIssue, issue);
    }

    public virtual void ExecuteClear()
    {
        base.ExecuteCommand(Candidate.Clear);
    }
}

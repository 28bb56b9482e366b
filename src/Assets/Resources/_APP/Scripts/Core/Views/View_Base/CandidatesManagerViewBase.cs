/*
 * Base view for CandidatesManagerViewModel. Unlike views with scalar fields, its inspector fields
 * refer to other views, and InitializeViewModel links the manager's model to those views' models.
 * CreateModel gets the model through a CandidatesManagerController resolved from
 * GameManager.Container. The many Execute methods are thin forwarders: each hands one command of
 * CandidatesManager, with its argument, to the base ExecuteCommand, so this class adds no logic of
 * its own.
 */
using System;
using UnityEngine.UI;
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public abstract class CandidatesManagerViewBase : ViewBase
{


    /// <summary>
    /// These are hidden references to other views in the scene. Only their view models are used,
    /// and only during InitializeViewModel.
    /// </summary>
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public ViewBase _CurrentCandidate;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public ViewBase _CampaignManager;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public ViewBase _CandidateForSetup;


    public override Type ViewModelType
    {
        get { return typeof(CandidatesManagerViewModel); }
    }

    /// <summary>
    /// A plain cast: a null ViewModelObject gives null, and a model of another type throws
    /// InvalidCastException.
    /// </summary>
    public CandidatesManagerViewModel CandidatesManager
    {
        get { return (CandidatesManagerViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

    /// <summary>
    /// The controller comes from the shared GameManager container, and RequestViewModel takes it to
    /// produce the model.
    /// </summary>
    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<CandidatesManagerController>());
    }

    protected override void InitializeViewModel(ViewModel viewModel)
    {
        var vm = (CandidatesManagerViewModel)viewModel;
        // A null view gives null. A view whose model is missing, or is not a CandidateViewModel,
        // also gives null through the as cast, with no error. The linked views must already have
        // their view models when this runs, or the link ends up null.
        vm.CurrentCandidate = _CurrentCandidate == null ? null : _CurrentCandidate.ViewModelObject as CandidateViewModel;
        vm.CampaignManager = _CampaignManager == null ? null : _CampaignManager.ViewModelObject as CampaignManagerViewModel;
        vm.CandidateForSetup = _CandidateForSetup == null ? null : _CandidateForSetup.ViewModelObject as CandidateViewModel;
    }
    /// <summary>
    /// Forwards with no argument. The commands below have the same shape and take a view model,
    /// string or int where the command needs one.
    /// </summary>
    public virtual void ExecuteInitializeCandidates()
    {
        base.ExecuteCommand(CandidatesManager.InitializeCandidates);
    }

    public virtual void ExecuteSwitchTurn()
    {
        base.ExecuteCommand(CandidatesManager.SwitchTurn);
    }

    public virtual void ExecuteInitialSwitchTurn()
    {
        base.ExecuteCommand(CandidatesManager.InitialSwitchTurn);
    }

    public virtual void ExecuteResolveDistrictCaptureEffects(DistrictViewModel district)
    {
        base.ExecuteCommand(CandidatesManager.ResolveDistrictCaptureEffects, district);
    }

    public virtual void ExecuteSetPlayerCandidateName(string arg)
    {
        base.ExecuteCommand(CandidatesManager.SetPlayerCandidateName, arg);
    }

    public virtual void ExecuteSetPlayerCharacterId(string arg)
    {
        base.ExecuteCommand(CandidatesManager.SetPlayerCharacterId, arg);
    }

    public virtual void ExecuteSetCandidate1UniqueAction(string arg)
    {
        base.ExecuteCommand(CandidatesManager.SetCandidate1UniqueAction, arg);
    }

    public virtual void ExecuteSetCandidate1StartingFunds(int arg)
    {
        base.ExecuteCommand(CandidatesManager.SetCandidate1StartingFunds, arg);
    }

    public virtual void ExecuteClearCandidate1Bonus()
    {
        base.ExecuteCommand(CandidatesManager.ClearCandidate1Bonus);
    }

    public virtual void ExecuteAddCandidate1Bonus(CandidateBonusViewModel candidateBonus)
    {
        base.ExecuteCommand(CandidatesManager.AddCandidate1Bonus, candidateBonus);
    }

    public virtual void ExecuteAssignCommandPoints()
    {
        base.ExecuteCommand(CandidatesManager.AssignCommandPoints);
    }

    public virtual void ExecuteEndDay()
    {
        base.ExecuteCommand(CandidatesManager.EndDay);
    }

    public virtual void ExecuteReset()
    {
        base.ExecuteCommand(CandidatesManager.Reset);
    }

    public virtual void ExecuteRunStartOfTurnProcesses()
    {
        base.ExecuteCommand(CandidatesManager.RunStartOfTurnProcesses);
    }

    public virtual void ExecuteMarkAllStaffAsUnpaid()
    {
        base.ExecuteCommand(CandidatesManager.MarkAllStaffAsUnpaid);
    }

    /// <summary>
    /// Commands aimed at staff take the StaffViewModel itself rather than a view, so callers must
    /// already hold the bound model.
    /// </summary>
    public virtual void ExecutePaySalary(StaffViewModel staff)
    {
        base.ExecuteCommand(CandidatesManager.PaySalary, staff);
    }

    public virtual void ExecuteConsumeAction(StaffViewModel staff)
    {
        base.ExecuteCommand(CandidatesManager.ConsumeAction, staff);
    }

    /// <summary>
    /// Passes the candidate's view model to the command. The initial CandidateForSetup value is set
    /// separately, from _CandidateForSetup in InitializeViewModel.
    /// </summary>
    public virtual void ExecuteSetCandidateForSetup(CandidateViewModel candidate)
    {
        base.ExecuteCommand(CandidatesManager.SetCandidateForSetup, candidate);
    }

    public virtual void ExecuteSetCandidateForSetupUniqueAction(string arg)
    {
        base.ExecuteCommand(CandidatesManager.SetCandidateForSetupUniqueAction, arg);
    }

    public virtual void ExecuteClearCandidateForSetupBonuses()
    {
        base.ExecuteCommand(CandidatesManager.ClearCandidateForSetupBonuses);
    }

    public virtual void ExecuteAddCandidateForSetupBonus(CandidateBonusViewModel candidateBonus)
    {
        base.ExecuteCommand(CandidatesManager.AddCandidateForSetupBonus, candidateBonus);
    }

    public virtual void ExecuteSetCandidateForSetupStartingFunds(int arg)
    {
        base.ExecuteCommand(CandidatesManager.SetCandidateForSetupStartingFunds, arg);
    }

    public virtual void ExecuteSetCandidateForSetupStage(int arg)
    {
        base.ExecuteCommand(CandidatesManager.SetCandidateForSetupStage, arg);
    }

    public virtual void ExecuteClearCandidateForSetupTraits()
    {
        base.ExecuteCommand(CandidatesManager.ClearCandidateForSetupTraits);
    }

    public virtual void ExecuteAddCandidateForSetupTrait(string arg)
    {
        base.ExecuteCommand(CandidatesManager.AddCandidateForSetupTrait, arg);
    }
}

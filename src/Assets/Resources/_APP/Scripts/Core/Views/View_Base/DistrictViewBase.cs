/*
 * Base view for a district: nineteen hidden serialized fields seed a DistrictViewModel, and six
 * Execute methods forward UI actions to its commands. CreateModel gets the model through the
 * DistrictController resolved from GameManager.Container. InitializeViewModel then copies every
 * field, including counters, prices and flags, to the property of the same name. Other candidates
 * and districts appear here only as strings or as a CandidateViewModel argument, never as view
 * references.
 */
using System;
using UnityEngine.UI;
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public abstract class DistrictViewBase : ViewBase
{


    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _DistrictSet;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _Population;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _Name;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _LastDayAction;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _BlockedBy;

    /// <summary>
    /// _BlockedCount and _Blocked are copied independently, so a scene can set a count without the
    /// flag or the flag without a count. Nothing here keeps the two consistent.
    /// </summary>
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _BlockedCount;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public bool _Blocked;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _LastCampaignedCandidate;

    /// <summary>
    /// Each price has a separate Decided counterpart, and both are copied as set, so the view model
    /// starts with whatever pair the scene holds.
    /// </summary>
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _CampaignPrice;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _DecidedCampaignPrice;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _BribePrice;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _DecidedBribePrice;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _BribeCount;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public bool _Selected;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _LastUpdatedPatron;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _UnaccountedVoters;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _LastUpdatedConcern;

    /// <summary>
    /// The two signal ints are seeded like any other property, and this view does nothing else with
    /// them.
    /// </summary>
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _OwnershipSignal;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _ReputationChangedSignal;


    public override Type ViewModelType
    {
        get { return typeof(DistrictViewModel); }
    }

    public DistrictViewModel District
    {
        // A plain cast: a null ViewModelObject gives null, and a model of another type throws
        // InvalidCastException.
        get { return (DistrictViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<DistrictController>());
    }

    protected override void InitializeViewModel(ViewModel viewModel)
    {
        // Nineteen assignments, each field to the property of the same name. None refers to
        // another view, so no other view has to be initialized first.
        var vm = (DistrictViewModel)viewModel;
        vm.DistrictSet = _DistrictSet;
        vm.Population = _Population;
        vm.Name = _Name;
        vm.LastDayAction = _LastDayAction;
        vm.BlockedBy = _BlockedBy;
        vm.BlockedCount = _BlockedCount;
        vm.Blocked = _Blocked;
        vm.LastCampaignedCandidate = _LastCampaignedCandidate;
        vm.CampaignPrice = _CampaignPrice;
        vm.DecidedCampaignPrice = _DecidedCampaignPrice;
        vm.BribePrice = _BribePrice;
        vm.DecidedBribePrice = _DecidedBribePrice;
        vm.BribeCount = _BribeCount;
        vm.Selected = _Selected;
        vm.LastUpdatedPatron = _LastUpdatedPatron;
        vm.UnaccountedVoters = _UnaccountedVoters;
        vm.LastUpdatedConcern = _LastUpdatedConcern;
        vm.OwnershipSignal = _OwnershipSignal;
        vm.ReputationChangedSignal = _ReputationChangedSignal;
    }
    /// <summary>
    /// These forwarders each read District, so a bound view model is required. ResetOnEndTurn
    /// passes its candidate model through unchanged.
    /// </summary>
    public virtual void ExecutePrepare()
    {
        base.ExecuteCommand(District.Prepare);
    }

    public virtual void ExecuteResetOnEndTurn(CandidateViewModel candidate)
    {
        base.ExecuteCommand(District.ResetOnEndTurn, candidate);
    }

    public virtual void ExecuteClear()
    {
        base.ExecuteCommand(District.Clear);
    }

    /// <summary>
    /// The string argument goes to the command as given, and this view does not check it.
    /// </summary>
    public virtual void ExecuteProcessAcquisition(string arg)
    {
        base.ExecuteCommand(District.ProcessAcquisition, arg);
    }

    public virtual void ExecuteProcessFullyOwnedAcquisition(string arg)
    {
        base.ExecuteCommand(District.ProcessFullyOwnedAcquisition, arg);
    }

    public virtual void ExecuteCheckForNotifications()
    {
        base.ExecuteCommand(District.CheckForNotifications);
    }
}

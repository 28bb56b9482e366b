/*
 * Abstract base for a view over a LostSupportNotificationViewModel, carrying a candidate id,
 * district id and previous reputation from the inspector into the model that the resolved
 * LostSupportNotificationController provides.
 */
using System;
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public abstract class LostSupportNotificationViewBase : ViewBase
{
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _CandidateId;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _DistrictId;
    /// <summary>
    /// A plain int with no bounds check, whose value passes to the model unchanged, so 0 stays 0
    /// and a negative number stays negative.
    /// </summary>
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _PreviousReputation;

    /// <summary>
    /// Gets the type of ViewModel for this View.
    /// </summary>
    public override Type ViewModelType
    {
        get { return typeof(LostSupportNotificationViewModel); }
    }

    /// <summary>
    /// Gets or sets the typed ViewModel for this View.
    /// </summary>
    public LostSupportNotificationViewModel LostSupportNotification
    {
        get { return (LostSupportNotificationViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<LostSupportNotificationController>());
    }

    protected override void InitializeViewModel(ViewModel viewModel)
    {
        // The cast throws InvalidCastException if another model type is passed in.
        var typedViewModel = (LostSupportNotificationViewModel)viewModel;
        typedViewModel.CandidateId = _CandidateId;
        typedViewModel.DistrictId = _DistrictId;
        typedViewModel.PreviousReputation = _PreviousReputation;
    }
}

/*
 * Abstract base for a view over a CapturedNotificationViewModel. CreateModel requests the model
 * through the container's CapturedNotificationController, and InitializeViewModel seeds it with
 * the candidate id, district id and previous reputation from the inspector.
 */
using System;
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public abstract class CapturedNotificationViewBase : ViewBase
{
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _CandidateId;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _DistrictId;
    /// <summary>
    /// An int field left unset defaults to 0, so the model's PreviousReputation starts at 0 unless
    /// a value is serialized.
    /// </summary>
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _PreviousReputation;

    /// <summary>
    /// Gets the type of ViewModel for this View.
    /// </summary>
    public override Type ViewModelType
    {
        get { return typeof(CapturedNotificationViewModel); }
    }

    /// <summary>
    /// Gets or sets the typed ViewModel for this View.
    /// </summary>
    public CapturedNotificationViewModel CapturedNotification
    {
        // The cast fails with InvalidCastException if the view holds another model type.
        get { return (CapturedNotificationViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<CapturedNotificationController>());
    }

    protected override void InitializeViewModel(ViewModel viewModel)
    {
        var typedViewModel = (CapturedNotificationViewModel)viewModel;
        typedViewModel.CandidateId = _CandidateId;
        typedViewModel.DistrictId = _DistrictId;
        typedViewModel.PreviousReputation = _PreviousReputation;
    }
}

/*
 * Abstract base for a view over an OpponentEventNotificationViewModel, whose candidate id and
 * district id come from the inspector and are copied onto the model that the resolved
 * OpponentEventNotificationController supplies.
 */
using System;
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public abstract class OpponentEventNotificationViewBase : ViewBase
{
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _CandidateId;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _DistrictId;

    /// <summary>
    /// Gets the type of ViewModel for this View.
    /// </summary>
    public override Type ViewModelType
    {
        get { return typeof(OpponentEventNotificationViewModel); }
    }

    /// <summary>
    /// Gets or sets the typed ViewModel for this View.
    /// </summary>
    public OpponentEventNotificationViewModel OpponentEventNotification
    {
        // Throws InvalidCastException when ViewModelObject holds a model of another type.
        get { return (OpponentEventNotificationViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<OpponentEventNotificationController>());
    }

    protected override void InitializeViewModel(ViewModel viewModel)
    {
        // Both string fields are assigned as they stand, with no check that either id is present.
        var typedViewModel = (OpponentEventNotificationViewModel)viewModel;
        typedViewModel.CandidateId = _CandidateId;
        typedViewModel.DistrictId = _DistrictId;
    }
}

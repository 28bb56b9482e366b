/*
 * Abstract base for a view over an InfluentialNotificationViewModel. The inspector supplies a
 * district id, candidate id and previous reputation, CreateModel gets the model from the
 * container's InfluentialNotificationController, and InitializeViewModel writes the three values
 * onto it.
 */
using System;
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public abstract class InfluentialNotificationViewBase : ViewBase
{
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _DistrictId;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _CandidateId;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _PreviousReputation;

    /// <summary>
    /// Gets the type of ViewModel for this View.
    /// </summary>
    public override Type ViewModelType
    {
        get { return typeof(InfluentialNotificationViewModel); }
    }

    /// <summary>
    /// Gets or sets the typed ViewModel for this View.
    /// </summary>
    public InfluentialNotificationViewModel InfluentialNotification
    {
        // The getter casts ViewModelObject, so it throws InvalidCastException for a different
        // model type and returns null before any model is assigned.
        get { return (InfluentialNotificationViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<InfluentialNotificationController>());
    }

    protected override void InitializeViewModel(ViewModel viewModel)
    {
        var typedViewModel = (InfluentialNotificationViewModel)viewModel;
        typedViewModel.DistrictId = _DistrictId;
        typedViewModel.CandidateId = _CandidateId;
        typedViewModel.PreviousReputation = _PreviousReputation;
    }
}

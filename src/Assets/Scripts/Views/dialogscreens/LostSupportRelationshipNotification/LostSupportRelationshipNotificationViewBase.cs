/*
 * Abstract base for a view over a LostSupportRelationshipNotificationViewModel. Two hidden
 * inspector fields hold the patron identifier and previous influence that InitializeViewModel
 * copies onto the model obtained through the container's controller.
 */
using System;
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public abstract class LostSupportRelationshipNotificationViewBase : ViewBase
{
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _PatronIdentifier;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _PreviousInfluence;

    /// <summary>
    /// Gets the type of ViewModel for this View.
    /// </summary>
    public override Type ViewModelType
    {
        get { return typeof(LostSupportRelationshipNotificationViewModel); }
    }

    /// <summary>
    /// Gets or sets the typed ViewModel for this View.
    /// </summary>
    public LostSupportRelationshipNotificationViewModel LostSupportRelationshipNotification
    {
        // A hard cast that throws InvalidCastException for any other model type and returns null
        // when no model is set yet.
        get { return (LostSupportRelationshipNotificationViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<LostSupportRelationshipNotificationController>());
    }

    protected override void InitializeViewModel(ViewModel viewModel)
    {
        // The assignments overwrite the model's values unconditionally, so an unset
        // _PreviousInfluence writes 0.
        var typedViewModel = (LostSupportRelationshipNotificationViewModel)viewModel;
        typedViewModel.PatronIdentifier = _PatronIdentifier;
        typedViewModel.PreviousInfluence = _PreviousInfluence;
    }
}

/*
 * Abstract base for a view over a CapturedRelationshipNotificationViewModel, whose patron
 * identifier and previous influence come from two hidden inspector fields and are copied onto the
 * model obtained from the resolved controller.
 */
using System;
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public abstract class CapturedRelationshipNotificationViewBase : ViewBase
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
        get { return typeof(CapturedRelationshipNotificationViewModel); }
    }

    /// <summary>
    /// Gets or sets the typed ViewModel for this View.
    /// </summary>
    public CapturedRelationshipNotificationViewModel CapturedRelationshipNotification
    {
        get { return (CapturedRelationshipNotificationViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<CapturedRelationshipNotificationController>());
    }

    protected override void InitializeViewModel(ViewModel viewModel)
    {
        // The cast throws if a model of another type arrives, and both assignments replace
        // whatever the model held; for example, a _PreviousInfluence of 0 sets PreviousInfluence
        // to 0.
        var typedViewModel = (CapturedRelationshipNotificationViewModel)viewModel;
        typedViewModel.PatronIdentifier = _PatronIdentifier;
        typedViewModel.PreviousInfluence = _PreviousInfluence;
    }
}

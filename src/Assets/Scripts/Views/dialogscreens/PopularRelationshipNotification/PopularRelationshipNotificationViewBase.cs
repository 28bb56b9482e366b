/*
 * Abstract base for a view over a PopularRelationshipNotificationViewModel. CreateModel obtains
 * the model through the container's PopularRelationshipNotificationController, and
 * InitializeViewModel seeds it with the patron identifier and previous influence set in the
 * inspector.
 */
using System;
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public abstract class PopularRelationshipNotificationViewBase : ViewBase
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
        get { return typeof(PopularRelationshipNotificationViewModel); }
    }

    /// <summary>
    /// Gets or sets the typed ViewModel for this View.
    /// </summary>
    public PopularRelationshipNotificationViewModel PopularRelationshipNotification
    {
        get { return (PopularRelationshipNotificationViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<PopularRelationshipNotificationController>());
    }

    protected override void InitializeViewModel(ViewModel viewModel)
    {
        // The cast requires a PopularRelationshipNotificationViewModel and throws otherwise. Each
        // assignment replaces the model's value, so a _PreviousInfluence of 5 gives
        // PreviousInfluence 5.
        var typedViewModel = (PopularRelationshipNotificationViewModel)viewModel;
        typedViewModel.PatronIdentifier = _PatronIdentifier;
        typedViewModel.PreviousInfluence = _PreviousInfluence;
    }
}

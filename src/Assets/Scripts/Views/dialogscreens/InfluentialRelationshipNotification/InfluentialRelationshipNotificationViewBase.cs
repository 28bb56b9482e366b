/*
 * Abstract base for a view over an InfluentialRelationshipNotificationViewModel. CreateModel
 * resolves its controller from GameManager.Container and passes it to RequestViewModel, and
 * InitializeViewModel copies the patron identifier and previous influence onto the model.
 */
using System;
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public abstract class InfluentialRelationshipNotificationViewBase : ViewBase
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
        get { return typeof(InfluentialRelationshipNotificationViewModel); }
    }

    /// <summary>
    /// Gets or sets the typed ViewModel for this View.
    /// </summary>
    public InfluentialRelationshipNotificationViewModel InfluentialRelationshipNotification
    {
        // Reads and writes the same ViewModelObject slot as the untyped base view, so both always
        // refer to one model.
        get { return (InfluentialRelationshipNotificationViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<InfluentialRelationshipNotificationController>());
    }

    protected override void InitializeViewModel(ViewModel viewModel)
    {
        // Expects the model to be an InfluentialRelationshipNotificationViewModel; any other type
        // makes the cast throw before either value is copied.
        var typedViewModel = (InfluentialRelationshipNotificationViewModel)viewModel;
        typedViewModel.PatronIdentifier = _PatronIdentifier;
        typedViewModel.PreviousInfluence = _PreviousInfluence;
    }
}

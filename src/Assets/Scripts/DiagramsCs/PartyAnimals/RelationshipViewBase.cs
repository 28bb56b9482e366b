/*
 * Copies a candidate id and three int values from serialized fields onto a RelationshipViewModel
 * requested with the RelationshipController. It defines no commands, so the view only seeds the
 * model and exposes it through the Relationship property.
 */
using System;
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public abstract class RelationshipViewBase : ViewBase
{
    protected RelationshipViewBase() : base()
    {

    }
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _CandidateId;
    /// <summary>
    /// _Value and the two previous values are copied independently. The view does not derive one
    /// from another or keep any order between them.
    /// </summary>
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _Value;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _PreviousValue;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _PreviousCaptureValue;

    public override Type ViewModelType
    {
        get
        {
            return typeof(RelationshipViewModel);
        }
    }

    public RelationshipViewModel Relationship
    {
        get
        {
            // Null while unbound. InvalidCastException for another model type.
            return (RelationshipViewModel)ViewModelObject;
        }
        set
        {
            ViewModelObject = value;
        }
    }

    /// <summary>
    /// Creates an instance of a ViewModel
    /// </summary>
    /// <returns>ViewModel RelationshipViewModel</returns>
    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<RelationshipController>());
    }

    /// <summary>
    /// Override to initialize the ViewModel data
    /// </summary>
    protected override void InitializeViewModel(ViewModel viewModel)
    {
        // The cast throws if the model is not a RelationshipViewModel; the four values then
        // overwrite what the model held.
        var typedViewModel = (RelationshipViewModel)viewModel;
        typedViewModel.CandidateId = _CandidateId;
        typedViewModel.Value = _Value;
        typedViewModel.PreviousValue = _PreviousValue;
        typedViewModel.PreviousCaptureValue = _PreviousCaptureValue;
    }
}

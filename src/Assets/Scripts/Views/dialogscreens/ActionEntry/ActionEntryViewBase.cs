/*
 * Abstract base for a view over an ActionEntryViewModel, carrying a staff id, action name and
 * district id set in the inspector and copied onto the model that the resolved
 * ActionEntryController supplies.
 */
using System;
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public abstract class ActionEntryViewBase : ViewBase
{
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _StaffId;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _ActionName;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _DistrictId;

    /// <summary>
    /// Gets the type of ViewModel for this View.
    /// </summary>
    public override Type ViewModelType
    {
        get { return typeof(ActionEntryViewModel); }
    }

    /// <summary>
    /// Gets or sets the typed ViewModel for this View.
    /// </summary>
    public ActionEntryViewModel ActionEntry
    {
        get { return (ActionEntryViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<ActionEntryController>());
    }

    protected override void InitializeViewModel(ViewModel viewModel)
    {
        // Each assignment overwrites the model's current value, even with an unset field, and the
        // cast throws if a model of another type is passed.
        var typedViewModel = (ActionEntryViewModel)viewModel;
        typedViewModel.StaffId = _StaffId;
        typedViewModel.ActionName = _ActionName;
        typedViewModel.DistrictId = _DistrictId;
    }
}

/*
 * Seeds an EventEntryViewModel from eleven serialized fields. CreateModel obtains the model via
 * RequestViewModel with the EventEntryController from GameManager.Container. InitializeViewModel
 * then copies each field to the property of the same name. No checks or conversions happen on the
 * way, so every value reaches the model exactly as set in the scene or prefab.
 */
using System;
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public abstract class EventEntryViewBase : ViewBase
{
    protected EventEntryViewBase() : base()
    {

    }
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _EventId;
    /// <summary>
    /// _Type here is a plain string, unlike the enum-typed _Type fields in the notification and
    /// patron views.
    /// </summary>
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _Type;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _GroupId;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _RendererId;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _SequenceName;
    /// <summary>
    /// Copied without bounds. A negative or zero _SequenceNumber, or a zero or negative _Weight
    /// below, passes through unchanged.
    /// </summary>
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _SequenceNumber;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _Text;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _Image;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public bool _Repeating;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public bool _Locked;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public float _Weight;

    public override Type ViewModelType
    {
        get
        {
            return typeof(EventEntryViewModel);
        }
    }

    public EventEntryViewModel EventEntry
    {
        get
        {
            // Null while unbound. Throws InvalidCastException if a different view model type is
            // bound.
            return (EventEntryViewModel)ViewModelObject;
        }
        set
        {
            ViewModelObject = value;
        }
    }

    /// <summary>
    /// Creates an instance of a ViewModel
    /// </summary>
    /// <returns>ViewModel EventEntryViewModel</returns>
    public override ViewModel CreateModel()
    {
        // Resolves EventEntryController from GameManager.Container on every call, so registration
        // must happen before this view creates its model.
        return RequestViewModel(GameManager.Container.Resolve<EventEntryController>());
    }

    /// <summary>
    /// Override to initialize the ViewModel data
    /// </summary>
    protected override void InitializeViewModel(ViewModel viewModel)
    {
        // The cast throws for any other model type. All eleven properties are then assigned in
        // declaration order, overwriting what the model held.
        var typedViewModel = (EventEntryViewModel)viewModel;
        typedViewModel.EventId = _EventId;
        typedViewModel.Type = _Type;
        typedViewModel.GroupId = _GroupId;
        typedViewModel.RendererId = _RendererId;
        typedViewModel.SequenceName = _SequenceName;
        typedViewModel.SequenceNumber = _SequenceNumber;
        typedViewModel.Text = _Text;
        typedViewModel.Image = _Image;
        typedViewModel.Repeating = _Repeating;
        typedViewModel.Locked = _Locked;
        typedViewModel.Weight = _Weight;
    }
}

/*
 * Holds serialized starting values for an EventChoiceViewModel. They go into the model that
 * CreateModel requests with the EventChoiceController from GameManager.Container. The five fields
 * map one to one onto model properties in InitializeViewModel, so a new property needs both a
 * field here and an assignment below.
 */
using System;
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public abstract class EventChoiceViewBase : ViewBase
{
    protected EventChoiceViewBase() : base()
    {

    }
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _ChoiceId;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _Text;
    /// <summary>
    /// The two flags are stored and copied independently. Nothing here ties _Enabled to
    /// _Selectable, or requires _Reason when either flag is false.
    /// </summary>
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public bool _Enabled;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public bool _Selectable;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _Reason;

    public override Type ViewModelType
    {
        get
        {
            return typeof(EventChoiceViewModel);
        }
    }

    public EventChoiceViewModel EventChoice
    {
        get
        {
            // Null before a model is bound. InvalidCastException if the bound model has another
            // type.
            return (EventChoiceViewModel)ViewModelObject;
        }
        set
        {
            ViewModelObject = value;
        }
    }

    /// <summary>
    /// Creates an instance of a ViewModel
    /// </summary>
    /// <returns>ViewModel EventChoiceViewModel</returns>
    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<EventChoiceController>());
    }

    /// <summary>
    /// Override to initialize the ViewModel data
    /// </summary>
    protected override void InitializeViewModel(ViewModel viewModel)
    {
        // Throws if the model is not an EventChoiceViewModel. The five values are then copied
        // exactly as serialized.
        var typedViewModel = (EventChoiceViewModel)viewModel;
        typedViewModel.ChoiceId = _ChoiceId;
        typedViewModel.Text = _Text;
        typedViewModel.Enabled = _Enabled;
        typedViewModel.Selectable = _Selectable;
        typedViewModel.Reason = _Reason;
    }
}

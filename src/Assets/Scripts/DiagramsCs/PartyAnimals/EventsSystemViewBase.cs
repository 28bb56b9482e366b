/*
 * Binds a view to an EventsSystemViewModel, seeds it from serialized fields, and forwards actions
 * as commands. Four fields refer to other views rather than holding values. InitializeViewModel
 * reads each referenced view's current model, so those views need their models before this one
 * initializes, or the matching slots stay null. Each Execute method passes one command of the
 * bound model, with an optional argument, to ExecuteCommand, so a model must be bound first.
 */
using System;
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public abstract class EventsSystemViewBase : ViewBase
{
    protected EventsSystemViewBase() : base()
    {

    }
    /// <summary>
    /// This and the next three fields hold views, not models. Only each view's ViewModelObject is
    /// used, and only once, in InitializeViewModel.
    /// </summary>
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public ViewBase _CurrentEvent;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public ViewBase _CurrentCandidate;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public ViewBase _ModelCenter;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public ViewBase _CurrentEventInstance;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _OpenedEvent;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _OpenedEventTargetDistrict;

    public override Type ViewModelType
    {
        get
        {
            return typeof(EventsSystemViewModel);
        }
    }

    public EventsSystemViewModel EventsSystem
    {
        get
        {
            return (EventsSystemViewModel)ViewModelObject;
        }
        set
        {
            ViewModelObject = value;
        }
    }

    /// <summary>
    /// Creates an instance of a ViewModel
    /// </summary>
    /// <returns>ViewModel EventsSystemViewModel</returns>
    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<EventsSystemController>());
    }

    /// <summary>
    /// Override to initialize the ViewModel data
    /// </summary>
    protected override void InitializeViewModel(ViewModel viewModel)
    {
        var typedViewModel = (EventsSystemViewModel)viewModel;
        // The result is null when the field is empty, when the referenced view has no model yet,
        // or when its model is not an EventEntryViewModel. The `as` cast yields null rather than
        // throwing, so a view bound to a CandidateViewModel here gives null. The same pattern
        // holds for the next three lines.
        typedViewModel.CurrentEvent = _CurrentEvent == null ? null : _CurrentEvent.ViewModelObject as EventEntryViewModel;
        typedViewModel.CurrentCandidate = _CurrentCandidate == null ? null : _CurrentCandidate.ViewModelObject as CandidateViewModel;
        typedViewModel.ModelCenter = _ModelCenter == null ? null : _ModelCenter.ViewModelObject as ModelCenterViewModel;
        typedViewModel.CurrentEventInstance = _CurrentEventInstance == null ? null : _CurrentEventInstance.ViewModelObject as EventInstanceViewModel;
        // The two strings are copied as set, with no check that they name an existing event or
        // district.
        typedViewModel.OpenedEvent = _OpenedEvent;
        typedViewModel.OpenedEventTargetDistrict = _OpenedEventTargetDistrict;
    }


    public virtual void ExecuteInitialize()

    {
        // EventsSystem is read at call time. With no model bound it is null, and reading
        // Initialize throws NullReferenceException; the same applies to every wrapper below.
        ExecuteCommand(EventsSystem.Initialize);

    }


    public virtual void ExecuteReset()

    {
        ExecuteCommand(EventsSystem.Reset);

    }


    public virtual void ExecuteValidate()

    {
        ExecuteCommand(EventsSystem.Validate);

    }


    public virtual void ExecuteOpenRandomEvent(CandidateViewModel candidate)

    {
        // The candidate is forwarded untouched; nothing here checks it for null.
        ExecuteCommand(EventsSystem.OpenRandomEvent, candidate);

    }


    public virtual void ExecuteExecuteChoice(string arg)

    {
        // The string argument goes to the ExecuteChoice command without validation.
        ExecuteCommand(EventsSystem.ExecuteChoice, arg);

    }


    public virtual void ExecuteProcessChoiceConditions()

    {
        ExecuteCommand(EventsSystem.ProcessChoiceConditions);

    }


    public virtual void ExecuteOpenEvent(string arg)

    {
        ExecuteCommand(EventsSystem.OpenEvent, arg);

    }

}

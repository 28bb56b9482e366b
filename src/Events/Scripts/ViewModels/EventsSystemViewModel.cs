/*
 * Acts as the root view model of the event system. It holds the event entries, a separate list of
 * forced entries, the opened event instances and the per-candidate processing records. It also
 * holds the currently selected event, candidate, instance and model center, each of which is given
 * this system as its parent when assigned. Seven commands are bound to controller methods in
 * WireCommands, so the actual event logic runs in the controller. Write and Read persist the
 * opened-event strings on every stream, but the nested objects and lists only on a deep one.
 * Collection handlers set the parent of each added item.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Game;

public class EventsSystemViewModel : EventsSystemViewModelBase
{
    /// <summary>
    /// Fixed name string exposed by this type; it is not used within the code shown here.
    /// </summary>
    public const String SINGLE_MODEL_NAME = "EventsSystem";

    /// <summary>
    /// Event data center attached through DataCenter. It is not serialised, so after Read it keeps
    /// whatever value the instance already had.
    /// </summary>
    private EventDataCenter dataCenter;

    public EventsSystemViewModel(EventsSystemControllerBase controller, bool initialize = true)
        : base(controller, initialize)
    {
    }

    public EventsSystemViewModel()
    {
    }

    public EventDataCenter DataCenter
    {
        get { return this.dataCenter; }
        set { this.dataCenter = value; }
    }

    /// <summary>
    /// Searches Entries first and then ForcedEntries. If an id appears in both lists, the regular
    /// entry is returned.
    /// </summary>
    public EventEntryViewModel FindEntry(string eventId)
    {
        for (var i = 0; i < this.Entries.Count; i++)
        {
            // Only the stored id is trimmed, not the argument. A stored " storm " matches "storm",
            // but an argument of " storm" never matches anything.
            string tmpEventId = this.Entries[i].EventId.Trim();
            if (tmpEventId.Equals(eventId))
            {
                return this.Entries[i];
            }
        }

        for (var i = 0; i < this.ForcedEntries.Count; i++)
        {
            string tmpEventId = this.ForcedEntries[i].EventId.Trim();
            if (tmpEventId.Equals(eventId))
            {
                return this.ForcedEntries[i];
            }
        }

        // Unlike the other finders, a miss here is not reported through Assertion.Assert. It
        // quietly returns null, and callers decide what to do.
        return null;
    }

    /// <summary>
    /// Returns the first processing record whose CandidateId equals the argument exactly.
    /// </summary>
    public CandidateProcessedEventViewModel FindCandidateProcessedEvent(string candidateId)
    {
        for (var i = 0; i < this.CandidateProcessedList.Count; i++)
        {
            if (this.CandidateProcessedList[i].CandidateId.Equals(candidateId))
            {
                return this.CandidateProcessedList[i];
            }
        }

        // Reached only when no record matched. The id is passed to Assertion.Assert and null is
        // still returned.
        Assertion.Assert(false, "Can't find CandidateProcessedEventViewModel instance for: " + candidateId);
        return null;
    }

    // CurrentEvent

    public virtual P<EventEntryViewModel> CurrentEventProperty
    {
        get { return this._CurrentEventProperty; }
    }

    public virtual EventEntryViewModel CurrentEvent
    {
        get { return this._CurrentEventProperty.Value; }
        // Assigning the current event also makes this system its parent. Assigning null clears the
        // selection without touching the previous entry's parent.
        set { this._CurrentEventProperty.Value = value; if (value != null) value.ParentEventsSystem = this; }
    }

    // CurrentCandidate

    public virtual P<CandidateViewModel> CurrentCandidateProperty
    {
        get { return this._CurrentCandidateProperty; }
    }

    public virtual CandidateViewModel CurrentCandidate
    {
        get { return this._CurrentCandidateProperty.Value; }
        // Same parent wiring as CurrentEvent, applied to the selected candidate.
        set { this._CurrentCandidateProperty.Value = value; if (value != null) value.ParentEventsSystem = this; }
    }

    // ModelCenter

    public virtual P<ModelCenterViewModel> ModelCenterProperty
    {
        get { return this._ModelCenterProperty; }
    }

    public virtual ModelCenterViewModel ModelCenter
    {
        get { return this._ModelCenterProperty.Value; }
        set { this._ModelCenterProperty.Value = value; if (value != null) value.ParentEventsSystem = this; }
    }

    // CurrentEventInstance

    public virtual P<EventInstanceViewModel> CurrentEventInstanceProperty
    {
        get { return this._CurrentEventInstanceProperty; }
    }

    public virtual EventInstanceViewModel CurrentEventInstance
    {
        get { return this._CurrentEventInstanceProperty.Value; }
        set { this._CurrentEventInstanceProperty.Value = value; if (value != null) value.ParentEventsSystem = this; }
    }

    // OpenedEvent

    public virtual P<string> OpenedEventProperty
    {
        get { return this._OpenedEventProperty; }
    }

    public virtual string OpenedEvent
    {
        get { return this._OpenedEventProperty.Value; }
        set { this._OpenedEventProperty.Value = value; }
    }

    // OpenedEventTargetDistrict

    public virtual P<string> OpenedEventTargetDistrictProperty
    {
        get { return this._OpenedEventTargetDistrictProperty; }
    }

    public virtual string OpenedEventTargetDistrict
    {
        get { return this._OpenedEventTargetDistrictProperty.Value; }
        set { this._OpenedEventTargetDistrictProperty.Value = value; }
    }

    // Entries

    public virtual ModelCollection<EventEntryViewModel> Entries
    {
        get { return this._EntriesProperty; }
    }

    // ForcedEntries

    public virtual ModelCollection<EventEntryViewModel> ForcedEntries
    {
        get { return this._ForcedEntriesProperty; }
    }

    // OpenedEvents

    public virtual ModelCollection<EventInstanceViewModel> OpenedEvents
    {
        get { return this._OpenedEventsProperty; }
    }

    // CandidateProcessedList

    public virtual ModelCollection<CandidateProcessedEventViewModel> CandidateProcessedList
    {
        get { return this._CandidateProcessedListProperty; }
    }

    // Initialize command

    public virtual CommandWithSender<EventsSystemViewModel> Initialize
    {
        get { return this._Initialize; }
        set { this._Initialize = value; }
    }

    // Reset command

    public virtual CommandWithSender<EventsSystemViewModel> Reset
    {
        get { return this._Reset; }
        set { this._Reset = value; }
    }

    // Validate command

    public virtual CommandWithSender<EventsSystemViewModel> Validate
    {
        get { return this._Validate; }
        set { this._Validate = value; }
    }

    // OpenRandomEvent command

    public virtual CommandWithSenderAndArgument<EventsSystemViewModel, CandidateViewModel> OpenRandomEvent
    {
        get { return this._OpenRandomEvent; }
        set { this._OpenRandomEvent = value; }
    }

    // ExecuteChoice command

    public virtual CommandWithSenderAndArgument<EventsSystemViewModel, string> ExecuteChoice
    {
        get { return this._ExecuteChoice; }
        set { this._ExecuteChoice = value; }
    }

    // ProcessChoiceConditions command

    public virtual CommandWithSender<EventsSystemViewModel> ProcessChoiceConditions
    {
        get { return this._ProcessChoiceConditions; }
        set { this._ProcessChoiceConditions = value; }
    }

    // OpenEvent command

    public virtual CommandWithSenderAndArgument<EventsSystemViewModel, string> OpenEvent
    {
        get { return this._OpenEvent; }
        set { this._OpenEvent = value; }
    }

    // ParentPersistenceManager

    public virtual PersistenceManagerViewModel ParentPersistenceManager
    {
        get { return this._ParentPersistenceManager; }
        set { this._ParentPersistenceManager = value; }
    }

    private PersistenceManagerViewModel _ParentPersistenceManager;

    // Methods

    protected override void WireCommands(Controller controller)
    {
        // The controller is expected to be an EventsSystemControllerBase, because every command
        // below is bound to one of its methods.
        EventsSystemControllerBase viewmodelController = controller as EventsSystemControllerBase;
        // Each command passes this view model as the sender to the matching controller method. The
        // argument-taking commands also forward a candidate or a string id.
        this.Initialize = new CommandWithSender<EventsSystemViewModel>(this, viewmodelController.Initialize);
        this.Reset = new CommandWithSender<EventsSystemViewModel>(this, viewmodelController.Reset);
        this.Validate = new CommandWithSender<EventsSystemViewModel>(this, viewmodelController.Validate);
        this.OpenRandomEvent = new CommandWithSenderAndArgument<EventsSystemViewModel, CandidateViewModel>(this, viewmodelController.OpenRandomEvent);
        this.ExecuteChoice = new CommandWithSenderAndArgument<EventsSystemViewModel, string>(this, viewmodelController.ExecuteChoice);
        this.ProcessChoiceConditions = new CommandWithSender<EventsSystemViewModel>(this, viewmodelController.ProcessChoiceConditions);
        this.OpenEvent = new CommandWithSenderAndArgument<EventsSystemViewModel, string>(this, viewmodelController.OpenEvent);
    }

    /// <summary>
    /// The selected objects and the four lists are nested view models, so they are written only on
    /// a deep stream. The two opened-event strings are always written.
    /// </summary>
    public override void Write(ISerializerStream stream)
    {
        base.Write(stream);

        if (stream.DeepSerialize) stream.SerializeObject("CurrentEvent", this.CurrentEvent);
        if (stream.DeepSerialize) stream.SerializeObject("CurrentCandidate", this.CurrentCandidate);
        if (stream.DeepSerialize) stream.SerializeObject("ModelCenter", this.ModelCenter);
        if (stream.DeepSerialize) stream.SerializeObject("CurrentEventInstance", this.CurrentEventInstance);
        stream.SerializeString("OpenedEvent", this.OpenedEvent);
        stream.SerializeString("OpenedEventTargetDistrict", this.OpenedEventTargetDistrict);
        if (stream.DeepSerialize) stream.SerializeArray<EventEntryViewModel>("Entries", this.Entries);
        if (stream.DeepSerialize) stream.SerializeArray<EventEntryViewModel>("ForcedEntries", this.ForcedEntries);
        if (stream.DeepSerialize) stream.SerializeArray<EventInstanceViewModel>("OpenedEvents", this.OpenedEvents);
        if (stream.DeepSerialize) stream.SerializeArray<CandidateProcessedEventViewModel>("CandidateProcessedList", this.CandidateProcessedList);
    }

    /// <summary>
    /// Assigns through the public setters, so each loaded current object gets this system as its
    /// parent. On a shallow stream only the two strings are refreshed.
    /// </summary>
    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);

        if (stream.DeepSerialize) this.CurrentEvent = stream.DeserializeObject<EventEntryViewModel>("CurrentEvent");
        if (stream.DeepSerialize) this.CurrentCandidate = stream.DeserializeObject<CandidateViewModel>("CurrentCandidate");
        if (stream.DeepSerialize) this.ModelCenter = stream.DeserializeObject<ModelCenterViewModel>("ModelCenter");
        if (stream.DeepSerialize) this.CurrentEventInstance = stream.DeserializeObject<EventInstanceViewModel>("CurrentEventInstance");
        this.OpenedEvent = stream.DeserializeString("OpenedEvent");
        this.OpenedEventTargetDistrict = stream.DeserializeString("OpenedEventTargetDistrict");
        if (stream.DeepSerialize)
        {
            // Each list is cleared before loading, so reading replaces its contents instead of
            // adding to them.
            this.Entries.Clear();
            this.Entries.AddRange(stream.DeserializeObjectArray<EventEntryViewModel>("Entries"));
        }
        if (stream.DeepSerialize)
        {
            this.ForcedEntries.Clear();
            this.ForcedEntries.AddRange(stream.DeserializeObjectArray<EventEntryViewModel>("ForcedEntries"));
        }
        if (stream.DeepSerialize)
        {
            this.OpenedEvents.Clear();
            this.OpenedEvents.AddRange(stream.DeserializeObjectArray<EventInstanceViewModel>("OpenedEvents"));
        }
        if (stream.DeepSerialize)
        {
            this.CandidateProcessedList.Clear();
            this.CandidateProcessedList.AddRange(stream.DeserializeObjectArray<CandidateProcessedEventViewModel>("CandidateProcessedList"));
        }
    }

    /// <summary>
    /// Detaches all four collection handlers, so items added after unbinding no longer have their
    /// parent set by this system.
    /// </summary>
    public override void Unbind()
    {
        base.Unbind();

        this._EntriesProperty.CollectionChanged -= this.EntriesCollectionChanged;
        this._ForcedEntriesProperty.CollectionChanged -= this.ForcedEntriesCollectionChanged;
        this._OpenedEventsProperty.CollectionChanged -= this.OpenedEventsCollectionChanged;
        this._CandidateProcessedListProperty.CollectionChanged -= this.CandidateProcessedListCollectionChanged;
    }

    /// <summary>
    /// The four single nested objects are registered with only the first flag true. The lists have
    /// the first two flags true, and the plain strings have all flags false.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(this._CurrentEventProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._CurrentCandidateProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._ModelCenterProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._CurrentEventInstanceProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._OpenedEventProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._OpenedEventTargetDistrictProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._EntriesProperty, true, true, false, false));
        list.Add(new ViewModelPropertyInfo(this._ForcedEntriesProperty, true, true, false, false));
        list.Add(new ViewModelPropertyInfo(this._OpenedEventsProperty, true, true, false, false));
        list.Add(new ViewModelPropertyInfo(this._CandidateProcessedListProperty, true, true, false, false));
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        // Commands that take no argument are registered with typeof(void) as their parameter type.
        // The others declare the type their argument must have.
        list.Add(new ViewModelCommandInfo("Initialize", this.Initialize) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("Reset", this.Reset) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("Validate", this.Validate) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("OpenRandomEvent", this.OpenRandomEvent) { ParameterType = typeof(CandidateViewModel) });
        list.Add(new ViewModelCommandInfo("ExecuteChoice", this.ExecuteChoice) { ParameterType = typeof(string) });
        list.Add(new ViewModelCommandInfo("ProcessChoiceConditions", this.ProcessChoiceConditions) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("OpenEvent", this.OpenEvent) { ParameterType = typeof(string) });
    }

    /// <summary>
    /// Each entry added to Entries gets this system as its parent. Items of other types are
    /// skipped, and entries that are removed keep their old back-reference.
    /// </summary>
    protected override void EntriesCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs args)
    {
        foreach (EventEntryViewModel item in args.NewItems.OfType<EventEntryViewModel>())
        {
            item.ParentEventsSystem = this;
        }
    }

    /// <summary>
    /// Forced entries are wired the same way as regular entries, so a FindEntry hit from either
    /// list has its parent set.
    /// </summary>
    protected override void ForcedEntriesCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs args)
    {
        foreach (EventEntryViewModel item in args.NewItems.OfType<EventEntryViewModel>())
        {
            item.ParentEventsSystem = this;
        }
    }

    /// <summary>
    /// Added event instances get this system as their parent, which is the link
    /// EventInstanceViewModel.ParentEventsSystem relies on.
    /// </summary>
    protected override void OpenedEventsCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs args)
    {
        foreach (EventInstanceViewModel item in args.NewItems.OfType<EventInstanceViewModel>())
        {
            item.ParentEventsSystem = this;
        }
    }

    /// <summary>
    /// Added processing records get this system as their parent. Only the new items in the change
    /// are visited.
    /// </summary>
    protected override void CandidateProcessedListCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs args)
    {
        foreach (CandidateProcessedEventViewModel item in args.NewItems.OfType<CandidateProcessedEventViewModel>())
        {
            item.ParentEventsSystem = this;
        }
    }
}

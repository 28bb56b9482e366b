/*
 * Holds the bindable state of the events system: the current event, candidate, event instance and
 * model center as single-value properties, the ids of an opened event and its target district, and
 * four collections of entries, forced entries, opened events and processed-candidate records. Bind
 * creates them all and hooks every collection to an empty virtual change method. Seven command
 * fields are declared with the derived EventsSystemViewModel as sender, covering initialize,
 * reset, validate, opening events and executing choices.
 */
using UnityEngine;
using System.Collections.Specialized;


[DiagramInfoAttribute ("PartyAnimals")]
public class EventsSystemViewModelBase : ViewModel {
    #region Properties

    

    /// <summary>
    /// These four properties hold references to other view models rather than plain values, linking
    /// this system to the event, candidate and model center it works with.
    /// </summary>
    public P<EventEntryViewModel> _CurrentEventProperty;
    public P<CandidateViewModel> _CurrentCandidateProperty;
    public P<ModelCenterViewModel> _ModelCenterProperty;
    public P<EventInstanceViewModel> _CurrentEventInstanceProperty;
    public P<string> _OpenedEventProperty;
    public P<string> _OpenedEventTargetDistrictProperty;
    /// <summary>
    /// Entries and ForcedEntries hold the same element type, EventEntryViewModel, but are separate
    /// lists with separate change hooks.
    /// </summary>
    public ModelCollection<EventEntryViewModel> _EntriesProperty;
    public ModelCollection<EventEntryViewModel> _ForcedEntriesProperty;
    public ModelCollection<EventInstanceViewModel> _OpenedEventsProperty;
    public ModelCollection<CandidateProcessedEventViewModel> _CandidateProcessedListProperty;

    #endregion

    #region Constructors

    public EventsSystemViewModelBase (
        EventsSystemControllerBase controller,
        bool initialize = true) : base (controller, initialize) {
    }

    public EventsSystemViewModelBase () {
    }

    public override void Bind () {
        base.Bind ();

        _CurrentEventProperty = new P<EventEntryViewModel> (this, "CurrentEvent");
        _CurrentCandidateProperty = new P<CandidateViewModel> (this, "CurrentCandidate");
        _ModelCenterProperty = new P<ModelCenterViewModel> (this, "ModelCenter");
        _CurrentEventInstanceProperty = new P<EventInstanceViewModel> (this, "CurrentEventInstance");
        _OpenedEventProperty = new P<string> (this, "OpenedEvent");
        _OpenedEventTargetDistrictProperty = new P<string> (this, "OpenedEventTargetDistrict");
        _EntriesProperty = new ModelCollection<EventEntryViewModel> (this, "Entries");
        _EntriesProperty.CollectionChanged += EntriesCollectionChanged;
        _ForcedEntriesProperty = new ModelCollection<EventEntryViewModel> (this, "ForcedEntries");
        _ForcedEntriesProperty.CollectionChanged += ForcedEntriesCollectionChanged;
        _OpenedEventsProperty = new ModelCollection<EventInstanceViewModel> (this, "OpenedEvents");
        _OpenedEventsProperty.CollectionChanged += OpenedEventsCollectionChanged;
        _CandidateProcessedListProperty = new ModelCollection<CandidateProcessedEventViewModel> (this, "CandidateProcessedList");
        _CandidateProcessedListProperty.CollectionChanged += CandidateProcessedListCollectionChanged;
    }

    #endregion

    #region Commands

    /// <summary>
    /// CommandWithSender commands take only the sending EventsSystemViewModel;
    /// CommandWithSenderAndArgument ones also carry an argument, a CandidateViewModel for
    /// OpenRandomEvent and a string for ExecuteChoice and OpenEvent.
    /// </summary>
    protected CommandWithSender<EventsSystemViewModel> _Initialize;
    protected CommandWithSender<EventsSystemViewModel> _Reset;
    protected CommandWithSender<EventsSystemViewModel> _Validate;
    protected CommandWithSenderAndArgument<EventsSystemViewModel, CandidateViewModel> _OpenRandomEvent;
    protected CommandWithSenderAndArgument<EventsSystemViewModel, string> _ExecuteChoice;
    protected CommandWithSender<EventsSystemViewModel> _ProcessChoiceConditions;
    protected CommandWithSenderAndArgument<EventsSystemViewModel, string> _OpenEvent;

    #endregion

    #region Alerts

    /// <summary>
    /// Empty hooks that subclasses override; each is subscribed in Bind to the collection whose
    /// name it carries.
    /// </summary>
    protected virtual void EntriesCollectionChanged (NotifyCollectionChangedEventArgs args) {
    }
    
    protected virtual void ForcedEntriesCollectionChanged (NotifyCollectionChangedEventArgs args) {
    }
    
    protected virtual void OpenedEventsCollectionChanged (NotifyCollectionChangedEventArgs args) {
    }
    
    protected virtual void CandidateProcessedListCollectionChanged (NotifyCollectionChangedEventArgs args) {
    }
    #endregion
}

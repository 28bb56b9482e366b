/*
 * Holds the bindable state of an event entry: identifiers, sequence data, text and image, repeat
 * and lock flags, a float weight, and two collections of choices and candidate info. Bind creates
 * every property and collection and hooks each collection's CollectionChanged to its own empty
 * virtual method, so a subclass can override ChoicesCollectionChanged or
 * CandidatesCollectionChanged to react to list edits.
 */
using System;
using UnityEngine;
using System.Collections.Specialized;


[DiagramInfoAttribute ("PartyAnimals")]
public class EventEntryViewModelBase : ViewModel {
    #region Properties

    

    public P<string> _EventIdProperty;
    public P<string> _TypeProperty;
    public P<string> _GroupIdProperty;
    public P<string> _RendererIdProperty;
    public P<string> _SequenceNameProperty;
    public P<int> _SequenceNumberProperty;
    public P<string> _TextProperty;
    public P<string> _ImageProperty;
    public P<bool> _RepeatingProperty;
    public P<bool> _LockedProperty;
    /// <summary>
    /// Weight is a float, unlike the other scalar properties here, which are strings, ints or
    /// bools.
    /// </summary>
    public P<float> _WeightProperty;
    public ModelCollection<EventChoiceViewModel> _ChoicesProperty;
    public ModelCollection<EventCandidateInfoViewModel> _CandidatesProperty;

    #endregion

    #region Constructors

    public EventEntryViewModelBase (
        EventEntryControllerBase controller,
        bool initialize = true) : base (controller, initialize) {
    }

    public EventEntryViewModelBase () {
    }

    public override void Bind () {
        base.Bind ();

        _EventIdProperty = new P<string> (this, "EventId");
        _TypeProperty = new P<string> (this, "Type");
        _GroupIdProperty = new P<string> (this, "GroupId");
        _RendererIdProperty = new P<string> (this, "RendererId");
        _SequenceNameProperty = new P<string> (this, "SequenceName");
        _SequenceNumberProperty = new P<int> (this, "SequenceNumber");
        _TextProperty = new P<string> (this, "Text");
        _ImageProperty = new P<string> (this, "Image");
        _RepeatingProperty = new P<bool> (this, "Repeating");
        _LockedProperty = new P<bool> (this, "Locked");
        _WeightProperty = new P<float> (this, "Weight");
        // Each collection is subscribed right after it is created, so no change made after Bind
        // escapes its handler.
        _ChoicesProperty = new ModelCollection<EventChoiceViewModel> (this, "Choices");
        _ChoicesProperty.CollectionChanged += ChoicesCollectionChanged;
        _CandidatesProperty = new ModelCollection<EventCandidateInfoViewModel> (this, "Candidates");
        _CandidatesProperty.CollectionChanged += CandidatesCollectionChanged;
    }

    #endregion

    #region Commands


    #endregion

    #region Alerts

    /// <summary>
    /// Empty by default; a subclass override receives the NotifyCollectionChangedEventArgs
    /// describing what changed in Choices.
    /// </summary>
    protected virtual void ChoicesCollectionChanged (NotifyCollectionChangedEventArgs args) {
    }
    
    protected virtual void CandidatesCollectionChanged (NotifyCollectionChangedEventArgs args) {
    }
    #endregion
}

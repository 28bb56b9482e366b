/*
 * Holds one event definition as a bindable view model. It keeps scalar fields such as the id,
 * text, image, the repeat and lock flags and a weight, plus two collections: the event's choices
 * and per-candidate info. FindChoice and FindCandidateInfo search those collections one item at a
 * time, and CanBeOpened combines the Repeating flag with the matching candidate's open count.
 * Write and Read persist the scalars under fixed keys, and the two collections only when the
 * stream is deep. Items added to either collection get this entry as their parent, and Unbind
 * detaches those change handlers.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Game;

public class EventEntryViewModel : EventEntryViewModelBase
{
    /// <summary>
    /// Raw event data attached from outside through Data. Write and Read never touch it, so a view
    /// model built from a stream has it unset until someone assigns it.
    /// </summary>
    private EventData eventData;

    public EventEntryViewModel(EventEntryControllerBase controller, bool initialize = true)
        : base(controller, initialize)
    {
    }

    public EventEntryViewModel()
    {
    }

    public EventData Data
    {
        get { return this.eventData; }
        set { this.eventData = value; }
    }

    /// <summary>
    /// Returns the first choice whose ChoiceId equals the argument exactly, compared
    /// case-sensitively and without trimming, so with duplicate ids the earliest one wins.
    /// </summary>
    public EventChoiceViewModel FindChoice(string choiceId)
    {
        for (var i = 0; i < this.Choices.Count; i++)
        {
            if (this.Choices[i].ChoiceId.Equals(choiceId))
            {
                return this.Choices[i];
            }
        }

        // Reached only when no choice matched. The missing id is reported through
        // Assertion.Assert, and callers still get null back, so they must check for it.
        Assertion.Assert(false, "Choice not found: " + choiceId);
        return null;
    }

    /// <summary>
    /// Works like FindChoice but searches Candidates by CandidateId, and also returns null after
    /// reporting a miss.
    /// </summary>
    public EventCandidateInfoViewModel FindCandidateInfo(string candidateId)
    {
        for (var i = 0; i < this.Candidates.Count; i++)
        {
            if (this.Candidates[i].CandidateId.Equals(candidateId))
            {
                return this.Candidates[i];
            }
        }

        Assertion.Assert(false, "EventCandidateInfoViewModel not found for " + candidateId);
        return null;
    }

    /// <summary>
    /// Decides whether this entry may be opened for the given candidate.
    /// </summary>
    public Boolean CanBeOpened(string candidateId)
    {

        // A repeating entry can always be opened, so the candidate lookup is skipped.
        if (this.Repeating)
        {
            return true;
        }

        EventCandidateInfoViewModel candidateInfo = this.FindCandidateInfo(candidateId);
        // A non-repeating entry opens only once per candidate. With OpenCount 0 the result is
        // true; after one opening, OpenCount 1 gives false. The lookup has to find the candidate
        // here, because its result is used without a null check.
        return candidateInfo.OpenCount == 0;
    }

    // EventId

    public virtual P<string> EventIdProperty
    {
        get { return this._EventIdProperty; }
    }

    public virtual string EventId
    {
        get { return this._EventIdProperty.Value; }
        set { this._EventIdProperty.Value = value; }
    }

    // Type

    public virtual P<string> TypeProperty
    {
        get { return this._TypeProperty; }
    }

    public virtual string Type
    {
        get { return this._TypeProperty.Value; }
        set { this._TypeProperty.Value = value; }
    }

    // GroupId

    public virtual P<string> GroupIdProperty
    {
        get { return this._GroupIdProperty; }
    }

    public virtual string GroupId
    {
        get { return this._GroupIdProperty.Value; }
        set { this._GroupIdProperty.Value = value; }
    }

    // RendererId

    public virtual P<string> RendererIdProperty
    {
        get { return this._RendererIdProperty; }
    }

    public virtual string RendererId
    {
        get { return this._RendererIdProperty.Value; }
        set { this._RendererIdProperty.Value = value; }
    }

    // SequenceName

    public virtual P<string> SequenceNameProperty
    {
        get { return this._SequenceNameProperty; }
    }

    public virtual string SequenceName
    {
        get { return this._SequenceNameProperty.Value; }
        set { this._SequenceNameProperty.Value = value; }
    }

    // SequenceNumber

    public virtual P<int> SequenceNumberProperty
    {
        get { return this._SequenceNumberProperty; }
    }

    public virtual int SequenceNumber
    {
        get { return this._SequenceNumberProperty.Value; }
        set { this._SequenceNumberProperty.Value = value; }
    }

    // Text

    public virtual P<string> TextProperty
    {
        get { return this._TextProperty; }
    }

    public virtual string Text
    {
        get { return this._TextProperty.Value; }
        set { this._TextProperty.Value = value; }
    }

    // Image

    public virtual P<string> ImageProperty
    {
        get { return this._ImageProperty; }
    }

    public virtual string Image
    {
        get { return this._ImageProperty.Value; }
        set { this._ImageProperty.Value = value; }
    }

    // Repeating

    public virtual P<bool> RepeatingProperty
    {
        get { return this._RepeatingProperty; }
    }

    public virtual bool Repeating
    {
        get { return this._RepeatingProperty.Value; }
        set { this._RepeatingProperty.Value = value; }
    }

    // Locked

    public virtual P<bool> LockedProperty
    {
        get { return this._LockedProperty; }
    }

    public virtual bool Locked
    {
        get { return this._LockedProperty.Value; }
        set { this._LockedProperty.Value = value; }
    }

    // Weight

    public virtual P<float> WeightProperty
    {
        get { return this._WeightProperty; }
    }

    public virtual float Weight
    {
        get { return this._WeightProperty.Value; }
        set { this._WeightProperty.Value = value; }
    }

    // Choices

    public virtual ModelCollection<EventChoiceViewModel> Choices
    {
        get { return this._ChoicesProperty; }
    }

    // Candidates

    public virtual ModelCollection<EventCandidateInfoViewModel> Candidates
    {
        get { return this._CandidatesProperty; }
    }

    // ParentEventsSystem

    public virtual EventsSystemViewModel ParentEventsSystem
    {
        get { return this._ParentEventsSystem; }
        set { this._ParentEventsSystem = value; }
    }

    /// <summary>
    /// Plain back-reference, not a bindable property and not serialised. The owning system sets it
    /// from its collection handlers or its Current setters.
    /// </summary>
    private EventsSystemViewModel _ParentEventsSystem;

    // Methods

    protected override void WireCommands(Controller controller)
    {
    }

    /// <summary>
    /// Writes the base data first, then each scalar under a key named after its property.
    /// </summary>
    public override void Write(ISerializerStream stream)
    {
        base.Write(stream);

        stream.SerializeString("EventId", this.EventId);
        stream.SerializeString("Type", this.Type);
        stream.SerializeString("GroupId", this.GroupId);
        stream.SerializeString("RendererId", this.RendererId);
        stream.SerializeString("SequenceName", this.SequenceName);
        stream.SerializeInt("SequenceNumber", this.SequenceNumber);
        stream.SerializeString("Text", this.Text);
        stream.SerializeString("Image", this.Image);
        stream.SerializeBool("Repeating", this.Repeating);
        stream.SerializeBool("Locked", this.Locked);
        stream.SerializeFloat("Weight", this.Weight);
        // Choices and candidates are nested view models, so they are written only on a deep
        // stream. A shallow write stores just the scalars.
        if (stream.DeepSerialize) stream.SerializeArray<EventChoiceViewModel>("Choices", this.Choices);
        if (stream.DeepSerialize) stream.SerializeArray<EventCandidateInfoViewModel>("Candidates", this.Candidates);
    }

    /// <summary>
    /// Mirrors Write key by key. On a shallow stream both collections keep whatever items they
    /// already hold.
    /// </summary>
    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);

        this.EventId = stream.DeserializeString("EventId");
        this.Type = stream.DeserializeString("Type");
        this.GroupId = stream.DeserializeString("GroupId");
        this.RendererId = stream.DeserializeString("RendererId");
        this.SequenceName = stream.DeserializeString("SequenceName");
        this.SequenceNumber = stream.DeserializeInt("SequenceNumber");
        this.Text = stream.DeserializeString("Text");
        this.Image = stream.DeserializeString("Image");
        this.Repeating = stream.DeserializeBool("Repeating");
        this.Locked = stream.DeserializeBool("Locked");
        this.Weight = stream.DeserializeFloat("Weight");
        if (stream.DeepSerialize)
        {
            // The collection is cleared before the loaded items are added, so reading replaces the
            // choices instead of appending duplicates.
            this.Choices.Clear();
            this.Choices.AddRange(stream.DeserializeObjectArray<EventChoiceViewModel>("Choices"));
        }
        if (stream.DeepSerialize)
        {
            this.Candidates.Clear();
            this.Candidates.AddRange(stream.DeserializeObjectArray<EventCandidateInfoViewModel>("Candidates"));
        }
    }

    /// <summary>
    /// Detaches the collection change handlers, so items added after unbinding no longer get this
    /// entry set as their parent.
    /// </summary>
    public override void Unbind()
    {
        base.Unbind();

        this._ChoicesProperty.CollectionChanged -= this.ChoicesCollectionChanged;
        this._CandidatesProperty.CollectionChanged -= this.CandidatesCollectionChanged;
    }

    /// <summary>
    /// Registers the scalars with all four flags false. The two collections are registered with the
    /// first two flags true, matching how Write treats them differently.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(this._EventIdProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._TypeProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._GroupIdProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._RendererIdProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._SequenceNameProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._SequenceNumberProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._TextProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._ImageProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._RepeatingProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._LockedProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._WeightProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._ChoicesProperty, true, true, false, false));
        list.Add(new ViewModelPropertyInfo(this._CandidatesProperty, true, true, false, false));
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }

    /// <summary>
    /// Sets this entry as the parent of each newly added choice. OfType skips items of any other
    /// type, and nothing here clears the parent of items that are removed.
    /// </summary>
    protected override void ChoicesCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs args)
    {
        foreach (EventChoiceViewModel item in args.NewItems.OfType<EventChoiceViewModel>())
        {
            item.ParentEventEntry = this;
        }
    }

    /// <summary>
    /// Same parent wiring as for choices, applied to added candidate-info items.
    /// </summary>
    protected override void CandidatesCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs args)
    {
        foreach (EventCandidateInfoViewModel item in args.NewItems.OfType<EventCandidateInfoViewModel>())
        {
            item.ParentEventEntry = this;
        }
    }
}

/*
 * A view model for one recorded game event: an Id plus an ordered list of key/value
 * PropertyViewModel entries. Lookups scan the list linearly and return the first matching key, so
 * when a key is duplicated the earlier entry wins. Adding to the list, whether through Add or a
 * deep Read, runs the change handler that sets each entry's ParentGameEvent to this event. The
 * event's parent game tracker is kept only in memory.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using UnityEngine;

public class GameEventViewModel : GameEventViewModelBase
{
    GameTrackerViewModel _ParentGameTracker;


    public GameEventViewModel (GameEventControllerBase controller, bool initialize = true)
        : base (controller, initialize)
    { }

    public GameEventViewModel ()
    {}


    /// <summary>
    /// Returns the first entry whose Key equals the argument, or null when none matches or the list
    /// is empty. Every entry needs a non-null Key, because Equals is called on it.
    /// </summary>
    public PropertyViewModel FindProperty (string key)
    {
        for (int i = 0; i < Properties.Count; i++)
        {
            var curr = Properties[i];
            if (curr.Key.Equals (key))
            {
                return curr;
            }
        }

        return null;
    }

    /// <summary>
    /// Gives null both when the key is absent and when the entry's Value is itself null, so callers
    /// cannot tell those two cases apart.
    /// </summary>
    public string GetProperty (string key)
    {
        var candidate = FindProperty (key);

        return candidate != null ? candidate.Value : null;
    }

    /// <summary>
    /// The match is exact and case-sensitive: "true" gives true and "false" gives false. A missing
    /// key or empty value first hits AssertNotEmpty. Any other text, for example "True" or "1",
    /// reaches the failing assertion and, if execution continues, returns false.
    /// </summary>
    public bool GetPropertyAsBool (string key)
    {
        var rawValue = GetProperty (key);

        Assertion.AssertNotEmpty (rawValue);

        if ("true".Equals (rawValue))
        { return true; }

        if ("false".Equals (rawValue))
        { return false; }

        Assertion.Assert (false, "Invalid value for property as bool");

        return false;
    }




    /// <summary>
    /// Appends to Properties, so the change handler sets the new entry's ParentGameEvent.
    /// </summary>
    public void Add (PropertyViewModel property)
    {
        Properties.Add (property);
    }




    public virtual P<string> IdProperty
    { get { return _IdProperty; } }

    public virtual string Id
    {
        get { return _IdProperty.Value; }
        set { _IdProperty.Value = value; }
    }

    public virtual ModelCollection<PropertyViewModel> Properties
    { get { return _PropertiesProperty; } }

    public virtual GameTrackerViewModel ParentGameTracker
    {
        get { return _ParentGameTracker; }
        set { _ParentGameTracker = value; }
    }




    protected override void WireCommands (Controller controller)
    {}

    /// <summary>
    /// Id is always written, while the property list is written only on deep streams.
    /// </summary>
    public override void Write (ISerializerStream stream)
    {
        base.Write (stream);

        stream.SerializeString ("Id", Id);
        if (stream.DeepSerialize)
        { stream.SerializeArray ("Properties", Properties); }
    }

    /// <summary>
    /// A deep read replaces the list wholesale, and the AddRange re-parents every restored entry to
    /// this event.
    /// </summary>
    public override void Read (ISerializerStream stream)
    {
        base.Read (stream);

        Id = stream.DeserializeString ("Id");
        if (stream.DeepSerialize)
        { Properties.Clear (); Properties.AddRange (stream.DeserializeObjectArray<PropertyViewModel> ("Properties")); }
    }

    /// <summary>
    /// Detaching the handler after the base unbind stops later additions from being re-parented to
    /// this event.
    /// </summary>
    public override void Unbind ()
    {
        base.Unbind ();

        _PropertiesProperty.CollectionChanged -= PropertiesCollectionChanged;
    }

    protected override void FillProperties (List<ViewModelPropertyInfo> list)
    {
        base.FillProperties (list);

        list.Add (new ViewModelPropertyInfo (_IdProperty, false, false, false, false));

        list.Add (new ViewModelPropertyInfo (_PropertiesProperty, true, true, false, false));
    }

    protected override void FillCommands (List<ViewModelCommandInfo> list)
    {
        base.FillCommands (list);
    }

    /// <summary>
    /// Sets ParentGameEvent only on added items; removed entries keep their old parent.
    /// </summary>
    protected override void PropertiesCollectionChanged (NotifyCollectionChangedEventArgs args)
    {
        foreach (var newItem in args.NewItems.OfType<PropertyViewModel> ())
        {
            newItem.ParentGameEvent = this;
        }
    }
}

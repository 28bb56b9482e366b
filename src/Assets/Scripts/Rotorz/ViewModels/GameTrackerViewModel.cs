/*
 * A view model for the game tracker, which holds a link to the model center and the ordered list
 * of recorded game events. Assigning the model center points it back at this tracker, and events
 * added to the list get their ParentGameTracker set by the change handler. The single AddGameEvent
 * command is forwarded to the controller. Both the model center and the event list are serialized
 * only on deep streams.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using UnityEngine;

public class GameTrackerViewModel : GameTrackerViewModelBase
{
    public GameTrackerViewModel (GameTrackerControllerBase controller, bool initialize = true)
        : base (controller, initialize)
    { }

    public GameTrackerViewModel ()
    {}


    public virtual P<ModelCenterViewModel> ModelCenterProperty
    { get { return _ModelCenterProperty; } }

    /// <summary>
    /// A non-null assignment sets the model center's ParentGameTracker to this tracker. Null clears
    /// the link on this side only.
    /// </summary>
    public virtual ModelCenterViewModel ModelCenter
    {
        get { return _ModelCenterProperty.Value; }
        set
        {
            _ModelCenterProperty.Value = value;
            if (value != null)
            { value.ParentGameTracker = this; }
        }
    }

    public virtual ModelCollection<GameEventViewModel> GameEvents
    { get { return _GameEventsProperty; } }

    public virtual CommandWithSenderAndArgument<GameTrackerViewModel, GameEventViewModel> AddGameEvent
    {
        get { return _AddGameEvent; }
        set { _AddGameEvent = value; }
    }




    /// <summary>
    /// Binds AddGameEvent to the controller method of the same name. A controller of any other type
    /// makes the cast null, and this line then throws.
    /// </summary>
    protected override void WireCommands (Controller controller)
    {
        var typedController = controller as GameTrackerControllerBase;
        AddGameEvent = new CommandWithSenderAndArgument<GameTrackerViewModel, GameEventViewModel> (this, typedController.AddGameEvent);
    }

    /// <summary>
    /// On a shallow stream only the base data is written; the nested model center and the event
    /// list need DeepSerialize.
    /// </summary>
    public override void Write (ISerializerStream stream)
    {
        base.Write (stream);

        if (stream.DeepSerialize)
        { stream.SerializeObject ("ModelCenter", ModelCenter); }
        if (stream.DeepSerialize)
        { stream.SerializeArray ("GameEvents", GameEvents); }
    }

    /// <summary>
    /// Restores the model center through its setter so its back-reference is set. The event list is
    /// cleared and refilled, which re-parents each event.
    /// </summary>
    public override void Read (ISerializerStream stream)
    {
        base.Read (stream);

        if (stream.DeepSerialize)
        { ModelCenter = stream.DeserializeObject<ModelCenterViewModel> ("ModelCenter"); }
        if (stream.DeepSerialize)
        { GameEvents.Clear (); GameEvents.AddRange (stream.DeserializeObjectArray<GameEventViewModel> ("GameEvents")); }
    }

    public override void Unbind ()
    {
        base.Unbind ();

        _GameEventsProperty.CollectionChanged -= GameEventsCollectionChanged;
    }

    protected override void FillProperties (List<ViewModelPropertyInfo> list)
    {
        base.FillProperties (list);

        list.Add (new ViewModelPropertyInfo (_ModelCenterProperty, true, false, false, false));

        list.Add (new ViewModelPropertyInfo (_GameEventsProperty, true, true, false, false));
    }

    protected override void FillCommands (List<ViewModelCommandInfo> list)
    {
        base.FillCommands (list);

        list.Add (new ViewModelCommandInfo ("AddGameEvent", AddGameEvent) { ParameterType = typeof(GameEventViewModel) });
    }

    /// <summary>
    /// Only added events get their ParentGameTracker set; removed events are not updated.
    /// </summary>
    protected override void GameEventsCollectionChanged (NotifyCollectionChangedEventArgs args)
    {
        foreach (var newItem in args.NewItems.OfType<GameEventViewModel> ())
        {
            newItem.ParentGameTracker = this;
        }
    }
}

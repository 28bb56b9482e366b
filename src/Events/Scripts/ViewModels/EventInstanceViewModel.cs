/*
 * Records one opened event as a bindable view model. It holds the id of the event entry and the id
 * of the district it targets, plus a back-reference to the owning events system. Write and Read
 * persist the two ids under fixed keys after the base data, and FillProperties registers both as
 * plain properties.
 */
using UnityEngine;
using System.Collections.Generic;

public class EventInstanceViewModel : EventInstanceViewModelBase
{
    public EventInstanceViewModel(EventInstanceControllerBase controller, bool initialize = true)
        : base(controller, initialize)
    {
    }

    public EventInstanceViewModel()
    {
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

    // DistrictId

    public virtual P<string> DistrictIdProperty
    {
        get { return this._DistrictIdProperty; }
    }

    public virtual string DistrictId
    {
        get { return this._DistrictIdProperty.Value; }
        set { this._DistrictIdProperty.Value = value; }
    }

    // ParentEventsSystem

    public virtual EventsSystemViewModel ParentEventsSystem
    {
        get { return this._ParentEventsSystem; }
        set { this._ParentEventsSystem = value; }
    }

    /// <summary>
    /// Plain field, not serialised. The events system assigns it when this instance is added to its
    /// opened-events list or set as its current instance.
    /// </summary>
    private EventsSystemViewModel _ParentEventsSystem;

    // Methods

    protected override void WireCommands(Controller controller)
    {
    }

    public override void Write(ISerializerStream stream)
    {
        base.Write(stream);

        stream.SerializeString("EventId", this.EventId);
        stream.SerializeString("DistrictId", this.DistrictId);
    }

    /// <summary>
    /// Reads the same keys Write produces. Nothing nested is stored, so the stream's deep flag is
    /// not consulted.
    /// </summary>
    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);

        this.EventId = stream.DeserializeString("EventId");
        this.DistrictId = stream.DeserializeString("DistrictId");
    }

    public override void Unbind()
    {
        base.Unbind();
    }

    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(this._EventIdProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._DistrictIdProperty, false, false, false, false));
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }
}

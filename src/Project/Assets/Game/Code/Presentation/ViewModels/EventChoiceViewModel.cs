/*
 * Presents one choice of an event entry: its id and text copied from the choice data, plus the
 * Enabled, Selectable and Reason flags. The events controller creates it with Enabled false, then
 * sets Selectable and Reason from the action checks for the current candidate. All five fields are
 * saved and loaded by key.
 */
using System.Collections.Generic;

public class EventChoiceViewModel : EventChoiceViewModelBase
{
    public EventChoiceViewModel(EventChoiceControllerBase controller, bool initialize = true) : base(controller, initialize)
    {
    }
    
    public EventChoiceViewModel()
    {
    }
    
    public virtual P<string> ChoiceIdProperty
    {
        get
        {
            return _ChoiceIdProperty;
        }
    }
    
    /// <summary>
    /// ResolveSelectableChoices uses this id to find the matching choice data, so it must equal the
    /// id in that data.
    /// </summary>
    public virtual string ChoiceId
    {
        get
        {
            return _ChoiceIdProperty.Value;
        }
        set
        {
            _ChoiceIdProperty.Value = value;
        }
    }
    
    public virtual P<string> TextProperty
    {
        get
        {
            return _TextProperty;
        }
    }
    
    public virtual string Text
    {
        get
        {
            return _TextProperty.Value;
        }
        set
        {
            _TextProperty.Value = value;
        }
    }
    
    public virtual P<bool> EnabledProperty
    {
        get
        {
            return _EnabledProperty;
        }
    }
    
    /// <summary>
    /// Set to false when the controller creates the choice.
    /// </summary>
    public virtual bool Enabled
    {
        get
        {
            return _EnabledProperty.Value;
        }
        set
        {
            _EnabledProperty.Value = value;
        }
    }
    
    public virtual P<bool> SelectableProperty
    {
        get
        {
            return _SelectableProperty;
        }
    }
    
    /// <summary>
    /// Set by the controller: true only when every action of the choice can execute for the current
    /// candidate.
    /// </summary>
    public virtual bool Selectable
    {
        get
        {
            return _SelectableProperty.Value;
        }
        set
        {
            _SelectableProperty.Value = value;
        }
    }
    
    public virtual P<string> ReasonProperty
    {
        get
        {
            return _ReasonProperty;
        }
    }
    
    /// <summary>
    /// Filled from the first failing action check, and written only when Selectable becomes false.
    /// </summary>
    public virtual string Reason
    {
        get
        {
            return _ReasonProperty.Value;
        }
        set
        {
            _ReasonProperty.Value = value;
        }
    }
    
    private EventEntryViewModel _ParentEventEntry;
    
    public virtual EventEntryViewModel ParentEventEntry
    {
        get
        {
            return _ParentEventEntry;
        }
        set
        {
            _ParentEventEntry = value;
        }
    }
    
    protected override void WireCommands(Controller controller)
    {
    }
    
    /// <summary>
    /// Writes all five fields under their names, so Selectable and Reason survive a save;
    /// ParentEventEntry is not written.
    /// </summary>
    public override void Write(ISerializerStream stream)
    {
        base.Write(stream);
        stream.SerializeString("ChoiceId", this.ChoiceId);
        stream.SerializeString("Text", this.Text);
        stream.SerializeBool("Enabled", this.Enabled);
        stream.SerializeBool("Selectable", this.Selectable);
        stream.SerializeString("Reason", this.Reason);
    }
    
    /// <summary>
    /// Reads back the same keys Write uses, so the two must stay in step.
    /// </summary>
    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);
        this.ChoiceId = stream.DeserializeString("ChoiceId");
        this.Text = stream.DeserializeString("Text");
        this.Enabled = stream.DeserializeBool("Enabled");
        this.Selectable = stream.DeserializeBool("Selectable");
        this.Reason = stream.DeserializeString("Reason");
    }
    
    public override void Unbind()
    {
        base.Unbind();
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_ChoiceIdProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_TextProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_EnabledProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_SelectableProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_ReasonProperty, false, false, false, false));
    }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }
}

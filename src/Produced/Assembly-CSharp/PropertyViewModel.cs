using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;


/// <summary>
/// A key/value pair of strings with a back-reference to a game event.
/// </summary>
public class PropertyViewModel : PropertyViewModelBase
{
	#region Variables

    /// <summary>Private field to hold the parent GameEvent</summary>
    private GameEventViewModel _ParentGameEvent;

	#endregion

    #region Constructors

    /// <summary>
    /// Default constructor for PropertyViewModel
    /// </summary>
    public PropertyViewModel(PropertyControllerBase controller, bool initialize = true)
        : base(controller, initialize)
    {
    }

    /// <summary>
    /// (De)Serialization constructor for PropertyViewModel
    /// </summary>
    public PropertyViewModel()
    {
    }

    #endregion

    #region Properties

    public virtual P<string> KeyProperty
    {
        get { return _KeyProperty; }
    }

    public virtual string Key
    {
        get { return _KeyProperty.Value; }
        set { _KeyProperty.Value = value; }
    }

    public virtual P<string> ValueProperty
    {
        get { return _ValueProperty; }
    }

    public virtual string Value
    {
        get { return _ValueProperty.Value; }
        set { _ValueProperty.Value = value; }
    }

    /// <summary>
    /// This is a plain field with no change notification. Write does not save it, so Read leaves it
    /// unchanged.
    /// </summary>
    public virtual GameEventViewModel ParentGameEvent
    {
        get { return _ParentGameEvent; }
        set { _ParentGameEvent = value; }
    }

    #endregion

    #region Methods

    protected override void WireCommands(Controller controller)
    {
    }

    /// <summary>
    /// Serializes to the supplied ISerializerStream
    /// </summary>
    /// <param name="stream">ISerializerStream for serialization</param>
    public override void Write(ISerializerStream stream)
    {
        base.Write(stream);
        // Key and Value are stored under their own names. Read must use the same keys.
        stream.SerializeString("Key", Key);
        stream.SerializeString("Value", Value);
    }

    /// <summary>
    /// Deserializes from the supplied ISerializerStream
    /// </summary>
    /// <param name="stream">ISerializerStream for deserialization</param>
    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);
        // Base fields are read first, mirroring Write.
        Key = stream.DeserializeString("Key");
        Value = stream.DeserializeString("Value");
    }

    /// <summary>
    /// Overriden to perform unbinding operations
    /// </summary>
    public override void Unbind()
    {
        base.Unbind();
    }

    /// <summary>
    /// This method provides the descriptions of all of the Property's properties
    /// </summary>
    /// <param name="list">The list of property descriptions to add to.</param>
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // Both flags stay false for plain string values.
        list.Add(new ViewModelPropertyInfo(_KeyProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_ValueProperty, false, false, false, false));
    }

    /// <summary>
    /// This method provides the descriptions of all of the Property's commands
    /// </summary>
    /// <param name="list">The list of command descriptions to add to.</param>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }

    #endregion
}

/// <summary>
/// A key/value pair of strings with back-references to a candidate bonus and an action entry.
/// </summary>
public class ParameterViewModel : ParameterViewModelBase
{
    private CandidateBonusViewModel _ParentCandidateBonus;
    private ActionEntryViewModel _ParentActionEntry;

    public ParameterViewModel(ParameterControllerBase controller, bool initialize = true)
            : base(controller, initialize)
    {
    }

    public ParameterViewModel()
    {
    }

	// Generated... 
	#region PropertiesGenerated
	#region Key
	/// <summary>
	/// Gets the observable Key property object. Can be used to bind to Key property value or subscribe to change event.
	/// </summary>
	public virtual P<string> KeyProperty
	{
		get { return _KeyProperty; }
	}

	/// <summary>
	/// Gets the value of Key as of the last data-binding update.
	/// </summary>
	public virtual string Key
	{
		get
		{
			 return _KeyProperty.Value; 
		}
		
		set
		{
			 _KeyProperty.Value = value;
		}
	}
	#endregion

	#region Value
	/// <summary>
	/// Gets the observable Value property object. Can be used to bind to Value property value or subscribe to change event.
	/// </summary>
	public virtual P<string> ValueProperty
	{
		get { return _ValueProperty; }
	}

	/// <summary>
	/// Gets the value of Value as of the last data-binding update.
	/// </summary>
	public virtual string Value
	{
		get
		{
			 return _ValueProperty.Value; 
		}
		
		set
		{
			 _ValueProperty.Value = value;
		}
	}
	#endregion

	#region ParentCandidateBonus
	/// <summary>
	/// Both parent references are plain fields, not observable properties. They are left out of
	/// Write, Read and FillProperties.
	/// </summary>
	public virtual CandidateBonusViewModel ParentCandidateBonus
	{ 
		get
		{
		    return _ParentCandidateBonus;
		}

		set
		{
		    _ParentCandidateBonus = value;
		}
	}
	#endregion

	#region ParentActionEntry
	public virtual ActionEntryViewModel ParentActionEntry
	{ 
		get
		{
		    return _ParentActionEntry;
		}

		set
		{
		    _ParentActionEntry = value;
		}
	}
	#endregion

	#endregion

	/// <summary>
	/// Parameters have no commands to wire.
	/// </summary>
	protected override void WireCommands(Controller controller)
	{
	}
	
	public override void Write(ISerializerStream stream)
	{
		base.Write(stream);
		
		// Both fields are strings, and their keys and order must match Read.
		stream.SerializeString("Key", Key);
		stream.SerializeString("Value", Value);
	}
	
	public override void Read(ISerializerStream stream)
	{
		base.Read(stream);
		
		Key = stream.DeserializeString("Key");
		Value = stream.DeserializeString("Value");
	}
	
	public override void Unbind()
	{
		base.Unbind();
	}
	
    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
	{
	    base.FillProperties(list);
		
		list.Add(new ViewModelPropertyInfo(_KeyProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_ValueProperty, false, false, false, false));
	}
	
	protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
	{
		base.FillCommands(list);
	}
}

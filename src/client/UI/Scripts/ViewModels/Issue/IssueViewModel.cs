/// <summary>
/// An issue with a point score. ValueRatio treats MAX_ISSUE_POINTS as the full scale.
/// </summary>
public class IssueViewModel : IssueViewModelBase
{
    public const int MAX_ISSUE_POINTS = 7;

    private CandidateViewModel _ParentCandidate;
    private ModelCenterViewModel _ParentModelCenter;

    public IssueViewModel(IssueControllerBase controller, bool initialize = true)
            : base(controller, initialize)
    {
    }

    public IssueViewModel()
    {
    }

    public float ValueRatio
    {
        // Divides by the literal 7, which equals MAX_ISSUE_POINTS; both must change together for a
        // full score to stay at 1.0. Example: Value 7 gives 1.0 and Value 3 gives about 0.43.
        get { return Value / 7f; }
    }

	// Generated... 
	#region PropertiesGenerated
	#region Name
	/// <summary>
	/// Gets the observable Name property object. Can be used to bind to Name property value or subscribe to change event.
	/// </summary>
	public virtual P<string> NameProperty
	{
		get { return _NameProperty; }
	}

	/// <summary>
	/// Gets the value of Name as of the last data-binding update.
	/// </summary>
	public virtual string Name
	{
		get
		{
			 return _NameProperty.Value; 
		}
		
		set
		{
			 _NameProperty.Value = value;
		}
	}
	#endregion

	#region Value
	/// <summary>
	/// Gets the observable Value property object. Can be used to bind to Value property value or subscribe to change event.
	/// </summary>
	public virtual P<int> ValueProperty
	{
		get { return _ValueProperty; }
	}

	/// <summary>
	/// Gets the value of Value as of the last data-binding update.
	/// </summary>
	public virtual int Value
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

	#region ParentCandidate
	public virtual CandidateViewModel ParentCandidate
	{ 
		get
		{
		    return _ParentCandidate;
		}

		set
		{
		    _ParentCandidate = value;
		}
	}
	#endregion

	#region ParentModelCenter
	public virtual ModelCenterViewModel ParentModelCenter
	{ 
		get
		{
		    return _ParentModelCenter;
		}

		set
		{
		    _ParentModelCenter = value;
		}
	}
	#endregion

	#endregion

	/// <summary>
	/// Issues have no commands to wire.
	/// </summary>
	protected override void WireCommands(Controller controller)
	{
	}
	
	/// <summary>
	/// Only Name and Value are written. The two parent references are not, so Read leaves them as
	/// they were.
	/// </summary>
	public override void Write(ISerializerStream stream)
	{
		base.Write(stream);
		
		stream.SerializeString("Name", Name);
		stream.SerializeInt("Value", Value);
	}
	
	public override void Read(ISerializerStream stream)
	{
		base.Read(stream);
		
		Name = stream.DeserializeString("Name");
		Value = stream.DeserializeInt("Value");
	}
	
	public override void Unbind()
	{
		base.Unbind();
	}
	
    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
	{
	    base.FillProperties(list);
		
		list.Add(new ViewModelPropertyInfo(_NameProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_ValueProperty, false, false, false, false));
	}
	
	protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
	{
		base.FillCommands(list);
	}
}

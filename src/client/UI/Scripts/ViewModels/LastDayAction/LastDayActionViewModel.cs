/// <summary>
/// Data for a candidate's last-day action in a district: the action type, its budget and the names
/// shown with it, plus a Ready command handled by the controller.
/// </summary>
public class LastDayActionViewModel : LastDayActionViewModelBase
{
    /// <summary>
    /// The parent district is a plain field. It is not observable and is not serialized.
    /// </summary>
    private DistrictViewModel _ParentDistrict;

    public LastDayActionViewModel(LastDayActionControllerBase controller, bool initialize = true)
            : base(controller, initialize)
    {
    }

    public LastDayActionViewModel()
    {
    }

	// Generated... 
	#region PropertiesGenerated
	#region CandidateName
	/// <summary>
	/// Gets the observable CandidateName property object. Can be used to bind to CandidateName property value or subscribe to change event.
	/// </summary>
	public virtual P<string> CandidateNameProperty
	{
		get { return _CandidateNameProperty; }
	}

	/// <summary>
	/// Gets the value of CandidateName as of the last data-binding update.
	/// </summary>
	public virtual string CandidateName
	{
		get
		{
			 return _CandidateNameProperty.Value; 
		}
		
		set
		{
			 _CandidateNameProperty.Value = value;
		}
	}
	#endregion

	#region Type
	/// <summary>
	/// Gets the observable Type property object. Can be used to bind to Type property value or subscribe to change event.
	/// </summary>
	public virtual P<LastDayActionType> TypeProperty
	{
		get { return _TypeProperty; }
	}

	/// <summary>
	/// Gets the value of Type as of the last data-binding update.
	/// </summary>
	public virtual LastDayActionType Type
	{
		get
		{
			 return _TypeProperty.Value; 
		}
		
		set
		{
			 _TypeProperty.Value = value;
		}
	}
	#endregion

	#region Budget
	/// <summary>
	/// Gets the observable Budget property object. Can be used to bind to Budget property value or subscribe to change event.
	/// </summary>
	public virtual P<int> BudgetProperty
	{
		get { return _BudgetProperty; }
	}

	/// <summary>
	/// Gets the value of Budget as of the last data-binding update.
	/// </summary>
	public virtual int Budget
	{
		get
		{
			 return _BudgetProperty.Value; 
		}
		
		set
		{
			 _BudgetProperty.Value = value;
		}
	}
	#endregion

	#region DistrictName
	/// <summary>
	/// Gets the observable DistrictName property object. Can be used to bind to DistrictName property value or subscribe to change event.
	/// </summary>
	public virtual P<string> DistrictNameProperty
	{
		get { return _DistrictNameProperty; }
	}

	/// <summary>
	/// Gets the value of DistrictName as of the last data-binding update.
	/// </summary>
	public virtual string DistrictName
	{
		get
		{
			 return _DistrictNameProperty.Value; 
		}
		
		set
		{
			 _DistrictNameProperty.Value = value;
		}
	}
	#endregion

	#region Ready
	public virtual CommandWithSender<LastDayActionViewModel> Ready
	{ 
		get
		{
		    return _Ready;
		}

		set
		{
		    _Ready = value;
		}
	}

	#endregion

	#region ParentDistrict
	public virtual DistrictViewModel ParentDistrict
	{ 
		get
		{
		    return _ParentDistrict;
		}

		set
		{
		    _ParentDistrict = value;
		}
	}
	#endregion

	#endregion

	protected override void WireCommands(Controller controller)
	{
		// The controller must be a LastDayActionControllerBase. The as-cast gives null for any
		// other type.
		LastDayActionControllerBase concreteController = controller as LastDayActionControllerBase;
		// Ready takes no argument; the controller receives this view model as the sender.
		Ready = new CommandWithSender<LastDayActionViewModel>(this, concreteController.Ready);
	}
	
	public override void Write(ISerializerStream stream)
	{
		base.Write(stream);
		
		stream.SerializeString("CandidateName", CandidateName);
		// Type is stored as its underlying int, so renumbering LastDayActionType members changes
		// what saved data reads back as.
		stream.SerializeInt("Type", (int)Type);
		stream.SerializeInt("Budget", Budget);
		stream.SerializeString("DistrictName", DistrictName);
	}
	
	public override void Read(ISerializerStream stream)
	{
		base.Read(stream);
		
		CandidateName = stream.DeserializeString("CandidateName");
		// Casting an int to an enum in C# accepts numbers with no named member, so an unknown
		// number loads as-is.
		Type = (LastDayActionType)stream.DeserializeInt("Type");
		Budget = stream.DeserializeInt("Budget");
		DistrictName = stream.DeserializeString("DistrictName");
	}
	
	public override void Unbind()
	{
		base.Unbind();
	}
	
    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
	{
	    base.FillProperties(list);
		
		list.Add(new ViewModelPropertyInfo(_CandidateNameProperty, false, false, false, false));
		// The third flag is set only for the enum-typed Type property, as it also is in
		// PatronViewModel.
		list.Add(new ViewModelPropertyInfo(_TypeProperty, false, false, true, false));
		list.Add(new ViewModelPropertyInfo(_BudgetProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_DistrictNameProperty, false, false, false, false));
	}
	
	protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
	{
		base.FillCommands(list);
		
		list.Add(new ViewModelCommandInfo("Ready", Ready) { ParameterType = typeof(void) });
	}
}

/// <summary>
/// Record of a penalty against a candidate in a district: the command penalty, the reputation and
/// relationship deducted, and the scandal level, with a Dismiss command.
/// </summary>
public class PenaltyViewModel : PenaltyViewModelBase
{
    /// <summary>
    /// The parent district is a plain field. It is not observable and is not part of serialization
    /// or the property list.
    /// </summary>
    private DistrictViewModel _ParentDistrict;

    public PenaltyViewModel(PenaltyControllerBase controller, bool initialize = true)
            : base(controller, initialize)
    {
    }

    public PenaltyViewModel()
    {
    }

	// Generated... 
	#region PropertiesGenerated
	#region CandidateId
	/// <summary>
	/// Gets the observable CandidateId property object. Can be used to bind to CandidateId property value or subscribe to change event.
	/// </summary>
	public virtual P<string> CandidateIdProperty
	{
		get { return _CandidateIdProperty; }
	}

	/// <summary>
	/// Gets the value of CandidateId as of the last data-binding update.
	/// </summary>
	public virtual string CandidateId
	{
		get
		{
			 return _CandidateIdProperty.Value; 
		}
		
		set
		{
			 _CandidateIdProperty.Value = value;
		}
	}
	#endregion

	#region CommandPenalty
	/// <summary>
	/// Gets the observable CommandPenalty property object. Can be used to bind to CommandPenalty property value or subscribe to change event.
	/// </summary>
	public virtual P<int> CommandPenaltyProperty
	{
		get { return _CommandPenaltyProperty; }
	}

	/// <summary>
	/// Gets the value of CommandPenalty as of the last data-binding update.
	/// </summary>
	public virtual int CommandPenalty
	{
		get
		{
			 return _CommandPenaltyProperty.Value; 
		}
		
		set
		{
			 _CommandPenaltyProperty.Value = value;
		}
	}
	#endregion

	#region ReputationDeducted
	/// <summary>
	/// Gets the observable ReputationDeducted property object. Can be used to bind to ReputationDeducted property value or subscribe to change event.
	/// </summary>
	public virtual P<int> ReputationDeductedProperty
	{
		get { return _ReputationDeductedProperty; }
	}

	/// <summary>
	/// Gets the value of ReputationDeducted as of the last data-binding update.
	/// </summary>
	public virtual int ReputationDeducted
	{
		get
		{
			 return _ReputationDeductedProperty.Value; 
		}
		
		set
		{
			 _ReputationDeductedProperty.Value = value;
		}
	}
	#endregion

	#region RelationshipDeducted
	/// <summary>
	/// Gets the observable RelationshipDeducted property object. Can be used to bind to RelationshipDeducted property value or subscribe to change event.
	/// </summary>
	public virtual P<int> RelationshipDeductedProperty
	{
		get { return _RelationshipDeductedProperty; }
	}

	/// <summary>
	/// Gets the value of RelationshipDeducted as of the last data-binding update.
	/// </summary>
	public virtual int RelationshipDeducted
	{
		get
		{
			 return _RelationshipDeductedProperty.Value; 
		}
		
		set
		{
			 _RelationshipDeductedProperty.Value = value;
		}
	}
	#endregion

	#region ScandalLevel
	/// <summary>
	/// Gets the observable ScandalLevel property object. Can be used to bind to ScandalLevel property value or subscribe to change event.
	/// </summary>
	public virtual P<int> ScandalLevelProperty
	{
		get { return _ScandalLevelProperty; }
	}

	/// <summary>
	/// Gets the value of ScandalLevel as of the last data-binding update.
	/// </summary>
	public virtual int ScandalLevel
	{
		get
		{
			 return _ScandalLevelProperty.Value; 
		}
		
		set
		{
			 _ScandalLevelProperty.Value = value;
		}
	}
	#endregion

	#region Dismiss
	public virtual CommandWithSender<PenaltyViewModel> Dismiss
	{ 
		get
		{
		    return _Dismiss;
		}

		set
		{
		    _Dismiss = value;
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
		// The controller must be a PenaltyControllerBase. The as-cast gives null for any other
		// type, and creating the Dismiss command would then throw.
		PenaltyControllerBase concreteController = controller as PenaltyControllerBase;
		Dismiss = new CommandWithSender<PenaltyViewModel>(this, concreteController.Dismiss);
	}
	
	public override void Write(ISerializerStream stream)
	{
		base.Write(stream);
		
		// Keys and order must match Read. All penalty amounts are saved as plain ints.
		stream.SerializeString("CandidateId", CandidateId);
		stream.SerializeInt("CommandPenalty", CommandPenalty);
		stream.SerializeInt("ReputationDeducted", ReputationDeducted);
		stream.SerializeInt("RelationshipDeducted", RelationshipDeducted);
		stream.SerializeInt("ScandalLevel", ScandalLevel);
	}
	
	public override void Read(ISerializerStream stream)
	{
		base.Read(stream);
		
		// Reads back in the same order as Write. ParentDistrict is not restored here.
		CandidateId = stream.DeserializeString("CandidateId");
		CommandPenalty = stream.DeserializeInt("CommandPenalty");
		ReputationDeducted = stream.DeserializeInt("ReputationDeducted");
		RelationshipDeducted = stream.DeserializeInt("RelationshipDeducted");
		ScandalLevel = stream.DeserializeInt("ScandalLevel");
	}
	
	public override void Unbind()
	{
		base.Unbind();
	}
	
    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
	{
	    base.FillProperties(list);
		
		list.Add(new ViewModelPropertyInfo(_CandidateIdProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_CommandPenaltyProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_ReputationDeductedProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_RelationshipDeductedProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_ScandalLevelProperty, false, false, false, false));
	}
	
	protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
	{
		base.FillCommands(list);
		
		// Dismiss takes no argument, hence typeof(void); the controller receives this penalty as
		// the sender.
		list.Add(new ViewModelCommandInfo("Dismiss", Dismiss) { ParameterType = typeof(void) });
	}
}

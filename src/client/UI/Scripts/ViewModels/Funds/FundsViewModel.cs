using UnityEngine;

/// <summary>
/// Holds a candidate's spending pool for a district. Limit is the cap and Available is the amount
/// left; the refill paths keep Available between 0 and Limit.
/// </summary>
public class FundsViewModel : FundsViewModelBase
{
    private DistrictViewModel _ParentDistrict;

    public FundsViewModel(FundsControllerBase controller, bool initialize = true)
            : base(controller, initialize)
    {
    }

    public FundsViewModel()
    {
    }

    public void RefillAvailableFunds()
    {
        // Resets the pool to full, so Available equals Limit afterwards.
        Available = Limit;
    }

    public void RefillFundsBasedFromReputation()
    {
        // The old limit is kept so that Available can be scaled by the same ratio the limit moved.
        int lastLimit = Limit;
        Limit = FundsController.ResolveLimit(this, ParentDistrict);

        // This is the ratio of new limit to old, and it is taken before the negative-limit clamp
        // below. Example: a limit going from 200 to 300 gives 1.5.
        float change = GetIncreasePercentage(Limit*1f, lastLimit*1f);
        if (Limit < 0)
        {
            Limit = 0;
        }

        // Available grows or shrinks in proportion: 100 with a ratio of 1.5 becomes 150. It is
        // then floored to an int and clamped to 0..Limit, so a shrinking limit never leaves more
        // available than the new cap.
        float availableIncrease = Available*change;
        Available = Mathf.FloorToInt(availableIncrease);
        Available = Mathf.Clamp(Available, 0, Limit);
    }

    public void UseAvailableFunds(int decreaseValue)
    {
        // Spending more than is available leaves 0 rather than a negative balance. Example:
        // spending 50 from 30 gives 0.
        int newValue = Available - decreaseValue;
        if (newValue < 0)
        {
            newValue = 0;
        }
        Available = newValue;
    }

    #region Utils
    private float GetIncreasePercentage(float limit, float previousLimit)
    {
        return limit/previousLimit;
    }
    #endregion

    #region Properties

    /// <summary>
    /// Returns the share of the limit still available, normally 0..1. A zero limit returns 0
    /// instead of dividing by zero. Example: 30 of 120 gives 0.25.
    /// </summary>
    public float AvailableRatio
    {
        get { return Limit == 0 ? 0f : Available / (float)Limit; }
    }

    #endregion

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

	#region Limit
	/// <summary>
	/// Gets the observable Limit property object. Can be used to bind to Limit property value or subscribe to change event.
	/// </summary>
	public virtual P<int> LimitProperty
	{
		get { return _LimitProperty; }
	}

	/// <summary>
	/// Gets the value of Limit as of the last data-binding update.
	/// </summary>
	public virtual int Limit
	{
		get
		{
			 return _LimitProperty.Value; 
		}
		
		set
		{
			 _LimitProperty.Value = value;
		}
	}
	#endregion

	#region Available
	/// <summary>
	/// Gets the observable Available property object. Can be used to bind to Available property value or subscribe to change event.
	/// </summary>
	public virtual P<int> AvailableProperty
	{
		get { return _AvailableProperty; }
	}

	/// <summary>
	/// Gets the value of Available as of the last data-binding update.
	/// </summary>
	public virtual int Available
	{
		get
		{
			 return _AvailableProperty.Value; 
		}
		
		set
		{
			 _AvailableProperty.Value = value;
		}
	}
	#endregion

	#region ReputationUpdateSignal
	/// <summary>
	/// Gets the observable ReputationUpdateSignal property object. Can be used to bind to ReputationUpdateSignal property value or subscribe to change event.
	/// </summary>
	public virtual P<int> ReputationUpdateSignalProperty
	{
		get { return _ReputationUpdateSignalProperty; }
	}

	/// <summary>
	/// Gets the value of ReputationUpdateSignal as of the last data-binding update.
	/// </summary>
	public virtual int ReputationUpdateSignal
	{
		get
		{
			 return _ReputationUpdateSignalProperty.Value; 
		}
		
		set
		{
			 _ReputationUpdateSignalProperty.Value = value;
		}
	}
	#endregion

	#region Use
	public virtual CommandWithSenderAndArgument<FundsViewModel, int> Use
	{ 
		get
		{
		    return _Use;
		}

		set
		{
		    _Use = value;
		}
	}

	#endregion

	#region Refill
	public virtual CommandWithSender<FundsViewModel> Refill
	{ 
		get
		{
		    return _Refill;
		}

		set
		{
		    _Refill = value;
		}
	}

	#endregion

	#region RefillBasedFromReputation
	public virtual CommandWithSender<FundsViewModel> RefillBasedFromReputation
	{ 
		get
		{
		    return _RefillBasedFromReputation;
		}

		set
		{
		    _RefillBasedFromReputation = value;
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
		// The controller must be a FundsControllerBase. The as-cast gives null for any other type,
		// and the command wiring below would then throw.
		FundsControllerBase concreteController = controller as FundsControllerBase;
		Use = new CommandWithSenderAndArgument<FundsViewModel, int>(this, concreteController.Use);
		Refill = new CommandWithSender<FundsViewModel>(this, concreteController.Refill);
		RefillBasedFromReputation = new CommandWithSender<FundsViewModel>(this, concreteController.RefillBasedFromReputation);
	}
	
	public override void Write(ISerializerStream stream)
	{
		base.Write(stream);
		
		// Keys and order here must match Read so that saved state loads back into the same
		// properties.
		stream.SerializeString("CandidateId", CandidateId);
		stream.SerializeInt("Limit", Limit);
		stream.SerializeInt("Available", Available);
		stream.SerializeInt("ReputationUpdateSignal", ReputationUpdateSignal);
	}
	
	public override void Read(ISerializerStream stream)
	{
		base.Read(stream);
		
		CandidateId = stream.DeserializeString("CandidateId");
		Limit = stream.DeserializeInt("Limit");
		Available = stream.DeserializeInt("Available");
		ReputationUpdateSignal = stream.DeserializeInt("ReputationUpdateSignal");
	}
	
	public override void Unbind()
	{
		base.Unbind();
	}
	
    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
	{
	    base.FillProperties(list);
		
		list.Add(new ViewModelPropertyInfo(_CandidateIdProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_LimitProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_AvailableProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_ReputationUpdateSignalProperty, false, false, false, false));
	}
	
	protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
	{
		base.FillCommands(list);
		
		// Use takes the spend amount as an int, matching its command argument. Refill and
		// RefillBasedFromReputation take no argument.
		list.Add(new ViewModelCommandInfo("Use", Use) { ParameterType = typeof(int) });
		list.Add(new ViewModelCommandInfo("Refill", Refill) { ParameterType = typeof(void) });
		list.Add(new ViewModelCommandInfo("RefillBasedFromReputation", RefillBasedFromReputation) { ParameterType = typeof(void) });
	}
}

using UnityEngine;

/// <summary>
/// Relationship score with one candidate, kept in 0..MAX_RELATIONSHIP, together with the score it
/// had before the last change.
/// </summary>
public class KapitanRelationshipViewModel : KapitanRelationshipViewModelBase
{
    public const int MAX_RELATIONSHIP = 100;

    public KapitanRelationshipViewModel(KapitanRelationshipControllerBase controller, bool initialize = true)
            : base(controller, initialize)
    {
    }

    public KapitanRelationshipViewModel()
    {
    }

    public void UpdateValue(int change)
    {
        // The new value is clamped before PreviousValue is overwritten, so PreviousValue holds the
        // score from just before this call. Example: 95 with +10 gives 100 and PreviousValue 95; 5
        // with -20 gives 0.
        int newValue = Mathf.Clamp(Value + change, 0, MAX_RELATIONSHIP);
        UpdatePreviousValue();
        Value = newValue;
    }

    /// <summary>
    /// This must run before Value is assigned; otherwise PreviousValue would equal the new value.
    /// </summary>
    private void UpdatePreviousValue()
    {
        PreviousValue = Value;
    }

	// Generated... 
	#region PropertiesGenerated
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

	#region PreviousValue
	/// <summary>
	/// Gets the observable PreviousValue property object. Can be used to bind to PreviousValue property value or subscribe to change event.
	/// </summary>
	public virtual P<int> PreviousValueProperty
	{
		get { return _PreviousValueProperty; }
	}

	/// <summary>
	/// Gets the value of PreviousValue as of the last data-binding update.
	/// </summary>
	public virtual int PreviousValue
	{
		get
		{
			 return _PreviousValueProperty.Value; 
		}
		
		set
		{
			 _PreviousValueProperty.Value = value;
		}
	}
	#endregion

	#endregion

	protected override void WireCommands(Controller controller)
	{
	}
	
	public override void Write(ISerializerStream stream)
	{
		base.Write(stream);
		
		// Keys and order mirror Read. PreviousValue is saved as well, so the before-and-after pair
		// survives a reload.
		stream.SerializeInt("Value", Value);
		stream.SerializeString("CandidateName", CandidateName);
		stream.SerializeInt("PreviousValue", PreviousValue);
	}
	
	public override void Read(ISerializerStream stream)
	{
		base.Read(stream);
		
		Value = stream.DeserializeInt("Value");
		CandidateName = stream.DeserializeString("CandidateName");
		PreviousValue = stream.DeserializeInt("PreviousValue");
	}
	
	public override void Unbind()
	{
		base.Unbind();
	}
	
    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
	{
	    base.FillProperties(list);
		
		list.Add(new ViewModelPropertyInfo(_ValueProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_CandidateNameProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_PreviousValueProperty, false, false, false, false));
	}
	
	protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
	{
		base.FillCommands(list);
	}
}

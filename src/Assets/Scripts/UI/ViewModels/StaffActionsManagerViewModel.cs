/*
 * Holds the staff member who acts, six action view models (Move, Rally, Campaign, Gift, RaiseFunds
 * and Bribe) and a SetStaff command forwarded to the controller. Each of the seven setters writes
 * ParentStaffActionsManager into the assigned child, so every child can reach this manager. Write
 * and Read handle all seven only under deep serialization, one after another in the same order; a
 * shallow pass stores nothing beyond the base class. Rally is typed CampaignViewModel and Campaign
 * is typed SortieViewModel, so go by the type, not the property name, when tracing which view
 * model is stored.
 */
using System.Collections.Generic;

public class StaffActionsManagerViewModel : StaffActionsManagerViewModelBase
{
	public StaffActionsManagerViewModel(StaffActionsManagerControllerBase controller, bool initialize = true)
		: base(controller, initialize)
	{
	}

	public StaffActionsManagerViewModel()
	{}

    #region P<T> - Staff

    public virtual P<StaffViewModel> StaffProperty { get { return _StaffProperty; } }

	public virtual StaffViewModel Staff
	{
		get { return _StaffProperty.Value; }
		set
		{
			 _StaffProperty.Value = value;
			 if (value != null)
			 {
				 // A null assignment stores null without touching the previous staff object, whose
				 // ParentStaffActionsManager still points here. The same holds for each action
				 // setter below.
				 value.ParentStaffActionsManager = this;
			 }
		}
	}

    #endregion
	#region P<T> - Move

    public virtual P<MoveViewModel> MoveProperty { get { return _MoveProperty; } }

	public virtual MoveViewModel Move
	{
		get { return _MoveProperty.Value; }
		set
		{
			 _MoveProperty.Value = value;
			 if (value != null)
			 {
				 value.ParentStaffActionsManager = this;
			 }
		}
	}

    #endregion
	#region P<T> - Rally

    public virtual P<CampaignViewModel> RallyProperty { get { return _RallyProperty; } }

	public virtual CampaignViewModel Rally
	{
		get { return _RallyProperty.Value; }
		set
		{
			 _RallyProperty.Value = value;
			 if (value != null)
			 {
				 value.ParentStaffActionsManager = this;
			 }
		}
	}

    #endregion
	#region P<T> - Campaign

    public virtual P<SortieViewModel> CampaignProperty { get { return _CampaignProperty; } }

	public virtual SortieViewModel Campaign
	{
		get { return _CampaignProperty.Value; }
		set
		{
			 _CampaignProperty.Value = value;
			 if (value != null)
			 {
				 value.ParentStaffActionsManager = this;
			 }
		}
	}

    #endregion
	#region P<T> - Gift

    public virtual P<GiftViewModel> GiftProperty { get { return _GiftProperty; } }

	public virtual GiftViewModel Gift
	{
		get { return _GiftProperty.Value; }
		set
		{
			 _GiftProperty.Value = value;
			 if (value != null)
			 {
				 value.ParentStaffActionsManager = this;
			 }
		}
	}

    #endregion
	#region P<T> - RaiseFunds

    public virtual P<RaiseFundsViewModel> RaiseFundsProperty { get { return _RaiseFundsProperty; } }

	public virtual RaiseFundsViewModel RaiseFunds
	{
		get { return _RaiseFundsProperty.Value; }
		set
		{
			 _RaiseFundsProperty.Value = value;
			 if (value != null)
			 {
				 value.ParentStaffActionsManager = this;
			 }
		}
	}

    #endregion
	#region P<T> - Bribe

    public virtual P<BribeViewModel> BribeProperty { get { return _BribeProperty; } }

	public virtual BribeViewModel Bribe
	{
		get { return _BribeProperty.Value; }
		set
		{
			 _BribeProperty.Value = value;
			 if (value != null)
			 {
				 value.ParentStaffActionsManager = this;
			 }
		}
	}

    #endregion

    #region Commands

    /// <summary>Command: SetStaff</summary>
	public virtual CommandWithSenderAndArgument<StaffActionsManagerViewModel, StaffViewModel> SetStaff { get; set; }

    /// <summary>Wires up commands</summary>
    protected override void WireCommands(Controller controller)
    {
        // Requires a StaffActionsManagerControllerBase; any other controller type makes the cast
        // null and the SetStaff wiring throws.
        var thisController = controller as StaffActionsManagerControllerBase;

		// SetStaff passes this manager as sender and a StaffViewModel as argument to the
		// controller's SetStaff.
		SetStaff = new CommandWithSenderAndArgument<StaffActionsManagerViewModel, StaffViewModel>(this, thisController.SetStaff);
    }

    #endregion

    // Write implementation
    public override void Write(ISerializerStream stream)
    {
        base.Write(stream);
        // Each child is gated separately on the same flag, so all seven are written or none are.
        if (stream.DeepSerialize)
        {
			stream.SerializeObject("Staff", Staff);
        }
        if (stream.DeepSerialize)
        {
			stream.SerializeObject("Move", Move);
        }
        if (stream.DeepSerialize)
        {
			stream.SerializeObject("Rally", Rally);
        }
        if (stream.DeepSerialize)
        {
			stream.SerializeObject("Campaign", Campaign);
        }
        if (stream.DeepSerialize)
        {
			stream.SerializeObject("Gift", Gift);
        }
        if (stream.DeepSerialize)
        {
			stream.SerializeObject("RaiseFunds", RaiseFunds);
        }
        if (stream.DeepSerialize)
        {
			stream.SerializeObject("Bribe", Bribe);
        }
    }

    // Read implementation
    public override void Read(ISerializerStream stream)
    {
        // Children are restored through the property setters, so each deserialized child regains
        // its ParentStaffActionsManager; a null child gets no link.
        base.Read(stream);
        if (stream.DeepSerialize)
        {
			Staff = stream.DeserializeObject<StaffViewModel>("Staff");
        }
        if (stream.DeepSerialize)
        {
			Move = stream.DeserializeObject<MoveViewModel>("Move");
        }
        if (stream.DeepSerialize)
        {
			// The key is Rally but the requested type is CampaignViewModel, matching what Write
			// stored under that key.
			Rally = stream.DeserializeObject<CampaignViewModel>("Rally");
        }
        if (stream.DeepSerialize)
        {
			Campaign = stream.DeserializeObject<SortieViewModel>("Campaign");
        }
        if (stream.DeepSerialize)
        {
			Gift = stream.DeserializeObject<GiftViewModel>("Gift");
        }
        if (stream.DeepSerialize)
        {
			RaiseFunds = stream.DeserializeObject<RaiseFundsViewModel>("RaiseFunds");
        }
        if (stream.DeepSerialize)
        {
			Bribe = stream.DeserializeObject<BribeViewModel>("Bribe");
        }
    }

    public override void Unbind()
    {
        // Only base cleanup; this class holds no collection, so there is nothing extra to detach.
        base.Unbind();
    }

    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
		// All seven are object references, so each sets only the first flag.
		list.Add(new ViewModelPropertyInfo(_StaffProperty, true, false, false, false));
		list.Add(new ViewModelPropertyInfo(_MoveProperty, true, false, false, false));
		list.Add(new ViewModelPropertyInfo(_RallyProperty, true, false, false, false));
		list.Add(new ViewModelPropertyInfo(_CampaignProperty, true, false, false, false));
		list.Add(new ViewModelPropertyInfo(_GiftProperty, true, false, false, false));
		list.Add(new ViewModelPropertyInfo(_RaiseFundsProperty, true, false, false, false));
		list.Add(new ViewModelPropertyInfo(_BribeProperty, true, false, false, false));
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
		// Records that SetStaff takes a StaffViewModel argument.
		list.Add(new ViewModelCommandInfo("SetStaff", SetStaff) {ParameterType = typeof(StaffViewModel)});
    }

}

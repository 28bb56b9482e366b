/*
 * Holds the state of a bribe attempt as observable properties: staff, district, budget, chance,
 * outcome, a reputation change with lower and upper values, and logistics. Five commands are
 * routed to a BribeControllerBase. WireCommands pairs each command with the controller method of
 * the same name and passes this view model as sender. Write and Read always persist the scalar
 * values, but the staff and district only when the stream is deep-serializing. FillProperties and
 * FillCommands describe the properties and commands to the framework. The
 * ParentStaffActionsManager back-reference is left out of all of these.
 */
using System.Collections.Generic;


public class BribeViewModel : BribeViewModelBase
{
	public BribeViewModel(BribeControllerBase controller, bool initialize = true) : base(controller, initialize) { }
	public BribeViewModel() {}
	public virtual P<StaffViewModel> StaffProperty { get { return _StaffProperty; } }
	/// <summary>
	/// A non-null staff gets its ParentBribe set to this view model. Assigning null leaves a
	/// previously held staff's ParentBribe unchanged.
	/// </summary>
	public virtual StaffViewModel Staff { get {return _StaffProperty.Value; } set { _StaffProperty.Value = value; if (value != null) value.ParentBribe = this; }}
	public virtual P<DistrictViewModel> DistrictProperty { get { return _DistrictProperty; } }
	/// <summary>
	/// Same back-link rule as Staff, applied to the district's ParentBribe.
	/// </summary>
	public virtual DistrictViewModel District { get {return _DistrictProperty.Value; } set { _DistrictProperty.Value = value; if (value != null) value.ParentBribe = this; }}
	public virtual P<int> BudgetProperty { get { return _BudgetProperty; } }
	public virtual int Budget { get {return _BudgetProperty.Value; } set {_BudgetProperty.Value = value; }}
	public virtual P<int> ChanceProperty { get { return _ChanceProperty; } }
	public virtual int Chance { get {return _ChanceProperty.Value; } set {_ChanceProperty.Value = value; }}
	public virtual P<bool> SuccessfulProperty { get { return _SuccessfulProperty; } }
	public virtual bool Successful { get {return _SuccessfulProperty.Value; } set {_SuccessfulProperty.Value = value; }}
	public virtual P<int> ReputationChangeProperty { get { return _ReputationChangeProperty; } }
	public virtual int ReputationChange { get {return _ReputationChangeProperty.Value; } set {_ReputationChangeProperty.Value = value; }}
	public virtual P<int> MinReputationChangeProperty { get { return _MinReputationChangeProperty; } }
	/// <summary>
	/// MinReputationChange and MaxReputationChange are stored independently; nothing in this class
	/// keeps the minimum at or below the maximum.
	/// </summary>
	public virtual int MinReputationChange { get {return _MinReputationChangeProperty.Value; } set {_MinReputationChangeProperty.Value = value; }}
	public virtual P<int> MaxReputationChangeProperty { get { return _MaxReputationChangeProperty; } }
	public virtual int MaxReputationChange { get {return _MaxReputationChangeProperty.Value; } set {_MaxReputationChangeProperty.Value = value; }}
	public virtual P<int> LogisticsProperty { get { return _LogisticsProperty; } }
	public virtual int Logistics { get {return _LogisticsProperty.Value; } set {_LogisticsProperty.Value = value; }}
	
	public virtual CommandWithSenderAndArgument<BribeViewModel, StaffViewModel> SetStaff { get {return _SetStaff; } set {_SetStaff = value; }}
	public virtual CommandWithSenderAndArgument<BribeViewModel, DistrictViewModel> SetDistrict { get {return _SetDistrict; } set {_SetDistrict = value; }}
	public virtual CommandWithSenderAndArgument<BribeViewModel, int> SetBudget { get {return _SetBudget; } set {_SetBudget = value; }}
	public virtual CommandWithSender<BribeViewModel> DoBribe { get {return _DoBribe; } set {_DoBribe = value; }}
	public virtual CommandWithSender<BribeViewModel> Clear { get {return _Clear; } set {_Clear = value; }}
	
	/// <summary>
	/// Back-reference to an owning StaffActionsManagerViewModel. It is not serialized, not listed
	/// in FillProperties and not wired, so a Read leaves it at whatever value it had before.
	/// </summary>
	private StaffActionsManagerViewModel _ParentStaffActionsManager;
	public virtual StaffActionsManagerViewModel ParentStaffActionsManager { get {return _ParentStaffActionsManager; } set {_ParentStaffActionsManager = value; }}
	
	
	protected override void WireCommands(Controller controller)
	{
		// The controller must be a BribeControllerBase. Otherwise the as-cast gives null and the
		// method-group accesses below cannot bind.
		BribeControllerBase localController = controller as BribeControllerBase;
		SetStaff = new CommandWithSenderAndArgument<BribeViewModel, StaffViewModel>(this, localController.SetStaff);
		SetDistrict = new CommandWithSenderAndArgument<BribeViewModel, DistrictViewModel>(this, localController.SetDistrict);
		SetBudget = new CommandWithSenderAndArgument<BribeViewModel, int>(this, localController.SetBudget);
		DoBribe = new CommandWithSender<BribeViewModel>(this, localController.DoBribe);
		Clear = new CommandWithSender<BribeViewModel>(this, localController.Clear);
	}
	
	public override void Write(ISerializerStream stream)
	{
		base.Write(stream);
		// Staff and District are written only on deep serialization; a shallow write stores only
		// the seven scalar values.
		if (stream.DeepSerialize)
			stream.SerializeObject("Staff", Staff);
		if (stream.DeepSerialize)
			stream.SerializeObject("District", District);
		stream.SerializeInt("Budget", Budget);
		stream.SerializeInt("Chance", Chance);
		// Successful is the only bool and goes through SerializeBool; Read must pair it with
		// DeserializeBool under the same key.
		stream.SerializeBool("Successful", Successful);
		stream.SerializeInt("ReputationChange", ReputationChange);
		stream.SerializeInt("MinReputationChange", MinReputationChange);
		stream.SerializeInt("MaxReputationChange", MaxReputationChange);
		stream.SerializeInt("Logistics", Logistics);
	}
	
	public override void Read(ISerializerStream stream)
	{
		base.Read(stream);
		// A shallow read leaves Staff and District untouched. A deep read assigns them through the
		// setters, which re-link ParentBribe on each non-null result.
		if (stream.DeepSerialize)
		{
			Staff = stream.DeserializeObject<StaffViewModel>("Staff");
		}
		if (stream.DeepSerialize)
		{
			District = stream.DeserializeObject<DistrictViewModel>("District");
		}
		Budget = stream.DeserializeInt("Budget");
		Chance = stream.DeserializeInt("Chance");
		Successful = stream.DeserializeBool("Successful");
		ReputationChange = stream.DeserializeInt("ReputationChange");
		MinReputationChange = stream.DeserializeInt("MinReputationChange");
		MaxReputationChange = stream.DeserializeInt("MaxReputationChange");
		Logistics = stream.DeserializeInt("Logistics");
	}
	
	public override void Unbind() { base.Unbind(); }
	
	protected override void FillProperties(List<ViewModelPropertyInfo> list)
	{
		base.FillProperties(list);
		// The first flag is true only for Staff and District, the two view-model-typed properties;
		// every scalar is listed with false.
		list.Add(new ViewModelPropertyInfo(_StaffProperty, true, false, false, false));
		list.Add(new ViewModelPropertyInfo(_DistrictProperty, true, false, false, false));
		list.Add(new ViewModelPropertyInfo(_BudgetProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_ChanceProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_SuccessfulProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_ReputationChangeProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_MinReputationChangeProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_MaxReputationChangeProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_LogisticsProperty, false, false, false, false));
	}

	protected override void FillCommands(List<ViewModelCommandInfo> list)
	{
		base.FillCommands(list);
		list.Add(new ViewModelCommandInfo("SetStaff", SetStaff) { ParameterType = typeof(StaffViewModel) });
		list.Add(new ViewModelCommandInfo("SetDistrict", SetDistrict) { ParameterType = typeof(DistrictViewModel) });
		list.Add(new ViewModelCommandInfo("SetBudget", SetBudget) { ParameterType = typeof(int) });
		// DoBribe and Clear take no argument and so report typeof(void).
		list.Add(new ViewModelCommandInfo("DoBribe", DoBribe) { ParameterType = typeof(void) });
		list.Add(new ViewModelCommandInfo("Clear", Clear) { ParameterType = typeof(void) });
	}
}

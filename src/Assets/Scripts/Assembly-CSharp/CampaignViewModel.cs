/*
 * Carries a campaign action: the staff and district involved, whether it argues for (Pro) or
 * against a named Concern, and its budget, success chance and outcome. It also holds the concern
 * change with its minimum and maximum effect, and logistics. Each value sits behind an observable
 * property. Seven commands forward to a CampaignControllerBase with this view model as sender,
 * including setters for the pro flag and the concern. Write and Read persist the scalar and string
 * values under fixed keys, and the two view-model references only on deep serialization.
 * FillProperties and FillCommands expose the same members as descriptor lists.
 */
using System.Collections.Generic;


public class CampaignViewModel : CampaignViewModelBase
{
	public CampaignViewModel(CampaignControllerBase controller, bool initialize = true) : base(controller, initialize) { }
	public CampaignViewModel() {}
	public virtual P<StaffViewModel> StaffProperty { get { return _StaffProperty; } }
	/// <summary>
	/// A non-null staff gets ParentCampaign set to this campaign. Assigning null clears only this
	/// side of the link.
	/// </summary>
	public virtual StaffViewModel Staff { get {return _StaffProperty.Value; } set { _StaffProperty.Value = value; if (value != null) value.ParentCampaign = this; }}
	public virtual P<DistrictViewModel> DistrictProperty { get { return _DistrictProperty; } }
	/// <summary>
	/// Same back-link rule as Staff, applied to the district's ParentCampaign.
	/// </summary>
	public virtual DistrictViewModel District { get {return _DistrictProperty.Value; } set { _DistrictProperty.Value = value; if (value != null) value.ParentCampaign = this; }}
	public virtual P<bool> ProProperty { get { return _ProProperty; } }
	public virtual bool Pro { get {return _ProProperty.Value; } set {_ProProperty.Value = value; }}
	public virtual P<string> ConcernProperty { get { return _ConcernProperty; } }
	/// <summary>
	/// Concern is a free string; nothing in this class validates its value.
	/// </summary>
	public virtual string Concern { get {return _ConcernProperty.Value; } set {_ConcernProperty.Value = value; }}
	public virtual P<int> BudgetProperty { get { return _BudgetProperty; } }
	public virtual int Budget { get {return _BudgetProperty.Value; } set {_BudgetProperty.Value = value; }}
	public virtual P<int> ChanceProperty { get { return _ChanceProperty; } }
	public virtual int Chance { get {return _ChanceProperty.Value; } set {_ChanceProperty.Value = value; }}
	public virtual P<bool> SuccessfulProperty { get { return _SuccessfulProperty; } }
	public virtual bool Successful { get {return _SuccessfulProperty.Value; } set {_SuccessfulProperty.Value = value; }}
	public virtual P<int> ConcernChangeProperty { get { return _ConcernChangeProperty; } }
	public virtual int ConcernChange { get {return _ConcernChangeProperty.Value; } set {_ConcernChangeProperty.Value = value; }}
	public virtual P<int> MinEffectProperty { get { return _MinEffectProperty; } }
	/// <summary>
	/// MinEffect and MaxEffect are independent integers; nothing here keeps MinEffect at or below
	/// MaxEffect.
	/// </summary>
	public virtual int MinEffect { get {return _MinEffectProperty.Value; } set {_MinEffectProperty.Value = value; }}
	public virtual P<int> MaxEffectProperty { get { return _MaxEffectProperty; } }
	public virtual int MaxEffect { get {return _MaxEffectProperty.Value; } set {_MaxEffectProperty.Value = value; }}
	public virtual P<int> LogisticsProperty { get { return _LogisticsProperty; } }
	public virtual int Logistics { get {return _LogisticsProperty.Value; } set {_LogisticsProperty.Value = value; }}
	
	public virtual CommandWithSender<CampaignViewModel> DoCampaign { get {return _DoCampaign; } set {_DoCampaign = value; }}
	public virtual CommandWithSenderAndArgument<CampaignViewModel, int> SetBudget { get {return _SetBudget; } set {_SetBudget = value; }}
	public virtual CommandWithSenderAndArgument<CampaignViewModel, StaffViewModel> SetStaff { get {return _SetStaff; } set {_SetStaff = value; }}
	public virtual CommandWithSenderAndArgument<CampaignViewModel, DistrictViewModel> SetDistrict { get {return _SetDistrict; } set {_SetDistrict = value; }}
	public virtual CommandWithSenderAndArgument<CampaignViewModel, bool> SetPro { get {return _SetPro; } set {_SetPro = value; }}
	public virtual CommandWithSenderAndArgument<CampaignViewModel, string> SetConcern { get {return _SetConcern; } set {_SetConcern = value; }}
	public virtual CommandWithSender<CampaignViewModel> Clear { get {return _Clear; } set {_Clear = value; }}
	
	/// <summary>
	/// Back-reference to an owning manager. It is neither serialized nor listed, so it survives a
	/// Read unchanged and is never restored by it.
	/// </summary>
	private StaffActionsManagerViewModel _ParentStaffActionsManager;
	public virtual StaffActionsManagerViewModel ParentStaffActionsManager { get {return _ParentStaffActionsManager; } set {_ParentStaffActionsManager = value; }}
	
	
	protected override void WireCommands(Controller controller)
	{
		// The as-cast gives null unless the controller is a CampaignControllerBase, so any other
		// controller type makes the delegate bindings below fail.
		CampaignControllerBase localController = controller as CampaignControllerBase;
		// DoCampaign carries only the sender. The Set commands carry the new value as well; for
		// example, SetPro with true hands this view model and true to the controller's SetPro.
		DoCampaign = new CommandWithSender<CampaignViewModel>(this, localController.DoCampaign);
		SetBudget = new CommandWithSenderAndArgument<CampaignViewModel, int>(this, localController.SetBudget);
		SetStaff = new CommandWithSenderAndArgument<CampaignViewModel, StaffViewModel>(this, localController.SetStaff);
		SetDistrict = new CommandWithSenderAndArgument<CampaignViewModel, DistrictViewModel>(this, localController.SetDistrict);
		SetPro = new CommandWithSenderAndArgument<CampaignViewModel, bool>(this, localController.SetPro);
		SetConcern = new CommandWithSenderAndArgument<CampaignViewModel, string>(this, localController.SetConcern);
		Clear = new CommandWithSender<CampaignViewModel>(this, localController.Clear);
	}
	
	public override void Write(ISerializerStream stream)
	{
		base.Write(stream);
		// Staff and District are skipped on shallow serialization; only the remaining nine values
		// are written.
		if (stream.DeepSerialize)
			stream.SerializeObject("Staff", Staff);
		if (stream.DeepSerialize)
			stream.SerializeObject("District", District);
		stream.SerializeBool("Pro", Pro);
		// Concern is the only string-typed value and uses SerializeString; Read pairs it with
		// DeserializeString under the same key.
		stream.SerializeString("Concern", Concern);
		stream.SerializeInt("Budget", Budget);
		stream.SerializeInt("Chance", Chance);
		stream.SerializeBool("Successful", Successful);
		stream.SerializeInt("ConcernChange", ConcernChange);
		stream.SerializeInt("MinEffect", MinEffect);
		stream.SerializeInt("MaxEffect", MaxEffect);
		stream.SerializeInt("Logistics", Logistics);
	}
	
	public override void Read(ISerializerStream stream)
	{
		base.Read(stream);
		// On a shallow read Staff and District keep their current values. A deep read assigns them
		// through the setters, so ParentCampaign is re-established on each non-null loaded object.
		if (stream.DeepSerialize)
		{
			Staff = stream.DeserializeObject<StaffViewModel>("Staff");
		}
		if (stream.DeepSerialize)
		{
			District = stream.DeserializeObject<DistrictViewModel>("District");
		}
		Pro = stream.DeserializeBool("Pro");
		Concern = stream.DeserializeString("Concern");
		Budget = stream.DeserializeInt("Budget");
		Chance = stream.DeserializeInt("Chance");
		Successful = stream.DeserializeBool("Successful");
		ConcernChange = stream.DeserializeInt("ConcernChange");
		MinEffect = stream.DeserializeInt("MinEffect");
		MaxEffect = stream.DeserializeInt("MaxEffect");
		Logistics = stream.DeserializeInt("Logistics");
	}
	
	public override void Unbind() { base.Unbind(); }
	
	protected override void FillProperties(List<ViewModelPropertyInfo> list)
	{
		base.FillProperties(list);
		// The first flag is true only for Staff and District, the view-model-typed properties;
		// bool, string and int properties are listed with false.
		list.Add(new ViewModelPropertyInfo(_StaffProperty, true, false, false, false));
		list.Add(new ViewModelPropertyInfo(_DistrictProperty, true, false, false, false));
		list.Add(new ViewModelPropertyInfo(_ProProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_ConcernProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_BudgetProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_ChanceProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_SuccessfulProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_ConcernChangeProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_MinEffectProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_MaxEffectProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_LogisticsProperty, false, false, false, false));
	}

	protected override void FillCommands(List<ViewModelCommandInfo> list)
	{
		base.FillCommands(list);
		list.Add(new ViewModelCommandInfo("DoCampaign", DoCampaign) { ParameterType = typeof(void) });
		list.Add(new ViewModelCommandInfo("SetBudget", SetBudget) { ParameterType = typeof(int) });
		list.Add(new ViewModelCommandInfo("SetStaff", SetStaff) { ParameterType = typeof(StaffViewModel) });
		list.Add(new ViewModelCommandInfo("SetDistrict", SetDistrict) { ParameterType = typeof(DistrictViewModel) });
		// SetPro and SetConcern declare bool and string as their parameter types, matching the
		// argument type of each command.
		list.Add(new ViewModelCommandInfo("SetPro", SetPro) { ParameterType = typeof(bool) });
		list.Add(new ViewModelCommandInfo("SetConcern", SetConcern) { ParameterType = typeof(string) });
		list.Add(new ViewModelCommandInfo("Clear", Clear) { ParameterType = typeof(void) });
	}
}

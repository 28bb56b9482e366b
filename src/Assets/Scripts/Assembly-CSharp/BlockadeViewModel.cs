/*
 * Exposes a blockade action's state as observable properties: the assigned staff, the target
 * district, a budget, a number of turns and logistics. It also forwards six commands to a
 * BlockadeControllerBase. WireCommands binds each command to the controller method of the same
 * name and passes this view model as sender, so a view calling SetBudget reaches the controller's
 * SetBudget with this blockade and the new value. Write and Read persist the values under fixed
 * keys, writing the two view-model references only on deep serialization. FillProperties and
 * FillCommands publish the properties and commands as descriptor lists, with each command's
 * argument type.
 */
using System.Collections.Generic;


public class BlockadeViewModel : BlockadeViewModelBase
{
	public BlockadeViewModel(BlockadeControllerBase controller, bool initialize = true) : base(controller, initialize) { }
	public BlockadeViewModel() {}
	public virtual P<StaffViewModel> StaffProperty { get { return _StaffProperty; } }
	/// <summary>
	/// Setting a non-null staff also points that staff's ParentBlockade back at this blockade.
	/// Assigning null clears only this side, so a staff set earlier keeps its ParentBlockade.
	/// </summary>
	public virtual StaffViewModel Staff { get {return _StaffProperty.Value; } set { _StaffProperty.Value = value; if (value != null) value.ParentBlockade = this; }}
	public virtual P<DistrictViewModel> DistrictProperty { get { return _DistrictProperty; } }
	/// <summary>
	/// Same back-link rule as Staff, applied to the district's ParentBlockade.
	/// </summary>
	public virtual DistrictViewModel District { get {return _DistrictProperty.Value; } set { _DistrictProperty.Value = value; if (value != null) value.ParentBlockade = this; }}
	public virtual P<int> BudgetProperty { get { return _BudgetProperty; } }
	public virtual int Budget { get {return _BudgetProperty.Value; } set {_BudgetProperty.Value = value; }}
	public virtual P<int> NumberOfTurnsProperty { get { return _NumberOfTurnsProperty; } }
	public virtual int NumberOfTurns { get {return _NumberOfTurnsProperty.Value; } set {_NumberOfTurnsProperty.Value = value; }}
	public virtual P<int> LogisticsProperty { get { return _LogisticsProperty; } }
	public virtual int Logistics { get {return _LogisticsProperty.Value; } set {_LogisticsProperty.Value = value; }}
	
	public virtual CommandWithSenderAndArgument<BlockadeViewModel, StaffViewModel> SetStaff { get {return _SetStaff; } set {_SetStaff = value; }}
	public virtual CommandWithSenderAndArgument<BlockadeViewModel, DistrictViewModel> SetDistrict { get {return _SetDistrict; } set {_SetDistrict = value; }}
	public virtual CommandWithSenderAndArgument<BlockadeViewModel, int> SetBudget { get {return _SetBudget; } set {_SetBudget = value; }}
	public virtual CommandWithSenderAndArgument<BlockadeViewModel, int> SetNumberOfTurns { get {return _SetNumberOfTurns; } set {_SetNumberOfTurns = value; }}
	public virtual CommandWithSender<BlockadeViewModel> Clear { get {return _Clear; } set {_Clear = value; }}
	public virtual CommandWithSender<BlockadeViewModel> DoBlockade { get {return _DoBlockade; } set {_DoBlockade = value; }}
	
	protected override void WireCommands(Controller controller)
	{
		// The as-cast gives null for any other controller type, so the controller passed in must
		// be a BlockadeControllerBase for the member accesses below to work.
		BlockadeControllerBase localController = controller as BlockadeControllerBase;
		SetStaff = new CommandWithSenderAndArgument<BlockadeViewModel, StaffViewModel>(this, localController.SetStaff);
		SetDistrict = new CommandWithSenderAndArgument<BlockadeViewModel, DistrictViewModel>(this, localController.SetDistrict);
		SetBudget = new CommandWithSenderAndArgument<BlockadeViewModel, int>(this, localController.SetBudget);
		SetNumberOfTurns = new CommandWithSenderAndArgument<BlockadeViewModel, int>(this, localController.SetNumberOfTurns);
		Clear = new CommandWithSender<BlockadeViewModel>(this, localController.Clear);
		DoBlockade = new CommandWithSender<BlockadeViewModel>(this, localController.DoBlockade);
	}
	
	public override void Write(ISerializerStream stream)
	{
		base.Write(stream);
		// Staff and District are written only on deep serialization; a shallow write stores just
		// the three integers.
		if (stream.DeepSerialize)
			stream.SerializeObject("Staff", Staff);
		if (stream.DeepSerialize)
			stream.SerializeObject("District", District);
		stream.SerializeInt("Budget", Budget);
		stream.SerializeInt("NumberOfTurns", NumberOfTurns);
		stream.SerializeInt("Logistics", Logistics);
	}
	
	public override void Read(ISerializerStream stream)
	{
		base.Read(stream);
		// On a shallow read Staff and District keep whatever they already held. On a deep read
		// they are replaced through the public setters, which also restore their ParentBlockade
		// back-links.
		if (stream.DeepSerialize)
		{
			Staff = stream.DeserializeObject<StaffViewModel>("Staff");
		}
		if (stream.DeepSerialize)
		{
			District = stream.DeserializeObject<DistrictViewModel>("District");
		}
		// Each key must match the one used in Write exactly; for example, a value written under
		// "Budget" is read back only from "Budget".
		Budget = stream.DeserializeInt("Budget");
		NumberOfTurns = stream.DeserializeInt("NumberOfTurns");
		Logistics = stream.DeserializeInt("Logistics");
	}
	
	public override void Unbind() { base.Unbind(); }
	
	protected override void FillProperties(List<ViewModelPropertyInfo> list)
	{
		base.FillProperties(list);
		// The first flag is true only for the two view-model-typed properties and false for the
		// integers. These are the same two values that Write guards with DeepSerialize.
		list.Add(new ViewModelPropertyInfo(_StaffProperty, true, false, false, false));
		list.Add(new ViewModelPropertyInfo(_DistrictProperty, true, false, false, false));
		list.Add(new ViewModelPropertyInfo(_BudgetProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_NumberOfTurnsProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_LogisticsProperty, false, false, false, false));
	}

	protected override void FillCommands(List<ViewModelCommandInfo> list)
	{
		base.FillCommands(list);
		list.Add(new ViewModelCommandInfo("SetStaff", SetStaff) { ParameterType = typeof(StaffViewModel) });
		list.Add(new ViewModelCommandInfo("SetDistrict", SetDistrict) { ParameterType = typeof(DistrictViewModel) });
		list.Add(new ViewModelCommandInfo("SetBudget", SetBudget) { ParameterType = typeof(int) });
		list.Add(new ViewModelCommandInfo("SetNumberOfTurns", SetNumberOfTurns) { ParameterType = typeof(int) });
		// Commands that take no argument report typeof(void) as their parameter type, unlike the
		// Set commands, which report the type of the value they carry.
		list.Add(new ViewModelCommandInfo("Clear", Clear) { ParameterType = typeof(void) });
		list.Add(new ViewModelCommandInfo("DoBlockade", DoBlockade) { ParameterType = typeof(void) });
	}
}

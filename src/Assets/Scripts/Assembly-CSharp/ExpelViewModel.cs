/*
 * Holds an expulsion's budget and target staff. Two commands, one to pick the target and one to
 * carry out the expulsion, are forwarded to an ExpelControllerBase. Write always stores the budget
 * and stores the target staff only on deep serialization. Read restores both under the same keys,
 * and every override calls its base method first.
 */
using System.Collections.Generic;


public class ExpelViewModel : ExpelViewModelBase
{
	public ExpelViewModel(ExpelControllerBase controller, bool initialize = true) : base(controller, initialize) { }
	public ExpelViewModel() {}
	public virtual P<int> BudgetProperty { get { return _BudgetProperty; } }
	public virtual int Budget { get {return _BudgetProperty.Value; } set {_BudgetProperty.Value = value; }}
	public virtual P<StaffViewModel> TargetStaffProperty { get { return _TargetStaffProperty; } }
	/// <summary>
	/// Assigning a non-null target sets that staff's ParentExpel to this view model. Assigning null
	/// leaves the previous target's link as it was.
	/// </summary>
	public virtual StaffViewModel TargetStaff { get {return _TargetStaffProperty.Value; } set { _TargetStaffProperty.Value = value; if (value != null) value.ParentExpel = this; }}
	
	public virtual CommandWithSenderAndArgument<ExpelViewModel, StaffViewModel> SetTargetStaff { get {return _SetTargetStaff; } set {_SetTargetStaff = value; }}
	public virtual CommandWithSender<ExpelViewModel> DoExpel { get {return _DoExpel; } set {_DoExpel = value; }}
	
	protected override void WireCommands(Controller controller)
	{
		base.WireCommands(controller);
		ExpelControllerBase localController = controller as ExpelControllerBase;
		SetTargetStaff = new CommandWithSenderAndArgument<ExpelViewModel, StaffViewModel>(this, localController.SetTargetStaff);
		DoExpel = new CommandWithSender<ExpelViewModel>(this, localController.DoExpel);
	}
	
	public override void Write(ISerializerStream stream)
	{
		base.Write(stream);
		stream.SerializeInt("Budget", Budget);
		// Here the integer is written before the guarded reference, the reverse of the other
		// action view models; Read follows the same order.
		if (stream.DeepSerialize)
			stream.SerializeObject("TargetStaff", TargetStaff);
	}
	
	public override void Read(ISerializerStream stream)
	{
		base.Read(stream);
		Budget = stream.DeserializeInt("Budget");
		// On a shallow read TargetStaff is left as it was; a deep read replaces it through the
		// setter, which re-links ParentExpel.
		if (stream.DeepSerialize)
		{
			TargetStaff = stream.DeserializeObject<StaffViewModel>("TargetStaff");
		}
	}
	
	public override void Unbind() { base.Unbind(); }
	
	protected override void FillProperties(List<ViewModelPropertyInfo> list)
	{
		base.FillProperties(list);
		list.Add(new ViewModelPropertyInfo(_BudgetProperty, false, false, false, false));
		// TargetStaff is flagged true as the only view-model-typed property; Budget is listed with
		// false.
		list.Add(new ViewModelPropertyInfo(_TargetStaffProperty, true, false, false, false));
	}

	protected override void FillCommands(List<ViewModelCommandInfo> list)
	{
		base.FillCommands(list);
		list.Add(new ViewModelCommandInfo("SetTargetStaff", SetTargetStaff) { ParameterType = typeof(StaffViewModel) });
		list.Add(new ViewModelCommandInfo("DoExpel", DoExpel) { ParameterType = typeof(void) });
	}
}

/*
 * Adds a budget value and two commands, SetBudget and DoDistractVoters, on top of
 * DistractVotersViewModelBase. Both commands are forwarded to a DistractVotersControllerBase. Each
 * override calls its base version first and then appends the budget or the commands, so inherited
 * state is wired, written, read and listed before this class's own.
 */
using System.Collections.Generic;


public class DistractVotersViewModel : DistractVotersViewModelBase
{
	public DistractVotersViewModel(DistractVotersControllerBase controller, bool initialize = true) : base(controller, initialize) { }
	public DistractVotersViewModel() {}
	public virtual P<int> BudgetProperty { get { return _BudgetProperty; } }
	public virtual int Budget { get {return _BudgetProperty.Value; } set {_BudgetProperty.Value = value; }}
	
	public virtual CommandWithSenderAndArgument<DistractVotersViewModel, int> SetBudget { get {return _SetBudget; } set {_SetBudget = value; }}
	public virtual CommandWithSender<DistractVotersViewModel> DoDistractVoters { get {return _DoDistractVoters; } set {_DoDistractVoters = value; }}
	
	protected override void WireCommands(Controller controller)
	{
		// Base wiring runs first. The cast below then needs the same controller to be a
		// DistractVotersControllerBase, or it gives null.
		base.WireCommands(controller);
		DistractVotersControllerBase localController = controller as DistractVotersControllerBase;
		SetBudget = new CommandWithSenderAndArgument<DistractVotersViewModel, int>(this, localController.SetBudget);
		DoDistractVoters = new CommandWithSender<DistractVotersViewModel>(this, localController.DoDistractVoters);
	}
	
	public override void Write(ISerializerStream stream)
	{
		base.Write(stream);
		// Budget is written on every pass, shallow or deep, and read back under the same key in
		// Read.
		stream.SerializeInt("Budget", Budget);
	}
	
	public override void Read(ISerializerStream stream)
	{
		base.Read(stream);
		Budget = stream.DeserializeInt("Budget");
	}
	
	public override void Unbind() { base.Unbind(); }
	
	protected override void FillProperties(List<ViewModelPropertyInfo> list)
	{
		base.FillProperties(list);
		list.Add(new ViewModelPropertyInfo(_BudgetProperty, false, false, false, false));
	}

	protected override void FillCommands(List<ViewModelCommandInfo> list)
	{
		base.FillCommands(list);
		list.Add(new ViewModelCommandInfo("SetBudget", SetBudget) { ParameterType = typeof(int) });
		list.Add(new ViewModelCommandInfo("DoDistractVoters", DoDistractVoters) { ParameterType = typeof(void) });
	}
}

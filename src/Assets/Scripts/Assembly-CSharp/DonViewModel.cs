/*
 * Adds one argumentless command, DoDon, to DonViewModelBase and forwards it to a DonControllerBase
 * with this view model as sender. Write, Read, Unbind and FillProperties only defer to the base,
 * so this class contributes no state of its own.
 */
using System.Collections.Generic;


public class DonViewModel : DonViewModelBase
{
	public DonViewModel(DonControllerBase controller, bool initialize = true) : base(controller, initialize) { }
	public DonViewModel() {}
	public virtual CommandWithSender<DonViewModel> DoDon { get {return _DoDon; } set {_DoDon = value; }}
	
	protected override void WireCommands(Controller controller)
	{
		base.WireCommands(controller);
		DonControllerBase localController = controller as DonControllerBase;
		// The controller must be a DonControllerBase; otherwise the as-cast gives null and DoDon
		// cannot bind.
		DoDon = new CommandWithSender<DonViewModel>(this, localController.DoDon);
	}
	
	public override void Write(ISerializerStream stream)
	{
		base.Write(stream);
	}
	
	public override void Read(ISerializerStream stream)
	{
		base.Read(stream);
	}
	
	public override void Unbind() { base.Unbind(); }
	
	protected override void FillProperties(List<ViewModelPropertyInfo> list)
	{
		base.FillProperties(list);
	}

	protected override void FillCommands(List<ViewModelCommandInfo> list)
	{
		base.FillCommands(list);
		list.Add(new ViewModelCommandInfo("DoDon", DoDon) { ParameterType = typeof(void) });
	}
}

/*
 * Holds a selected staff and commands to set it and to use command points, both typed on
 * UseCommandPointsViewModel; Bind creates the Staff field after the base Bind.
 */
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public class UseCommandPointsViewModelBase : ViewModel {
	protected CommandWithSenderAndArgument<UseCommandPointsViewModel, StaffViewModel> _SetStaff;

	protected CommandWithSender<UseCommandPointsViewModel> _DoUseCommandPoints;

	public P<StaffViewModel> _StaffProperty;

	public UseCommandPointsViewModelBase(UseCommandPointsControllerBase controller, bool initialize = true)
		: base((Controller)(object)controller, initialize)
	{
	}

	public UseCommandPointsViewModelBase()
		: base()
	{
	}

	public override void Bind()
	{
		base.Bind();
		_StaffProperty = new P<StaffViewModel>((ViewModel)(object)this, "Staff");
	}
}

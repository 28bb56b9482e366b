/*
 * Adds two commands, both typed on MoveViewModel, to StaffActionViewModel and no properties of its
 * own, so its Bind only calls the base Bind.
 */
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public class MoveViewModelBase : StaffActionViewModel {
	protected CommandWithSender<MoveViewModel> _DoMove;

	protected CommandWithSender<MoveViewModel> _DoExtraMove;

	public MoveViewModelBase(MoveControllerBase controller, bool initialize = true)
		: base((StaffActionControllerBase)(object)controller, initialize)
	{
	}

	public MoveViewModelBase()
		: base()
	{
	}

	public override void Bind()
	{
		base.Bind();
	}
}

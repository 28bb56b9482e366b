/*
 * Adds a budget value and two commands typed on FabricateViewModel to StaffActionViewModel; Bind
 * calls the base Bind and only then creates its own field named Budget.
 */
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public class FabricateViewModelBase : StaffActionViewModel {
	protected CommandWithSenderAndArgument<FabricateViewModel, int> _SetBudget;

	protected CommandWithSender<FabricateViewModel> _DoFabricate;

	public P<int> _BudgetProperty;

	public FabricateViewModelBase(FabricateControllerBase controller, bool initialize = true)
		: base((StaffActionControllerBase)(object)controller, initialize)
	{
	}

	public FabricateViewModelBase()
		: base()
	{
	}

	public override void Bind()
	{
		base.Bind();
		_BudgetProperty = new P<int>((ViewModel)(object)this, "Budget");
	}
}

/*
 * Adds an expected funds raised value and a command to carry out fund raising to
 * StaffActionViewModel; Bind creates that one field after the base Bind.
 */
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public class RaiseFundsViewModelBase : StaffActionViewModel {
	protected CommandWithSender<RaiseFundsViewModel> _DoRaiseFunds;

	public P<int> _ExpectedFundsRaisedProperty;

	public RaiseFundsViewModelBase(RaiseFundsControllerBase controller, bool initialize = true)
		: base((StaffActionControllerBase)(object)controller, initialize)
	{
	}

	public RaiseFundsViewModelBase()
		: base()
	{
	}

	public override void Bind()
	{
		base.Bind();
		_ExpectedFundsRaisedProperty = new P<int>((ViewModel)(object)this, "ExpectedFundsRaised");
	}
}

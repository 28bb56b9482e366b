/*
 * Holds a named concern's current value and previous value, with no commands; Bind creates the
 * Name, Value and PreviousValue fields after the base Bind.
 */
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public class ConcernViewModelBase : ViewModel {
	public P<string> _NameProperty;

	public P<int> _ValueProperty;

	public P<int> _PreviousValueProperty;

	public ConcernViewModelBase(ConcernControllerBase controller, bool initialize = true)
		: base((Controller)(object)controller, initialize)
	{
	}

	public ConcernViewModelBase()
		: base()
	{
	}

	public override void Bind()
	{
		base.Bind();
		_NameProperty = new P<string>((ViewModel)(object)this, "Name");
		_ValueProperty = new P<int>((ViewModel)(object)this, "Value");
		_PreviousValueProperty = new P<int>((ViewModel)(object)this, "PreviousValue");
	}
}

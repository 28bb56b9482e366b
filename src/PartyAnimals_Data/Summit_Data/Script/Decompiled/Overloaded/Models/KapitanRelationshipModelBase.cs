/*
 * Holds a relationship value, its previous value and a candidate name, with no commands; Bind
 * creates the three fields after the base Bind, in the order Value, CandidateName, PreviousValue.
 */
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public class KapitanRelationshipViewModelBase : ViewModel {
	public P<int> _ValueProperty;

	public P<string> _CandidateNameProperty;

	public P<int> _PreviousValueProperty;

	public KapitanRelationshipViewModelBase(KapitanRelationshipControllerBase controller, bool initialize = true)
		: base((Controller)(object)controller, initialize)
	{
	}

	public KapitanRelationshipViewModelBase()
		: base()
	{
	}

	public override void Bind()
	{
		base.Bind();
		_ValueProperty = new P<int>((ViewModel)(object)this, "Value");
		_CandidateNameProperty = new P<string>((ViewModel)(object)this, "CandidateName");
		_PreviousValueProperty = new P<int>((ViewModel)(object)this, "PreviousValue");
	}
}

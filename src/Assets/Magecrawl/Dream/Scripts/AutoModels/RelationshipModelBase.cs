/*
 * Stores a relationship value for one candidate id, together with a previous value and a previous
 * capture value, and has no commands. Bind creates the four fields after the base Bind, each under
 * the name that matches its field.
 */
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public class RelationshipViewModelBase : ViewModel {
	public P<string> _CandidateIdProperty;

	public P<int> _ValueProperty;

	public P<int> _PreviousValueProperty;

	public P<int> _PreviousCaptureValueProperty;

	public RelationshipViewModelBase(RelationshipControllerBase controller, bool initialize = true)
		: base((Controller)(object)controller, initialize)
	{
	}

	public RelationshipViewModelBase()
		: base()
	{
	}

	public override void Bind()
	{
		base.Bind();
		_CandidateIdProperty = new P<string>((ViewModel)(object)this, "CandidateId");
		_ValueProperty = new P<int>((ViewModel)(object)this, "Value");
		_PreviousValueProperty = new P<int>((ViewModel)(object)this, "PreviousValue");
		_PreviousCaptureValueProperty = new P<int>((ViewModel)(object)this, "PreviousCaptureValue");
	}
}

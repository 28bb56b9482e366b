/*
 * Tracks a reputation value for a candidate id, with its previous value, a previous capture value
 * and a view signal. Its commands increase or decrease the value by an int amount, each with a
 * silent variant, and one command checks for notifications. Bind creates the five fields after the
 * base Bind.
 */
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public class ReputationViewModelBase : ViewModel {
	/// <summary>
	/// All four change commands take the amount as their int argument, and the silent forms have
	/// the same signature.
	/// </summary>
	protected CommandWithSenderAndArgument<ReputationViewModel, int> _Increase;

	protected CommandWithSenderAndArgument<ReputationViewModel, int> _Decrease;

	protected CommandWithSenderAndArgument<ReputationViewModel, int> _IncreaseSilently;

	protected CommandWithSenderAndArgument<ReputationViewModel, int> _DecreaseSilently;

	protected CommandWithSender<ReputationViewModel> _CheckForNotifications;

	public P<string> _CandidateIdProperty;

	public P<int> _ValueProperty;

	public P<int> _PreviousValueProperty;

	public P<int> _ViewSignalProperty;

	public P<int> _PreviousCaptureValueProperty;

	public ReputationViewModelBase(ReputationControllerBase controller, bool initialize = true)
		: base((Controller)(object)controller, initialize)
	{
	}

	public ReputationViewModelBase()
		: base()
	{
	}

	public override void Bind()
	{
		base.Bind();
		_CandidateIdProperty = new P<string>((ViewModel)(object)this, "CandidateId");
		_ValueProperty = new P<int>((ViewModel)(object)this, "Value");
		_PreviousValueProperty = new P<int>((ViewModel)(object)this, "PreviousValue");
		_ViewSignalProperty = new P<int>((ViewModel)(object)this, "ViewSignal");
		_PreviousCaptureValueProperty = new P<int>((ViewModel)(object)this, "PreviousCaptureValue");
	}
}

/*
 * Declares the values a penalty records for a candidate id: a command penalty, the reputation and
 * relationship amounts deducted, and a scandal level, all int. It has a single Dismiss command
 * typed on PenaltyViewModel. Bind creates these five fields after the base Bind.
 */
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public class PenaltyViewModelBase : ViewModel {
	protected CommandWithSender<PenaltyViewModel> _Dismiss;

	public P<string> _CandidateIdProperty;

	public P<int> _CommandPenaltyProperty;

	public P<int> _ReputationDeductedProperty;

	public P<int> _RelationshipDeductedProperty;

	public P<int> _ScandalLevelProperty;

	public PenaltyViewModelBase(PenaltyControllerBase controller, bool initialize = true)
		: base((Controller)(object)controller, initialize)
	{
	}

	public PenaltyViewModelBase()
		: base()
	{
	}

	public override void Bind()
	{
		base.Bind();
		_CandidateIdProperty = new P<string>((ViewModel)(object)this, "CandidateId");
		_CommandPenaltyProperty = new P<int>((ViewModel)(object)this, "CommandPenalty");
		_ReputationDeductedProperty = new P<int>((ViewModel)(object)this, "ReputationDeducted");
		_RelationshipDeductedProperty = new P<int>((ViewModel)(object)this, "RelationshipDeducted");
		_ScandalLevelProperty = new P<int>((ViewModel)(object)this, "ScandalLevel");
	}
}

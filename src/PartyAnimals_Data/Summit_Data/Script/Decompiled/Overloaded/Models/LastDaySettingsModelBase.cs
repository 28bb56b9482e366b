/*
 * Holds the player and AI candidates and a collection of districts, with commands to start the
 * election and tally votes, both typed on LastDaySettingsViewModel.
 */
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public class LastDaySettingsViewModelBase : ViewModel {
	protected CommandWithSender<LastDaySettingsViewModel> _StartElection;

	protected CommandWithSender<LastDaySettingsViewModel> _TallyVotes;

	public P<CandidateViewModel> _PlayerProperty;

	public P<CandidateViewModel> _AIProperty;

	public ModelCollection<DistrictViewModel> _DistrictsProperty;

	public LastDaySettingsViewModelBase(LastDaySettingsControllerBase controller, bool initialize = true)
		: base((Controller)(object)controller, initialize)
	{
	}

	public LastDaySettingsViewModelBase()
		: base()
	{
	}

	public override void Bind()
	{
		base.Bind();
		_PlayerProperty = new P<CandidateViewModel>((ViewModel)(object)this, "Player");
		_AIProperty = new P<CandidateViewModel>((ViewModel)(object)this, "AI");
		_DistrictsProperty = new ModelCollection<DistrictViewModel>((ViewModel)(object)this, "Districts");
		// Attaching the handler right after creating the collection sends each later change of
		// Districts to DistrictsCollectionChanged, which does nothing unless a subclass overrides
		// it.
		_DistrictsProperty.CollectionChanged += DistrictsCollectionChanged;
	}

	protected virtual void DistrictsCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs args) {
	}
}

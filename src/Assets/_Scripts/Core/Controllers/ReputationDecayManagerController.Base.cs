/*
 * Holds the reputation decay items: it creates ReputationDecayManagerViewModel objects and
 * forwards initialization to InitializeReputationDecayManager. AddDecayItem, ClearDecayItems and
 * ApplyReputationDecay have empty bodies, so items are stored, cleared or applied only by a
 * subclass's overrides. ReputationDecayController is injected, and it injects the manager
 * controller back.
 */
using UnityEngine;

public abstract class ReputationDecayManagerControllerBase : Controller
{
	public abstract void InitializeReputationDecayManager(ReputationDecayManagerViewModel reputationDecayManager);

	[Inject]
	public ModelCenterController ModelCenterController { get; set; }

	[Inject]
	public ReputationDecayController ReputationDecayController { get; set; }

	public override ViewModel CreateEmpty()
	{
		return new ReputationDecayManagerViewModel(this, true);
	}

	public virtual ReputationDecayManagerViewModel CreateReputationDecayManager()
	{
		return (ReputationDecayManagerViewModel)Create();
	}

	public override void Initialize(ViewModel viewModel)
	{
		InitializeReputationDecayManager((ReputationDecayManagerViewModel)viewModel);
	}

	/// <summary>
	/// The ReputationDecayViewModel argument is ignored by this base body.
	/// </summary>
	public virtual void AddDecayItem(ReputationDecayManagerViewModel reputationDecayManager, ReputationDecayViewModel arg)
	{
	}

	public virtual void ClearDecayItems(ReputationDecayManagerViewModel reputationDecayManager)
	{
	}

	public virtual void ApplyReputationDecay(ReputationDecayManagerViewModel reputationDecayManager)
	{
	}
}

/*
 * Creates ReputationDecayViewModel objects and forwards Initialize to InitializeReputationDecay,
 * injecting ReputationDecayManagerController and DistrictController for the subclass.
 */
using UnityEngine;

public abstract class ReputationDecayControllerBase : Controller
{
	public abstract void InitializeReputationDecay(ReputationDecayViewModel reputationDecay);

	[Inject]
	public ReputationDecayManagerController ReputationDecayManagerController { get; set; }

	[Inject]
	public DistrictController DistrictController { get; set; }

	public override ViewModel CreateEmpty()
	{
		return new ReputationDecayViewModel(this, true);
	}

	public virtual ReputationDecayViewModel CreateReputationDecay()
	{
		return (ReputationDecayViewModel)Create();
	}

	public override void Initialize(ViewModel viewModel)
	{
		// Throws InvalidCastException if the view model is of another type.
		InitializeReputationDecay((ReputationDecayViewModel)viewModel);
	}
}

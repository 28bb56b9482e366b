/*
 * Creates VoteTallyViewModel objects and forwards Initialize to InitializeVoteTally, injecting
 * WeekendReportController, which injects VoteTallyController back.
 */
using UnityEngine;

public abstract class VoteTallyControllerBase : Controller
{
	public abstract void InitializeVoteTally(VoteTallyViewModel voteTally);

	[Inject]
	public WeekendReportController WeekendReportController { get; set; }

	public override ViewModel CreateEmpty()
	{
		return new VoteTallyViewModel(this, true);
	}

	public virtual VoteTallyViewModel CreateVoteTally()
	{
		return (VoteTallyViewModel)Create();
	}

	public override void Initialize(ViewModel viewModel)
	{
		// Any other view-model type makes this cast throw.
		InitializeVoteTally((VoteTallyViewModel)viewModel);
	}
}

/*
 * Creates TutorialSetViewModel objects and forwards Initialize to InitializeTutorialSet, with
 * TutorialManagerController injected so the subclass can reach its manager.
 */
using UnityEngine;

public abstract class TutorialSetControllerBase : Controller
{
	public abstract void InitializeTutorialSet(TutorialSetViewModel tutorialSet);

	[Inject]
	public TutorialManagerController TutorialManagerController { get; set; }

	public override ViewModel CreateEmpty()
	{
		return new TutorialSetViewModel(this, true);
	}

	public virtual TutorialSetViewModel CreateTutorialSet()
	{
		return (TutorialSetViewModel)Create();
	}

	public override void Initialize(ViewModel viewModel)
	{
		// Throws InvalidCastException for another view-model type.
		InitializeTutorialSet((TutorialSetViewModel)viewModel);
	}
}

/*
 * Manages tutorials: it creates TutorialManagerViewModel objects and forwards Initialize to
 * InitializeTutorialManager. Open, AddSet, SetTutorialsEnabled and ResetTutorialsForThisSession
 * have empty bodies here. TutorialSetController is injected, and it injects this manager's
 * controller back.
 */
using UnityEngine;

public abstract class TutorialManagerControllerBase : Controller
{
	public abstract void InitializeTutorialManager(TutorialManagerViewModel tutorialManager);

	[Inject]
	public TutorialSetController TutorialSetController { get; set; }

	public override ViewModel CreateEmpty()
	{
		return new TutorialManagerViewModel(this, true);
	}

	public virtual TutorialManagerViewModel CreateTutorialManager()
	{
		return (TutorialManagerViewModel)Create();
	}

	public override void Initialize(ViewModel viewModel)
	{
		InitializeTutorialManager((TutorialManagerViewModel)viewModel);
	}

	/// <summary>
	/// The string argument is ignored by this base body, as it is in AddSet.
	/// </summary>
	public virtual void Open(TutorialManagerViewModel tutorialManager, string arg)
	{
	}

	public virtual void SetTutorialsEnabled(TutorialManagerViewModel tutorialManager, bool arg)
	{
	}

	public virtual void AddSet(TutorialManagerViewModel tutorialManager, string arg)
	{
	}

	public virtual void ResetTutorialsForThisSession(TutorialManagerViewModel tutorialManager)
	{
	}
}

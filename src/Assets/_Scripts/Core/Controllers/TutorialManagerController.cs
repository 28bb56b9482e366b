public class TutorialManagerController : TutorialManagerControllerBase
{
	public override void InitializeTutorialManager(TutorialManagerViewModel tutorialManager)
	{
	}

	// Opens the set only when tutorials are enabled and the set wasn't shown yet in this session.
	// OpenedSet is left empty when nothing is to be shown.
	public override void Open(TutorialManagerViewModel tutorialManager, string arg)
	{
		tutorialManager.OpenedSet = null;
		if (!tutorialManager.TutorialsEnabled)
		{
			return;
		}

		TutorialSetViewModel set = tutorialManager.FindSet(arg);
		if (set == null)
		{
			AddSet(tutorialManager, arg);
			set = tutorialManager.FindSet(arg);
		}

		if (set.OpenCount > 0)
		{
			return;
		}

		set.OpenCount++;
		tutorialManager.OpenedSet = arg;
	}

	public override void SetTutorialsEnabled(TutorialManagerViewModel tutorialManager, bool arg)
	{
		tutorialManager.TutorialsEnabled = arg;
	}

	public override void AddSet(TutorialManagerViewModel tutorialManager, string arg)
	{
		if (tutorialManager.FindSet(arg) != null)
		{
			return;
		}

		TutorialSetViewModel set = TutorialSetController.CreateTutorialSet();
		set.Id = arg;
		set.OpenCount = 0;
		tutorialManager.Sets.Add(set);
	}

	public override void ResetTutorialsForThisSession(TutorialManagerViewModel tutorialManager)
	{
		for (int i = 0; i < tutorialManager.Sets.Count; ++i)
		{
			tutorialManager.Sets[i].OpenCount = 0;
		}
	}
}

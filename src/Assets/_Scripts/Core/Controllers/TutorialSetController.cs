/// <summary>
/// Controller for tutorial sets, whose initialization hook does nothing.
/// </summary>
public class TutorialSetController : TutorialSetControllerBase
{
	public override void InitializeTutorialSet(TutorialSetViewModel tutorialSet)
	{
	}
}

/*
 * Builds GameTrackerViewModel objects and forwards initialization to InitializeGameTracker.
 * AddGameEvent is an empty hook here, so game events are recorded only if a subclass overrides it.
 */
using UnityEngine;

public abstract class GameTrackerControllerBase : Controller
{
	public abstract void InitializeGameTracker(GameTrackerViewModel gameTracker);

	[Inject]
	public ModelCenterController ModelCenterController { get; set; }

	[Inject]
	public GameEventController GameEventController { get; set; }

	public override ViewModel CreateEmpty()
	{
		return new GameTrackerViewModel(this, true);
	}

	public virtual GameTrackerViewModel CreateGameTracker()
	{
		return (GameTrackerViewModel)Create();
	}

	public override void Initialize(ViewModel viewModel)
	{
		InitializeGameTracker((GameTrackerViewModel)viewModel);
	}

	/// <summary>
	/// The GameEventViewModel argument is ignored by this base body.
	/// </summary>
	public virtual void AddGameEvent(GameTrackerViewModel gameTracker, GameEventViewModel arg)
	{
	}
}

/*
 * Creates GameEventViewModel objects and forwards Initialize to InitializeGameEvent, injecting
 * GameTrackerController and PropertyController, which each inject a GameEventController back.
 */
using UnityEngine;

public abstract class GameEventControllerBase : Controller
{
	public abstract void InitializeGameEvent(GameEventViewModel gameEvent);

	[Inject]
	public GameTrackerController GameTrackerController { get; set; }

	[Inject]
	public PropertyController PropertyController { get; set; }

	public override ViewModel CreateEmpty()
	{
		return new GameEventViewModel(this, true);
	}

	public virtual GameEventViewModel CreateGameEvent()
	{
		return (GameEventViewModel)Create();
	}

	public override void Initialize(ViewModel viewModel)
	{
		// Throws InvalidCastException for any other view-model type.
		InitializeGameEvent((GameEventViewModel)viewModel);
	}
}

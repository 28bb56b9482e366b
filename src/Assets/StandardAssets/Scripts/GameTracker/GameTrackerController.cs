/*
 * Stores game events in a tracker. AddGameEvent creates a fresh event through gameEventController
 * and copies the given event's property references into it, so the tracker holds its own event
 * list entry whose properties are the same objects as the given event's.
 */
using Common;

public class GameTrackerController : GameTrackerControllerBase
{
    [Inject]
    public GameEventController gameEventController
    {
        get;
        set;
    }

	public override void InitializeGameTracker(GameTrackerViewModel gameTracker)
    {
	}

    public override void AddGameEvent(GameTrackerViewModel gameTracker, GameEventViewModel gameEvent)
    {
        GameEventViewModel eventVM = gameEventController.CreateGameEvent();
        for(int i = 0; i < gameEvent.Properties.Count; i++)
        {
            eventVM.Properties.Add( gameEvent.Properties[i] );
        }

        gameTracker.GameEvents.Add(eventVM);
    }
}

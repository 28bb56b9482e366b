/*
 * Overrides the game event initializer with an empty body, so initializing an event does nothing
 * here.
 */
using Common;

public class GameEventController : GameEventControllerBase
{
	public override void InitializeGameEvent(GameEventViewModel gameEvent)
    {
	}
}

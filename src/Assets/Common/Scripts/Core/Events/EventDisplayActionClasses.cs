/*
 * Base for display actions. Subclasses implement Execute against the events system view model.
 */
namespace Game
{
	public abstract class EventDisplayAction
	{
		public abstract void Execute (EventsSystemViewModel eventsSystem);
	}
}

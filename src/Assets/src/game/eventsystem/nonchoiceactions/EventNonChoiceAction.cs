/*
 * Base for event actions that run without a player choice; subclasses implement Execute and can
 * resolve services through the assigned Container.
 */
using Candlelight;
using Common;

namespace Game
{
	public abstract class EventNonChoiceAction
	{
		private IGameContainer container;
		
		
		public abstract void Execute(EventsSystemViewModel eventsSystem, EventData eventData);
		
		
		public IGameContainer Container
		{
			get
			{
				return container;
			}
			set
			{
				container = value;
			}
		}
	}
}

/*
 * Runs an event's preselection actions, which are named by class and created through reflection.
 * The constructor walks every data-center entry and builds one cached instance per action class up
 * front, so an unresolvable class name fails when the center is created rather than during play.
 * ExecutePreselectionActions runs the event's actions in order. Before each action runs, it gives
 * the shared instance the game container and injects the event's variables along with the action's
 * own.
 */
using System;
using System.Collections.Generic;
using Common;

namespace Game
{
	internal class EventNonChoiceActionCenter
	{
		public EventNonChoiceActionCenter(EventDataCenter dataCenter,
		        						  IGameContainer container)
		{
			this.dataCenter = dataCenter;
			this.container = container;

			PrepareActions();
		}

		private void PrepareActions()
		{
			// i holds the entry count, read once, and j is the index.
			for (int i = dataCenter.Entries.Count, j = 0; j < i; j++)
			{
				EventData entry = dataCenter.Entries[j];
				PrepareActions(entry);
			}
		}

		private void PrepareActions(EventData eventData)
		{
			for (int i = 0; i < eventData.PreselectionActions.Count; i++)
			{
				ClassData data = eventData.PreselectionActions.GetAt(i);
				ResolveCachedInstance(data.ClassName);
			}
		}

		public void ExecutePreselectionActions(EventData eventData,
		                                       EventsSystemViewModel eventsSystem)
		{
			// The try wraps the whole loop, so an exception stops the remaining actions of this
			// event and is reported through an assertion naming the event.
			try
			{
				for (int i = 0; i < eventData.PreselectionActions.Count; i++)
				{
					ClassData data = eventData.PreselectionActions.GetAt(i);
					Execute(eventData, data, eventsSystem);
				}
			}
			catch (Exception e)
			{
				Assertion.Assert(false, "Error when executing preselection action for event " + eventData.EventId + ": " + e.Message);
			}
		}

		private void Execute(EventData eventData,
		                     ClassData classData,
		                     EventsSystemViewModel eventsSystem)
		{
			CachedInstance<EventNonChoiceAction> cachedInstance = ResolveCachedInstance(classData.ClassName);
			// The container is assigned on every call because one instance serves every event that
			// uses this class.
			cachedInstance.Instance.Container = container;
			NamedValueUtils.InjectNamedProperties(eventData.Variables, 
			                                      classData.Variables, 
			                                      cachedInstance.Type, 
			                                      cachedInstance.Instance);
			cachedInstance.Instance.Execute(eventsSystem, eventData);
		}

		private CachedInstance<EventNonChoiceAction> ResolveCachedInstance(string className)
		{
			CachedInstance<EventNonChoiceAction> cachedInstance = null;
			if (!cachedMap.TryGetValue(className, out cachedInstance))
			{
				Type type = TypeUtils.GetType(className);
				Assertion.AssertNotNull(type);
				System.Reflection.ConstructorInfo constructor = TypeUtils.ResolveEmptyConstructor(type);
				EventNonChoiceAction instance = (EventNonChoiceAction)constructor.Invoke(TypeUtils.EMPTY_PARAMETERS);
				cachedInstance = new CachedInstance<EventNonChoiceAction>(type, instance);
				cachedMap[className] = cachedInstance;
			}
			
			return cachedInstance;
		}

		private EventDataCenter dataCenter;
		private IGameContainer container;
		private Dictionary<string, CachedInstance<EventNonChoiceAction>> cachedMap = 
			new Dictionary<string, CachedInstance<EventNonChoiceAction>>();
	}
}

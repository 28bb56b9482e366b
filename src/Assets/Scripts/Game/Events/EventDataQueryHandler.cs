/*
 * Exposes event lookups through the query system: Awake finds the EventDataCenter on the game
 * object named by the EventDataCenterGameObjectName game variable and registers a GetEventData
 * resolver, which OnDestroy removes.
 */
using Common.Query;
using UnityEngine;

namespace Game
{
	internal class EventDataQueryHandler : MonoBehaviour 
	{
		private EventDataCenter eventDataCenter;

		private void Awake()
		{
			string dataCenterGameObjectName = GameVariablesQuery.Get("EventDataCenterGameObjectName");
			eventDataCenter = Utils.GetRequiredComponent<EventDataCenter>(dataCenterGameObjectName);

			// The resolver reads the EventId parameter, asserts that it is non-empty, and answers
			// with the data center's Find result.
			QuerySystem.RegisterResolver("GetEventData", delegate(IQueryRequest request, IMutableQueryResult result) 
			{
				string eventId = request.GetParameter("EventId") as string;
				Assertion.AssertNotEmpty(eventId);
			
				result.Set(eventDataCenter.Find(eventId));
			});
		}

		private void OnDestroy()
		{
			QuerySystem.RemoveResolver("GetEventData");
		}
	}
}

/*
 * Counts how many times one candidate used each tracked action, skipping moves, and returns the
 * counts from most used to least used. Each Collect call clears the previous tally.
 */
using System;
using UnityEngine;
using Common;

namespace Game
{
	class TrackedActionsCollector
	{
		ListDictionary<string, ActionCountEntry> actionCountContainer = new ListDictionary<string, ActionCountEntry>();
		
		public TrackedActionsCollector()
		{

		}
		
		public ActionCountEntry[] Collect(GameTrackerViewModel gameTracker, string candidateId)
		{
			this.actionCountContainer.Clear();
			
			// Supply non-move action
			for(int i=0; i < gameTracker.GameEvents.Count; i++) 
			{
				var gameEvent = gameTracker.GameEvents[i];
				var actionNameProperty = gameEvent.FindProperty("ActionName");
				// Events without an action name are not actions and are skipped.
				if (actionNameProperty == null)
				{
					continue;
				}
				
				if ("Move".Equals(actionNameProperty.Value))
				{
					continue;
				}
				
				var candidateIdProperty = gameEvent.FindProperty("CandidateId");
				// Every counted event must carry a candidate id.
				Assertion.AssertNotNull(candidateIdProperty);
				if (candidateIdProperty.Value.Equals(candidateId))
				{
					this.AddToActionCount(actionNameProperty);
				}
			}
			
			// Sort by count, descending
			actionCountContainer.Sort(DesscendingOrderComparison);
			return actionCountContainer.Values;
		}
		
		static int DesscendingOrderComparison(ActionCountEntry a, ActionCountEntry b)
		{
			// The negated difference puts higher counts first. Example: counts 2 and 5 give 3,
			// which places the 5 before the 2.
			return -(a.Count - b.Count);
		}
		
		/// <summary>
		/// The first time a name is seen, an entry with count 1 is added; later sightings increment
		/// it. Example: Rally, Rally, Speech end up as Rally 2 and Speech 1.
		/// </summary>
		void AddToActionCount(PropertyViewModel actionNameProperty)
		{
			if (this.actionCountContainer.ContainsKey(actionNameProperty.Value) == true)
			{
				var entry = this.actionCountContainer.GetWithKey(actionNameProperty.Value);
				entry.Increment();
			}
			else
			{
				var actionCountEntry = new ActionCountEntry(actionNameProperty.Value);
				actionCountEntry.Increment();
				this.actionCountContainer.Add(actionCountEntry.Action, actionCountEntry);
			}
		}
	}
}

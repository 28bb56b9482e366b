/*
 * Holds the serialized list of events for a scene and builds lookups from it on Awake.
 * PopulateEntries first maps each trimmed id to its entry, then measures each entry's Depth along
 * child links and collects those reaching BIG_EVENT_DEPTH_COUNT into bigEvents. Depth resolves
 * child ids through Find, so the map must be filled before depths are measured.
 * ResolveRandomBigEvent picks uniformly from those collected entries.
 */
using System;
using System.Collections.Generic;
using Common;
using UnityEngine;
using Common.Utils;

namespace Game
{
	public class EventDataCenter : MonoBehaviour
	{
		/// <summary>
		/// Minimum Depth for an entry to count as a big event: a chain of four events, from the
		/// entry to its deepest descendant, qualifies.
		/// </summary>
		public const int BIG_EVENT_DEPTH_COUNT = 4;
		
		private Dictionary<string, EventData> entryMap = new Dictionary<string, EventData>();
		private SimpleList<EventData> bigEvents = new SimpleList<EventData>();

		private void Awake()
		{
			PopulateEntries();
		}

		public void PopulateEntries()
		{
			for (int i = 0; i < entries.Count; i++)
			{
				EventData eventData = entries[i];
				// Keys are trimmed and Find trims too, so ids with stray whitespace still match; a
				// later entry with the same trimmed id replaces an earlier one.
				entryMap[eventData.EventId.Trim()] = eventData;
			}

			// Figure out big events (with the most meat to them!)
			for (int i = 0; i < entries.Count; i++)
			{
				EventData eventData = entries[i];
				// Depth looks up children through Find, which is why the map loop above runs
				// first.
				int depth = Depth(eventData);
				if (depth >= BIG_EVENT_DEPTH_COUNT)
				{
					bigEvents.Add(eventData);
				}
			}
		}

		public EventData Find(string eventId)
		{
			EventData eventData = null;

			if (entryMap == null)
			{
				PopulateEntries();
			}

			if (!entryMap.TryGetValue(eventId.Trim(), out eventData))
			{
				Assertion.Assert(false, "EventData not found for " + eventId + ". Check if the correct data center was set in GameVariables.xml.");
			}

			return eventData;
		}

		public List<EventData> Entries
		{
			get { return entries; }
		}

		/// <summary>
		/// Add only appends to entries; the map and big-event list are built in PopulateEntries, so
		/// Find sees a new entry only after that runs again.
		/// </summary>
		public void Add(EventData eventData)
		{
			Assertion.Assert(!Contains(eventData.EventId));
			entries.Add(eventData);
		}

		public bool Contains(string eventId)
		{
			for (int i = 0; i < entries.Count; i++)
			{
				if (entries[i].EventId.Equals(eventId))
				{
					return true;
				}
			}
			
			return false;
		}

		public void Remove(EventData eventData)
		{
			entries.Remove(eventData);
		}

		/// <summary>
		/// Counts the events on the longest chain through child links, this event included.
		/// Example: A leads to B and C, B leads to D, and C and D have no children; C and D give 1,
		/// B gives 2, and A gives 1 + 2 = 3.
		/// </summary>
		public int Depth(EventData eventData)
		{
			int max = 0;

			for (int i = 0; i < eventData.ChoiceCount; i++)
			{
				EventChoiceData choiceData = eventData.GetChoiceAt(i);
				if (!string.IsNullOrEmpty(choiceData.ChildEvent))
				{
					EventData child = Find(choiceData.ChildEvent);
					int depth = Depth(child);
					if (depth > max)
					{
						max = depth;
					}
				}
			}

			return 1 + max;
		}

		public EventData ResolveRandomBigEvent()
		{
			// Random.Range with int arguments excludes the upper bound, so index runs from 0 to
			// Count - 1.
			int index = UnityEngine.Random.Range(0, bigEvents.Count);
			return bigEvents[index];
		}

		[SerializeField]
		private List<EventData> entries;
	}
}

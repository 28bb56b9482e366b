/*
 * Holds event reservation entries keyed by day: Add asserts that no entry exists yet for that day,
 * so each day holds at most one reservation, and GetEntryOnDay scans linearly and returns that
 * entry or null. Clear only drops the references; returning entries to a pool is up to the caller.
 */
using Common.Query;
using Common.Utils;
using UnityEngine;

namespace Game
{
	internal class EventReservationContainer
	{
		private SimpleList<EventReservationEntry> entries = new SimpleList<EventReservationEntry>();
		
		
		public void Clear()
		{
			entries.Clear();
		}
		
		
		public void Add(EventReservationEntry entry)
		{
			EventReservationEntry currentEntry = GetEntryOnDay(entry.Day);
			Assertion.Assert(
				currentEntry == null, 
				"There should be no entry on the day of the specified entry: " + entry.Data.EventId
				+ "; currentEntry: " + (currentEntry == null ? "null" : currentEntry.Data.EventId));
			entries.Add(entry);
		}
		
		
		public EventReservationEntry GetEntryOnDay(int day)
		{
			for (int i = 0; i < entries.Count; i++)
			{
				EventReservationEntry entry = entries[i];
				if (entry.Day == day)
				{
					return entry;
				}
			}
			return null;
		}
		
		
		public int EntryCount
		{
			get
			{
				return entries.Count;
			}
		}
		
		
		public EventReservationEntry GetEntryAt(int index)
		{
			return entries[index];
		}
	}
}

/*
 * Pairs a day number with the event reserved for it; Init overwrites both fields, so pooled
 * instances can be reused.
 */
using Common.Utils;
using UnityEngine;

namespace Game
{
	internal class EventReservationEntry
	{
		private int day;
		private EventData eventData;
		
		
		public void Init(int day, EventData eventData)
		{
			this.day = day;
			this.eventData = eventData;
		}
		
		
		public int Day
		{
			get
			{
				return day;
			}
		}
		
		
		public EventData Data
		{
			get
			{
				return eventData;
			}
		}
	}
}

/*
 * Serializable link from a parent event's choice to this event, stored as that parent's event id
 * and choice id.
 */
using System;
using UnityEngine;

namespace Game
{
	[Serializable]
	public class EventParentData
	{
		public EventParentData()
		{
		}

		public string EventId
		{
			get { return eventId; }
			set { eventId = value; }
		}

		public string ChoiceId
		{
			get { return choiceId; }
			set { choiceId = value; }
		}

		[SerializeField]
		private string eventId;
		[SerializeField]
		private string choiceId;
	}
}

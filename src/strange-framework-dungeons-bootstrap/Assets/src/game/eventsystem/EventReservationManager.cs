/*
 * Schedules follow-up events: when a chosen option of an event deeper than one level names a child
 * event, the child is reserved for a later day in the current candidate's container, and the
 * resolver asks for the reservation of the current day. One container exists per candidate, picked
 * by the candidate's index, and entries come from a static pool that Clear returns them to.
 */
using Common.Query;
using Common.Utils;
using UnityEngine;

namespace Game
{
	internal class EventReservationManager
	{
		private static readonly IntGameVariable daysPerWeek = new IntGameVariable("DaysPerWeek");
		private static readonly Pool<EventReservationEntry> POOL = new Pool<EventReservationEntry>();
		
		/// <summary>
		/// One container per candidate, indexed by GetCandidateIndex; an index of 2 or more falls
		/// outside this array.
		/// </summary>
		private readonly EventReservationContainer[] containers = new EventReservationContainer[] {
			new EventReservationContainer(), new EventReservationContainer()
		};
		
		private readonly EventDataCenter dataCenter;
		private readonly CandidatesManagerViewModel candidatesManager;
		
		
		public EventReservationManager(
			EventDataCenter dataCenter, CandidatesManagerViewModel candidatesManager)
		{
			this.dataCenter = dataCenter;
			this.candidatesManager = candidatesManager;
		}
		
		
		public EventData GetReservedEventForCurrentCandidate(int day)
		{
			EventReservationEntry entry = CurrentEntryContainer.GetEntryOnDay(day);
			if (entry != null)
			{
				return entry.Data;
			}
			
			return null;
		}
		
		
		public void ProcessChoice(EventData eventData, string choiceId)
		{
			int depth = dataCenter.Depth(eventData);
			// Events at depth 1 or less never schedule a follow-up.
			if (dataCenter.Depth(eventData) <= 1)
			{
				return;
			}
			
			EventChoiceData choice = eventData.GetChoice(choiceId);
			Assertion.AssertNotNull(choice);
			// A choice without a child event schedules nothing.
			if (string.IsNullOrEmpty(choice.ChildEvent))
			{
				return;
			}
			
			EventData childEvent = dataCenter.Find(choice.ChildEvent);
			int currentDay = DayNumber;
			
			// Reservations are only made when the week has more than two days.
			if (daysPerWeek.Value > 2)
			{
				int nextDayOfReservation = ResolveNextDayOfReservation(currentDay);
				Debug.LogFormat(
					"Adding '{0}' from '{1}' on day {2}. Next day is {3}", 
					childEvent.EventId, eventData.EventId, currentDay, nextDayOfReservation);
				EventReservationEntry entry = RequestEntry(nextDayOfReservation, childEvent);
				// Add asserts there is no other reservation on that day in this candidate's
				// container.
				CurrentEntryContainer.Add(entry);
			}
		}
		
		
		private static int ResolveNextDayOfReservation(int dayNumber)
		{
			// Day 5 gives mod 0 and reserves day 6; day 7 gives mod 2 and reserves day 9.
			int mod = dayNumber % 5;
			if (mod == 0)
			{
				return dayNumber + 1;
			}
			return dayNumber + 2;
		}
		
		
		public void Clear()
		{
			for (int i = 0; i < containers.Length; i++)
			{
				Clear(containers[i]);
			}
		}
		
		
		private void Clear(EventReservationContainer container)
		{
			// Entries go back to the pool before the container drops its references to them.
			for (int i = 0; i < container.EntryCount; i++)
			{
				Recycle(container.GetEntryAt(i));
			}
			container.Clear();
		}
		
		
		private EventReservationContainer CurrentEntryContainer
		{
			get
			{
				CandidateViewModel currentCandidate = candidatesManager.CurrentCandidate;
				Assertion.AssertNotNull(currentCandidate);
				int candidateIndex = candidatesManager.GetCandidateIndex(currentCandidate);
				return containers[candidateIndex];
			}
		}
		
		
		private int DayNumber
		{
			get
			{
				// Queried on every access, so it gives the day at call time.
				return QuerySystem.Query<int>("GetDayNumber");
			}
		}
		
		
		private static EventReservationEntry RequestEntry(int day, EventData eventData)
		{
			EventReservationEntry entry = POOL.Request();
			entry.Init(day, eventData);
			return entry;
		}
		
		
		private static void Recycle(EventReservationEntry entry)
		{
			POOL.Recycle(entry);
		}
	}
}

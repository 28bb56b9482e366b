/*
 * Picks the event the current candidate faces and its district. ResolveEventInstance gathers the
 * distinct districts holding the candidate's staff, then ChooseEvent tries, in order, an event
 * reserved for today, the forced events, and weighted random picks from the roulette, the last two
 * gated by the event's conditions. The winning path fills the new instance, makes it the system's
 * current instance, writes the TargetDistrict variable and runs preselection actions. Condition
 * objects are built by reflection once per class name and shared by every event using that class.
 * ProcessChoice passes choices to the reservation manager so child events get scheduled.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Common;
using Common.Query;
using Common.Utils;
using UnityEngine;

namespace Game
{
	internal class EventResolver
	{
		public const string TARGET_DISTRICT = "TargetDistrict";
		
		/// <summary>
		/// Caps the attempts of the random selection loop before it gives up with an assertion.
		/// </summary>
		private const int MAX_ITERATIONS = 1000;
		
		private static readonly IntGameVariable daysPerWeek = new IntGameVariable("DaysPerWeek");
		
		private EventDataCenter eventDataCenter;
		private Roulette<EventEntryViewModel> roulette = new Roulette<EventEntryViewModel>();
		private IRandomNumberGenerator randomGenerator;
		private EventInstanceController eventInstanceController;
		private UniqueSet<DistrictViewModel> districtsWithStaff;
		private List<DistrictViewModel> accessibleDistricts;
		/// <summary>
		/// Scratch list reused by RepopulateRoulette.
		/// </summary>
		private SimpleList<EventCandidateInfoViewModel> validEvents = new SimpleList<EventCandidateInfoViewModel>();
		/// <summary>
		/// One condition instance per class name, shared across events; its properties are injected
		/// again before each check.
		/// </summary>
		private Dictionary<string, CachedInstance<EventCondition>> cachedMap;
		private EventReservationManager reservationManager;
		private EventNonChoiceActionCenter nonChoiceActionCenter;
		
		
		public EventResolver(
			EventDataCenter eventDataCenter, IRandomNumberGenerator randomGenerator,
			EventInstanceController eventInstanceController, CandidatesManagerViewModel candidatesManager,
			EventNonChoiceActionCenter nonChoiceActionCenter)
		{
			this.eventDataCenter = eventDataCenter;
			this.randomGenerator = randomGenerator;
			this.eventInstanceController = eventInstanceController;
			this.nonChoiceActionCenter = nonChoiceActionCenter;
			districtsWithStaff = new UniqueSet<DistrictViewModel>();
			accessibleDistricts = new List<DistrictViewModel>();
			
			reservationManager = new EventReservationManager(eventDataCenter, candidatesManager);
			
			cachedMap = new Dictionary<string, CachedInstance<EventCondition>>();
			CacheConditionInstances();
		}
		
		
		private void CacheConditionInstances()
		{
			for (int i = 0; i < eventDataCenter.Entries.Count; i++)
			{
				EventData eventData = eventDataCenter.Entries[i];
				CacheConditions(eventData);
			}
		}
		
		
		private void CacheConditions(EventData eventData)
		{
			for (int i = 0; i < eventData.ConditionsCount; i++)
			{
				EventConditionData conditionData = eventData.GetConditionAt(i);
				// Several events may use the same condition class; only the first occurrence
				// creates an instance.
				if (cachedMap.ContainsKey(conditionData.ClassName))
				{
					continue;
				}
				
				Type type = TypeUtils.GetType(conditionData.ClassName);
				Assertion.AssertNotNull(type);
				// Condition classes need a parameterless constructor; the instance is created
				// without arguments.
				ConstructorInfo ctor = TypeUtils.ResolveEmptyConstructor(type);
				EventCondition instance = ctor.Invoke(TypeUtils.EMPTY_PARAMETERS) as EventCondition;
				CachedInstance<EventCondition> cachedInstance = new CachedInstance<EventCondition>(type, instance);
				cachedMap[conditionData.ClassName] = cachedInstance;
			}
		}
		
		
		public void Reset()
		{
			reservationManager.Clear();
		}
		
		
		public void ResolveEventInstance(EventsSystemViewModel system)
		{
			CandidateViewModel candidate = system.ModelCenter.CandidatesManager.CurrentCandidate;
			DistrictsManagerViewModel districtsManager = system.ModelCenter.DistrictsManager;
			PopulateDistrictsWithCandidateStaff(candidate, districtsManager);
			EventInstanceViewModel instance = eventInstanceController.CreateEventInstance();
			ChooseEvent(system, instance);
		}
		
		
		public void ProcessChoice(EventData eventData, string choice)
		{
			reservationManager.ProcessChoice(eventData, choice);
		}
		
		
		private void PopulateDistrictsWithCandidateStaff(CandidateViewModel candidate, DistrictsManagerViewModel districtsManager)
		{
			districtsWithStaff.Clear();
			
			for (int i = 0; i < candidate.StaffList.Count; i++)
			{
				StaffViewModel staff = candidate.StaffList[i];
				DistrictViewModel district = districtsManager.FindDistrictInCurrentMap(staff.CurrentDistrict);
				// The set keeps one entry per district, so two staff in the same district do not
				// raise its chance in the random district draw.
				districtsWithStaff.Add(district);
			}
			
			// Copied into a list so the selection paths can pick a district by random index.
			accessibleDistricts.Clear();
			foreach (DistrictViewModel district in districtsWithStaff.Items)
			{
				accessibleDistricts.Add(district);
			}
			
			// At least one staff district is required, since every selection path draws a district
			// index from this list.
			Assertion.Assert(accessibleDistricts.Count > 0);
		}
		
		
		private void ChooseEvent(EventsSystemViewModel system, EventInstanceViewModel instance)
		{
			// The order sets priority: a reservation beats forced events, which beat random
			// events.
			if (ChooseFromReservation(system, instance))
			{
				return;
			}
			
			if (ChooseFromForcedEvents(system, instance))
			{
				return;
			}
			
			int iterations = 0;
			
			// Built once per call, so the weights reflect lock state at this moment.
			RepopulateRoulette(system);
			
			while (true)
			{
				EventEntryViewModel result = roulette.SelectRandom();
				EventData eventData = result.Data;
				
				// Unsuitable picks count toward the iteration cap just like picks whose conditions
				// fail.
				if (!IsSuitableRandomEvent(eventData))
				{
					iterations++;
					// When the cap is hit, the new instance is not assigned to the system, so
					// CurrentEventInstance keeps its previous value.
					if (iterations >= MAX_ITERATIONS)
					{
						Assertion.Assert(false, "There seems to be no more events where conditions are met.");
						return;
					}
					continue;
				}
				
				// Each attempt draws a fresh district, so an event rejected in one district can
				// pass in another on a later draw.
				int randomDistrictIndex = randomGenerator.Range(0, accessibleDistricts.Count);
				DistrictViewModel district = accessibleDistricts[randomDistrictIndex];
				
				if (AreConditionsMet(system, eventData, district))
				{
					instance.EventId = eventData.EventId;
					instance.DistrictId = district.Identifier;
					system.CurrentEventInstance = instance;
					SetTargetDistrictVariable(eventData, district.Identifier);
					nonChoiceActionCenter.ExecutePreselectionActions(result.Data, system);
					break;
				}
				
				iterations++;
				
				if (iterations >= MAX_ITERATIONS)
				{
					Assertion.Assert(false, "There seems to be no more events where conditions are met.");
					return;
				}
			}
		}
		
		
		private bool IsSuitableRandomEvent(EventData eventData)
		{
			// Non-root events never come from the random roulette.
			if (!eventData.IsRoot)
			{
				return false;
			}
			
			int depth = eventDataCenter.Depth(eventData);
			
			// Depth 4 or more is always rejected here.
			if (depth >= 4)
			{
				return false;
			}
			
			int day = QuerySystem.Query<int>("GetDayNumber");
			// With DaysPerWeek 7, day 14 gives 14 % 7 == 0 and only depth 1 passes; day 15 allows
			// depths 1 to 3.
			if (day % daysPerWeek.Value == 0)
			{
				// On the first day of each week, the only possible events
				// should be roots...
				return depth == 1;
			}
			
			// ...On the other days, any event that has a chance to be picked.
			return true;
		}
		
		
		private bool ChooseFromForcedEvents(EventsSystemViewModel system, EventInstanceViewModel instance)
		{
			for (int i = 0; i < system.ForcedEntries.Count; i++)
			{
				EventEntryViewModel entry = system.ForcedEntries[i];
				EventCandidateInfoViewModel candidateInfo = entry.FindCandidateInfo(system.CurrentCandidate.Identifier);
				// Forced entries are tried in list order; the first unlocked one whose conditions
				// pass in its single district draw wins.
				if (candidateInfo.Locked)
				{
					continue;
				}
				
				int randomDistrictIndex = randomGenerator.Range(0, accessibleDistricts.Count);
				DistrictViewModel district = accessibleDistricts[randomDistrictIndex];
				if (AreConditionsMet(system, entry.Data, district))
				{
					instance.EventId = entry.EventId;
					instance.DistrictId = district.Identifier;
					system.CurrentEventInstance = instance;
					SetTargetDistrictVariable(entry.Data, district.Identifier);
					nonChoiceActionCenter.ExecutePreselectionActions(entry.Data, system);
					return true;
				}
			}
			return false;
		}
		
		
		private bool ChooseFromReservation(EventsSystemViewModel system, EventInstanceViewModel instance)
		{
			// First see if any event is reserved for this day...
			int day = QuerySystem.Query<int>("GetDayNumber");
			
			EventData eventData = reservationManager.GetReservedEventForCurrentCandidate(day);
			// A reserved event skips its conditions; only a district is drawn for it.
			if (eventData == null)
			{
				return false;
			}
			
			int randomDistrictIndex = randomGenerator.Range(0, accessibleDistricts.Count);
			DistrictViewModel district = accessibleDistricts[randomDistrictIndex];
			
			instance.EventId = eventData.EventId;
			instance.DistrictId = district.Identifier;
			system.CurrentEventInstance = instance;
			SetTargetDistrictVariable(eventData, district.Identifier);
			nonChoiceActionCenter.ExecutePreselectionActions(eventData, system);
			
			return true;
		}
		
		
		private void RepopulateRoulette(EventsSystemViewModel system)
		{
			validEvents.Clear();
			
			// Calculate the sum of all valid events...
			float sum = 0;
			for (int i = 0; i < system.Entries.Count; i++)
			{
				EventEntryViewModel entry = system.Entries[i];
				EventCandidateInfoViewModel candidateInfo = entry.FindCandidateInfo(system.CurrentCandidate.Identifier);
				if (candidateInfo.Locked)
				{
					continue;
				}
				
				sum += candidateInfo.ResolveWeight();
				validEvents.Add(candidateInfo);
			}
			
			// Populate the pool...
			roulette.Clear();
			for (int i = 0; i < validEvents.Count; i++)
			{
				EventCandidateInfoViewModel candidateInfo = validEvents[i];
				roulette.Add(candidateInfo.ParentEventEntry, candidateInfo.ResolveWeight() / sum);
			}
		}
		
		
		private bool AreConditionsMet(EventsSystemViewModel system, EventData eventData, DistrictViewModel district)
		{
			// All conditions must pass; the loop stops at the first failure, and an event with no
			// conditions always passes.
			for (int i = 0; i < eventData.ConditionsCount; i++)
			{
				EventConditionData condition = eventData.GetConditionAt(i);
				if (!IsConditionMet(system, eventData, condition, district))
				{
					return false;
				}
			}
			return true;
		}
		
		
		private bool IsConditionMet(
			EventsSystemViewModel system, EventData parentEvent, EventConditionData conditionData,
			DistrictViewModel district)
		{
			// Throws KeyNotFoundException for a class name that was not among the data center's
			// events when the constructor cached them.
			CachedInstance<EventCondition> cachedInstance = cachedMap[conditionData.ClassName];
			// The shared instance is set up again on every call: candidate, districts manager,
			// then named properties from the event's and the condition's variables.
			cachedInstance.Instance.CurrentCandidate = system.CurrentCandidate;
			cachedInstance.Instance.DistrictsManager = system.ModelCenter.DistrictsManager;
			NamedValueUtils.InjectNamedProperties(
				parentEvent.Variables, conditionData.Variables, cachedInstance.Type, cachedInstance.Instance);
			return cachedInstance.Instance.IsMet(district);
		}
		
		
		public void SetTargetDistrictVariable(EventData eventData, string districtId)
		{
			// Adds the variable on first use; later calls only overwrite its value in the event
			// data, where conditions and actions read it.
			if (!eventData.Variables.Strings.Contains(TARGET_DISTRICT))
			{
				NamedString district = new NamedString();
				district.Name = TARGET_DISTRICT;
				district.Value = districtId;
				eventData.Variables.Strings.Add(district);
			}
			
			eventData.Variables.Strings.Get(TARGET_DISTRICT).Set(districtId);
		}
		
		
		// For debugging purposes - find a district that would satisfy current conditions in the
		// specified event...
		public string FindSuitableDistrict(EventsSystemViewModel system, string eventId)
		{
			EventData eventData = eventDataCenter.Find(eventId);
			Assertion.AssertNotNull(eventData);
			
			DistrictsManagerViewModel districtsManager = system.ModelCenter.DistrictsManager;
			// Scans every district of the current map in order and returns the first that passes,
			// or null.
			for (int i = 0; i < districtsManager.CurrentMapDistricts.Count; i++)
			{
				DistrictViewModel district = districtsManager.CurrentMapDistricts[i];
				if (AreConditionsMet(system, eventData, district))
				{
					return district.Identifier;
				}
			}
			
			return null;
		}
		
		
		// For debugging purposes - find a district that would satisfy current conditions in the
		// specified event, and in which the current candidate has any of his staff members...
		public string FindSuitableDistrictWhereStaffAre(EventsSystemViewModel system, string eventId)
		{
			CandidateViewModel candidate = system.ModelCenter.CandidatesManager.CurrentCandidate;
			DistrictsManagerViewModel districtsManager = system.ModelCenter.DistrictsManager;
			// This also refills accessibleDistricts, the list the selection paths draw from.
			PopulateDistrictsWithCandidateStaff(candidate, districtsManager);
			
			EventData eventData = eventDataCenter.Find(eventId);
			Assertion.AssertNotNull(eventData);
			
			foreach (DistrictViewModel district in districtsWithStaff.Items)
			{
				if (AreConditionsMet(system, eventData, district))
				{
					return district.Identifier;
				}
			}
			return null;
		}
	}
}

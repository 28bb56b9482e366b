/*
 * Supplies random names through the query system. Awake builds one StaffNamesIdSet per staff type,
 * sized from a name-count game variable, and registers two resolvers. GetNewName returns the Name
 * of a random serialized NameEntry. GetNewNameWithProperty takes a StaffType parameter, draws a
 * localization id from that type's set and returns its translation. OnDestroy removes both
 * resolvers by name.
 */
using System.Collections.Generic;
using Common.Query;
using UnityEngine;

namespace Game
{
	public class NamesPool : MonoBehaviour
	{
		/// <summary>
		/// Each count is read once in Awake and sets how many ids the set for its staff type
		/// generates.
		/// </summary>
		private static readonly IntGameVariable ACTIVIST_NAME_COUNT = new IntGameVariable("ActivistNameCount");
		private static readonly IntGameVariable AGENT_NAME_COUNT = new IntGameVariable("AgentNameCount");
		private static readonly IntGameVariable COURIER_NAME_COUNT = new IntGameVariable("CourierNameCount");
		private static readonly IntGameVariable LAWYER_NAME_COUNT = new IntGameVariable("LawyerNameCount");
		private static readonly IntGameVariable PREACHER_NAME_COUNT = new IntGameVariable("PreacherNameCount");
		private static readonly IntGameVariable REPORTER_NAME_COUNT = new IntGameVariable("ReporterNameCount");
		private static readonly IntGameVariable SECURITY_NAME_COUNT = new IntGameVariable("SecurityNameCount");
		private static readonly IntGameVariable THUG_NAME_COUNT = new IntGameVariable("ThugNameCount");
		[SerializeField]
		private List<NameEntry> entries;

		private const int MAX_EXECUTION = 1000;

		private Dictionary<string, List<string>> usedEntries = new Dictionary<string, List<string>>();
		/// <summary>
		/// One id set per staff type, built in Awake and read by RequestNewStaffName.
		/// </summary>
		private Dictionary<StaffType, StaffNamesIdSet> namesSetMap = new Dictionary<StaffType, StaffNamesIdSet>();

		public List<NameEntry> Entries
		{
			get { return entries; }
		}

		private void Awake()
		{
			// The sets are built before the resolvers are registered, so any query finds every set
			// already in place.
			PopulateNamesSet();

			QuerySystem.RegisterResolver("GetNewName", delegate(IQueryRequest request, IMutableQueryResult result)
			{
				result.Set(RequestUnusedName());
			});

			QuerySystem.RegisterResolver("GetNewNameWithProperty", delegate(IQueryRequest request, IMutableQueryResult result)
			{
				// The parameter is cast directly, so callers must pass a StaffType value.
				StaffType staffType = (StaffType)request.GetParameter("StaffType");
				result.Set(RequestNewStaffName(staffType));
			});
		}

		private void OnDestroy()
		{
			QuerySystem.RemoveResolver("GetNewName");
			QuerySystem.RemoveResolver("GetNewNameWithProperty");
		}

		private void PopulateNamesSet()
		{
			AddNamesSet(StaffType.Activist, ACTIVIST_NAME_COUNT.Value);
			AddNamesSet(StaffType.Agent, AGENT_NAME_COUNT.Value);
			AddNamesSet(StaffType.Courier, COURIER_NAME_COUNT.Value);
			AddNamesSet(StaffType.Lawyer, LAWYER_NAME_COUNT.Value);
			AddNamesSet(StaffType.Preacher, PREACHER_NAME_COUNT.Value);
			AddNamesSet(StaffType.Reporter, REPORTER_NAME_COUNT.Value);
			AddNamesSet(StaffType.Security, SECURITY_NAME_COUNT.Value);
			AddNamesSet(StaffType.Thug, THUG_NAME_COUNT.Value);
		}

		private void AddNamesSet(StaffType type, int namesCount)
		{
			StaffNamesIdSet namesSet = new StaffNamesIdSet(type, namesCount);
			namesSetMap[type] = namesSet;
		}

		private string RequestNewStaffName(StaffType staffType)
		{
			StaffNamesIdSet namesSet = null;

			// Every requested type must have been added by PopulateNamesSet; otherwise the
			// assertion fires.
			Assertion.Assert(namesSetMap.TryGetValue(staffType, out namesSet));

			// The set returns a localization key such as ActivistName/ActivistName0, which is
			// translated before it is returned.
			return LocalizationCenter.GetTranslation(namesSet.RequestNameId());
		}

		private List<string> ResolveNameList(string staffType)
		{
			List<string> nameList = null;

			usedEntries.TryGetValue(staffType, out nameList);

			if (nameList != null)
			{
				return nameList;
			}
			nameList = new List<string>();
			usedEntries[staffType] = nameList;

			return nameList;
		}

		private string RequestUnusedName()
		{
			// Draws uniformly from all entries and records nothing, so the same name can come back
			// on later calls; the int overload of Range excludes entries.Count.
			int index = UnityEngine.Random.Range(0, entries.Count);
			NameEntry entry = entries[index];

			return entry.Name;
		}

		public void Add(NameEntry nameEntry)
		{
			// Entries are kept unique by Name, compared with Equals.
			Assertion.Assert(!Contains(nameEntry.Name));

			entries.Add(nameEntry);
		}

		public bool Contains(string nameEntry)
		{
			for (int i = 0; i < entries.Count; i++)
			{
				if (entries[i].Name.Equals(nameEntry))
				{
					return true;
				}
			}
			return false;
		}

		public void Remove(NameEntry nameEntry)
		{
			// Removes the first element equal to nameEntry, if there is one.
			entries.Remove(nameEntry);
		}
	}
}

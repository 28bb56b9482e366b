/*
 * Holds bonus entries grouped into named sets. Each BonusEntryData pairs an id and a localized
 * display name with a CandidateBonusData payload. BonusSetData keeps its entries in insertion
 * order and offers lookup both by position and by id.
 */
using System.Collections.Generic;

namespace Game
{
	public class BonusEntryData
	{
		private readonly string id;
		private readonly string displayName;
		private readonly CandidateBonusData bonusData;

		public BonusEntryData(string id, string displayName, CandidateBonusData bonusData)
		{
			this.id = id;
			this.displayName = displayName;
			this.bonusData = bonusData;
		}

		public string Id
		{
			get
			{
				return id;
			}
		}

		public string LocalizedDisplayName
		{
			get
			{
				return ResolveLocalizedDisplayName (displayName);
			}
		}

		/// <summary>
		/// Translates under the Traits/ prefix. Because it is static, it can be used with any raw
		/// name, not only an instance's.
		/// </summary>
		public static string ResolveLocalizedDisplayName (string displayName)
		{
			return LocalizationCenter.GetTranslation("Traits/" + displayName);
		}

		public CandidateBonusData Bonus
		{
			get
			{
				return bonusData;
			}
		}
	}

	public class BonusSetData
	{
		private readonly string name;
		private readonly List<BonusEntryData> entries;

		public BonusSetData (string name)
		{
			this.name = name;
			this.entries = new List<BonusEntryData> ();
		}

		public void Add (BonusEntryData entry)
		{
			entries.Add (entry);
		}

		public int EntryCount
		{
			get
			{
				return entries.Count;
			}
		}

		public string Name
		{
			get
			{
				return name;
			}
		}

		/// <summary>
		/// No range check here; the List indexer throws for an index outside 0 to EntryCount - 1.
		/// </summary>
		public BonusEntryData GetAt (int index)
		{
			return entries[index];
		}

		/// <summary>
		/// Linear scan that returns the first entry whose id matches, or null when none does. Add
		/// does not reject duplicate ids.
		/// </summary>
		public BonusEntryData Find (string entryId)
		{
			for (var i = 0; i < entries.Count; ++i)
			{
				if (entries[i].Id.Equals(entryId))
				{
					return entries[i];
				}
			}

			return null;
		}
	}
}

/*
 * Deals out localization ids for one staff type with no repeats until every id has been dealt,
 * then starts a new round with the full set.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
	internal class StaffNamesIdSet
	{
		private readonly StaffType type;
		private List<string> unusedList = new List<string>();
		private List<string> usedList = new List<string>();

		public StaffNamesIdSet(StaffType type, int namesCount)
		{
			this.type = type;

			for (int i = 0; i < namesCount; i++)
			{
				// For type Activist with a count of 3, this yields ActivistName/ActivistName0
				// through ActivistName/ActivistName2.
				unusedList.Add(string.Format("{0}Name/{0}Name{1}", type.ToString(), i));
			}
		}

		public string RequestNameId()
		{
			// Once every id is used, the used ids move back to the unused list and a new round
			// begins.
			if (unusedList.Count == 0)
			{
				unusedList.AddRange(usedList);
				usedList.Clear();
			}

			int index = Random.Range(0, unusedList.Count);
			string nameId = unusedList[index];
			usedList.Add(nameId);

			unusedList.RemoveAt(index);

			return nameId;
		}
	}
}

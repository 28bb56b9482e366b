/*
 * Keeps an append-only log of events per candidate; GetLastEvent scans from the newest entry
 * backward and returns the first event logged under that exact name, or null when there is none.
 */
using Common.Utils;

namespace Game
{
	internal class EventHistoryManager
	{
		public EventHistoryManager()
		{
			logs = new SimpleList<EventHistoryLog>();
		}

		public void Log(EventEntryViewModel entry, string candidateName, int day)
		{
			logs.Add(new EventHistoryLog(entry, candidateName, day));
		}

		public EventEntryViewModel GetLastEvent(string candidateName)
		{
			if (logs.Count == 0)
			{
				return null;
			}

			for (int i = logs.Count - 1; i >= 0; i--)
			{
				EventHistoryLog log = logs[i];
				if (log.CandidateName.Equals(candidateName))
				{
					return log.Event;
				}
			}

			return null;
		}

		private SimpleList<EventHistoryLog> logs;
	}
}

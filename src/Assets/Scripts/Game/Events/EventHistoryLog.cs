/*
 * Immutable record of one event shown to a named candidate on a given day, as stored by
 * EventHistoryManager.
 */
namespace Game
{
	internal class EventHistoryLog
	{
		public EventHistoryLog(EventEntryViewModel entry, string candidateName, int day)
		{
			this.entry = entry;
			this.candidateName = candidateName;
			this.day = day;
		}

		public EventEntryViewModel Event
		{
			get { return entry; }
		}

		public string CandidateName
		{
			get { return candidateName; }
		}

		public int Day
		{
			get { return day; }
		}

		private readonly EventEntryViewModel entry;
		private readonly string candidateName;
		private readonly int day;
	}
}

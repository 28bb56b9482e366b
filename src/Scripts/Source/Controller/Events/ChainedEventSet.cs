/*
 * Holds the events of one named sequence, ordered by sequence number, and answers which event
 * follows a given number.
 */
using System.Collections.Generic;
using Common;

namespace Game {
					
	class ChainedEventSet {

		private readonly string sequenceName;

		private readonly List<EventEntryViewModel> entries;

		public ChainedEventSet (string sequenceName) {
			this.sequenceName = sequenceName;
			this.entries = new List<EventEntryViewModel> ();
		}

		public void Add (EventEntryViewModel entry) {
			// Entries from another sequence are rejected by assertion.
			Assertion.Assert (this.sequenceName.Equals (entry.SequenceName));
			this.entries.Add (entry);
		}

		public void Sort () {
			this.entries.Sort (CompareAscending);
			int lastSequenceNumber = int.MinValue;
			for (int i = 0; i < this.entries.Count; i++) {
				// After sorting, duplicates would sit next to each other, so comparing each entry
				// with the previous one asserts that no two share a sequence number.
				Assertion.Assert (lastSequenceNumber != this.entries [i].SequenceNumber);
				lastSequenceNumber = this.entries [i].SequenceNumber;
			}
		}

		static int CompareAscending (EventEntryViewModel a, EventEntryViewModel b) {
			return a.SequenceNumber - b.SequenceNumber;
		}

		public EventEntryViewModel GetNextEvent (int currentSequenceNumber) {
			for (int i = 0; i < this.entries.Count; i++) {
				EventEntryViewModel entry = this.entries [i];
				// Returns the first entry above the given number, which is the next one only after
				// Sort has run. With 1, 3 and 5, current 3 gives 5 and current 5 gives null.
				if (entry.SequenceNumber > currentSequenceNumber) {
					return entry;
				}
			}
			return null;
		}
		
		public string SequenceName {
			get {
				return this.sequenceName;
			}
		}

	}

}

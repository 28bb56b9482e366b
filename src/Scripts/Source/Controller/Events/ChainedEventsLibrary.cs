/*
 * Groups event entries into one chained set per sequence name and resolves the next event in a
 * sequence. Call Sort after adding entries and before ResolveNextEvent, because each set returns
 * the first higher entry in list order.
 */
using System.Collections.Generic;
using Common;

namespace Game {
	
	class ChainedEventsLibrary {
		private readonly Dictionary<string, ChainedEventSet> setMap;
		
		public ChainedEventsLibrary () {
			this.setMap = new Dictionary<string, ChainedEventSet> ();
		}
		
		public void Clear () {
			this.setMap.Clear ();
		}
		
		public void Add (EventEntryViewModel entry) {
			// Entries with no sequence name are not chained and are dropped.
			if (string.IsNullOrEmpty(entry.SequenceName)) {
				return;
			}
			if (this.setMap.ContainsKey (entry.SequenceName)) {
				this.setMap [entry.SequenceName].Add (entry);
			} else {
				ChainedEventSet set = new ChainedEventSet (entry.SequenceName);
				set.Add (entry);
				this.setMap [set.SequenceName] = set;
			}
		}

		public void Sort () {
			foreach (KeyValuePair<string, ChainedEventSet> kvp in this.setMap) {
				kvp.Value.Sort ();
			}
		}
		
		public EventEntryViewModel ResolveNextEvent (string sequenceName, int currentSequence) {
			ChainedEventSet set = null;
			// The sequence name must already have been added.
			Assertion.Assert (this.setMap.TryGetValue (sequenceName, out set));
			return set.GetNextEvent (currentSequence);
		}
		
	}

}

/*
 * Add registers a listener and also records the signal and listener pair. OnDestroy then
 * unregisters every recorded pair.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Common.Signal {
	// Removes the listeners a component added when the component is destroyed.
	public class SignalIntegrityHandler : MonoBehaviour {
		private struct Entry {
			public Signal signal;
			public Signal.SignalListener listener;
		}

		private readonly List<Entry> entries = new List<Entry>();

		/// <summary>
		/// Adding the same pair twice records it twice, but the signal keeps only one listener, so
		/// the second removal finds nothing.
		/// </summary>
		public void Add(Signal signal, Signal.SignalListener listener) {
			signal.AddListener(listener);

			Entry entry;
			entry.signal = signal;
			entry.listener = listener;
			this.entries.Add(entry);
		}

		private void OnDestroy() {
			for(int i = 0; i < this.entries.Count; ++i) {
				this.entries[i].signal.RemoveListener(this.entries[i].listener);
			}
			this.entries.Clear();
		}
	}
}

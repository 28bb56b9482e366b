/*
 * Keeps recyclable items by string id, and removing an item by id also calls its Recycle method.
 */
using System.Collections.Generic;

namespace Common.Signal {
	// (In Common.Signal because that is where its users reach it.)
	public class RecyclingContainer {
		private readonly Dictionary<string, IRecyclable> map = new Dictionary<string, IRecyclable>();

		public void Add(string id, IRecyclable item) {
			Assertion.Assert(!this.map.ContainsKey(id), "RecyclingContainer already has an item with id " + id);
			this.map[id] = item;
		}

		public IRecyclable Get(string id) {
			IRecyclable item;
			// For a missing id, item stays at its default, so null is returned.
			this.map.TryGetValue(id, out item);
			return item;
		}

		public void Recycle(string id) {
			IRecyclable item;
			if(this.map.TryGetValue(id, out item)) {
				// The entry is removed before Recycle runs, so the id is already free while the
				// item recycles.
				this.map.Remove(id);
				item.Recycle();
			}
		}
	}
}

using System.Collections.Generic;

namespace Common.Utils {
	// Keeps its items in the order they were first added.
	public class UniqueSet<T> {
		private readonly HashSet<T> set = new HashSet<T>();
		private readonly List<T> items = new List<T>();

		public void Add(T item) {
			if(this.set.Add(item)) {
				this.items.Add(item);
			}
		}

		public void Clear() {
			this.set.Clear();
			this.items.Clear();
		}

		public IList<T> Items {
			get { return this.items; }
		}
	}
}

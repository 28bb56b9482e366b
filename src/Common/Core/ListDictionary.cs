using System;
using System.Collections.Generic;

namespace Common {
	// Also keeps its values in the order they were added, reachable by index.
	public class ListDictionary<TKey, TValue> {
		private readonly Dictionary<TKey, TValue> map = new Dictionary<TKey, TValue>();
		private readonly List<TValue> list = new List<TValue>();

		public void Add(TKey key, TValue value) {
			Assertion.Assert(!this.map.ContainsKey(key), "ListDictionary already contains key " + key);
			this.map.Add(key, value);
			this.list.Add(value);
		}

		public bool ContainsKey(TKey key) {
			return this.map.ContainsKey(key);
		}

		public TValue GetWithKey(TKey key) {
			TValue value;
			Assertion.Assert(this.map.TryGetValue(key, out value), "ListDictionary has no key " + key);
			return value;
		}

		public TValue GetAt(int index) {
			return this.list[index];
		}

		public int Count {
			get { return this.list.Count; }
		}

		// In the order they were added (a new array).
		public TValue[] Values {
			get { return this.list.ToArray(); }
		}

		// The values' index order; keys are unaffected.
		public void Sort(Comparison<TValue> comparison) {
			this.list.Sort(comparison);
		}

		public void Clear() {
			this.map.Clear();
			this.list.Clear();
		}
	}
}

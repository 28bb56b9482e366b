using System;
using System.Collections.Generic;

namespace Common {
	/// <summary>
	/// A dictionary that also keeps its values in the order they were added, reachable by index.
	/// </summary>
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

		/// <summary>
		/// The values in the order they were added (a new array).
		/// </summary>
		public TValue[] Values {
			get { return this.list.ToArray(); }
		}

		/// <summary>
		/// Sorts the values (their index order); keys are unaffected.
		/// </summary>
		public void Sort(Comparison<TValue> comparison) {
			this.list.Sort(comparison);
		}

		public void Clear() {
			this.map.Clear();
			this.list.Clear();
		}
	}
}

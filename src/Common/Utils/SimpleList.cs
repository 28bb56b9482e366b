/*
 * Forwards each operation to a private List<T>. As with List<T>, an index out of range throws, and
 * changing the list during a foreach throws.
 */
using System.Collections;
using System.Collections.Generic;

namespace Common.Utils {
	public class SimpleList<T> : IEnumerable<T> {
		private readonly List<T> items = new List<T>();

		public int Count {
			get { return this.items.Count; }
		}

		public T this[int index] {
			get { return this.items[index]; }
			set { this.items[index] = value; }
		}

		public void Add(T item) {
			this.items.Add(item);
		}

		/// <summary>
		/// Removes only the first equal item, and returns false when none matches.
		/// </summary>
		public bool Remove(T item) {
			return this.items.Remove(item);
		}

		public void RemoveAt(int index) {
			this.items.RemoveAt(index);
		}

		public bool Contains(T item) {
			return this.items.Contains(item);
		}

		public void Clear() {
			this.items.Clear();
		}

		public IEnumerator<T> GetEnumerator() {
			return this.items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}
	}
}

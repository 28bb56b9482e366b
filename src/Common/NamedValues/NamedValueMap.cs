/*
 * Stores named values in a serialized list and finds them by a linear search on Name. Add asserts
 * that the name is new. Get returns null for an unknown name, and Contains relies on that.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Common {
	// In the order they were added.
	[Serializable]
	public class NamedValueMap<T> where T : NamedValue {
		[SerializeField]
		private List<T> items = new List<T>();

		public void Add(T item) {
			Assertion.Assert(!Contains(item.Name), "Named value already exists: " + item.Name);
			this.items.Add(item);
		}

		public T Get(string name) {
			for(int i = 0; i < this.items.Count; ++i) {
				if(this.items[i].Name == name) {
					return this.items[i];
				}
			}
			return null;
		}

		public bool Contains(string name) {
			return Get(name) != null;
		}

		public T GetAt(int index) {
			return this.items[index];
		}

		public int Count {
			get { return this.items.Count; }
		}

		public IList<T> Items {
			get { return this.items; }
		}

		/// <summary>
		/// Adds clones, so setting a value in one map leaves the other map's entry unchanged.
		/// </summary>
		public void CopyTo(NamedValueMap<T> other) {
			for(int i = 0; i < this.items.Count; ++i) {
				other.Add((T)this.items[i].Clone());
			}
		}
	}

	[Serializable]
	public class NamedIntMap : NamedValueMap<NamedInt> {
	}

	[Serializable]
	public class NamedFloatMap : NamedValueMap<NamedFloat> {
	}

	[Serializable]
	public class NamedStringMap : NamedValueMap<NamedString> {
	}
}

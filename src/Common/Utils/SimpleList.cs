using System;
using System.Collections;
using System.Collections.Generic;

namespace Common.Utils {
	/// <summary>
	/// A plain growable list with its backing buffer exposed for fast iteration.
	/// </summary>
	public class SimpleList<T> : IEnumerable<T> {
		private const int DEFAULT_CAPACITY = 8;

		private T[] buffer;
		private int size;

		public SimpleList() : this(DEFAULT_CAPACITY) {
		}

		public SimpleList(int capacity) {
			this.buffer = new T[capacity > 0 ? capacity : DEFAULT_CAPACITY];
		}

		public int Count {
			get { return this.size; }
		}

		public T this[int index] {
			get {
				CheckIndex(index);
				return this.buffer[index];
			}
			set {
				CheckIndex(index);
				this.buffer[index] = value;
			}
		}

		public void Add(T item) {
			if(this.size == this.buffer.Length) {
				Array.Resize(ref this.buffer, this.buffer.Length * 2);
			}
			this.buffer[this.size] = item;
			++this.size;
		}

		public bool Remove(T item) {
			int index = IndexOf(item);
			if(index < 0) {
				return false;
			}
			RemoveAt(index);
			return true;
		}

		public void RemoveAt(int index) {
			CheckIndex(index);
			--this.size;
			if(index < this.size) {
				Array.Copy(this.buffer, index + 1, this.buffer, index, this.size - index);
			}
			this.buffer[this.size] = default(T);
		}

		public int IndexOf(T item) {
			return Array.IndexOf(this.buffer, item, 0, this.size);
		}

		public bool Contains(T item) {
			return IndexOf(item) >= 0;
		}

		public void Clear() {
			Array.Clear(this.buffer, 0, this.size);
			this.size = 0;
		}

		public IEnumerator<T> GetEnumerator() {
			for(int i = 0; i < this.size; ++i) {
				yield return this.buffer[i];
			}
		}

		IEnumerator IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}

		private void CheckIndex(int index) {
			if(index < 0 || index >= this.size) {
				throw new IndexOutOfRangeException("SimpleList index " + index + " out of range; count is " + this.size);
			}
		}
	}
}

/*
 * Request pops the most recently recycled item, or makes a new one when none is left. Recycled
 * items are not reset.
 */
using System.Collections.Generic;

namespace Common.Utils {
	public class Pool<T> where T : class, new() {
		private readonly Stack<T> recycled = new Stack<T>();

		public T Request() {
			if(this.recycled.Count > 0) {
				return this.recycled.Pop();
			}
			return new T();
		}

		public void Recycle(T item) {
			this.recycled.Push(item);
		}
	}
}

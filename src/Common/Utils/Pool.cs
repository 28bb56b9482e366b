using System.Collections.Generic;

namespace Common.Utils {
	/// <summary>
	/// Reuses instances: Request() hands out a recycled one (or a new one), Recycle() takes one back.
	/// </summary>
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

/*
 * Holds a fixed copy of the given items and a current index that moves forward or back with
 * wrap-around, or jumps to an index that is asserted to be in range.
 */
using System.Collections.Generic;

namespace Common {
	// Moved forward and back, wrapping around.
	public class SelectionSequence<T> {
		private readonly List<T> items;
		private int currentIndex;

		public SelectionSequence(IEnumerable<T> items) {
			// Copies the items, so later changes to the source don't affect the sequence.
			this.items = new List<T>(items);
			Assertion.Assert(this.items.Count > 0, "SelectionSequence needs at least one item");
		}

		public int Count {
			get { return this.items.Count; }
		}

		public T GetAt(int index) {
			return this.items[index];
		}

		public int CurrentIndex {
			get { return this.currentIndex; }
		}

		public T Current {
			get { return this.items[this.currentIndex]; }
		}

		public void Select(int index) {
			Assertion.Assert(index >= 0 && index < this.items.Count, "SelectionSequence index out of range: " + index);
			this.currentIndex = index;
		}

		public void MoveToNext() {
			// With 3 items, index 2 moves to 0.
			this.currentIndex = (this.currentIndex + 1) % this.items.Count;
		}

		public void MoveToPrevious() {
			// Adding Count before the modulo keeps the result non-negative: with 3 items, index 0
			// gives (0 - 1 + 3) % 3 = 2.
			this.currentIndex = (this.currentIndex - 1 + this.items.Count) % this.items.Count;
		}

		public void Reset() {
			this.currentIndex = 0;
		}
	}
}

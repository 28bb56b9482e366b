/*
 * Keeps the items in a list laid out as a binary tree, so the least item by the comparator sits at
 * index 0. Add sifts a new item up from the end. RemoveTop moves the last item to the root and
 * sifts it down. Fix finds an item by instance and sifts it both ways.
 */
namespace JalnoRix.Utils
{
	using System.Collections.Generic;

	/// <summary>
	/// A min-heap: Top is the item no other item is lesser than.
	/// </summary>
	internal class BinaryHeap<T>
	{
		private List<T> items;
		private BinaryHeapComparator<T> comparator;

		public BinaryHeap(BinaryHeapComparator<T> comparator)
		{
			this.comparator = comparator;
			items = new List<T>();
		}

		public int Count
		{
			get { return items.Count; }
		}

		public T Top
		{
			get { return items[0]; }
		}

		public void Add(T item)
		{
			items.Add(item);
			SiftUp(items.Count - 1);
		}

		public T RemoveTop()
		{
			// RemoveTop needs at least one item, because items[0] throws on an empty list.
			T top = items[0];
			int last = items.Count - 1;
			items[0] = items[last];
			items.RemoveAt(last);
			if (items.Count > 0)
			{
				SiftDown(0);
			}
			return top;
		}

		/// <summary>
		/// Restores the order after the item's key changed.
		/// </summary>
		public void Fix(T item)
		{
			for (int i = 0; i < items.Count; i++)
			{
				if (comparator.IsSameInstance(items[i], item))
				{
					// SiftUp returns the index where the item stopped, and SiftDown carries on
					// from there, so a key that went either up or down ends in order.
					SiftDown(SiftUp(i));
					return;
				}
			}
		}

		private int SiftUp(int index)
		{
			while (index > 0)
			{
				// The parent of index i is (i - 1) / 2, so index 5 and index 6 both have index 2
				// as their parent.
				int parent = (index - 1) / 2;
				if (!comparator.LesserThan(items[index], items[parent]))
				{
					break;
				}
				Swap(index, parent);
				index = parent;
			}
			return index;
		}

		private void SiftDown(int index)
		{
			while (true)
			{
				int left = index * 2 + 1;
				int right = left + 1;
				int least = index;
				if (left < items.Count && comparator.LesserThan(items[left], items[least]))
				{
					least = left;
				}
				if (right < items.Count && comparator.LesserThan(items[right], items[least]))
				{
					least = right;
				}
				if (least == index)
				{
					return;
				}
				Swap(index, least);
				index = least;
			}
		}

		private void Swap(int a, int b)
		{
			T temp = items[a];
			items[a] = items[b];
			items[b] = temp;
		}
	}
}

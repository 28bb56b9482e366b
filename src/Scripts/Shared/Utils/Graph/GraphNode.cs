/*
 * Holds a value and its outgoing arcs, which are kept in the order AddArc added them and are read
 * by index.
 */
namespace JalnoRix.Graph
{
	using System.Collections.Generic;

	public class GraphNode<T, A>
	{
		private T value;
		private List<GraphArc<T, A>> arcList;

		public GraphNode(T value)
		{
			this.value = value;
			arcList = new List<GraphArc<T, A>>();
		}

		public T Value
		{
			get { return value; }
		}

		/// <summary>
		/// Adds an arc from this node to the destination.
		/// </summary>
		public void AddArc(GraphNode<T, A> destination, A weight)
		{
			// Duplicates are kept, so two calls with the same destination make two arcs.
			arcList.Add(new GraphArc<T, A>(destination, weight));
		}

		public int ArcCount
		{
			get { return arcList.Count; }
		}

		public GraphArc<T, A> GetArcAt(int index)
		{
			return arcList[index];
		}
	}
}

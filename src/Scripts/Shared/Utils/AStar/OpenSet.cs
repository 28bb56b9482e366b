namespace JalnoRix.AStar
{
	using System.Collections.Generic;
	using JalnoRix.Graph;
	using JalnoRix.Utils;

	/// <summary>
	/// The nodes AStar has still to visit, the one with least F first.
	/// </summary>
	internal class OpenSet<T>
	{
		private BinaryHeap<AStarNode<T>> heap;
		private Dictionary<GraphNode<T, Link>, AStarNode<T>> nodeMap;

		public OpenSet()
		{
			heap = new BinaryHeap<AStarNode<T>>(AStarNodeComparator<T>.GetInstance());
			nodeMap = new Dictionary<GraphNode<T, Link>, AStarNode<T>>();
		}

		public void Add(AStarNode<T> node)
		{
			heap.Add(node);
			nodeMap[node.GraphNode] = node;
		}

		public bool IsEmpty()
		{
			return heap.Count == 0;
		}

		public AStarNode<T> GetNodeWithLeastF()
		{
			return heap.Top;
		}

		public AStarNode<T> RemoveNodeWithLeastF()
		{
			var node = heap.RemoveTop();
			nodeMap.Remove(node.GraphNode);
			return node;
		}

		public bool Contains(GraphNode<T, Link> graphNode)
		{
			return nodeMap.ContainsKey(graphNode);
		}

		public AStarNode<T> Get(GraphNode<T, Link> graphNode)
		{
			return nodeMap[graphNode];
		}

		/// <summary>
		/// Puts back in order a node whose F went down.
		/// </summary>
		public void Fix(AStarNode<T> node)
		{
			heap.Fix(node);
		}
	}
}

namespace JalnoRix.AStar
{
	using JalnoRix.Graph;

	/// <summary>
	/// A position added to an AStar map; paths to other positions start from it.
	/// </summary>
	public class NodeHandle<T>
	{
		private GraphNode<T, Link> rawNode;

		public NodeHandle(GraphNode<T, Link> rawNode)
		{
			this.rawNode = rawNode;
		}

		public void AddPath(NodeHandle<T> to, Link link)
		{
			rawNode.AddArc(to.RawNode, link);
		}

		public GraphNode<T, Link> RawNode
		{
			get { return rawNode; }
		}

		public T Position
		{
			get { return rawNode.Value; }
		}
	}
}

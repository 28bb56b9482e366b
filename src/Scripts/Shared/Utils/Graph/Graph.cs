namespace JalnoRix.Graph
{
	using System.Collections.Generic;

	/// <summary>
	/// A directed graph whose nodes hold values of type T and whose arcs carry weights of type A.
	/// </summary>
	public class Graph<T, A>
	{
		private List<GraphNode<T, A>> nodeList;

		public Graph()
		{
			nodeList = new List<GraphNode<T, A>>();
		}

		public GraphNode<T, A> Add(T value)
		{
			var node = new GraphNode<T, A>(value);
			nodeList.Add(node);
			return node;
		}
	}
}

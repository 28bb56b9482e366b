/*
 * One directed arc holds the node it points to and its weight, both fixed at construction.
 */
namespace JalnoRix.Graph
{
	public class GraphArc<T, A>
	{
		private GraphNode<T, A> destination;
		private A weight;

		public GraphArc(GraphNode<T, A> destination, A weight)
		{
			this.destination = destination;
			this.weight = weight;
		}

		public GraphNode<T, A> Destination
		{
			get { return destination; }
		}

		public A Weight
		{
			get { return weight; }
		}
	}
}

/*
 * Finds least-cost paths over a graph of positions with A*, aiming either at a fixed goal node or
 * at any node a predicate accepts. Callers first register positions with Add, which gives one
 * handle per position. They then call a ResolvePath overload, which fills a caller-owned
 * AStarPath. Pooled search nodes sit in an open set ordered by F and a closed dictionary keyed by
 * graph node. Both are reset at the start of each search, so one instance runs one search at a
 * time.
 */
namespace JalnoRix.AStar
{
	using System;
	using System.Collections.Generic;
	using Common.Utils;
	using JalnoRix.Graph;

	public class AStar<T>
	{
		private Graph<T, Link> graph;
		private OpenSet<T> openSet;
		private Dictionary<GraphNode<T, Link>, AStarNode<T>> closeSet;
		private AStarNodePool<T> nodePool;

		/// <summary>
		/// Holds one handle per position, so calling Add again with an equal position returns the
		/// existing handle instead of adding a second graph node.
		/// </summary>
		private Dictionary<T, NodeHandle<T>> handleMap;

		public AStar()
		{
			graph = new Graph<T, Link>();
			openSet = new OpenSet<T>();
			closeSet = new Dictionary<GraphNode<T, Link>, AStarNode<T>>();
			nodePool = new AStarNodePool<T>();

			handleMap = new Dictionary<T, NodeHandle<T>>();
		}

		public NodeHandle<T> Add(T position)
		{
			NodeHandle<T> handle = null;
			if (handleMap.TryGetValue(position, out handle)) {
				return handle;
			}

			handle = new NodeHandle<T>(graph.Add(position));
			handleMap[position] = handle;
			return handle;
		}

		public NodeHandle<T> Get(T position)
		{
			NodeHandle<T> handle = null;
			// The position must already have been registered through Add. When it is missing,
			// handle stays null and the failed lookup goes to Assertion.Assert.
			Assertion.Assert(handleMap.TryGetValue(position, out handle));
			return handle;
		}

		/// <summary>
		/// There is no goal position here, so every H is 0 and nodes are expanded in order of G
		/// alone. The calculator is never consulted.
		/// </summary>
		public void ResolvePath(AStarPath<T> path, NodeHandle<T> start, GoalIdentifier<T> goalIdentifier, HeuristicCostCalculator<T> calculator, Reachability<T> reachability = null)
		{
			path.Clear();
			this.ClearOpenSet();
			closeSet.Clear();

			var startNode = nodePool.Request(start.RawNode);
			startNode.G = 0.0f;
			startNode.H = 0.0f;
			openSet.Add(startNode);

			while (!openSet.IsEmpty())
			{
				var node = openSet.GetNodeWithLeastF();
				// The goal test runs when a node is taken from the open set, not when it is first
				// discovered. If the start is itself a goal, the path stays empty but is still
				// marked reachable.
				if (goalIdentifier.IsGoal(node.Position))
				{
					ConstructPath(node, path);
					path.MarkAsReachable();
					return;
				}

				openSet.RemoveNodeWithLeastF();
				closeSet.Add(node.GraphNode, node);
				ProcessNode(node, null, calculator, reachability);
			}

			path.UnmarkAsReachable();
		}

		/// <summary>
		/// Example with H taken as 0 for simplicity: arcs S→A cost 1, S→B cost 4, A→B cost 1, goal
		/// B. Expanding S gives A a G of 1 and B a G of 4. Expanding A lowers B to G 2 with parent
		/// A. B is then popped, and the path holds B then A.
		/// </summary>
		public void ResolvePath(AStarPath<T> path, NodeHandle<T> start, NodeHandle<T> goal, HeuristicCostCalculator<T> calculator, Reachability<T> reachability = null)
		{
            path.Clear();
            this.ClearOpenSet();
			closeSet.Clear();

			var startNode = nodePool.Request(start.RawNode);
			startNode.G = 0.0f;
			startNode.H = calculator.ComputeCost(start.Position, goal.Position);
			openSet.Add(startNode);

			while (!openSet.IsEmpty())
			{
				var node = openSet.GetNodeWithLeastF();
				// The goal is matched by graph node identity, not by comparing positions.
				if (node.GraphNode == goal.RawNode)
				{
					ConstructPath(node, path);
					path.MarkAsReachable();
					return;
				}

				openSet.RemoveNodeWithLeastF();
				closeSet.Add(node.GraphNode, node);
				ProcessNode(node, goal, calculator, reachability);
			}
			
			path.UnmarkAsReachable();
		}

		/// <summary>
		/// Nodes left open by the previous search go back to the pool before the next search
		/// starts.
		/// </summary>
		private void ClearOpenSet()
		{
			while (!openSet.IsEmpty()) {
				var node = openSet.RemoveNodeWithLeastF();
				nodePool.Return(node);
			}
		}

		/// <summary>
		/// Relaxes every outgoing arc of current. It skips arcs whose weight reports unreachable,
		/// neighbours the reachability filter rejects, and neighbours already closed, so a closed
		/// node is never revisited.
		/// </summary>
		private void ProcessNode(AStarNode<T> current, NodeHandle<T> goal, HeuristicCostCalculator<T> calculator, Reachability<T> reachability)
		{
			var numArcs = current.GraphNode.ArcCount;
			for (var i = 0; i < numArcs; i++)
			{
				var arc = current.GraphNode.GetArcAt(i);
				var neighbor = arc.Destination;
 
                if (!arc.Weight.IsReachable())
                    continue;

                if (reachability != null && !reachability.IsReachable(neighbor.Value))
                {
                    continue;
                }

				if (closeSet.ContainsKey(neighbor)) {
					continue;
				}

				var tentativeScore = current.G + arc.Weight.GetDistance();
				if (openSet.Contains(neighbor))
				{
					var neighborNode = openSet.Get(neighbor);
					// Only a strictly cheaper route replaces the parent. Fix runs after G, and
					// therefore F, has changed.
					if (tentativeScore < neighborNode.G)
					{
						neighborNode.Parent = current;
						neighborNode.G = tentativeScore;
						openSet.Fix(neighborNode);
					}
				}
				else
				{
					var neighborNode = nodePool.Request(neighbor);
					neighborNode.Parent = current;
					neighborNode.G = tentativeScore;
					// A null goal comes only from the predicate overload, where H stays 0.
					if (goal == null) {
						neighborNode.H = 0.0f;
					}
					else {
						neighborNode.H = calculator.ComputeCost(neighbor.Value, goal.Position);
					}
					openSet.Add(neighborNode);
				}
			}
		}

		/// <summary>
		/// Follows parent links from the goal back to the start, without including the start. The
		/// path is therefore stored goal-first, and the start position is absent.
		/// </summary>
		private void ConstructPath(AStarNode<T> node, AStarPath<T> path)
		{
			while (!node.IsStartNode())
			{
				path.Add(node.Position);
				node = node.Parent;
			}
		}
	}

	internal class AStarNode<T>
	{
		private GraphNode<T, Link> graphNode;

		private AStarNode<T> parent;
		private float gScore;
		private float hScore;

		public AStarNode(GraphNode<T, Link> graphNode)
		{
			this.graphNode = graphNode;
			this.Reset();
		}

		public void Init(GraphNode<T, Link> graphNode)
		{
			this.graphNode = graphNode;
			this.Reset();
		}

		public void Reset()
		{
			this.parent = null;
			this.gScore = 0.0f;
			this.hScore = 0.0f;
		}

		public float G
		{
			get { return gScore; }
			set { gScore = value; }
		}

		public float H
		{
			get { return hScore; }
			set { hScore = value; }
		}

		/// <summary>
		/// Example: G 3 plus H 4 gives an F of 7.
		/// </summary>
		public float F
		{
			get { return gScore + hScore; }
		}

		public AStarNode<T> Parent
		{
			get { return parent; }
			set { parent = value; }
		}

		public bool IsStartNode()
		{
			return parent == null;
		}

		public GraphNode<T, Link> GraphNode
		{
			get { return graphNode; }
		}

		public T Position
		{
			get { return graphNode.Value; }
		}
	}

	/// <summary>
	/// Shared single instance that orders nodes by F. Equal F counts as lesser in neither
	/// direction, and sameness means reference equality.
	/// </summary>
	internal class AStarNodeComparator<T> : JalnoRix.Utils.BinaryHeapComparator<AStarNode<T>>
	{
		private static readonly AStarNodeComparator<T> ONLY_INSTANCE = new AStarNodeComparator<T>();

		private AStarNodeComparator()
		{
		}

		public bool LesserThan(AStarNode<T> a, AStarNode<T> b)
		{
			return a.F < b.F;
		}

		public bool IsSameInstance(AStarNode<T> a, AStarNode<T> b)
		{
			return a == b;
		}

		public static AStarNodeComparator<T> GetInstance()
		{
			return ONLY_INSTANCE;
		}
	}

	/// <summary>
	/// Reuses AStarNode instances between searches. Returned nodes go to the front and requests
	/// take from the back, so the earliest returned node is reused first; when the list is empty a
	/// new node is allocated.
	/// </summary>
	internal class AStarNodePool<T>
	{
		private LinkedList<AStarNode<T>> inactiveList;

		public AStarNodePool()
		{
			inactiveList = new LinkedList<AStarNode<T>>();
		}

		public AStarNode<T> Request(GraphNode<T, Link> graphNode)
		{
			AStarNode<T> node = null;

			var numInactives = inactiveList.Count;
			if (numInactives > 0)
			{
				node = inactiveList.Last.Value;
				node.Init(graphNode);

				// The reused node is active again, so it leaves the inactive list
				inactiveList.RemoveLast();
				return node;
			}

			return new AStarNode<T>(graphNode);
		}

		public void Return(AStarNode<T> node)
		{
			inactiveList.AddFirst(node);
		}
	}

    /// <summary>
    /// Holds a path stored goal-first, plus a read cursor. After RestartPath, NextPath walks from
    /// the last element down to index 0, so stored [B, A] yields A and then B.
    /// </summary>
    public class AStarPath<T>
    {
        private Common.Utils.SimpleList<T> sequence;
        private bool reachable;
        private int currentIndex;

        public AStarPath()
        {
            sequence = new Common.Utils.SimpleList<T>();
            reachable = false;
        }

        public void Add(T position)
        {
            sequence.Add(position);
        }

        public void Clear()
        {
            sequence.Clear();
            this.reachable = false;
        }

        public void MarkAsReachable()
        {
            reachable = true;
        }

        public void UnmarkAsReachable()
        {
            this.reachable = false;
        }

        public bool Reachable
        {
            get { return this.reachable; }
        }

        public void RestartPath()
        {
            // The cursor starts one past the end. Until this is called it is 0, and HasMorePath
            // reports false.
            currentIndex = sequence.Count;
        }

        public bool HasMorePath()
        {
            return (currentIndex - 1) >= 0;
        }

        public T NextPath( )
        {
            currentIndex--;
            return sequence[currentIndex];
        }

        public T GetDestination()
        {
            // Index 0 is the goal, because ConstructPath adds it first.
            return sequence[0];
        }

        public int PathCount
        {
            get { return sequence.Count; }
        }
    }

}

/*
 * Builds a graph of recorded state-to-state transitions for one reward model and uses A* over it
 * to list the actions that lead toward a goal. Prepare(Connection) runs a query that joins
 * transitions with stored action values for this model, skipping RaiseFunds and self-loops. It
 * adds one node per distinct state text and one arc per row. ResolveBestActions looks at each arc
 * leaving the start state, asks A* whether the goal can be reached from that arc's destination,
 * and if so records the arc's action, its value and a step count. The class serves as its own
 * heuristic, returning a constant cost. Prepare has to run first, because ResolveBestActions
 * returns nothing for states absent from the map.
 */
using Common.Logger;
using Common.Utils;
using Velnotra;
using JalnoRix.AStar;
using JalnoRix.Graph;
using System.Text;

namespace Game
{
    internal class QTableTransitionMap : HeuristicCostCalculator<QTableTransitionState>
    {
        private readonly string rewardModel;
        private readonly System.Collections.Generic.Dictionary<string, NodeHandle<QTableTransitionState>> handleMap = new System.Collections.Generic.Dictionary<string, JalnoRix.AStar.NodeHandle<QTableTransitionState>>();
        private readonly AStar<QTableTransitionState> aStar = new AStar<QTableTransitionState>();
        private readonly AStarPath<QTableTransitionState> path = new AStarPath<QTableTransitionState>();

        public QTableTransitionMap(string rewardModel)
        {
            this.rewardModel = rewardModel;
        }

        public void Prepare(Connection conn)
        {
            // Single quotes are doubled as in SQL string literals so that the model name stays
            // inside the quoted filter below.
            string escapedRewardModel = (rewardModel == null) ? null : rewardModel.Replace("'", "''");

            StringBuilder builder = new StringBuilder("SELECT qstate_transition.from_state, ");
            builder.Append("(SELECT text_id FROM qstate WHERE id = qstate_transition.from_state) as FromState, ");
            builder.Append("qstate_transition.to_state, ");
            builder.Append("(SELECT text_id FROM qstate WHERE id = qstate_transition.to_state) as ToState, ");
            builder.Append("qstate_transition.action, qstate_action.value ");
            builder.Append("FROM qstate_transition, qstate_action ");
            builder.Append("WHERE qstate_action.state_id = qstate_transition.from_state ");
            builder.Append("AND qstate_action.action = qstate_transition.action ");
            builder.Append("AND qstate_transition.action != 'RaiseFunds' ");
            builder.Append("AND qstate_transition.from_state != qstate_transition.to_state ");
            builder.AppendFormat("AND qstate_action.reward_model = '{0}' ", escapedRewardModel);
            // Rows arrive highest value first, and Prepare adds arcs in row order.
            builder.Append("ORDER BY qstate_action.value desc");

            QueryReader reader = conn.ExecuteQuery(builder.ToString());

            while (reader.Read())
            {
                int fromState = int.Parse(reader.GetString(0));
                string fromStateText = reader.GetString(1);
                int toState = int.Parse(reader.GetString(2));
                string toStateText = reader.GetString(3);
                string action = reader.GetString(4);
                // The invariant culture makes a decimal point parse the same way whatever the
                // machine's locale.
                float rewardValue = float.Parse(reader.GetString(5), System.Globalization.CultureInfo.InvariantCulture);

                Prepare(fromState, fromStateText, toState, toStateText, action, rewardValue);
            }
            reader.Dispose();
        }

        private void Prepare(int fromState, string fromStateText, int toState, string toStateText, string action, float qValue)
        {
            NodeHandle<QTableTransitionState> fromHandle = ResolveHandle(fromState, fromStateText);
            NodeHandle<QTableTransitionState> toHandle = ResolveHandle(toState, toStateText);
            fromHandle.AddPath(toHandle, new QStateLink(action, qValue));
        }

        /// <summary>
        /// Nodes are keyed by text id. A second row with the same text reuses the existing node
        /// even if its numeric id differs.
        /// </summary>
        private NodeHandle<QTableTransitionState> ResolveHandle(int stateId, string stateText)
        {
            NodeHandle<QTableTransitionState> handle = null;
            if (handleMap.TryGetValue(stateText, out handle))
            {
                return handle;
            }

            handle = aStar.Add(new QTableTransitionState(stateId, stateText));
            handleMap[stateText] = handle;

            return handle;
        }

        public void ResolveBestActions(string state, GoalIdentifier<QTableTransitionState> goalIdentifier, SimpleList<QActionEntry> actionList)
        {
            NodeHandle<QTableTransitionState> startHandle = null;
            // An unknown start state leaves actionList untouched. The list is never cleared here,
            // so entries are appended to whatever the caller passed in.
            if (!handleMap.TryGetValue(state, out startHandle))
            {
                return;
            }

            // This is already at goal
            if (goalIdentifier.IsGoal(startHandle.RawNode.Value))
            {
                return;
            }

            GraphNode<QTableTransitionState, Link> startRawNode = startHandle.RawNode;
            for (int i = 0; i < startRawNode.ArcCount; i++)
            {
                GraphArc<QTableTransitionState, Link> arc = startRawNode.GetArcAt(i);
                CheckAddAction(arc, goalIdentifier, actionList);
            }
        }

        private void CheckAddAction(GraphArc<QTableTransitionState, Link> arc, GoalIdentifier<QTableTransitionState> goalIdentifier, SimpleList<QActionEntry> actionList)
        {
            QStateLink qLink = arc.Weight as QStateLink;
            Assertion.AssertNotNull(qLink);

            string destinationText = arc.Destination.Value.TextId;
            NodeHandle<QTableTransitionState> destinationHandle = null;
            // The lookup sits inside the assertion's argument, which C# evaluates before the call,
            // so destinationHandle is filled either way.
            Assertion.Assert(handleMap.TryGetValue(destinationText, out destinationHandle));

            // One path object is shared by all searches, so it is cleared before each one.
            path.Clear();
            aStar.ResolvePath(path, destinationHandle, goalIdentifier, this, null);
            if (path.Reachable)
            {
                // The +1 accounts for the arc from the start state to the destination, on top of
                // the path the search found from the destination.
                QActionEntry action = new QActionEntry(qLink.Action, qLink.QValue, path.PathCount + 1);
                actionList.Add(action);
            }
        }

        /// <summary>
        /// Every pair of states gets the same estimate of 1.
        /// </summary>
        public float ComputeCost(QTableTransitionState start, QTableTransitionState goal)
        {
            return 1.0f;
        }
    }
}

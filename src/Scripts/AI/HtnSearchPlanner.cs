/*
 * Builds an A* graph whose nodes are condition names taken from the registered actions. Each
 * action links every one of its preconditions to every one of its postconditions, each link
 * weighted by that action's cost. Actions without preconditions start from one shared Empty node
 * instead. Prepare must run after all AddAction calls and builds a fresh graph each time it is
 * called.
 */
using System.Collections.Generic;
using JalnoRix.AStar;

namespace Game
{
    public class HtnSearchPlanner
    {
        List<HtnAction> actions;
        AStar<string> aStar;

        const string EMPTY_PRECONDITION = "Empty";

        public HtnSearchPlanner()
        {
            actions = new List<HtnAction>();
        }

        public void AddAction(HtnAction action)
        {
            Assertion.Assert(!actions.Contains(action));
            actions.Add(action);
        }

        public void Prepare()
        {
            aStar = new AStar<string>();

            // Every action with no preconditions links from this node, so it has to exist before
            // the link pass.
            aStar.Add(EMPTY_PRECONDITION);

            Assertion.Assert(actions.Count > 0);
            for (int i = 0; i < actions.Count; ++i)
            {
                AddNodes(actions[i]);
            }
            // Links are added in a second pass so that every node any action names already exists
            // when aStar.Get looks it up.
            for (int i = 0; i < actions.Count; ++i)
            {
                AddLinks(actions[i]);
            }
        }

        void AddNodes(HtnAction action)
        {
            foreach (KeyValuePair<string, IHtnCondition> kv in action.PreConditions)
            {
                aStar.Add(kv.Key);
            }
            foreach (string postCondition in action.PostConditions)
            {
                aStar.Add(postCondition);
            }
        }

        /// <summary>
        /// An action with preconditions A and B and postconditions C and D yields four links: A to
        /// C, A to D, B to C and B to D.
        /// </summary>
        void AddLinks(HtnAction action)
        {
            if (action.PreConditionCount == 0)
            {
                NodeHandle<string> from = aStar.Get(EMPTY_PRECONDITION);
                AddLinksToPostConditions(action, from);
                return;
            }
            foreach (KeyValuePair<string, IHtnCondition> kv in action.PreConditions)
            {
                string preConditionName = kv.Key;
                NodeHandle<string> from = aStar.Get(preConditionName);
                AddLinksToPostConditions(action, from);
            }
        }

        void AddLinksToPostConditions(HtnAction action, NodeHandle<string> from)
        {
            foreach (string postCondition in action.PostConditions)
            {
                NodeHandle<string> to = aStar.Get(postCondition);
                // Each link carries its own HtnLink, but all of them read the cost of the same
                // action.
                from.AddPath(to, new HtnLink(action));
            }
        }

        public void Plan(string targetCondition)
        {
        }
    }
}

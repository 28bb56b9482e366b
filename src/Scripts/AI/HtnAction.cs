/*
 * Holds one planner action: named preconditions, an ordered list of operators that Execute runs,
 * and the names of the conditions the action produces. Callers fill it through the Add methods,
 * each of which asserts against a duplicate entry. Cost is not stored; it is asked of the resolver
 * on every read, so it can differ between reads.
 */
using System.Collections.Generic;

namespace Game
{
    public class HtnAction
    {
        readonly string name;
        readonly IHtnCostResolver costResolver;
        /// <summary>
        /// Keyed by condition name, so each precondition name appears at most once per action.
        /// </summary>
        readonly Dictionary<string, IHtnCondition> preConditions;
        readonly List<IHtnOperator> operators;
        readonly List<string> postConditions;

        public HtnAction(string name, IHtnCostResolver costResolver)
        {
            this.name = name;
            this.costResolver = costResolver;
            Assertion.AssertNotNull(this.costResolver);
            preConditions = new Dictionary<string, IHtnCondition>();
            operators = new List<IHtnOperator>();
            postConditions = new List<string>();
        }

        public void AddPreCondition(string name, IHtnCondition condition)
        {
            Assertion.Assert(!preConditions.ContainsKey(name));
            preConditions[name] = condition;
        }

        public void AddOperator(IHtnOperator op)
        {
            Assertion.Assert(!operators.Contains(op));
            operators.Add(op);
        }

        public void AddPostCondition(string conditionName)
        {
            Assertion.Assert(!postConditions.Contains(conditionName));
            postConditions.Add(conditionName);
        }

        public bool ContainsPostCondition(string conditionName)
        {
            return postConditions.Contains(conditionName);
        }

        /// <summary>
        /// Recomputed through the resolver each time, so the planner's link weights follow its
        /// current answer.
        /// </summary>
        public float Cost
        {
            get { return costResolver.ResolveCost(); }
        }

        /// <summary>
        /// Operators run in the order they were added.
        /// </summary>
        public void Execute()
        {
            for (int i = 0; i < operators.Count; ++i)
            {
                IHtnOperator op = operators[i];
                op.Execute();
            }
        }

        /// <summary>
        /// Returns the live dictionary rather than a copy, so enumeration reflects later
        /// AddPreCondition calls.
        /// </summary>
        public IEnumerable<KeyValuePair<string, IHtnCondition>> PreConditions
        {
            get { return preConditions; }
        }

        public IEnumerable<string> PostConditions
        {
            get { return postConditions; }
        }

        public int PreConditionCount
        {
            get { return preConditions.Count; }
        }
    }
}

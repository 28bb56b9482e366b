/*
 * Holds one TaskScorer per task id and passes each possible assignment to the scorer registered
 * for its task's id.
 */
using System.Collections.Generic;
using Common;
using Common.Utils;

namespace Game
{
    public class TaskScoringSystem
    {
        private Dictionary<string, TaskScorer> scorerMap;

        public TaskScoringSystem()
        {
            this.scorerMap = new Dictionary<string, TaskScorer>();
        }

        public void Clear()
        {
            this.scorerMap.Clear();
        }

        /// <summary>
        /// Task ids must be unique; the returned scorer is empty, and the caller is expected to add
        /// its considerations.
        /// </summary>
        public TaskScorer Add(string taskId)
        {
            Assertion.Assert(this.scorerMap.ContainsKey(taskId) == false);
            TaskScorer scorer = new TaskScorer(taskId);
            this.scorerMap[taskId] = scorer;
            return scorer;
        }

        public void AssignUtilityValues(PossibleAssignment assignment)
        {
            TaskScorer scorer = null;
            // The lookup runs inside the assertion, which reports the task id when no scorer was
            // registered for it.
            Assertion.Assert(this.scorerMap.TryGetValue(assignment.Task.Id, out scorer), assignment.Task.Id);
            scorer.AssignUtilityValues(assignment);
        }
    }
}

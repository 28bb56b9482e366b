/*
 * Dispatches a task actor to the execution registered for its task's id. Add replaces any earlier
 * execution for the same id. Execute asserts that the actor has a task and that an execution
 * exists for it.
 */
using Common.Utils;
using System.Collections.Generic;

namespace Game
{
    public class TaskExecutionSystem
    {
        private Dictionary<string, ITaskExecution> executionMap;

        public TaskExecutionSystem()
        {
            executionMap = new Dictionary<string, ITaskExecution>();
        }

        public void Add(string taskId, ITaskExecution execution)
        {
            Assertion.AssertNotNull(execution);

            executionMap[taskId] = execution;
        }

        public void Execute(TaskActor actor)
        {
            Assertion.AssertNotNull(actor.Task);
            Assertion.Assert(executionMap.ContainsKey(actor.Task.Id));

            executionMap[actor.Task.Id].Execute(actor);
        }
    }
}

/*
 * Base for task generators: Generate does nothing unless overridden, and Request hands out pooled
 * Task objects that are freshly initialised.
 */
namespace Game
{
    public abstract class TaskGeneratorAdapter : ITaskGenerator
    {
        public TaskGeneratorAdapter()
        {
            
        }

        protected Task Request(string id)
        {
            return TaskPool.Request(id);
        }

        public virtual void Generate(TaskList taskList)
        {

        }
    }
}

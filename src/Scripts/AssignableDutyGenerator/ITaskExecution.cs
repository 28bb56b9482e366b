/*
 * Execute carries out the work for the given TaskActor and returns nothing.
 */
namespace Game
{
    public interface ITaskExecution
    {
        void Execute(TaskActor actor);
    }
}

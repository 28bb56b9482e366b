/*
 * Static pool of Task objects. Request re-initialises each task with the given id, so it starts
 * with no parameters and unassigned.
 */
using Common.Utils;

namespace Game
{
    public static class TaskPool
    {
        static readonly Pool<Task> POOL = new Pool<Task>();

        public static Task Request(string id)
        {
            Task task = POOL.Request();
            task.Init(id);
            return task;
        }

        public static void Return(Task task)
        {
            POOL.Recycle(task);
        }
    }
}

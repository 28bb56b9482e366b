/*
 * An ordered list of tasks without duplicates that owns its pooled tasks: Add ignores a task
 * already present, and Clear returns each task to TaskPool before emptying the list.
 */
using Common.Utils;
using System;
using System.Linq;

namespace Game
{
    public class TaskList
    {
        SimpleList<ITask> internalList;

        public TaskList()
        {
            internalList = new SimpleList<ITask>();
        }

        public void Add(ITask task)
        {
            if(internalList.Contains(task))
            {
                return;
            }

            internalList.Add(task);
        }

        public void Clear()
        {
            for(int i=0; i < internalList.Count; ++i)
            {
                // Because of this cast, every entry has to be a concrete Task, since only those
                // can go back to the pool.
                TaskPool.Return((Task)internalList[i]);
            }

            internalList.Clear();
        }

        public int Count
        {
            get { return internalList.Count; }
        }

        public ITask GetAt(int index)
        {
            return internalList[index];
        }
    }
}

using System;
using System.Collections.Generic;
using System.Threading;

/// <summary>
/// Work to run later, e.g. on the ThreadedCommandQueue.
/// </summary>
public interface Command
{
    void Execute();
}

namespace Common
{
    /// <summary>
    /// A Command that runs a delegate.
    /// </summary>
    public class DelegateCommand : global::Command
    {
        private readonly Action action;

        public DelegateCommand(Action action)
        {
            this.action = action;
        }

        public void Execute()
        {
            action();
        }
    }

    /// <summary>
    /// Runs the enqueued commands one after the other, in order, on a background thread
    /// (database writes and training that must not stall the game).
    /// </summary>
    public class ThreadedCommandQueue
    {
        private static readonly ThreadedCommandQueue ONLY_INSTANCE = new ThreadedCommandQueue();

        private readonly object syncRoot = new object();
        private readonly Queue<global::Command> queue = new Queue<global::Command>();
        private Thread thread;
        private bool executing;

        private ThreadedCommandQueue()
        {
        }

        public static ThreadedCommandQueue Instance
        {
            get { return ONLY_INSTANCE; }
        }

        public void Enqueue(global::Command command)
        {
            Assertion.AssertNotNull(command);

            lock (syncRoot)
            {
                queue.Enqueue(command);
                if (thread == null)
                {
                    thread = new Thread(Run);
                    thread.IsBackground = true;
                    thread.Name = "ThreadedCommandQueue";
                    thread.Start();
                }
                Monitor.Pulse(syncRoot);
            }
        }

        /// <summary>
        /// The commands not yet done (the one running counts).
        /// </summary>
        public int QueueCount
        {
            get
            {
                lock (syncRoot)
                {
                    return queue.Count + (executing ? 1 : 0);
                }
            }
        }

        private void Run()
        {
            while (true)
            {
                global::Command command;
                lock (syncRoot)
                {
                    while (queue.Count == 0)
                    {
                        Monitor.Wait(syncRoot);
                    }
                    command = queue.Dequeue();
                    executing = true;
                }

                try
                {
                    command.Execute();
                }
                catch (Exception e)
                {
                    UnityEngine.Debug.LogException(e);
                }
                finally
                {
                    lock (syncRoot)
                    {
                        executing = false;
                    }
                }
            }
        }
    }
}

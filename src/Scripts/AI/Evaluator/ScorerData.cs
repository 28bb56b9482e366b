/*
 * Groups the considerations that score one task, identified by its task id. Considerations keep
 * their insertion order and can be read or removed by index. CopyTo replaces another scorer's list
 * with deep copies of this one's considerations.
 */
using System;
using System.Collections.Generic;
using Common.Utils;

namespace Game
{
    public class ScorerData
    {
        private readonly string taskId;
        private SimpleList<ConsiderationData> considerations;

        public ScorerData(string taskId)
        {
            this.taskId = taskId;

            considerations = new SimpleList<ConsiderationData>();
        }

        public string TaskId
        {
            get { return taskId; }
        }

        public void Add(ConsiderationData consideration)
        {
            considerations.Add(consideration);
        }

        public int ConsiderationCount
        {
            get { return considerations.Count; }
        }

        public ConsiderationData GetConsiderationAt(int index)
        {
            return considerations[index];
        }

        public void RemoveConsiderationAt(int index)
        {
            considerations.RemoveAt(index);
        }

        /// <summary>
        /// Asserts that the target scores the same task. The target's current considerations are
        /// cleared, then each is rebuilt with the source's Name so that ConsiderationData.CopyTo's
        /// own Name assertion passes.
        /// </summary>
        public void CopyTo(ScorerData other)
        {
            Assertion.Assert(TaskId.Equals(other.taskId));            

            other.considerations.Clear();
            for (int i = 0; i < considerations.Count; ++i)
            {
                ConsiderationData consideration = considerations[i];
                ConsiderationData copy = new ConsiderationData(consideration.Name);

                consideration.CopyTo(copy);
                other.considerations.Add(copy);
            }
        }
    }
}

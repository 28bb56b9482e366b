/*
 * A set of task scorers plus a fitness value and an id. Scorers are stored in a ListDictionary so
 * they can be reached both by index and by task id.
 */
using System;
using System.Collections.Generic;
using Common;

namespace Game
{
    public class ScorerSetData
    {
        private string id;
        private float fitness;
        /// <summary>
        /// Keyed by each scorer's TaskId at the time it is added.
        /// </summary>
        private ListDictionary<string, ScorerData> scorers;

        public ScorerSetData(string id)
        {
            this.id = id;

            scorers = new ListDictionary<string, ScorerData>();
        }

        public float Fitness
        {
            get { return fitness; }
            set { fitness = value; }
        }

        public void Add(ScorerData scorer)
        {
            scorers.Add(scorer.TaskId, scorer);
        }

        public int ScorerCount
        {
            get { return scorers.Count; }
        }

        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        public ScorerData GetScorerAt(int index)
        {
            return scorers.GetAt(index);
        }

        public ScorerData GetScorer(string taskId)
        {
            return scorers.GetWithKey(taskId);
        }

        /// <summary>
        /// Copies the fitness and a deep copy of every scorer, in index order. The target's Id is
        /// left as it was, so a copy keeps its own identity.
        /// </summary>
        public void CopyTo(ScorerSetData other)
        {
            other.Fitness = fitness;

            other.scorers.Clear();
            for (int i = 0; i < scorers.Count; ++i)
            {
                ScorerData scorer = scorers.GetAt(i);
                ScorerData copy = new ScorerData(scorer.TaskId);

                scorer.CopyTo(copy);
                other.scorers.Add(copy.TaskId, copy);
            }
        }
    }
}

/*
 * A reusable task record made of an id, a parameter map and an assigned flag. Init resets all
 * three, which lets instances be recycled through TaskPool.
 */
using Common.Utils;
using System;
using System.Collections.Generic;

namespace Game
{
    public class Task : ITask
    {
        private string id;
        private readonly Dictionary<string, object> paramMap;
        private bool assigned;

        public Task()
        {
            paramMap = new Dictionary<string, object>();
        }

        public void Init(string id)
        {
            this.id = id;
            paramMap.Clear();
            assigned = false;
        }

        public string Id
        {
            get { return id; }
        }

        public void AddParameter(string key, object value)
        {
            // Each key may be added only once per Init; adding the same key again fails the
            // assertion.
            Assertion.Assert(!paramMap.ContainsKey(key));

            paramMap[key] = value;
        }

        /// <summary>
        /// Returns null for a missing key, the same as for a key stored with a null value;
        /// HasParameter tells the two apart.
        /// </summary>
        public object GetParameter(string key)
        {
            object value = null;
            paramMap.TryGetValue(key, out value);
            return value;
        }

        public void MarkAsAssigned()
        {
            assigned = true;
        }

        public bool HasParameter(string key)
        {
            return paramMap.ContainsKey(key);
        }

        /// <summary>
        /// Requires a different target with the same id. The assigned flag is only ever set on the
        /// target, never cleared. Parameters are added rather than replaced, so a target that
        /// already holds one of the keys trips AddParameter's assertion.
        /// </summary>
        public void CopyTo(ITask other)
        {
            Assertion.Assert(!this.Equals(other));
            Assertion.Assert(this.Id.Equals(other.Id));

            if (this.IsAssigned)
            {
                other.MarkAsAssigned();
            }

            foreach(KeyValuePair<string, object> keyValuePair in paramMap)
            {
                other.AddParameter(keyValuePair.Key, keyValuePair.Value);
            }
        }

        public bool IsAssigned
        {
            get { return assigned; }
        }
    }
}

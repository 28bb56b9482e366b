/*
 * One candidate choice: an id, the id of the consideration set that scores it, free-form
 * parameters for considerations to read, and the rank and weight that scoring stores.
 */
using System.Collections.Generic;

namespace UtilityBrain {
    public class Option {
        private readonly string id;
        private readonly string considerationSetId;
        private readonly Dictionary<string, object> parameterMap = new Dictionary<string, object>();

        /// <summary>
        /// Both 0 until SetUtilityValues runs; an option ruled out by a multiplier also gets 0, 0.
        /// </summary>
        private int rank;
        private float weight;

        public Option(string id, string considerationSetId) {
            this.id = id;
            this.considerationSetId = considerationSetId;
        }

        public string Id {
            get { return id; }
        }

        public string ConsiderationSetId {
            get { return considerationSetId; }
        }

        /// <summary>
        /// A repeated key overwrites the earlier value.
        /// </summary>
        public void AddParameter(string key, object value) {
            parameterMap[key] = value;
        }

        /// <summary>
        /// Null for an unknown key, indistinguishable from a stored null.
        /// </summary>
        public object GetParameter(string key) {
            object value = null;
            parameterMap.TryGetValue(key, out value);
            return value;
        }

        public int Rank {
            get { return rank; }
        }

        public float Weight {
            get { return weight; }
        }

        public void SetUtilityValues(int rank, float weight) {
            this.rank = rank;
            this.weight = weight;
        }
    }
}

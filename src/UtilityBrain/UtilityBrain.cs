using System.Collections.Generic;
using System.Linq;
using Common;

namespace UtilityBrain {
    /// <summary>
    /// Weighs options with the consideration set each was added for, and keeps the ones worth considering
    /// sorted best first (higher rank, then higher weight).
    /// </summary>
    public class UtilityBrain {
        private readonly Dictionary<string, ConsiderationSet> setMap = new Dictionary<string, ConsiderationSet>();
        private readonly List<Option> options = new List<Option>();
        private readonly List<Option> consideredOptions = new List<Option>();

        public ConsiderationSet AddConsiderationSet(string id) {
            Assertion.Assert(!setMap.ContainsKey(id), "Consideration set already added: " + id);
            ConsiderationSet set = new ConsiderationSet();
            setMap[id] = set;
            return set;
        }

        public Option AddOption(string id, string considerationSetId) {
            Assertion.Assert(setMap.ContainsKey(considerationSetId), "Unknown consideration set: " + considerationSetId);
            Option option = new Option(id, considerationSetId);
            options.Add(option);
            return option;
        }

        public void ClearOptions() {
            options.Clear();
            consideredOptions.Clear();
        }

        public void ProcessOptions() {
            consideredOptions.Clear();
            for (int i = 0; i < options.Count; i++) {
                Option option = options[i];
                setMap[option.ConsiderationSetId].Evaluate(option);
                if (option.Weight > 0) {
                    consideredOptions.Add(option);
                }
            }

            // Stable: equal options keep the order they were added in
            List<Option> sorted = consideredOptions.OrderByDescending(o => o.Rank).ThenByDescending(o => o.Weight).ToList();
            consideredOptions.Clear();
            consideredOptions.AddRange(sorted);
        }

        public int ConsideredOptionsCount {
            get { return consideredOptions.Count; }
        }

        public Option GetConsideredOptionAt(int index) {
            return consideredOptions[index];
        }
    }
}

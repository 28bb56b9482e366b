/*
 * Scores options and ranks them: consideration sets are registered by id, options are added
 * against an existing set id, and ProcessOptions evaluates every option with its set and keeps
 * those with positive weight in a sorted list that callers read by count and index. ClearOptions
 * empties both option lists for a new round; the sets stay.
 */
using System.Collections.Generic;
using Common;

namespace UtilityBrain {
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

        // The options worth considering, best first (higher rank, then higher weight); equal ones keep the order they
        // were added in.
        public void ProcessOptions() {
            consideredOptions.Clear();
            for (int i = 0; i < options.Count; i++) {
                Option option = options[i];
                setMap[option.ConsiderationSetId].Evaluate(option);
                if (option.Weight > 0) {
                    int index = consideredOptions.Count;
                    // Insertion from the end: with [A rank 2 weight 1, B rank 1 weight 5], a new C
                    // of rank 2 weight 3 beats B on rank and A on weight, so it lands at index 0.
                    while (index > 0 && IsBetter(option, consideredOptions[index - 1])) {
                        index--;
                    }
                    consideredOptions.Insert(index, option);
                }
            }
        }

        private static bool IsBetter(Option option, Option other) {
            if (option.Rank != other.Rank) {
                return option.Rank > other.Rank;
            }
            return option.Weight > other.Weight;
        }

        public int ConsideredOptionsCount {
            get { return consideredOptions.Count; }
        }

        /// <summary>
        /// Valid indexes run from 0 to ConsideredOptionsCount - 1; any other throws from the list.
        /// </summary>
        public Option GetConsideredOptionAt(int index) {
            return consideredOptions[index];
        }
    }
}

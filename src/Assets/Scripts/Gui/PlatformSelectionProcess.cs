/*
 * Chooses a candidate's platform issues from the concerns that appear most often across the
 * current map's districts, then gives the first two issues random values that sum to 7. Execute
 * tallies concern names into countMap and copies the tallies to countList. It sorts that list by
 * descending count and hands it to AssignSuitablePlatforms. Both collections are cleared at the
 * start and end of each run, so one instance can be reused.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using Common;
using Common.Query;

namespace Game
{
    internal class PlatformSelectionProcess
    {
        /// <summary>
        /// Tally for one concern name. It starts at 1 because it is created on the first sighting.
        /// </summary>
        private class ConcernCount
        {
            private readonly string concernName;
            private int count;

            public ConcernCount(string concern)
            {
                this.concernName = concern;
                this.count = 1;
            }

            public string ConcernName { get { return this.concernName; } }
            public int Count { get { return this.count; } }

            public void Increment()
            {
                count++;
            }
        }

        private Dictionary<string, ConcernCount> countMap = new Dictionary<string, ConcernCount>();
        private List<ConcernCount> countList = new List<ConcernCount>();

        public void Execute(ModelCenterViewModel modelCenter, CandidateViewModel candidate)
        {
            // Iterate through district templates and tally up common concerns
            this.countMap.Clear();
            for (int i = 0; i < modelCenter.DistrictsManager.CurrentMapDistricts.Count; i++)
            {
                AddConcernCounts(modelCenter.DistrictsManager.CurrentMapDistricts[i]);
            }
            this.countList.Clear();
            this.countList.AddRange(countMap.Values);
            this.countList.Sort(DescendingConcernCountComparison);

            AssignSuitablePlatforms(candidate);
            // The integer overload of Random.Range excludes its upper bound, so the first value is
            // 1 to 6. Example: a roll of 2 gives issues 2 and 5. At least two issue slots are
            // required.
            candidate.Issues[0].Value = UnityEngine.Random.Range(1, 7);
            candidate.Issues[1].Value = 7 - candidate.Issues[0].Value;
            Assertion.Assert(candidate.Issues[0].Value + candidate.Issues[1].Value == 7);

            this.countMap.Clear();
            this.countList.Clear();
        }

        /// <summary>
        /// Walks concerns from most to least common and fills issue slots in order. It stops once
        /// every slot has a name. A concern the opponent already holds increases removedCount and
        /// is skipped only once removedCount reaches the slot count. With two slots, the first such
        /// concern is still assigned and later ones are skipped. If there are fewer concerns than
        /// slots, the remaining slots keep their previous names.
        /// </summary>
        private void AssignSuitablePlatforms(CandidateViewModel candidate)
        {
            int removedCount = 0;
            // Assign candidate platform according to count
            int currentIndex = 0;
            for (int i = 0; i < this.countList.Count; i++)
            {
                ConcernCount current = this.countList[i];
                if (candidate.Opponent.FindIssue(current.ConcernName) != null)
                {
                    removedCount++;
                    if (removedCount >= candidate.Issues.Count)
                        continue;

                }
                candidate.Issues[currentIndex].Name = current.ConcernName;

                currentIndex++;
                if (currentIndex >= candidate.Issues.Count)
                    break;
            }
        }

        /// <summary>
        /// The first time a concern name appears it gets a tally of 1; each repeat, in the same or
        /// another district, increments that tally.
        /// </summary>
        private void AddConcernCounts(DistrictViewModel district)
        {
            for (int i = 0; i < district.Concerns.Count; i++)
            {
                ConcernViewModel concern = district.Concerns[i];
                ConcernCount concernCount = null;
                if (countMap.TryGetValue(concern.Name, out concernCount))
                {
                    concernCount.Increment();
                    continue;
                }
                concernCount = new ConcernCount(concern.Name);
                countMap[concernCount.ConcernName] = concernCount;
            }
        }

        /// <summary>
        /// Sorts higher counts first. List.Sort is not stable, so concerns with equal counts come
        /// out in no guaranteed order.
        /// </summary>
        private static int DescendingConcernCountComparison(ConcernCount a, ConcernCount b)
        {
            if (a.Count > b.Count)
            {
                return -1;
            }
            else if (b.Count > a.Count)
            {
                return 1;
            }
            return 0;
        }
    }
}

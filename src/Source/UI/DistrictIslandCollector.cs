/*
 * Gathers every district island view by registering itself as the visitor on a traversal signal
 * and keeping each view handed to Visit. Collect must run before Count, GetViewAt or GetModelAt
 * give current results, and each call replaces the previous list.
 */
using UnityEngine;

namespace Game
{
    /// <summary>
    /// Simple wrapper over the `TraverseDistrictIslandsCommand`.  
    /// </summary>
    public class AllDistrictsCollector : Common.Utils.IVisitor<DistrictIslandView>
    {        
        Common.Utils.SimpleList<DistrictIslandView> districtList;

        public AllDistrictsCollector() 
        {
            districtList = new Common.Utils.SimpleList<DistrictIslandView>();
        }

        public void Collect()
        {
            // Clearing before dispatch keeps views from an earlier Collect from being counted
            // twice.
            districtList.Clear();
            var signal = GameSignals.TRAVERSE_DISTRICT_ISLAND_VIEWS;
            // Dispatch is expected to call Visit once per view, which appends it in the order
            // visited.
            signal.AddParameter("Visitor", this);
            signal.Dispatch();
        }

        public void Visit(DistrictIslandView item)
        {
            districtList.Add(item);
        }

        public int Count
        {
            get { return districtList.Count; }
        }

        public DistrictViewModel GetModelAt(int index)
        {
            return GetViewAt(index).District;
        }

        public DistrictIslandView GetViewAt(int index)
        {
            // The index must be in the range 0 to Count - 1 from the latest Collect.
            return districtList[index];         
        }

        public bool IsEmpty()
        {
            return districtList.Count == 0;
        }
    }
}

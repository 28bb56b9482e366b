/*
 * A* reachability rule for district islands: an unblocked district is always reachable, and a
 * blocked one only from the perspective of the candidate that blocked it.
 */
using System;
using JalnoRix.AStar;

namespace Game {
   public class DistrictReachabilityByBlockade : Reachability<DistrictIslandView> {

      private string candidatePerspective;

      public string CandidatePerspective {
         get {
            return candidatePerspective;
         }
         set { candidatePerspective = value; }
      }

      public bool IsReachable(DistrictIslandView position) {
         if (!position.District.Blocked) {
            return true;
         }

         // CandidatePerspective must be set before any blocked district is tested.
         Assertion.AssertNotNull(candidatePerspective);
         return candidatePerspective.Equals(position.District.BlockedBy);
      }
   }
}

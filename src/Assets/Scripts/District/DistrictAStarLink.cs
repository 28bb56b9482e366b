/*
 * Computes A* edge costs between district islands for the current candidate, using the destination
 * district's expected fundraising. The cost falls toward 1 as expected funds grow. The link itself
 * never blocks movement, so blockades must be handled by a separate reachability rule.
 */
using Common;
using JalnoRix.AStar;

namespace Game {
   public class DistrictAStarLink : Link {

      private DistrictIslandView start;
      private DistrictIslandView destination;

      /// <summary>
      /// start is only used to reach the candidates manager, and destination is the district whose
      /// funds are scored.
      /// </summary>
      public DistrictAStarLink(DistrictIslandView start, DistrictIslandView destination) {
         this.start = start;
         this.destination = destination;
      }

      public float GetDistance() {
         CandidateViewModel candidate = this.start.District.ParentDistrictsManager.ParentModelCenter.CandidatesManager.CurrentCandidate;
         // With no current candidate there is nothing to score, so every link has a flat cost of
         // 1.
         if(candidate == null)
            return 1;

         DistrictViewModel district = this.destination.District;
         FundsViewModel funds = district.FindFunds(candidate.Identifier);
         ReputationViewModel reputation = district.FindReputation(candidate.Identifier);
         PatronViewModel patron = district.FindPatronByType(PatronType.Funds);
         RelationshipViewModel relationship = patron.FindRelationship(candidate.Identifier);

         var expected = RaiseFundsController.ComputeExpectedFunds(funds, reputation.Value, relationship.Value, 0.0f);

         // Zero expected funds is treated as 1, which avoids dividing by zero and gives the
         // highest cost, 2.
         if(expected == 0) expected = 1;

         // For example, expected 4 gives 1 + 1/4 = 1.25, and expected 1 gives 2.
         return 1 + 1/(float)expected;
      }

      public bool IsReachable() {
         return true;
      }
   }
}

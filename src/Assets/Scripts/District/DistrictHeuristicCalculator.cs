/*
 * Supplies the A* heuristic for district islands as the squared straight-line distance between
 * their transforms, and exposes one shared instance through a private constructor.
 */
using JalnoRix.AStar;

namespace Game {
   public class DistrictHeuristicCalculator : HeuristicCostCalculator<DistrictIslandView> {

      private static readonly HeuristicCostCalculator<DistrictIslandView> ONLY_INSTANCE = new DistrictHeuristicCalculator();

      private DistrictHeuristicCalculator() { }

      public float ComputeCost(DistrictIslandView start, DistrictIslandView goal) {
         // This is squared, not rooted: positions (0,0,0) and (3,4,0) give 25.
         return (goal.CachedTransform.position - start.CachedTransform.position).sqrMagnitude;
      }

      public static HeuristicCostCalculator<DistrictIslandView> GetInstance() {
         return ONLY_INSTANCE;
      }
   }
}

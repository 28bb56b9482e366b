/*
 * Immutable wrapper around one integer reputation value, set once at construction.
 */
using Common;

namespace Game {
public class ReputationData  {

   private readonly int value;

   public ReputationData(int value)
   {
      this.value = value;
   }

   public int Value
   {
      get {return this.value;}
   }
}
}

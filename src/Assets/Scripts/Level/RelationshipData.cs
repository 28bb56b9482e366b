/*
 * Immutable wrapper around one integer relationship value, set once at construction.
 */
using Common;

namespace Game {
public class RelationshipData {

   private readonly int value;

   public RelationshipData(int value)
   {
      this.value = value;
   }

   public int Value
   {
      get {return this.value;}
   }
}
}

/*
 * Copies a task's QValueRank and QValue parameters into this consideration's rank and multiplier,
 * clearing first so nothing carries over between assignments; QValue must be stored as a boxed
 * float.
 */
namespace Game
{
    internal class QValueConsideration : TaskConsiderationAdapter
    {
        public override void ComputeUtilities(PossibleAssignment assignment) {
            Clear();
            if (assignment.Task.HasParameter( "QValueRank" ))
                Rank = (int)assignment.Task.GetParameter( "QValueRank" );
            
            if (assignment.Task.HasParameter( "QValue" )) {
                Multiplier = (float)assignment.Task.GetParameter( "QValue" );
                Reason = "QValueConsideration";
            }            
        }
    }
}

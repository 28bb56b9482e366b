/*
 * Vetoes every task for staff whose salary is unpaid, and reports the reason through TaskScorer.
 */
namespace Game
{
    public class StaffSalaryPaidConsideration : TaskConsiderationAdapter
    {
        public StaffSalaryPaidConsideration()
        {
        }

        public override void ComputeUtilities(PossibleAssignment assignment)
        {
            this.Clear();
            if (!assignment.Actor.Staff.SalaryPaid) {
                this.Multiplier = 0;
                this.Reason = "Staff salary was not paid.";
            }
        }
    }
}

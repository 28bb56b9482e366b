/*
 * Wraps one staff member for task assignment. It decides which task ids that staff member can
 * take, holds at most one assigned task and records the budget allocated to it. CanPerform
 * combines the staff type with the candidate's own unique action.
 */
using Common.Utils;
using System;

namespace Game
{
    public class TaskActor
    {
        private readonly StaffViewModel staff;
        private ITask task;
        private int allocatedBudget;

        public TaskActor(StaffViewModel staff)
        {
            this.staff = staff;
        }

        public StaffViewModel Staff
        {
            get { return staff; }
        }

        /// <summary>
        /// Ids in the first group are open to every staff type. Each specialist id is open to the
        /// matching staff type, or to the candidate's own token when the candidate's unique action
        /// is that id. INVESTIGATE and EXPEL are open only in the second way. Example: a Self staff
        /// member whose candidate has UniqueAction "Expel" can perform EXPEL, while a Lawyer
        /// cannot. Any id not listed, such as HOP, returns false.
        /// </summary>
        public bool CanPerform(ITask task)
        {
            switch (task.Id)
            {
                case TaskIds.RALLY:
                case TaskIds.CAMPAIGN:
                case TaskIds.BRIBE:
                case TaskIds.GIFT:
                case TaskIds.GIFT_FUND_PATRON:
                case TaskIds.GIFT_INFLUENCE_PATRON:
                case TaskIds.GIFT_POPULARITY_PATRON:
                case TaskIds.RAISE_FUNDS:
                case TaskIds.DEFAULT_RAISE_FUNDS:
                    return true;

                case TaskIds.BLOCKADE:
                    return staff.Type == StaffType.Security || IsCandidateAndCanExecute(task.Id);

                case TaskIds.FABRICATE:
                    return staff.Type == StaffType.Agent || IsCandidateAndCanExecute(task.Id);

                case TaskIds.THREATEN:
                    return staff.Type == StaffType.Thug || IsCandidateAndCanExecute(task.Id);

               case TaskIds.SETTLE:
                    return staff.Type == StaffType.Lawyer || IsCandidateAndCanExecute(task.Id);

                case TaskIds.INVESTIGATE:
                    return IsCandidateAndCanExecute(task.Id);

                case TaskIds.EXPEL:
                    return IsCandidateAndCanExecute(task.Id);

                case TaskIds.REPORT:
                    return staff.Type == StaffType.Reporter || IsCandidateAndCanExecute(task.Id);

                case TaskIds.PEOPLE_POWER:
                    return staff.Type == StaffType.Activist || IsCandidateAndCanExecute(task.Id);

                case TaskIds.INSPIRE:
                    return staff.Type == StaffType.Preacher || IsCandidateAndCanExecute(task.Id);
            }

            return false;
        }

        /// <summary>
        /// True only for the candidate's own token (StaffType.Self), and only when the task id
        /// equals its parent candidate's unique action.
        /// </summary>
        private bool IsCandidateAndCanExecute(string taskId)
        {
            return staff.Type == StaffType.Self && staff.ParentCandidate.UniqueAction.Equals(taskId);
        }

        public void ClearTask()
        {
            task = null;
        }

        /// <summary>
        /// The first assignment sticks: later calls are ignored until ClearTask empties the slot.
        /// </summary>
        public void Assign(ITask task)
        {
            if (this.task != null)
            {
                return;
            }

            this.task = task;
        }

        public ITask Task
        {
            get { return task; }
        }

        public int AllocatedBudget
        {
            get { return allocatedBudget; }
            set { allocatedBudget = value; }
        }
    }
}

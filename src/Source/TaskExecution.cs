/*
 * Turns a planned task into a game action: each ITaskExecution class reads the task's parameters
 * and the acting staff member, copies them onto a matching execution signal from GameSignals, and
 * dispatches it. The signals are reached through GameSignals rather than created per call, so each
 * Execute clears the signal's parameters first to avoid sending values left from an earlier
 * dispatch. Several classes adjust the budget before dispatch, capping it at a fixed 20000, at an
 * amount the game computes, or at what the candidate can pay. Casts on task parameters throw
 * InvalidCastException when a parameter holds a different type.
 */
using Common.Signal;
using Common.Utils;
using UnityEngine;
using UnityEngine.Assertions;
using Common.Fsm;

namespace Game
{
    /// <summary>
    /// Blockade spends the requested budget, lowered to the candidate's current funds when it
    /// cannot be paid.
    /// </summary>
    public class BlockadeExecution : ITaskExecution
    {
        public BlockadeExecution()
        {
            // empty constructor
        }

        public void Execute(TaskActor actor)
        {
            ITask task = actor.Task;
            // Guards that the actor was handed a Blockade task; the other id-checked classes use
            // the same pattern.
            Assertion.Assert(task.Id.Equals("Blockade"));

            Signal exec = GameSignals.EXECUTE_BLOCKADE;
            exec.ClearParameters();
            int budget = (int)task.GetParameter("Budget");
            CandidateViewModel candidate = actor.Staff.ParentCandidate;
            if (!candidate.CanAfford(budget))
            {
                // When CanAfford rejects the amount, the whole of Money is sent instead, so a
                // budget of 5000 with 3000 in hand becomes 3000.
                budget = actor.Staff.ParentCandidate.Money;
            }
            exec.AddParameter("Budget", budget);
            exec.AddParameter("StaffViewModel", actor.Staff);
            DistrictViewModel district = (DistrictViewModel)task.GetParameter("District");
            exec.AddParameter("District", district);
            exec.Dispatch();
        }

    }

    public class BribeExecution : ITaskExecution
    {
        public BribeExecution()
        {
            // empty constructor
        }

        public void Execute(TaskActor actor)
        {
            ITask task = actor.Task;
            Assertion.Assert(task.Id.Equals("Bribe"));

            Signal exec = GameSignals.EXECUTE_BRIBE;
            exec.ClearParameters();
            exec.AddParameter("StaffViewModel", actor.Staff);
            DistrictViewModel district = (DistrictViewModel)task.GetParameter("District");
            exec.AddParameter("District", district);
            int budget = (int)task.GetParameter("Budget");
            CandidateViewModel candidate = actor.Staff.ParentCandidate;
            ReputationViewModel reputation = district.FindReputation(candidate.Opponent.Identifier);
            // The cap comes from BribeController for a voter count of undecided voters plus the
            // opponent's reputation in the district.
            int maxBudget = BribeController.ComputeBudget(district, district.UndecidedVoterCount + reputation.Value);
            // The smaller of the requested budget and the computed cap is sent, so the cap applies
            // even when the candidate could pay more.
            exec.AddParameter("Budget", Mathf.Min(maxBudget, budget));
            exec.Dispatch();
        }

    }

    public class CampaignExecution : ITaskExecution
    {
        public CampaignExecution()
        {
            // empty constructor
        }

        public void Execute(TaskActor actor)
        {
            ITask task = actor.Task;
            Assertion.Assert(task.Id.Equals("Campaign"));

            Signal exec = GameSignals.EXECUTE_CAMPAIGN;
            exec.ClearParameters();
            exec.AddParameter("StaffViewModel", actor.Staff);
            DistrictViewModel district = (DistrictViewModel)task.GetParameter("District");
            exec.AddParameter("District", district);
            string focus = (string)task.GetParameter("ConcernName");
            exec.AddParameter("ConcernName", focus);
            int budget = (int)task.GetParameter("Budget");
            // A requested budget of 35000 is sent as 20000; smaller budgets pass through
            // unchanged.
            exec.AddParameter("Budget", Mathf.Min(budget, 20000));
            exec.Dispatch();
        }

    }

    /// <summary>
    /// Expel has no task id assertion and forwards District and TargetStaff as stored, without
    /// casting them.
    /// </summary>
    class ExpelExecution : ITaskExecution
    {
        public ExpelExecution()
        {
            // empty constructor
        }

        public void Execute(TaskActor actor)
        {
            ITask task = actor.Task;

            Signal exec = GameSignals.EXECUTE_EXPEL;
            exec.ClearParameters();
            exec.AddParameter("StaffViewModel", actor.Staff);
            exec.AddParameter("District", task.GetParameter("District"));
            exec.AddParameter("TargetStaff", task.GetParameter("TargetStaff"));
            exec.Dispatch();
        }
    }

    class FabricateExecution : ITaskExecution
    {
        public FabricateExecution()
        {
            // empty constructor
        }

        public void Execute(TaskActor actor)
        {
            ITask task = actor.Task;
            Assertion.Assert(task.Id.Equals("Fabricate"));

            Signal exec = GameSignals.EXECUTE_FABRICATE;
            exec.ClearParameters();
            exec.AddParameter("StaffViewModel", actor.Staff);
            DistrictViewModel district = (DistrictViewModel)task.GetParameter("District");
            exec.AddParameter("District", district);
            exec.Dispatch();
        }

    }

    public class GiftExecution : ITaskExecution
    {
        public GiftExecution()
        {
            // empty constructor
        }

        public void Execute(TaskActor actor)
        {
            ITask task = actor.Task;
            Signal exec = GameSignals.EXECUTE_GIFT;
            exec.ClearParameters();
            
            exec.AddParameter("StaffViewModel", actor.Staff);
            DistrictViewModel district = (DistrictViewModel)task.GetParameter("District");
            exec.AddParameter("District", district);
            int budget = (int)task.GetParameter("Budget");
            // The 20000 cap is applied before the affordability check, so that check sees the
            // capped amount.
            int quantizedBudget = Mathf.Min(budget, 20000);
            CandidateViewModel candidate = actor.Staff.ParentCandidate;
            if (!candidate.CanAfford(quantizedBudget))
            {
                // Integer division rounds the funds down to a multiple of 100, so 4567 in hand
                // becomes a budget of 4500.
                quantizedBudget = candidate.Money / 100 * 100;
            }
            exec.AddParameter("Budget", quantizedBudget);
            // The patron type is unboxed to PatronType, so the task must store that enum for this
            // cast to succeed.
            PatronType patronType = (PatronType)task.GetParameter("PatronType");
            exec.AddParameter("PatronType", patronType);
            exec.Dispatch();
        }
    }

    class InspireExecution : ITaskExecution
    {
        public InspireExecution()
        {
            // empty constructor
        }

        public void Execute(TaskActor actor)
        {
            ITask task = actor.Task;
            Assertion.Assert(task.Id.Equals("Inspire"));

            Signal exec = GameSignals.EXECUTE_INSPIRE;
            exec.ClearParameters();
            exec.AddParameter("StaffViewModel", actor.Staff);
            DistrictViewModel district = (DistrictViewModel)task.GetParameter("District");
            exec.AddParameter("District", district);
            exec.Dispatch();
        }
    }

    class InvestigateExecution : ITaskExecution
    {
        public InvestigateExecution()
        {
            // empty constructor
        }

        public void Execute(TaskActor actor)
        {
            ITask task = actor.Task;
            Assertion.Assert(task.Id.Equals("Investigate"));

            Signal exec = GameSignals.EXECUTE_INVESTIGATE;
            exec.ClearParameters();
            exec.AddParameter("StaffViewModel", actor.Staff);
            DistrictViewModel district = (DistrictViewModel)task.GetParameter("District");
            exec.AddParameter("District", district);
            exec.Dispatch();
        }
    }

    class PeoplePowerExecution : ITaskExecution
    {
        public PeoplePowerExecution()
        {
            // empty constructor
        }

        public void Execute(TaskActor actor)
        {
            ITask task = actor.Task;
            Assertion.Assert(task.Id.Equals("PeoplePower"));

            Signal exec = GameSignals.EXECUTE_PEOPLE_POWER;
            exec.ClearParameters();
            exec.AddParameter("StaffViewModel", actor.Staff);
            DistrictViewModel district = (DistrictViewModel)task.GetParameter("District");
            exec.AddParameter("District", district);
            // Logistics is forwarded as an int; it is the only parameter besides staff and
            // district that this action sends.
            int logistics = (int)task.GetParameter("Logistics");
            exec.AddParameter("Logistics", logistics);
            exec.Dispatch();
        }

    }

    public class RaiseFundsExecution : ITaskExecution
    {
        public RaiseFundsExecution()
        {
            // empty constructor
        }

        public void Execute(TaskActor actor)
        {
            ITask task = actor.Task;

            // Raise Funds sends only the staff member and district, with no budget or task id
            // assertion.
            Signal exec = GameSignals.EXECUTE_RAISE_FUNDS;
            exec.ClearParameters();
            exec.AddParameter("StaffViewModel", actor.Staff);
            DistrictViewModel district = (DistrictViewModel)task.GetParameter("District");
            exec.AddParameter("District", district);
            exec.Dispatch();
        }
    }

    public class RallyExecution : ITaskExecution
    {
        public RallyExecution()
        {
            // empty constructor
        }

        public void Execute(TaskActor actor)
        {
            ITask task = actor.Task;
            Assertion.Assert(task.Id.Equals("Rally"));

            Signal exec = GameSignals.EXECUTE_RALLY;
            exec.ClearParameters();
            exec.AddParameter("StaffViewModel", actor.Staff);
            DistrictViewModel district = (DistrictViewModel)task.GetParameter("District");
            exec.AddParameter("District", district);
            // Rally uses the same signal parameters as Campaign plus this flag, with its budget
            // capped at 20000 the same way.
            exec.AddParameter("CampaignPro", true);
            string focus = (string)task.GetParameter("ConcernName");
            exec.AddParameter("ConcernName", focus);
            int budget = (int)task.GetParameter("Budget");
            exec.AddParameter("Budget", Mathf.Min(budget, 20000));
            exec.Dispatch();
        }
    }

    class ReportExecution : ITaskExecution
    {
        public ReportExecution()
        {
            // empty constructor
        }

        public void Execute(TaskActor actor)
        {
            ITask task = actor.Task;
            Assertion.Assert(task.Id.Equals("Report"));

            Signal exec = GameSignals.EXECUTE_REPORT;
            exec.ClearParameters();
            exec.AddParameter("StaffViewModel", actor.Staff);
            DistrictViewModel district = (DistrictViewModel)task.GetParameter("District");
            exec.AddParameter("District", district);
            exec.Dispatch();
        }

    }

    class SettleExecution : ITaskExecution
    {
        public SettleExecution()
        {
            // empty constructor
        }

        public void Execute(TaskActor actor)
        {
            ITask task = actor.Task;
            Assertion.Assert(task.Id.Equals("Settle"));

            Signal exec = GameSignals.EXECUTE_SETTLE;
            exec.ClearParameters();
            exec.AddParameter("StaffViewModel", actor.Staff);
            DistrictViewModel district = (DistrictViewModel)task.GetParameter("District");
            exec.AddParameter("District", district);
            exec.Dispatch();
        }
    }

    class ThreatenExecution : ITaskExecution
    {
        public ThreatenExecution()
        {
            // empty constructor
        }

        public void Execute(TaskActor actor)
        {
            ITask task = actor.Task;

            // The Threaten task is dispatched on the EXECUTE_TERRORIZE signal, with the same
            // parameter set as Expel.
            Signal exec = GameSignals.EXECUTE_TERRORIZE;
            exec.ClearParameters();
            exec.AddParameter("StaffViewModel", actor.Staff);
            exec.AddParameter("District", task.GetParameter("District"));
            exec.AddParameter("TargetStaff", task.GetParameter("TargetStaff"));
            exec.Dispatch();
        }
    }

}

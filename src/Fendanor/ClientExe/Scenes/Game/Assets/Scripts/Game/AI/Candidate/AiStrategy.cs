/*
 * Runs one AI candidate's staff through a turn. Init wraps each staff member in a TaskActor,
 * registers an execution handler per task name and builds a ResourceTaskAssignment from the
 * subclass's task generators and the scorer set. Each turn, PlanTurn resets the preferred actor
 * and Plan gives every actor a budget, lets the assignment pick tasks and copies the budget onto
 * them. A caller then alternates HasMoreTasks and ExecuteCurrentTask; HasMoreTasks stores the
 * chosen actor in currentActor, which ExecuteCurrentTask reads. A task runs at once in its
 * district; otherwise the staff moves or hops one step there a frame later through game signals,
 * or falls back to raising funds or spending the action.
 */
using Common.Query;
using System.Collections;
using UnityEngine;

namespace Game {
	public abstract class AiStrategy : MonoBehaviour {
		/// <summary>
		/// Caps the per-staff budget computed in ResolveBudgetPerStaff, whatever the candidate's
		/// spare money.
		/// </summary>
		[Tooltip("The AIs maximum budget per turn")]
		[SerializeField]
		private int maxTurnBudget = 60000;

		/// <summary>
		/// Set by Init; ResolveBudgetPerStaff reads its money and salary totals.
		/// </summary>
		private CandidateViewModel candidate;

		/// <summary>
		/// One actor per staff member, in the same order as the candidate's StaffList.
		/// </summary>
		protected TaskActor[] actors;
		/// <summary>
		/// Maps task names to execution handlers; a task's name must be registered here for Execute
		/// to run it.
		/// </summary>
		protected TaskExecutionSystem executionSystem;
		/// <summary>
		/// Holds the actors, generators and scorers; Plan asks it for the best tasks and
		/// HasMoreTasks walks its sorted actors.
		/// </summary>
		protected ResourceTaskAssignment resourceAssignment;

		private ScorerSetData scorerSet;
		/// <summary>
		/// Turns scorerSet into scorers on resourceAssignment during PrepareScorers.
		/// </summary>
		private ScorerSetInterpreter interpreter = new ScorerSetInterpreter();

		/// <summary>
		/// Reset by PlanTurn and set after each ExecuteCurrentTask, so the same staff keeps acting
		/// until it can no longer execute.
		/// </summary>
		private TaskActor previousActor;  //Optimization so that the AI prefers previous tasks
		/// <summary>
		/// Written by HasMoreTasks and read by ExecuteCurrentTask and its helpers, so HasMoreTasks
		/// must return true before each execution.
		/// </summary>
		private TaskActor currentActor;

		public virtual void Awake() {
		}

		/// <summary>
		/// Actors must exist before PrepareResourceAssignment runs, and SetScorerSet must already
		/// have been called, because PrepareScorers asserts the set is present.
		/// </summary>
		public virtual void Init(CandidateViewModel candidate) {
			this.candidate = candidate;
			actors = new TaskActor[this.candidate.StaffList.Count];
			for (int i = 0; i < actors.Length; i++) {
				actors[i] = new TaskActor(this.candidate.StaffList[i]);
			}

			executionSystem = new TaskExecutionSystem();
			// Each gift variant gets its own GiftExecution instance, and both raise-funds keys map
			// to RaiseFundsExecution; "DefaultRaiseFunds" is the key AssignDefaultTask requests
			// from the pool.
			executionSystem.Add("Rally", new RallyExecution());
			executionSystem.Add("Campaign", new CampaignExecution());
			executionSystem.Add("Bribe", new BribeExecution());
			executionSystem.Add("Gift", new GiftExecution());
			executionSystem.Add("GiftFundPatron", new GiftExecution());
			executionSystem.Add("GiftInfluencePatron", new GiftExecution());
			executionSystem.Add("GiftPopularityPatron", new GiftExecution());
			executionSystem.Add("RaiseFunds", new RaiseFundsExecution());
			executionSystem.Add("DefaultRaiseFunds", new RaiseFundsExecution());
			executionSystem.Add("Fabricate", new FabricateExecution());
			executionSystem.Add("Blockade", new BlockadeExecution());
			executionSystem.Add("Threaten", new ThreatenExecution());
			executionSystem.Add("Settle", new SettleExecution());
			executionSystem.Add("Investigate", new InvestigateExecution());
			executionSystem.Add("Expel", new ExpelExecution());
			executionSystem.Add("Report", new ReportExecution());
			executionSystem.Add("PeoplePower", new PeoplePowerExecution());
			executionSystem.Add("Inspire", new InspireExecution());

			PrepareResourceAssignment();
		}

		/// <summary>
		/// Order is actors, then subclass task generators, then scorers interpreted from the scorer
		/// set.
		/// </summary>
		private void PrepareResourceAssignment() {
			this.resourceAssignment = new ResourceTaskAssignment();
			for (int i = 0; i < actors.Length; i++) {
				resourceAssignment.AddTaskActor(actors[i]);
			}
			PrepareTaskGenerators();
			PrepareScorers();
		}

		private void PrepareScorers() {
			resourceAssignment.ClearScorers();

			// Fails if SetScorerSet was not called before Init.
			Assertion.AssertNotNull(scorerSet);
			Debug.Log("Interpreting scorer: " + scorerSet.Id);
			interpreter.Interpret(scorerSet, resourceAssignment);
		}

		/// <summary>
		/// Called before new action points are given to the AI's staves
		/// </summary>
		public virtual void PlanTurn() {
			previousActor = null;
		}

		/// <summary>
		/// Plans the tasks for each staff member under the AI's jurisdiction
		/// </summary>
		public virtual void Plan() {
			// Order matters: old tasks are cleared and actor budgets set before tasks are chosen,
			// and the budget parameter can only be added after AssignBestTasks has given actors
			// tasks.
			ClearTasks();
			AssignActorBudget();
			resourceAssignment.AssignBestTasks();
			AssignTaskBudget();
		}

		public CandidateViewModel Candidate {
			get {
				return candidate;
			}
		}

		public bool HasMoreTasks() {
			// With no possible assignments, currentActor is left as it was and the turn's task
			// loop ends.
			if (resourceAssignment.PossibleAssignmentCount <= 0) {
				return false;
			}
			// Side effect: the chosen actor becomes the one ExecuteCurrentTask will act on.
			currentActor = ResolveCurrentActor();
			return !(currentActor == null);
		}

		/// <summary>
		/// Given all the TaskActors that can still execute an action, 
		/// determine which actor to return for action execution.
		/// First check the previous actor, then get the actor with the actor with the
		/// best score.
		/// </summary>
		private TaskActor ResolveCurrentActor() {
			//First, we check if the previous actor is still available so we will 
			//preserve previous actions to do the same task together
			if (previousActor != null) {
				// Keeps the last executed actor while it still has a task and can act, so its
				// remaining actions are spent before another actor is considered.
				if (CanExecute(previousActor)) {
					return previousActor;
				}
				// Cleared so later calls go straight to the sorted list.
				previousActor = null;
			}

			// The first actor in the assignment's sorted order that can still act is returned;
			// null ends the loop.
			for (int i = 0; i < resourceAssignment.SortedActorCount; i++) {
				TaskActor actor = resourceAssignment.GetSortedActorAt(i);
				if (CanExecute(actor)) {
					return actor;
				}
			}
			return null;
		}

		private static bool CanExecute(TaskActor actor) {
			// An actor qualifies only with a task assigned and a staff member that can still
			// execute actions.
			return actor.Task != null && actor.Staff.CanExecuteActions();
		}

		/// <summary>
		/// Executes the current task that is assigned to the actor.
		/// </summary>
		public void ExecuteCurrentTask() {
			Assertion.AssertNotNull(currentActor);
			Assertion.AssertNotNull(currentActor.Task);

			// Every task is expected to carry a "District" parameter; it is dereferenced without a
			// null check.
			DistrictViewModel givenDistrict = currentActor.Task.GetParameter("District") as DistrictViewModel;
			if (givenDistrict.Identifier.Equals(currentActor.Staff.CurrentDistrict)) {
				Select(currentActor.Staff);
				executionSystem.Execute(currentActor);
			} else if (currentActor.Staff.CanMove()) {
				Select(currentActor.Staff);
				// The move is dispatched a frame later through MoveLater, and it only takes the
				// next step toward the district, not the whole path.
				StartCoroutine(MoveLater(currentActor.Staff, givenDistrict));
			} else if (CurrentActorCanHop()) { //When a staff member has move actions 0
				Select(currentActor.Staff);
				StartCoroutine(HopLater(currentActor.Staff, givenDistrict));
			} else { //Otherwise, raise the funds for the current actor.
				// Reached when the staff is elsewhere, cannot move and cannot hop.
				ExecuteDefaultTask();
			}

			//For optimization so that the AI prefers previous tasks
			previousActor = currentActor;
		}

		private bool CurrentActorCanHop() {
			StaffViewModel staff = currentActor.Staff;
			// Couriers can always hop; staff of type None can hop only when their candidate's
			// unique action is "Hop".
			return staff.Type == StaffType.Courier ||
				(staff.Type == StaffType.None && staff.ParentCandidate.UniqueAction.Equals("Hop"));
		}

		/// <summary>
		/// Executes the default action/task.
		/// </summary>
		private void ExecuteDefaultTask() {
			DistrictViewModel currentDistrict = CoreUtils.GetDistrictViewModel(currentActor.Staff.CurrentDistrict);
			// Funds raising would yield here, used to decide between a real default task and
			// simply spending the action.
			int projectedFundsInCurrentDistrict = RaiseFundsController.ComputeExpectedFunds(currentDistrict, currentActor.Staff.ParentCandidate);

			if (projectedFundsInCurrentDistrict <= 0) {
				//Use the action to prevent potential infinite loops
				GameSignals.CONSUME_ACTION.ClearParameters();
				GameSignals.CONSUME_ACTION.AddParameter("StaffViewModel", currentActor.Staff);
				// The consumed action counts against the staff, so CanExecute eventually fails and
				// ResolveCurrentActor moves on.
				GameSignals.CONSUME_ACTION.Dispatch();

				// Completion is signalled a frame later, since no execution handler ran to report
				// it.
				StartCoroutine(NotifyActionExecutionCompleted());
				return;
			}

			// Replaces the actor's task with a funds-raising task in its current district, then
			// runs it in place.
			AssignDefaultTask(currentDistrict);
			Select(currentActor.Staff);
			executionSystem.Execute(currentActor);
		}

		/// <summary>
		/// Notify that the action execution is completed.
		/// </summary>
		private IEnumerator NotifyActionExecutionCompleted() {
			// Waits one frame before dispatching the completion signal.
			yield return null;
			GameSignals.ACTION_EXECUTION_COMPLETED.Dispatch();
		}

		/// <summary>
		/// Assigns the default task associated with raising funds in the current district.
		/// </summary>
		/// <param name="currentDistrict">The district where the staff member is currently assigned to.</param>
		private void AssignDefaultTask(DistrictViewModel currentDistrict) {
			DistrictViewModel givenDistrict = currentActor.Task.GetParameter("District") as DistrictViewModel;
			// The old task goes back to the pool before the actor's reference is cleared.
			TaskPool.Return((Task)currentActor.Task);

			currentActor.ClearTask();

			// A pooled task keyed to the "DefaultRaiseFunds" execution registered in Init.
			ITask defaultTask = TaskPool.Request("DefaultRaiseFunds");
			defaultTask.AddParameter("District", currentDistrict);
			currentActor.Assign(defaultTask);
			defaultTask.MarkAsAssigned();
		}

		public void SetScorerSet(ScorerSetData scorerSet) {
			this.scorerSet = scorerSet;
		}

		/// <summary>
		/// Dispatches SELECT_STAFF with the staff as its parameter; called before every execution,
		/// move and hop.
		/// </summary>
		protected static void Select(StaffViewModel staff) {
			GameSignals.SELECT_STAFF.ClearParameters();
			GameSignals.SELECT_STAFF.AddParameter("StaffViewModel", staff);
			GameSignals.SELECT_STAFF.Dispatch();
		}

		/// <summary>
		/// Waits one frame, then dispatches the move signal.
		/// </summary>
		private IEnumerator MoveLater(StaffViewModel staff, DistrictViewModel target) {
			yield return null;
			Move(staff, target);
		}

		private static void Move(StaffViewModel staff, DistrictViewModel targetDistrict) {
			// Only the next district on the route is sent, so reaching a distant district takes
			// several moves.
			DistrictViewModel path = ResolveNextDistrictPath(staff, targetDistrict);
			Assertion.AssertNotNull(path);
			GameSignals.EXECUTE_MOVE.ClearParameters();
			GameSignals.EXECUTE_MOVE.AddParameter("StaffViewModel", staff);
			GameSignals.EXECUTE_MOVE.AddParameter("District", path);
			GameSignals.EXECUTE_MOVE.Dispatch();
		}

		/// <summary>
		/// Waits one frame, then dispatches the hop signal.
		/// </summary>
		private IEnumerator HopLater(StaffViewModel staff, DistrictViewModel targetDistrict) {
			yield return null;
			Hop(staff, targetDistrict);
		}

		private static void Hop(StaffViewModel staff, DistrictViewModel targetDistrict) {
			DistrictViewModel path = ResolveNextDistrictPath(staff, targetDistrict);
			Assertion.AssertNotNull(path);
			GameSignals.EXECUTE_HOP.ClearParameters();
			GameSignals.EXECUTE_HOP.AddParameter("StaffViewModel", staff);
			GameSignals.EXECUTE_HOP.AddParameter("District", path);
			GameSignals.EXECUTE_HOP.Dispatch();
		}

		private static DistrictViewModel ResolveNextDistrictPath(StaffViewModel staff, DistrictViewModel targetDistrict) {
			// The staff must not already be in the target district.
			Assertion.Assert(!staff.CurrentDistrict.Equals(targetDistrict.Identifier));
			DistrictIslandView start = CoreUtils.GetDistrictIslandView(staff.CurrentDistrict);
			DistrictIslandView dest = CoreUtils.GetDistrictIslandView(targetDistrict.Identifier);
			// The path is resolved from the point of view of the staff's own candidate.
			DistrictIslandView result = ResolveNextDistrictPath(start, dest, staff.ParentCandidate.Identifier);
			return result.District;
		}

		private static DistrictIslandView ResolveNextDistrictPath(DistrictIslandView start, DistrictIslandView dest, string candidatePerspective) {
			// Delegates route finding to the registered "ResolveNextDistrictPath" query with
			// start, destination and candidate id.
			IQueryRequest query = QuerySystem.Start("ResolveNextDistrictPath");
			query.AddParameter("DistrictViewStart", start);
			query.AddParameter("DistrictViewDestination", dest);
			query.AddParameter("CandidateId", candidatePerspective);
			return QuerySystem.Complete<DistrictIslandView>(query);
		}

		protected void AssignActorBudget() {
			// Every actor gets the same full amount; the budget is not divided among staff.
			int budgetPerStaff = ResolveBudgetPerStaff();
			for (int i = 0; i < actors.Length; i++) {
				actors[i].AllocatedBudget = budgetPerStaff;
			}
		}

		protected void AssignTaskBudget() {
			int budgetPerStaff = ResolveBudgetPerStaff();
			for (int i = 0; i < actors.Length; i++) {
				ITask task = actors[i].Task;
				if (task != null) {
					// Each assigned task receives the same per-staff budget as a "Budget"
					// parameter.
					task.AddParameter("Budget", budgetPerStaff);
				}
			}
		}

		protected int ResolveBudgetPerStaff() {
			int totalDailyStaffSalary = candidate.TotalStaffDailySalary;
			// Spare money after one day of salaries, capped by maxTurnBudget: money 100000 and
			// salary 30000 give min(60000, 70000) = 60000; money 50000 gives 20000; money 20000
			// gives -10000, which the next check turns into 0.
			int budgetPerStaff = Mathf.Min(this.maxTurnBudget, candidate.Money - totalDailyStaffSalary);
			if (candidate.Money < totalDailyStaffSalary) {
				budgetPerStaff = 0;
			}
			return budgetPerStaff;
		}

		protected void ClearTasks() {
			for (int i = 0; i < actors.Length; i++) {
				actors[i].ClearTask();
			}
		}

		/// <summary>
		/// Subclasses add their task generators to resourceAssignment; called during Init after the
		/// actors are added and before the scorers.
		/// </summary>
		protected abstract void PrepareTaskGenerators();
	}
}

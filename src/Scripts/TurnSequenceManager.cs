/*
 * Drives the campaign's turn order with a state machine built once in Awake. There is an initial
 * turn for each candidate. Then a day repeats: command points, an end-of-week check, the weekend
 * report and end of day, followed by each candidate's switch, intermission, salary, wait, event
 * and turn, until election day. A state does its work in a delegate action. It then moves on at
 * once by sending an event to itself, or later when a signal callback forwards an event to the
 * machine. RESTART_TURN_SEQUENCE starts the machine, and Update ticks it.
 */
using System.Collections;
using Common;
using Common.Fsm;
using Common.Fsm.Action;
using Common.Query;
using Common.Signal;
using UnityEngine;

namespace Game
{
	// Manages the day/turn cycle.
	internal class TurnSequenceManager : MonoBehaviour
	{
		[SerializeField]
		private CandidatesManagerView candidatesManager;

		/// <summary>
		/// Written by Update from the machine's current state name. Nothing in this class reads it
		/// back.
		/// </summary>
		[SerializeField]
		private string currentState;

		private Fsm fsm;
		private const string SHOW_WEEKEND_REPORT_INTERVAL = "ShowWeekendReportInterval";

		private static readonly BoolGameVariable alwaysShowReputationDecay =
			new BoolGameVariable("AlwaysShowReputationDecay");

		private const string INITIAL_SWITCH_TURN = "InitialSwitchTurn";
		private const string WELCOME_TUTORIAL = "WelcomeTutorial";
		private const string BEGIN = "Begin";
		private const string END_TURN = "EndTurn";
		private const string FINISHED = "Finished";
		private const string REPUTATION_DECAY_DISMISSED = "ReputationDecayDismissed";
		private const string WEEKEND_REPORT_DISMISSED = "WeekendReportDismissed";
		private const string END_DAY_FINISHED = "EndDayFinished";
		private const string CONTINUE = "Continue";
		private const string NORMAL_DAY = "NormalDay";
		private const string LAST_DAY = "LastDay";
		private const string ELECTION_DAY = "ElectionDay";
		private const string SALARY_PAID = "SalaryPaid";
		private const string EVENT_DONE = "EventDone";
		private const string WELCOME_TUTORIAL_DONE = "WelcomeTutorialDone";

		/// <summary>
		/// Duration given to both salary wait actions before each sends FINISHED.
		/// </summary>
		private const float SALARY_WAIT_DURATION = 1f;

		/// <summary>
		/// Day numbers checked at the start of candidate 1's daily turn to fire tutorial signals:
		/// capture on day 3, undecided voters on day 4 and last day on day 26.
		/// </summary>
		private const int CAPTURED_TRIGGER = 3;
		private const int UNDECIDED_DAY_TRIGGER = 4;
		private const int LAST_DAY_DAY_TRIGGER = 26;

		/// <summary>
		/// Divisor used by IsEndOfWeek to find week boundaries.
		/// </summary>
		private static readonly IntGameVariable daysPerWeek = new IntGameVariable("DaysPerWeek");

		private FsmState initialSwitchTurn;
		private EventOpener eventOpener;

		private int showWeekendReportInterval = int.MinValue;

		private void Awake()
		{
			Assertion.AssertNotNull(candidatesManager);
			showWeekendReportInterval = GameVariablesQuery.GetInt(SHOW_WEEKEND_REPORT_INTERVAL);

			eventOpener = new EventOpener();
			// The machine is built before the listeners are added, so it exists by the time any
			// callback forwards an event. It is not started here; Restart starts it.
			PrepareFsm();

			GameSignals.RESTART_TURN_SEQUENCE.AddListener(Restart);
			GameSignals.END_TURN_REQUESTED.AddListener(EndTurn);
			GameSignals.CLOSE_REPUTATION_DECAY_SCREEN.AddListener(OnReputationDecayClosed);
			GameSignals.WEEKEND_REPORT_CLOSED.AddListener(OnWeekendReportClosed);
			GameSignals.DAY_COUNT_DISPLAY_FINISHED.AddListener(OnDayCountDisplayFinished);
			GameSignals.PROCESS_STAFF_SALARY_DONE.AddListener(OnSalaryProcessingDone);

			GameSignals.TUTORIAL_WORLD_MAP_DONE.AddListener(OnWelcomeTutorialDone);
		}

		private void OnDestroy()
		{
			GameSignals.RESTART_TURN_SEQUENCE.RemoveListener(Restart);
			GameSignals.END_TURN_REQUESTED.RemoveListener(EndTurn);
			GameSignals.CLOSE_REPUTATION_DECAY_SCREEN.RemoveListener(OnReputationDecayClosed);
			GameSignals.WEEKEND_REPORT_CLOSED.RemoveListener(OnWeekendReportClosed);
			GameSignals.DAY_COUNT_DISPLAY_FINISHED.RemoveListener(OnDayCountDisplayFinished);
			GameSignals.PROCESS_STAFF_SALARY_DONE.RemoveListener(OnSalaryProcessingDone);

			GameSignals.TUTORIAL_WORLD_MAP_DONE.RemoveListener(OnWelcomeTutorialDone);
		}

		private void Update()
		{
			// The machine is ticked every frame, and delayed actions such as the salary waits run
			// through this call.
			fsm.Update();

			FsmState state = fsm.GetCurrentState();

			// When no state is current, the mirrored name keeps its previous value.
			if (state != null)
			{
				currentState = state.GetName();
			}
		}

		// ReSharper disable once FunctionComplexityOverflow - it's complex and that's OK.
		private void PrepareFsm()
		{
			// All states are created first, so the transitions at the end of this method can refer
			// to any of them regardless of order.
			fsm = new Fsm("TurnSequenceManager");

			// Possible initial shot + switch turn
			FsmState welcomeTutorial = fsm.AddState(WELCOME_TUTORIAL);
			initialSwitchTurn = fsm.AddState(INITIAL_SWITCH_TURN);

			FsmState initialCandidate1Intermission = fsm.AddState("InitialCandidate1Intermission");
			FsmState waitForTurn1 = fsm.AddState("WaitForTurn1"); // first event/opponent sequence.
			FsmState initialCandidate2SwitchTurn = fsm.AddState("InitialCandidate2SwitchTurn");

			FsmState initialCandidate2Intermission = fsm.AddState("InitialCandidate2Intermission");
			FsmState waitForTurn2 = fsm.AddState("WaitForTurn2"); // second event/opponent sequence.
			FsmState assignCommandPoints = fsm.AddState("AssignCommandPoints");
			FsmState endOfWeek = fsm.AddState("EndOfWeek");
			FsmState weekendReport = fsm.AddState("WeekendReport");
			FsmState endDay = fsm.AddState("EndDay");
			FsmState election = fsm.AddState("Election");

			// Daily Sequence
			FsmState candidate1SwitchTurn = fsm.AddState("Candidate1SwitchTurn");
			FsmState candidate1Intermission = fsm.AddState("Candidate1Intermission");
			FsmState normalCandidate1Salary = fsm.AddState("Candidate1Salary");
			FsmState normalCandidate1SalaryWait = fsm.AddState("Candidate1SalaryWait");
			FsmState normalCandidate1Event = fsm.AddState("Candidate1Event");
			FsmState normalCandidate1Turn = fsm.AddState("Candidate1Turn");

			FsmState candidate2SwitchTurn = fsm.AddState("Candidate2SwitchTurn");
			FsmState enemyIntermission = fsm.AddState("EnemyIntermission");
			FsmState normalCandidate2Salary = fsm.AddState("Candidate2Salary");
			FsmState normalCandidate2SalaryWait = fsm.AddState("Candidate2SalaryWait");
			FsmState normalCandidate2Event = fsm.AddState("Candidate2Event");
			FsmState normalCandidate2Turn = fsm.AddState("Candidate2Turn");
			
			/////////////// INITIAL TURN ///////////////

			welcomeTutorial.AddAction(new FsmDelegateAction(welcomeTutorial,
				delegate { GameSignals.TUTORIAL_WORLD_MAP.Dispatch(); }));

			// Runs on each Restart. In tutorial mode it detours through the welcome tutorial,
			// which waits for TUTORIAL_WORLD_MAP_DONE. Otherwise it goes straight to candidate 1's
			// initial intermission.
			initialSwitchTurn.AddAction(new FsmDelegateAction(initialSwitchTurn,
				delegate(FsmState owner)
				{
					candidatesManager.ExecuteInitialSwitchTurn();

					if (candidatesManager.CandidatesManager.CampaignManager.IsTutorialMode)
					{
						owner.SendEvent(WELCOME_TUTORIAL);
					}
					else
					{
						owner.SendEvent(BEGIN);
					}
				}));

			// In AI optimization mode every intermission is skipped by sending FINISHED at once.
			// Otherwise FINISHED arrives only when the intermission's callback runs.
			initialCandidate1Intermission.AddAction(new FsmDelegateAction(initialCandidate1Intermission,
				delegate(FsmState owner)
				{
					if (AiOptimization.IsAiOptimizationMode())
					{
						owner.SendEvent(FINISHED);
					}
					else
					{
						GameSignals.SHOW_HUD.Dispatch();
						PlayTurnIntermission(owner, FINISHED);
					}
				}));

			// Opens candidate 1's event and starts AI handling, but sends no event itself. The
			// state leaves only on END_TURN, which arrives through the END_TURN_REQUESTED signal.
			waitForTurn1.AddAction(new FsmDelegateAction(waitForTurn1,
				delegate
				{
					eventOpener.Execute(candidatesManager.CandidatesManager.CurrentCandidate);
					ProcessAi();
				}));

			// In the initial turn, start-of-turn processes run right after the switch. The daily
			// sequence runs them later, in Candidate2Turn after salary and event.
			initialCandidate2SwitchTurn.AddAction(new FsmDelegateAction(initialCandidate2SwitchTurn,
				delegate(FsmState owner)
				{
					candidatesManager.ExecuteSwitchTurn();
					candidatesManager.ExecuteRunStartOfTurnProcesses();
					GameSignals.CANDIDATE_2_TURN.Dispatch();
					owner.SendEvent(FINISHED);
				}));

			initialCandidate2Intermission.AddAction(new FsmDelegateAction(initialCandidate2Intermission,
				delegate(FsmState owner)
				{
					// For an AI candidate, the HUD is hidden, panels and toggles are closed and an
					// input lock layer is pushed. Candidate1Turn pops it when the current
					// candidate's opponent is AI, and Election pops it when the current candidate
					// is AI.
					if (candidatesManager.CandidatesManager.CurrentCandidate.IsAiControlled())
					{
						GameSignals.HIDE_HUD.Dispatch();
						GameSignals.CLOSE_DISTRICT_INFO_PANEL.Dispatch();
						GameSignals.SET_ALL_TOGGLES_OFF.Dispatch();
						InputLayerUtils.PushLockLayer();
					}

					if (AiOptimization.IsAiOptimizationMode())
					{
						owner.SendEvent(FINISHED);
					}
					else
					{
						PlayTurnIntermission(owner, FINISHED);
					}
				}));

			waitForTurn2.AddAction(new FsmDelegateAction(waitForTurn2,
				delegate
				{
					eventOpener.Execute(candidatesManager.CandidatesManager.CurrentCandidate);
					ProcessAi();
				}));

			// Reached after candidate 2's END_TURN in both the initial and the daily sequence.
			// Command points are therefore assigned once per cycle, before the end-of-week check.
			assignCommandPoints.AddAction(new FsmDelegateAction(assignCommandPoints,
				delegate(FsmState owner)
				{
					GameSignals.RESUME_WORLD.Dispatch();
					GameSignals.DISABLE_END_TURN.Dispatch();
					candidatesManager.ExecuteAssignCommandPoints();
					owner.SendEvent(FINISHED);
				}
			));

			endOfWeek.AddAction(new FsmDelegateAction(endOfWeek,
				delegate(FsmState owner)
				{
					// Reputation decay and END_OF_WEEK are dispatched only on week boundaries.
					// FINISHED is sent either way, so this state never waits.
					if (IsEndOfWeek())
					{
						GameSignals.PROCESS_REPUTATION_DECAY.Dispatch();
						GameSignals.END_OF_WEEK.Dispatch();
					}

					owner.SendEvent(FINISHED);
				}));

			weekendReport.AddAction(new FsmDelegateAction(weekendReport,
				delegate(FsmState owner)
				{
					// PROCESS_WEEKEND_REPORT is dispatched every day, before any check.
					GameSignals.PROCESS_WEEKEND_REPORT.Dispatch();

					// With two AI candidates the report screen is never opened, so nothing has to
					// wait for a dismissal.
					if (BothPlayersAreAi())
					{
						owner.SendEvent(CONTINUE);
						return;
					}

					// The report opens only on a week boundary and never when DayCount is 1. In
					// that case the state waits for WEEKEND_REPORT_DISMISSED, which
					// OnWeekendReportClosed sends.
					bool isFirstDay = candidatesManager.CandidatesManager.CampaignManager.DayCount == 1;
					var needsReport = IsEndOfWeek() && !isFirstDay;

					if (needsReport)
					{
						GameSignals.OPEN_WEEKEND_REPORT.Dispatch();
					}
					else
					{
						owner.SendEvent(CONTINUE);
					}
				}));

			endDay.AddAction(new FsmDelegateAction(endDay,
				delegate(FsmState owner)
				{
					// The day is ended before the election check, so an election day still gets
					// ExecuteEndDay and DAY_ENDED first.
					candidatesManager.ExecuteEndDay();
					GameSignals.DAY_ENDED.Dispatch();

					if (candidatesManager.CandidatesManager.CampaignManager.IsElectionDay)
					{
						owner.SendEvent(ELECTION_DAY);
					}
					else if (AiOptimization.IsAiOptimizationMode())
					{
						owner.SendEvent(END_DAY_FINISHED);
					}
					else
					{
						// The next day waits for the scene transition. Its TransitionAction
						// dispatches END_DAY_TRANSITION, and its FinishAction sends
						// END_DAY_FINISHED to move on. OnDayCountDisplayFinished can send the same
						// event.
						Signal playDayCountTransition = GameSignals.REQUEST_SCENE_TRANSITION;
						// The signal object is shared, so parameters left from an earlier dispatch
						// are cleared before new ones are added. Every reuse of a GameSignals
						// signal with parameters in this class follows the same pattern.
						playDayCountTransition.ClearParameters();
						playDayCountTransition.AddParameter("TransitionAction",
							(System.Action)(() => GameSignals.END_DAY_TRANSITION.Dispatch()));
						playDayCountTransition.AddParameter("FinishAction",
							(System.Action)(() => owner.SendEvent(END_DAY_FINISHED)));
						playDayCountTransition.Dispatch();
					}
				}));

			candidate1SwitchTurn.AddAction(new FsmDelegateAction(candidate1SwitchTurn,
				delegate(FsmState owner)
				{
					// Only switches the candidate. The daily start-of-turn processes run later, in
					// Candidate1Turn.
					candidatesManager.ExecuteSwitchTurn();
					owner.SendEvent(FINISHED);
				}));

			candidate1Intermission.AddAction(new FsmDelegateAction(candidate1Intermission,
				delegate(FsmState owner)
				{
					if (AiOptimization.IsAiOptimizationMode())
					{
						owner.SendEvent(FINISHED);
					}
					else
					{
						GameSignals.SHOW_HUD.Dispatch();
						PlayTurnIntermission(owner, FINISHED);
					}
				}));

			// Only dispatches PROCESS_STAFF_SALARY and then waits. OnSalaryProcessingDone turns
			// PROCESS_STAFF_SALARY_DONE into SALARY_PAID.
			normalCandidate1Salary.AddAction(new FsmDelegateAction(normalCandidate1Salary,
				delegate { GameSignals.PROCESS_STAFF_SALARY.Dispatch(); }));

			// The wait action is given the timer name WorldTime and sends FINISHED once
			// SALARY_WAIT_DURATION has run.
			var normalCandidate1SalaryWaitAction = new TimedWaitAction(normalCandidate1SalaryWait, "WorldTime",
				FINISHED);
			normalCandidate1SalaryWaitAction.Init(SALARY_WAIT_DURATION);
			normalCandidate1SalaryWait.AddAction(normalCandidate1SalaryWaitAction);

			normalCandidate1Event.AddAction(new FsmDelegateAction(normalCandidate1Event,
				delegate(FsmState owner)
				{
					// An event opens only when DayCount is above 0. FINISHED is sent either way.
					if (candidatesManager.CandidatesManager.CampaignManager.DayCount > 0)
					{
						eventOpener.Execute(candidatesManager.CandidatesManager.CurrentCandidate);
					}

					owner.SendEvent(FINISHED);
				}));

			normalCandidate1Turn.AddAction(new FsmDelegateAction(normalCandidate1Turn,
				delegate
				{
					candidatesManager.ExecuteRunStartOfTurnProcesses();
					GameSignals.ENABLE_END_TURN.Dispatch();

					// Candidate 1's opponent being AI means a lock was pushed when that opponent's
					// turn began, so it is popped here to return input.
					if (candidatesManager.CandidatesManager.CurrentCandidate.Opponent.IsAiControlled())
					{
						InputLayerUtils.PopLockLayer();
					}

					ProcessAi();

					Signal candidate1TurnControlStarted = GameSignals.CANDIDATE_TURN_CONTROL_STARTED;
					candidate1TurnControlStarted.ClearParameters();
					candidate1TurnControlStarted.AddParameter("CurrentCandidate",
						candidatesManager.CandidatesManager.CurrentCandidate);
					candidate1TurnControlStarted.Dispatch();

					// The day number comes from the query system. At most one tutorial signal
					// fires, and only in candidate 1's turn.
					int dayNumber = QuerySystem.Query<int>("GetDayNumber");
					if (dayNumber == UNDECIDED_DAY_TRIGGER)
					{
						GameSignals.TUTORIAL_UNDECIDED_VOTERS.Dispatch();
					}
					else if (dayNumber == CAPTURED_TRIGGER)
					{
						GameSignals.TUTORIAL_CAPTURE.Dispatch();
					}
					else if (dayNumber == LAST_DAY_DAY_TRIGGER)
					{
						GameSignals.TUTORIAL_LAST_DAY.Dispatch();
					}
				}));

			candidate2SwitchTurn.AddAction(new FsmDelegateAction(candidate2SwitchTurn,
				delegate(FsmState owner)
				{
					// The replace-staff panel is closed and end turn is disabled before the
					// switch, so candidate 1 cannot end the turn again mid-handover.
					GameSignals.CLOSE_REPLACE_STAFF_PANEL.Dispatch();
					GameSignals.DISABLE_END_TURN.Dispatch();
					candidatesManager.ExecuteSwitchTurn();
					GameSignals.CANDIDATE_2_TURN.Dispatch();
					owner.SendEvent(FINISHED);
				}));

			enemyIntermission.AddAction(new FsmDelegateAction(enemyIntermission,
				delegate(FsmState owner)
				{
					// Same AI handling as the initial intermission. The lock pushed here is popped
					// in Candidate1Turn or Election.
					if (candidatesManager.CandidatesManager.CurrentCandidate.IsAiControlled())
					{
						GameSignals.HIDE_HUD.Dispatch();
						GameSignals.CLOSE_DISTRICT_INFO_PANEL.Dispatch();
						GameSignals.SET_ALL_TOGGLES_OFF.Dispatch();
						InputLayerUtils.PushLockLayer();
					}

					if (AiOptimization.IsAiOptimizationMode())
					{
						owner.SendEvent(FINISHED);
					}
					else
					{
						PlayTurnIntermission(owner, FINISHED);
					}
				}));

			normalCandidate2Salary.AddAction(new FsmDelegateAction(normalCandidate2Salary,
				delegate
				{
					GameSignals.PROCESS_STAFF_SALARY.Dispatch();
				}));

			var normalCandidate2SalaryWaitAction = new TimedWaitAction(normalCandidate2SalaryWait, "WorldTime",
				FINISHED);
			normalCandidate2SalaryWaitAction.Init(SALARY_WAIT_DURATION);
			normalCandidate2SalaryWait.AddAction(normalCandidate2SalaryWaitAction);

			normalCandidate2Event.AddAction(new FsmDelegateAction(normalCandidate2Event,
				delegate(FsmState owner)
				{
					if (candidatesManager.CandidatesManager.CampaignManager.DayCount > 0)
					{
						eventOpener.Execute(candidatesManager.CandidatesManager.CurrentCandidate);
					}

					owner.SendEvent(FINISHED);
				}));

			normalCandidate2Turn.AddAction(new FsmDelegateAction(normalCandidate2Turn,
				delegate
				{
					// Unlike Candidate1Turn, this turn pops no lock and fires no tutorial signals.
					candidatesManager.ExecuteRunStartOfTurnProcesses();
					GameSignals.ENABLE_END_TURN.Dispatch();
					ProcessAi();
					
					Signal candidate2TurnControlStarted = GameSignals.CANDIDATE_TURN_CONTROL_STARTED;
					candidate2TurnControlStarted.ClearParameters();
					candidate2TurnControlStarted.AddParameter("CurrentCandidate",
						candidatesManager.CandidatesManager.CurrentCandidate);
					candidate2TurnControlStarted.Dispatch();
				}));

			election.AddAction(new FsmDelegateAction(election,
				delegate
				{
					// Pops the lock pushed when an AI candidate's turn began. No transitions are
					// added from Election, so the machine stays in this state.
					if (candidatesManager.CandidatesManager.CurrentCandidate.IsAiControlled())
					{
						InputLayerUtils.PopLockLayer();
					}

					GameSignals.ENABLE_END_TURN.Dispatch();
					TransitionToElection();
				}));

			//////////* Connect all states through actions and transitions. *///////////*
			// Connect welcome tutorial
			initialSwitchTurn.AddTransition(WELCOME_TUTORIAL, welcomeTutorial);
			// BEGIN skips the welcome tutorial, and both paths meet at candidate 1's initial
			// intermission.
			initialSwitchTurn.AddTransition(BEGIN, initialCandidate1Intermission);
			welcomeTutorial.AddTransition(WELCOME_TUTORIAL_DONE, initialCandidate1Intermission);

			// Connect initial turn.
			initialCandidate1Intermission.AddTransition(FINISHED, waitForTurn1);
			waitForTurn1.AddTransition(END_TURN, initialCandidate2SwitchTurn);
			initialCandidate2SwitchTurn.AddTransition(FINISHED, initialCandidate2Intermission);
			initialCandidate2Intermission.AddTransition(FINISHED, waitForTurn2);
			waitForTurn2.AddTransition(END_TURN, assignCommandPoints);
			assignCommandPoints.AddTransition(FINISHED, endOfWeek);
			endOfWeek.AddTransition(FINISHED, weekendReport);
			// A dismissed report and a skipped one both lead to EndDay.
			weekendReport.AddTransition(WEEKEND_REPORT_DISMISSED, endDay);
			weekendReport.AddTransition(CONTINUE, endDay);
			// ... and the daily sequence.
			endDay.AddTransition(END_DAY_FINISHED, candidate1SwitchTurn);
			// Election day leaves the daily loop instead of starting candidate 1's next turn.
			endDay.AddTransition(ELECTION_DAY, election);
			candidate1SwitchTurn.AddTransition(FINISHED, candidate1Intermission);
			candidate1Intermission.AddTransition(FINISHED, normalCandidate1Salary);
			normalCandidate1Salary.AddTransition(SALARY_PAID, normalCandidate1SalaryWait);
			normalCandidate1SalaryWait.AddTransition(FINISHED, normalCandidate1Event);
			normalCandidate1Event.AddTransition(FINISHED, normalCandidate1Turn);
			normalCandidate1Turn.AddTransition(END_TURN, candidate2SwitchTurn);
			candidate2SwitchTurn.AddTransition(FINISHED, enemyIntermission);
			enemyIntermission.AddTransition(FINISHED, normalCandidate2Salary);
			normalCandidate2Salary.AddTransition(SALARY_PAID, normalCandidate2SalaryWait);
			normalCandidate2SalaryWait.AddTransition(FINISHED, normalCandidate2Event);
			normalCandidate2Event.AddTransition(FINISHED, normalCandidate2Turn);
			// Candidate 2's daily END_TURN loops back to AssignCommandPoints, which closes the
			// daily cycle.
			normalCandidate2Turn.AddTransition(END_TURN, assignCommandPoints);
		}

		/// <summary>
		/// Dispatches the woosh transition and then requests the turn intermission. Its callback
		/// Action sends eventOnFinish to owner. A null or empty event name makes that callback do
		/// nothing, so the state waits for some other event.
		/// </summary>
		private void PlayTurnIntermission(FsmState owner, string eventOnFinish)
		{
			Signal transitionWooshSignal = GameSignals.TRANSITION_WOOSH;
			transitionWooshSignal.ClearParameters();
			transitionWooshSignal.Dispatch();

			Signal playIntermissionSignal = GameSignals.PLAY_TURN_INTERMISSION;
			playIntermissionSignal.ClearParameters();
			playIntermissionSignal.AddParameter("Action", (System.Action)(() =>
			{
				if (!string.IsNullOrEmpty(eventOnFinish))
				{
					owner.SendEvent(eventOnFinish);
				}
			}));
			playIntermissionSignal.Dispatch();
		}

		/// <summary>
		/// True for a DayNumber above 1 that is a multiple of DaysPerWeek. With 7 days per week,
		/// days 7, 14 and 21 are true and day 8 is false. Day 1 is never true, even when
		/// DaysPerWeek is 1.
		/// </summary>
		private bool IsEndOfWeek()
		{
			int dayIndex = candidatesManager.CandidatesManager.CampaignManager.DayNumber;
			return (dayIndex > 1) && (dayIndex % daysPerWeek.Value == 0);
		}

		private bool BothPlayersAreAi()
		{
			return candidatesManager.CandidatesManager.Candidate1.IsAiControlled() &&
			       candidatesManager.CandidatesManager.Candidate2.IsAiControlled();
		}

		/// <summary>
		/// The world is sped up only for an AI current candidate, but START_AI_CONTROL is
		/// dispatched for every candidate.
		/// </summary>
		private void ProcessAi()
		{
			SpeedUpWorldIfAi();
			GameSignals.START_AI_CONTROL.Dispatch();
		}

		private void SpeedUpWorldIfAi()
		{
			if (candidatesManager.CandidatesManager.CurrentCandidate.IsAiControlled())
			{
				GameSignals.SPEED_UP_WORLD.Dispatch();
			}
		}

		// ======== Signal callbacks ======== //
		private void Restart(ISignalParameters parameters)
		{
			// Starts or restarts the machine at InitialSwitchTurn, from whatever state it is in.
			fsm.Start(INITIAL_SWITCH_TURN);
		}

		private void EndTurn(ISignalParameters parameters)
		{
			// Sent to whatever state is current. Only WaitForTurn1, WaitForTurn2, Candidate1Turn
			// and Candidate2Turn have an END_TURN transition.
			fsm.SendEvent(END_TURN);
		}

		private void OnReputationDecayClosed(ISignalParameters parameters)
		{
			StartCoroutine(SendReputationDecayDismissed());
		}

		private IEnumerator SendReputationDecayDismissed()
		{
			yield return null; // wait until after next update to prevent 2 events happening during 1 update.
			fsm.SendEvent(REPUTATION_DECAY_DISMISSED);
		}

		private void OnWeekendReportClosed(ISignalParameters parameters)
		{
			fsm.SendEvent(WEEKEND_REPORT_DISMISSED);
		}

		private void OnDayCountDisplayFinished(ISignalParameters parameters)
		{
			fsm.SendEvent(END_DAY_FINISHED);
		}

		private void OnSalaryProcessingDone(ISignalParameters parameters)
		{
			fsm.SendEvent(SALARY_PAID);
		}

		/// <summary>
		/// Unlike the end-of-day transition, no FinishAction is set, so no event returns to the
		/// machine afterwards.
		/// </summary>
		private void TransitionToElection()
		{
			Signal playDayCountTransition = GameSignals.REQUEST_SCENE_TRANSITION;
			playDayCountTransition.ClearParameters();
			playDayCountTransition.AddParameter("TransitionAction",
				(System.Action)(ElectionTransitionAction));
			playDayCountTransition.Dispatch();
		}

		private void ElectionTransitionAction()
		{
			GameSignals.ELECTION_DAY.Dispatch();
			GameSignals.OPEN_ELECTION_PANEL.Dispatch();
		}
        
        private void OnWelcomeTutorialDone(ISignalParameters parameters)
        {
			// Moves WelcomeTutorial on to candidate 1's initial intermission.
			fsm.SendEvent(WELCOME_TUTORIAL_DONE);
		}
	}
}

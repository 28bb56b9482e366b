/*
 * Runs AI-controlled candidates' turns with a finite state machine driven from Update and from
 * game signals. Awake loads scorer sets from an XML file under streaming assets, gives one to each
 * strategy, builds the state machine and registers a query for the fittest scorer set. A start-AI
 * signal, when it is not election day and the current candidate is AI-controlled, enters Setup.
 * From there the machine loops: plan, execute a task, wait for a completion signal or a timeout,
 * replan, pause, then check for more tasks. When no tasks remain it re-enables end turn and
 * requests it. The strategy used always belongs to whichever candidate is current.
 */
using Common;
using Common.Fsm;
using Common.Fsm.Action;
using Common.Query;
using Common.Signal;
using Common.Utils;
using Game;
using System.Collections;
using System.IO;
using UnityEngine;

public class AiHandlerView : AiHandlerViewViewBase
{
    [SerializeField]
    private string inputLayerName;

    [SerializeField]
    private string strategiesXmlPath;

    /// <summary>
    /// Indexed by candidate position in CandidatesManager: entry 0 serves candidate 0 and entry 1
    /// serves candidate 1.
    /// </summary>
    [SerializeField]
    private AiStrategy[] aiStrategies;

    [SerializeField]
    private float waitPerAction = 0.5f;

    [SerializeField]
    private string[] scorerIds;

    /// <summary>
    /// Mirrors the machine's current state name each frame, and is empty while no state is active.
    /// </summary>
    [SerializeField]
    private string currentState;

    private Fsm fsm;

    private AiStrategiesDataHandler strategiesHandler = new AiStrategiesDataHandler();
    private const string SETUP = "Setup";
    private const string FINISHED = "Finished";
    private const string YES = "Yes";
    private const string NO = "No";
    private const string ACTION_COMPLETED = "ActionCompleted";
    private const string ACTION_COMPLETED_SUCCESS = "ActionCompletedSuccess";
    private const string MOVE_COMPLETED = "MoveCompleted";
    private const float INITIAL_WAIT_DURATION = 0.5f;

    public override void Awake()
    {
        base.Awake();
        Assertion.AssertNotEmpty(this.inputLayerName);
        string path = Application.streamingAssetsPath + "/" + this.strategiesXmlPath;
        string xml = File.ReadAllText(path);
        this.strategiesHandler.Parse(xml);
        // Exactly two scorer ids are expected; strategy i receives the scorer set named by
        // scorerIds[i].
        Assertion.Assert(this.scorerIds.Length == 2);
        for (int i = 0; i < this.aiStrategies.Length; i++)
        {
            ScorerSetData scorer = this.strategiesHandler.Find(this.scorerIds[i]);
            this.aiStrategies[i].SetScorerSet(scorer);
        }
        this.PrepareFsm();
        GameSignals.ACTION_EXECUTION_COMPLETED.AddListener(new Signal.SignalListener(this.OnActionCompleted));
        GameSignals.ACTION_EXECUTION_COMPLETED_SUCCESS.AddListener(new Signal.SignalListener(this.OnActionCompletedSuccess));
        GameSignals.MOVE_COMPLETED.AddListener(new Signal.SignalListener(this.OnMoveCompleted));
        GameSignals.START_AI_CONTROL.AddListener(new Signal.SignalListener(this.OnStartAiControl));
        GameSignals.UPDATE_AI_SCORERS.AddListener(new Signal.SignalListener(this.UpdateAiScorers));
        // Resolves to whatever the parsed strategies data reports as fittest, independent of which
        // sets are currently assigned to the strategies.
        QuerySystem.RegisterResolver("GetFittestScorerSet", delegate (IQueryRequest request, IMutableQueryResult result)
        {
            result.Set(this.strategiesHandler.GetFittest());
        });
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        GameSignals.ACTION_EXECUTION_COMPLETED.RemoveListener(new Signal.SignalListener(this.OnActionCompleted));
        GameSignals.ACTION_EXECUTION_COMPLETED_SUCCESS.RemoveListener(new Signal.SignalListener(this.OnActionCompletedSuccess));
        GameSignals.MOVE_COMPLETED.RemoveListener(new Signal.SignalListener(this.OnMoveCompleted));
        GameSignals.START_AI_CONTROL.RemoveListener(new Signal.SignalListener(this.OnStartAiControl));
        GameSignals.UPDATE_AI_SCORERS.RemoveListener(new Signal.SignalListener(this.UpdateAiScorers));
        QuerySystem.RemoveResolver("GetFittestScorerSet");
    }

    public override void InitializeCandidatesExecuted()
    {
        base.InitializeCandidatesExecuted();
        Assertion.Assert(this.aiStrategies.Length > 0);
        this.aiStrategies[0].Init(base.CandidatesManager.Candidates[0]);
        this.aiStrategies[1].Init(base.CandidatesManager.Candidates[1]);
    }

    private void PrepareFsm()
    {
        this.fsm = new Fsm("AiHandlerView");
        FsmState fsmState = this.fsm.AddState("Setup");
        FsmState fsmState2 = this.fsm.AddState("InitialWait");
        FsmState fsmState3 = this.fsm.AddState("HasMoreTasks");
        FsmState fsmState4 = this.fsm.AddState("ExecuteCurrentTask");
        FsmState fsmState5 = this.fsm.AddState("Replan");
        FsmState fsmState6 = this.fsm.AddState("NextTaskWait");
        FsmState fsmState7 = this.fsm.AddState("EndTurn");
        // Setup disables the end turn control for the AI turn, then calls PlanTurn before Plan.
        fsmState.AddAction(new FsmDelegateAction(fsmState, delegate (FsmState owner)
        {
            GameSignals.DISABLE_END_TURN.Dispatch();
            this.CurrentCandidateStrategy.PlanTurn();
            this.CurrentCandidateStrategy.Plan();
            owner.SendEvent("Finished");
        }));
        // In optimisation mode the initial wait finishes at once instead of waiting 0.5 seconds of
        // system time.
        if (Game.AiOptimization.IsAiOptimizationMode())
        {
            fsmState2.AddAction(new FsmDelegateAction(fsmState2, delegate (FsmState owner)
            {
                owner.SendEvent("Finished");
            }));
        }
        else
        {
            TimedWaitAction timedWaitAction = new TimedWaitAction(fsmState2, "SystemTime", "Finished");
            timedWaitAction.Init(0.5f);
            fsmState2.AddAction(timedWaitAction);
        }
        fsmState3.AddAction(new FsmDelegateAction(fsmState3, delegate (FsmState owner)
        {
            if (this.CurrentCandidateStrategy.HasMoreTasks())
            {
                owner.SendEvent("Yes");
            }
            else
            {
                owner.SendEvent("No");
            }
        }));
        fsmState4.AddAction(new FsmDelegateAction(fsmState4, delegate (FsmState owner)
        {
            this.CurrentCandidateStrategy.ExecuteCurrentTask();
        }));
        // Fallback timer: if no completion signal arrives within 7 seconds of world time, the
        // state acts as if the action succeeded and moves on to Replan.
        TimedWaitAction timedWaitAction2 = new TimedWaitAction(fsmState4, "WorldTime", "ActionCompletedSuccess");
        timedWaitAction2.Init(7f);
        fsmState4.AddAction(timedWaitAction2);
        fsmState5.AddAction(new FsmDelegateAction(fsmState5, delegate (FsmState owner)
        {
            this.CurrentCandidateStrategy.Plan();
            owner.SendEvent("Finished");
        }));
        // In optimisation mode the pause between tasks is one frame, not waitPerAction seconds of
        // world time. Finished is sent from a coroutine rather than straight from the entry
        // action.
        if (Game.AiOptimization.IsAiOptimizationMode())
        {
            fsmState6.AddAction(new FsmDelegateAction(fsmState6, delegate (FsmState owner)
            {
                this.StartCoroutine(this.SendEventLater(owner, "Finished"));
            }));
        }
        else
        {
            TimedWaitAction timedWaitAction3 = new TimedWaitAction(fsmState6, "WorldTime", "Finished");
            timedWaitAction3.Init(this.waitPerAction);
            fsmState6.AddAction(timedWaitAction3);
        }
        // EndTurn has no outgoing transition, so the machine stays there until StartAiControl
        // restarts it at Setup.
        fsmState7.AddAction(new FsmDelegateAction(fsmState7, delegate (FsmState owner)
        {
            GameSignals.ENABLE_END_TURN.Dispatch();
            GameSignals.END_TURN_REQUESTED.Dispatch();
        }));
        fsmState.AddTransition("Finished", fsmState2);
        fsmState2.AddTransition("Finished", fsmState3);
        fsmState3.AddTransition("Yes", fsmState4);
        fsmState3.AddTransition("No", fsmState7);
        // Either kind of action completion leads to replanning, while a completed move skips
        // replanning and goes straight to the pause between tasks.
        fsmState4.AddTransition("ActionCompletedSuccess", fsmState5);
        fsmState4.AddTransition("ActionCompleted", fsmState5);
        fsmState4.AddTransition("MoveCompleted", fsmState6);
        fsmState5.AddTransition("Finished", fsmState6);
        fsmState6.AddTransition("Finished", fsmState3);
    }

    private IEnumerator SendEventLater(FsmState owner, string eventId)
    {
        // Waits one frame before sending the event.
        yield return null;
        owner.SendEvent(eventId);
        yield break;
    }

    private AiStrategy CurrentCandidateStrategy
    {
        get
        {
            // With two candidates, the current candidate at index 1 selects aiStrategies[1].
            int candidateIndex = base.CandidatesManager.GetCandidateIndex(base.CandidatesManager.CurrentCandidate);
            return this.aiStrategies[candidateIndex];
        }
    }

    /// <summary>
    /// Replaces both strategies' scorer sets from the Scorer1 and Scorer2 signal parameters, in
    /// candidate order.
    /// </summary>
    private void UpdateAiScorers(ISignalParameters parameters)
    {
        ScorerSetData scorerSetData = parameters.GetParameter("Scorer1") as ScorerSetData;
        this.aiStrategies[0].SetScorerSet(scorerSetData);
        ScorerSetData scorerSetData2 = parameters.GetParameter("Scorer2") as ScorerSetData;
        this.aiStrategies[1].SetScorerSet(scorerSetData2);
    }

    private void OnStartAiControl(ISignalParameters parameters)
    {
        if (CandidatesManager.CampaignManager.IsElectionDay)
        {
            return;
        }
        this.CheckAiControl();
    }

    private void CheckAiControl()
    {
        if (base.CandidatesManager.CurrentCandidate.IsAiControlled())
        {
            this.StartAiControl();
        }
    }

    private void StartAiControl()
    {
        this.fsm.Start("Setup");
    }

    public override void Update()
    {
        base.Update();
        // The machine is advanced each frame, which is what lets the timed waits expire.
        this.fsm.Update();
        FsmState currentState = this.fsm.GetCurrentState();
        if (currentState == null)
        {
            this.currentState = string.Empty;
        }
        else
        {
            this.currentState = currentState.GetName();
        }
    }

    private void OnActionCompleted(ISignalParameters parameters)
    {
        // Completion signals become machine events; they only cause a transition in states that
        // define one, such as ExecuteCurrentTask.
        this.fsm.SendEvent("ActionCompleted");
    }

    private void OnActionCompletedSuccess(ISignalParameters parameters)
    {
        this.fsm.SendEvent("ActionCompletedSuccess");
    }

    private void OnMoveCompleted(ISignalParameters parameters)
    {
        this.fsm.SendEvent("MoveCompleted");
    }
}

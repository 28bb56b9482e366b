/*
 * Drives the event dialog. It listens for game signals to open a random or chosen event, render
 * it, take the player's choice and close the dialog. It hands the work to the inherited Execute
 * methods and reacts in their Executed callbacks. Setup is deferred to the Prepare coroutine,
 * which builds the result state machine, initializes the view and gives the events system to every
 * renderer, but only when the EventsEnabled game variable is true. After a choice, the state
 * machine shows the result, waits four seconds and then dispatches EVENT_DONE. Every renderer
 * lookup resolves to the first entry of eventRenderers.
 */
using System.Collections;
using Game;
using Common;
using Common.Fsm;
using Common.Fsm.Action;
using Common.Query;
using Common.Signal;
using UnityEngine;

public class EventWindow : EventWindowViewBase
{
    /// <summary>
    /// Name of the game signal dispatched, with no parameters, each time the event dialog is shown;
    /// Awake asserts it is not empty.
    /// </summary>
    [SerializeField]
    private string tutorialSignal = "Tutorial.Event";

    /// <summary>
    /// Assigned in the inspector; Awake asserts there is at least one, and FindRenderer and
    /// ProcessChoiceConditionsExecuted only use index 0.
    /// </summary>
    [SerializeField]
    private EventRenderer[] eventRenderers;

    /// <summary>
    /// Set once by Prepare from the EventsEnabled game variable and false until then, so
    /// OpenRandomEvent and OnGameSetupFinished ignore their signals before that deferred frame or
    /// when events are turned off.
    /// </summary>
    private bool eventsEnabled;

    /// <summary>
    /// Built by PrepareFsm only when events are enabled and null otherwise, which is why Update
    /// checks it before ticking.
    /// </summary>
    private Fsm fsm;

    /// <summary>
    /// Written by PickEventChoice before the state machine starts, and read by the ShowResult
    /// state.
    /// </summary>
    private string selectedChoiceId;

    private const string SHOW_RESULT = "ShowResult";
    private const string FINISHED = "Finished";

    private const float WAIT_DURATION = 4.0f;

    private const string EVENTS_ENABLED = "EventsEnabled";

    public override void Awake()
    {
        base.Awake();

        Assertion.Assert(eventRenderers.Length > 0);
        Assertion.AssertNotEmpty(tutorialSignal);
        
        // Each listener added here is removed in OnDestroy, so a destroyed window receives no
        // further signals.
        GameSignals.OPEN_RANDOM_EVENT.AddListener(OpenRandomEvent);
        GameSignals.PICK_EVENT_CHOICE.AddListener(PickEventChoice);
        GameSignals.GAME_SETUP_FINISHED.AddListener(OnGameSetupFinished);
        GameSignals.OPEN_EVENT_WINDOW.AddListener(OpenEventRenderer);
        GameSignals.MINIMIZE_EVENT_WINDOW.AddListener(Close);
        GameSignals.CANDIDATES_INITIALIZED.AddListener(DoReset);
        GameSignals.LANGUAGE_CHANGED.AddListener(OnLanguageChanged);

        // Initialization is left to the Prepare coroutine instead of running during Awake.
        StartCoroutine(Prepare());
    }

    public override void OnDestroy()
    {
        base.OnDestroy();

        GameSignals.OPEN_RANDOM_EVENT.RemoveListener(OpenRandomEvent);
        GameSignals.PICK_EVENT_CHOICE.RemoveListener(PickEventChoice);
        GameSignals.GAME_SETUP_FINISHED.RemoveListener(OnGameSetupFinished);
        GameSignals.OPEN_EVENT_WINDOW.RemoveListener(OpenEventRenderer);
        GameSignals.MINIMIZE_EVENT_WINDOW.RemoveListener(Close);
        GameSignals.CANDIDATES_INITIALIZED.RemoveListener(DoReset);
        GameSignals.LANGUAGE_CHANGED.RemoveListener(OnLanguageChanged);
    }

    /// <summary>
    /// Builds a three-state chain. ShowResult renders the chosen outcome and sends FINISHED. Wait
    /// sends FINISHED after WAIT_DURATION seconds. Close dispatches EVENT_DONE and has no outgoing
    /// transition, so the machine stays there until PickEventChoice starts it again.
    /// </summary>
    private void PrepareFsm()
    {
        fsm = new Fsm("EventWindow");

        FsmState stateShowResult = fsm.AddState(SHOW_RESULT);
        FsmState stateWait = fsm.AddState("Wait");
        FsmState stateClose = fsm.AddState("Close");

        stateShowResult.AddAction(new FsmDelegateAction(stateShowResult, owner =>
        {
            // Find current event data.
            IQueryRequest request = QuerySystem.Start("GetEventData");
            // The event data is looked up through the query system because the current event only
            // supplies its id.
            request.AddParameter("EventId", EventsSystem.CurrentEvent.EventId);
            EventData eventData = QuerySystem.Complete<EventData>(request);

            // Show results.
            EventRenderer renderer = FindRenderer(EventsSystem.CurrentEvent.RendererId);
            Assertion.AssertNotEmpty(selectedChoiceId);
            renderer.ShowSelectedChoice(eventData, selectedChoiceId);
            // Sending FINISHED immediately hands over to Wait, whose timer keeps the result on
            // screen for WAIT_DURATION seconds.
            owner.SendEvent(FINISHED);
        }));

        // The timer is measured against the "SystemTime" time reference and raises FINISHED when
        // it runs out.
        TimedWaitAction actionWait = new TimedWaitAction(stateWait, "SystemTime", FINISHED);
        actionWait.Init(WAIT_DURATION);
        stateWait.AddAction(actionWait);

        stateClose.AddAction(new FsmDelegateAction(stateClose, owner =>
        {
            GameSignals.EVENT_DONE.Dispatch();
        }));

        stateShowResult.AddTransition(FINISHED, stateWait);
        stateWait.AddTransition(FINISHED, stateClose);
    }

    public override void Update()
    {
        base.Update();

        if (fsm != null)
        {
            fsm.Update();
        }
    }

    private IEnumerator Prepare()
    {
        // Resumes one frame later, so the game variable is read after Awake has returned rather
        // than during it.
        yield return null;

        eventsEnabled = GameVariablesQuery.GetBool(EVENTS_ENABLED);

        if (eventsEnabled)
        {
            // Runs only when events are enabled; otherwise the window stays uninitialized and the
            // renderers never receive the events system.
            PrepareFsm();

            ExecuteInitialize();

            InitializeEventRenderers();
        }
    }

    private void DoReset(ISignalParameters parameters)
    {
        ExecuteReset();
    }

    private void InitializeEventRenderers()
    {
        for (int i = 0; i < eventRenderers.Length; i++)
        {
            eventRenderers[i].Init(EventsSystem);
        }
    }

    private void OpenRandomEvent(ISignalParameters parameters)
    {
        if (!eventsEnabled)
        {
            return;
        }

        // The signal must carry a CandidateViewModel under this key; the cast throws if it holds
        // another type.
        CandidateViewModel candidateViewModel = (CandidateViewModel) parameters.GetParameter("CandidateViewModel");
        ExecuteOpenRandomEvent(candidateViewModel);
    }

    public override void OpenRandomEventExecuted()
    {
        RefreshDisplaysForNewEvent();
    }

    public override void OpenEventExecuted()
    {
        RefreshDisplaysForNewEvent();
    }

    /// <summary>
    /// Shared by both open paths. For an AI-controlled candidate, the event finishes at once with
    /// EVENT_DONE and nothing is rendered. This check runs before the null check on the current
    /// event, so it applies even when no event was chosen. For a player, the event's TargetDistrict
    /// variable picks the district whose event button is shown.
    /// </summary>
    private void RefreshDisplaysForNewEvent()
    {
        if (EventsSystem.CurrentCandidate.IsAiControlled())
        {
            GameSignals.EVENT_DONE.Dispatch();
            return;
        }

        if (EventsSystem.CurrentEvent == null)
        {
            return;
        }

        // Find current event data.
        IQueryRequest request = QuerySystem.Start("GetEventData");
        request.AddParameter("EventId", EventsSystem.CurrentEvent.EventId);
        EventData eventData = QuerySystem.Complete<EventData>(request);
        NamedString target = eventData.Variables.Get("TargetDistrict", NamedValueType.STRING) as NamedString;

        // Select renderer.
        EventRenderer renderer = FindRenderer(EventsSystem.CurrentEvent.RendererId);
        renderer.Render();

        // Show event button.
        Signal signal = GameSignals.SHOW_EVENT_BUTTON;
        // Signals are shared objects, so parameters from an earlier dispatch are cleared before
        // new ones are added; Show and Close follow the same pattern.
        signal.ClearParameters();
        signal.AddParameter("DistrictId", target.Value);
        signal.Dispatch();
    }

    /// <summary>
    /// Handles OPEN_EVENT_WINDOW. It re-evaluates choice conditions, closes both hover texts,
    /// refreshes the renderer's displays and queues the renderer as a dialog. It then raises the
    /// tutorial signal.
    /// </summary>
    private void OpenEventRenderer(ISignalParameters parameters)
    {
        ExecuteProcessChoiceConditions();

        GameSignals.CLOSE_HOVER_TEXT.Dispatch();
        GameSignals.CLOSE_LONG_HOVER_TEXT.Dispatch();
        EventRenderer renderer = FindRenderer(EventsSystem.CurrentEvent.RendererId);
        renderer.UpdateDisplays();
        Show(renderer);
        GameSignals.GetSignal(tutorialSignal).ClearParameters();
        GameSignals.GetSignal(tutorialSignal).Dispatch();
    }

    private static void Show(EventRenderer renderer)
    {
        Signal signal = GameSignals.ENQUEUE_DIALOG;
        signal.ClearParameters();
        signal.AddParameter("Dialog", renderer);
        signal.Dispatch();
    }

    /// <summary>
    /// The rendererId argument is not read; every call returns the first renderer.
    /// </summary>
    private EventRenderer FindRenderer(string rendererId)
    {
        return eventRenderers[0];
    }

    private void PickEventChoice(ISignalParameters parameters)
    {
        // The cast expects "ChoiceId" to be a string; it is stored before the choice executes so
        // that ShowResult can read it.
        selectedChoiceId = (string) parameters.GetParameter("ChoiceId");
        ExecuteExecuteChoice(selectedChoiceId);
        // Starting at ShowResult runs the whole show, wait and close sequence.
        fsm.Start(SHOW_RESULT);
    }

    private void OnGameSetupFinished(ISignalParameters parameters)
    {
        if (!eventsEnabled)
        {
            return;
        }

        ExecuteValidate();
    }

    public override void ProcessChoiceConditionsExecuted()
    {
        eventRenderers[0].UpdateChoices();
    }

    public override void ExecuteChoiceExecuted()
    {
        GameSignals.HIDE_EVENT_BUTTON.Dispatch();
    }

    /// <summary>
    /// Counterpart of Show: hides the renderer and removes its dialog from the queue by DialogId,
    /// then closes both hover texts.
    /// </summary>
    private void Close()
    {
        EventRenderer renderer = FindRenderer(EventsSystem.CurrentEvent.RendererId);
        renderer.Hide();

        Signal signal = GameSignals.DEQUEUE_DIALOG;
        signal.ClearParameters();
        signal.AddParameter("DialogId", renderer.DialogId);
        signal.Dispatch();

        GameSignals.CLOSE_HOVER_TEXT.Dispatch();
        GameSignals.CLOSE_LONG_HOVER_TEXT.Dispatch();
    }

    /// <summary>
    /// Overload with the signal-listener signature for MINIMIZE_EVENT_WINDOW; the parameters are
    /// ignored.
    /// </summary>
    private void Close(ISignalParameters parameters)
    {
        Close();
    }

    private void OnLanguageChanged(ISignalParameters parameters)
    {
        if (EventsSystem.CurrentEvent == null)
        {
            return;
        }

        EventRenderer renderer = FindRenderer(EventsSystem.CurrentEvent.RendererId);
        // Only an open renderer is re-rendered for the new language; a closed one is left as it
        // is.
        if (renderer.IsOpen())
        {
            renderer.Render();
        }
    }
}

/*
 * Runs the final game setup as a small state machine driven by game signals. BEGIN_SETUP shows the
 * cover and starts the machine in Idle, and EXECUTE_FINAL_SETUP then moves it through ClearPanels,
 * Setup, Wait and Transition. Setup configures the first candidate's staff and loads the chosen
 * district set as an additive scene. One frame later it prepares districts, staff and bonuses,
 * then either the new-game data or the load processing. Transition requests a scene transition
 * whose callback hides the cover and dispatches the setup-finished and turn-restart signals, and
 * the IsGameSetupFinished query answers true once the machine sits in Transition.
 */
using Common;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using Common.Fsm;
using Common.Fsm.Action;
using Common.Signal;
using Common.Query;
using Game;

public class FinalSetupView : FinalSetupViewViewBase
{
    [SerializeField] private Image cover;
    [SerializeField] private DistrictsManagerResolverView districtsManagerResolverView;
    [SerializeField] private string inputLayerName;

    /// <summary>
    /// Built in Awake by PrepareFsm and ticked from Update.
    /// </summary>
    private Fsm fsm;

    private const string IDLE = "Idle";
    private const string BEGIN = "Begin";
    private const string FINISHED = "Finished";

    private static readonly Color START_COLOR = ColorUtils.NewColor(0, 0, 0, 0);
    private static readonly Color END_COLOR = ColorUtils.NewColor(0, 0, 0, 255);
    private const float FADE_DURATION = 0.5f;

    private static readonly BoolGameVariable ENABLE_RELATIONSHIP_DISTRIBUTION = new BoolGameVariable("EnableRelationshipDistribution");
    private static readonly BoolGameVariable USE_RANDOM_STAFF_IN_QUICK_GAME = new BoolGameVariable("UseRandomStaffInQuickGame");

    /// <summary>
    /// Kept as a field because the IsGameSetupFinished resolver compares the current state against
    /// it.
    /// </summary>
    private FsmState transition;
    /// <summary>
    /// Serialized only as a mirror of the machine's current state name, refreshed in Update.
    /// </summary>
    [SerializeField] private string currentState;

    public FinalSetupView()
    {

    }

    public override void Awake()
    {
        base.Awake();
        Assertion.AssertNotNull(cover);
        Assertion.AssertNotNull(districtsManagerResolverView);
        Assertion.AssertNotEmpty(inputLayerName);
        PrepareFsm();

        GameSignals.BEGIN_SETUP.AddListener(OnBeginSetup);
        GameSignals.EXECUTE_FINAL_SETUP.AddListener(ExecuteFinalSetup);

        // Answers true only while the machine is in Transition, the last state, which has no
        // outgoing event.
        QuerySystem.RegisterResolver("IsGameSetupFinished", (request, result) => {
            result.Set(fsm.GetCurrentState() == transition);
        });
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        GameSignals.BEGIN_SETUP.RemoveListener(OnBeginSetup);
        GameSignals.EXECUTE_FINAL_SETUP.RemoveListener(ExecuteFinalSetup);

        QuerySystem.RemoveResolver("IsGameSetupFinished");
    }

    private void PrepareFsm()
    {
        fsm = new Fsm("FinalSetupView");

        FsmState idle = fsm.AddState(IDLE);
        FsmState clearPanels = fsm.AddState("ClearPanels");
        FsmState doSetup = fsm.AddState("Setup");
        FsmState wait = fsm.AddState("Wait");
        transition = fsm.AddState("Transition");

        // Pushes the input layer that Transition later pops, so input stays under this layer for
        // the whole setup.
        clearPanels.AddAction(new FsmDelegateAction(clearPanels, (owner) => {
            InputLayerUtils.PushInputLayer(inputLayerName);
            GameSignals.CLEAR_SETUP_PANELS.Dispatch();
            owner.SendEvent(FINISHED);
        }));

        // Only starts the work; this state's FINISHED is sent by the DoSetupAfterMapLoaded
        // coroutine when it ends, not by this action.
        doSetup.AddAction(new FsmDelegateAction(doSetup, (owner) => {
            DoSetupBeforeMapLoaded();
        }));

        // Added before the timed wait: in AI optimization mode it sends FINISHED at once,
        // otherwise the timed action sends FINISHED after the wait set by Init(2f).
        wait.AddAction(new FsmDelegateAction(wait, (owner) => {
            if (AiOptimization.IsAiOptimizationMode()) {
                owner.SendEvent(FINISHED);
            }
        }));
        TimedWaitAction timedWait = new TimedWaitAction(wait, "SystemTime", FINISHED);
        timedWait.Init(2f);
        wait.AddAction(timedWait);

        transition.AddAction(new FsmDelegateAction(transition, (owner) => {
            InputLayerUtils.PopInputLayer(inputLayerName);
            Signal setSceneTransitionRequest = GameSignals.REQUEST_SCENE_TRANSITION;
            setSceneTransitionRequest.ClearParameters();
            setSceneTransitionRequest.AddParameter("TransitionAction", (System.Action)TransitionRoutines);
            setSceneTransitionRequest.Dispatch();
        }));

        // A linear chain where each state leaves only on the listed event; BEGIN is mapped only
        // from Idle, the state OnBeginSetup starts the machine in.
        idle.AddTransition(BEGIN, clearPanels);
        clearPanels.AddTransition(FINISHED, doSetup);
        doSetup.AddTransition(FINISHED, wait);
        wait.AddTransition(FINISHED, transition);
    }

    /// <summary>
    /// Passed as the TransitionAction parameter of the scene transition request and run by whoever
    /// handles it; it removes the cover shown by OnBeginSetup and announces that setup is done.
    /// </summary>
    private void TransitionRoutines()
    {
        cover.gameObject.Deactivate();
        GameSignals.GAME_SETUP_FINISHED.Dispatch();
        GameSignals.HIDE_CANDIDATE_SPLASH_IMMEDIATELY.Dispatch();
        GameSignals.RESTART_TURN_SEQUENCE.Dispatch();
    }

    private void OnBeginSetup(ISignalParameters parameters)
    {
        cover.gameObject.Activate();
        fsm.Start(IDLE);
    }

    private void ExecuteFinalSetup(ISignalParameters parameters)
    {
        fsm.SendEvent(BEGIN);
    }

    private void DoSetupBeforeMapLoaded()
    {
        // The first candidate's staff is set up before the map scene loads; the second candidate
        // is handled after the load, in the coroutine.
        ExecuteSetupCandidateStaff(ModelCenter.CandidatesManager.Candidate1);

        Assertion.AssertNotEmpty(ModelCenter.DistrictsManager.SelectedDistrictSet);
        // The additive load keeps the current scene; the chosen district set's id is used as the
        // scene name.
        UnityEngine.SceneManagement.SceneManager.LoadScene(ModelCenter.DistrictsManager.SelectedDistrictSet, LoadSceneMode.Additive);

        StartCoroutine(DoSetupAfterMapLoaded());
    }

    private IEnumerator DoSetupAfterMapLoaded()
    {
        // Waits one frame because a scene loaded with LoadScene only finishes loading in the next
        // frame, and the steps below need its districts.
        yield return null;

        // A loaded game skips the new-game steps below and hands over to
        // PROCESS_LOAD_AFTER_MAP_LOADED instead.
        bool isLoading = QuerySystem.Query<bool>("IsLoadingGame");

        districtsManagerResolverView.ExecutePrepareCurrentMapDistricts();

        // New quick games set up the opponent; loaded games and other setup modes set up the
        // second candidate's staff instead.
        if (!isLoading && ModelCenter.SetupMode == SetupMode.QUICK_GAME) {
            ExecuteSetupOpponent();
        } else {
            ExecuteSetupCandidateStaff(ModelCenter.CandidatesManager.Candidate2);
        }

        if (USE_RANDOM_STAFF_IN_QUICK_GAME.Value) {
            ExecuteSetupRandomStaff();
        }

        // Runs in quick game mode whether or not a save is loading.
        if (ModelCenter.SetupMode == SetupMode.QUICK_GAME) {
            DistributeStaffType(ModelCenter.CandidatesManager.Candidate1);
        }

        ExecutePrepareDistrictsReputation();
        ExecutePrepareDistrictsScandal();
        ExecutePrepareDistrictFunds();

        if (isLoading) {
            GameSignals.PROCESS_LOAD_AFTER_MAP_LOADED.Dispatch();
        } else {
            if (ENABLE_RELATIONSHIP_DISTRIBUTION.Value) {
                DistributeRelationship(ModelCenter.DistrictsManager.SelectedDistrictSet);
            }

            ExecuteSetupOpponentBonuses();
            ExecuteResolveStartingBonuses();
            ExecuteSetupCandidatesStartingDistrict();
            ExecuteMoveAllStaffToStartingDistrict();
            GameSignals.PROCESS_WEEKEND_REPORT.Dispatch();
        }

        // Both branches end here; sending FINISHED moves Setup on to Wait.
        ExecuteFinalizeSetup();
        GameSignals.BEGIN_CANDIDATE_SPLASH.Dispatch();
        fsm.SendEvent(FINISHED);
    }

    /// <summary>
    /// Dispatches the staff achievement signal for the candidate, then appends every staff member
    /// whose type is not REGULAR to its StaffHistory; for example, a list of two REGULAR members
    /// and one of another type adds one entry.
    /// </summary>
    private static void DistributeStaffType(CandidateViewModel candidate)
    {
        Signal trackAchievement = GameSignals.TRACK_STAFF_ACHIEVEMENTS;
        trackAchievement.ClearParameters();
        trackAchievement.AddParameter("CandidateViewModel", candidate);
        trackAchievement.Dispatch();

        for (int i = 0; i < candidate.StaffList.Count; i++) {
            if (candidate.StaffList[i].Type == StaffType.REGULAR) {
                continue;
            }

            candidate.StaffHistory.Add(candidate.StaffList[i]);
        }
    }

    private static void DistributeRelationship(string districtSetId)
    {
        Signal distribution = GameSignals.DISTRIBUTE_RELATIONSHIP;
        distribution.ClearParameters();
        distribution.AddParameter("DistrictSetId", districtSetId);
        distribution.Dispatch();
    }

    public override void Update()
    {
        base.Update();
        fsm.Update();

        // Only mirrors the state name for the inspector; before Start the current state can be
        // null.
        if (fsm.GetCurrentState() != null)
        {
            currentState = fsm.GetCurrentState().GetName();
        }
    }
}

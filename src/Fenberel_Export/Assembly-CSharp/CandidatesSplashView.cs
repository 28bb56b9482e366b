/*
 * Shows a sliding splash panel with both candidates' displays, driven by a state machine that
 * Update ticks every frame and four game signals steer. BEGIN_CANDIDATE_SPLASH refreshes the
 * displays and puts the panel straight into the Shown state, and HIDE_CANDIDATE_SPLASH_IMMEDIATELY
 * moves it from there to Hidden, after which SHOW and HIDE slide it in and out. Sliding in pushes
 * an input layer and sliding out pops it, so the layer is held only while the machine is in
 * Showing or ShownInGame.
 */
using Common.Fsm;
using Common.Fsm.Action;
using Common.Signal;
using Game;
using UnityEngine;

using Common;

public class CandidatesSplashView : CandidatesSplashViewViewBase {
	[SerializeField] private GameObject rootDisplay;
	[SerializeField] private string inputLayerName;
	[SerializeField] private CandidateSplashDisplay[] candidateDisplays;
	[SerializeField] private RectTransform moveRoot;
	[SerializeField] private Vector2 showPosition = new Vector2(0, 0);
	/// <summary>
	/// Anchored positions for moveRoot; by default the hidden spot sits 768 units above the shown
	/// one.
	/// </summary>
	[SerializeField] private Vector2 hidePosition = new Vector2(0, 768);

	private Fsm fsm;
	private const string IDLE = "Idle";
	private const string FINISHED = "Finished";
	private const string REQUEST_HIDE = "RequestHide";
	private const string REQUEST_SHOW = "RequestShow";
	private const string HIDE_IMMEDIATELY = "HideImmediately";
	private const string BEGIN = "Begin";

	private const float WAIT_DURATION = 1f;
	private const float FADE_DURATION = 2f;
	private const float MOVE_DURATION = 0.25f;

	private FsmState showing;
	private FsmState shownInGame;
	private FsmState hidden;

	public override void Awake() {
		base.Awake();

		Assertion.AssertNotNull(rootDisplay);
		Assertion.AssertNotEmpty(inputLayerName);
		// Exactly two displays are expected, one per candidate, filled by index in Begin.
		Assertion.Assert(candidateDisplays.Length == 2);
		Assertion.AssertNotNull(moveRoot);

		// initial state.
		rootDisplay.Deactivate();

		PrepareFsm();

		// connect signals.
		GameSignals.BEGIN_CANDIDATE_SPLASH.AddListener(Begin);
		GameSignals.HIDE_CANDIDATE_SPLASH_IMMEDIATELY.AddListener(HideImmediately);
		GameSignals.HIDE_CANDIDATE_SPLASH.AddListener(Hide);
		GameSignals.SHOW_CANDIDATE_SPLASH.AddListener(Show);
	}

	public override void OnDestroy() {
		base.OnDestroy();

		// disconnect signals.
		GameSignals.BEGIN_CANDIDATE_SPLASH.RemoveListener(Begin);
		GameSignals.HIDE_CANDIDATE_SPLASH_IMMEDIATELY.RemoveListener(HideImmediately);
		GameSignals.HIDE_CANDIDATE_SPLASH.RemoveListener(Hide);
		GameSignals.SHOW_CANDIDATE_SPLASH.RemoveListener(Show);
	}

	private void PrepareFsm() {
		fsm = new Fsm("CandidatesSplashView");

		FsmState idle = fsm.AddState(IDLE);
		FsmState wait = fsm.AddState("Wait");
		FsmState shown = fsm.AddState("Shown");
		FsmState hiding = fsm.AddState("Hiding");
		hidden = fsm.AddState("Hidden");

		showing = fsm.AddState("Showing");
		shownInGame = fsm.AddState("ShownInGame");

		idle.AddAction(new FsmDelegateAction(idle, (owner) => {
			rootDisplay.Deactivate();
		}));

		wait.AddAction(new FsmDelegateAction(wait, (owner) => {
			rootDisplay.Activate();
		}));
		TimedWaitAction waitAction = new TimedWaitAction(wait, "SystemTime", FINISHED);
		waitAction.Init(WAIT_DURATION);
		wait.AddAction(waitAction);

		hiding.AddAction(new FsmDelegateAction(hiding, (owner) => {
			InputLayerUtils.PopInputLayer(inputLayerName);
		}));
		// Hiding pops the input layer as the slide starts, moves from show to hide position over
		// MOVE_DURATION, then raises FINISHED to reach Hidden.
		MoveRectTransformByDuration moveHide = new MoveRectTransformByDuration(hiding, "SystemTime");
		moveHide.Init(moveRoot, showPosition, hidePosition, MOVE_DURATION, FINISHED);
		hiding.AddAction(moveHide);

		// Snaps to the hide position so the next slide in starts from a known spot, then hides the
		// root and dispatches CANDIDATES_SPLASH_HIDDEN.
		hidden.AddAction(new FsmDelegateAction(hidden, (owner) => {
			moveRoot.anchoredPosition = hidePosition;
			rootDisplay.Deactivate();

			// notify listeners.
			GameSignals.CANDIDATES_SPLASH_HIDDEN.Dispatch();
		}));

		// Pushes the input layer, which is matched by the pop in Hiding or in ResetPanels.
		showing.AddAction(new FsmDelegateAction(showing, (owner) => {
			InputLayerUtils.PushInputLayer(inputLayerName);
			rootDisplay.Activate();
		}));
		MoveRectTransformByDuration moveShow = new MoveRectTransformByDuration(showing, "SystemTime");
		moveShow.Init(moveRoot, hidePosition, showPosition, MOVE_DURATION, FINISHED);
		showing.AddAction(moveShow);

		shown.AddAction(new FsmDelegateAction(shown, (owner) => {
			rootDisplay.Activate();
		}));

		shownInGame.AddAction(new FsmDelegateAction(shownInGame, (owner) => {
			rootDisplay.Activate();
		}));

		// Transitions: Idle to Shown on BEGIN, Shown to Hidden on HIDE_IMMEDIATELY, then the loop
		// Hidden to Showing on REQUEST_SHOW, Showing to ShownInGame on FINISHED, ShownInGame to
		// Hiding on REQUEST_HIDE, and Hiding back to Hidden on FINISHED.
		idle.AddTransition(BEGIN, shown);
		wait.AddTransition(FINISHED, showing);
		shown.AddTransition(HIDE_IMMEDIATELY, hidden);
		hiding.AddTransition(FINISHED, hidden);
		hidden.AddTransition(REQUEST_SHOW, showing);
		showing.AddTransition(FINISHED, shownInGame);
		shownInGame.AddTransition(REQUEST_HIDE, hiding);
	}

	private void Begin(ISignalParameters parameters) {
		// localized names.
		for (int i = 0; i < CandidatesManager.Candidates.Count; i++) {
			// Indexes candidateDisplays by candidate position, so it relies on there being no more
			// candidates than the two displays.
			candidateDisplays[i].UpdateDisplay(CandidatesManager.Candidates[i]);
		}

		// reset all panels to center.
		ResetPanels();

		// When AI optimization is enabled, splash animations are just too slow.
		if (AiOptimization.IsAiOptimizationMode()) {
			rootDisplay.gameObject.Deactivate();
		}
		else {
			// The machine restarts at Idle each time, and BEGIN then moves it to Shown.
			fsm.Start(IDLE);
			fsm.SendEvent(BEGIN);
		}
	}

	private void ResetPanels() {
		var currentState = fsm.GetCurrentState();
		// If the panel is sliding in or fully shown, its pushed input layer is popped so a restart
		// does not leave it pushed.
		if (currentState == this.showing || currentState == this.shownInGame) {
			InputLayerUtils.PopInputLayer(inputLayerName);
		}
		moveRoot.anchoredPosition = VectorUtils.ZERO_2D;
	}

	public override void Update() {
		base.Update();

		// Ticks the machine each frame so the timed move actions advance.
		fsm.Update();
	}

	private void Hide(ISignalParameters parameters) {
		// Only ShownInGame reacts; requests in other states are dropped, keeping each pop matched
		// to a push.
		if (fsm.GetCurrentState() == shownInGame) {
			fsm.SendEvent(REQUEST_HIDE);
		}
	}

	private void HideImmediately(ISignalParameters parameters) {
		// Sent without a state check; only Shown has a transition for this event.
		fsm.SendEvent(HIDE_IMMEDIATELY);
	}
	
	private void Show(ISignalParameters parameters) {
		// Only Hidden reacts, so the input layer is not pushed a second time while already
		// showing.
		if (fsm.GetCurrentState() == hidden) {
			fsm.SendEvent(REQUEST_SHOW);
		}
	}
}

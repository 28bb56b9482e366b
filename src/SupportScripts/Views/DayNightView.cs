/*
 * Shows "Day N" and restarts an animation on each day change. A small state machine then waits two
 * seconds and dispatches DAY_COUNT_DISPLAY_FINISHED. Update drives the machine every frame. On the
 * last day or election day nothing changes. In AI optimization mode the text updates, but the
 * machine and the animation are skipped, so this view does not dispatch the finished signal.
 */
using Common.Fsm;
using Common.Fsm.Action;
using Game;
using UnityEngine;
using UnityEngine.UI;

public class DayNightView : DayNightViewViewBase
{
	[SerializeField] Text dayText;
	[SerializeField] Animator animator;
	private int totalDays;
	private int currentDay;
	private Fsm fsm;

	const string IDLE = "Idle";
	const string BEGIN = "Begin";
	const string FINISHED = "Finished";
	const float WAIT_DURATION = 2f;
	const string RESTART = "Restart";

	public DayNightView() : base() {}

	public override void Awake()
	{
		base.Awake();
		PrepareFsm();
	}

	/// <summary>
	/// Idle moves to Wait on BEGIN. After 2 seconds on the SystemTime timer, Wait sends FINISHED
	/// and moves to DispatchEnd, which dispatches the signal and sends FINISHED to return to Idle.
	/// </summary>
	private void PrepareFsm()
	{
		fsm = new Fsm("DayNightView");
		var idleState = fsm.AddState(IDLE);
		var waitState = fsm.AddState("Wait");
		var endState = fsm.AddState("DispatchEnd");

		var action = new TimedWaitAction(waitState, "SystemTime", FINISHED);
		action.Init(WAIT_DURATION);
		waitState.AddAction(action);

		endState.AddAction(new FsmDelegateAction(endState, (owner) =>
		{
			GameSignals.DAY_COUNT_DISPLAY_FINISHED.Dispatch();
			owner.SendEvent(FINISHED);
		}));

		idleState.AddTransition(BEGIN, waitState);
		waitState.AddTransition(FINISHED, endState);
		endState.AddTransition(FINISHED, idleState);

		fsm.Start(IDLE);
	}

	public override void Update()
	{
		base.Update();
		fsm.Update();
	}

	public override void TotalDaysChanged(int value)
	{
		totalDays = value;
		UpdateDayText();
	}

	public override void DayCountChanged(int value)
	{
		if (CampaignManager.IsLastDay || CampaignManager.IsElectionDay)
		{
			return;
		}

		currentDay = value;
		UpdateDayText();

		if (AiOptimization.IsAiOptimizationMode())
		{
			return;
		}

		fsm.SendEvent(BEGIN);
		animator.SetTrigger(RESTART);
	}

	private void UpdateDayText()
	{
		if (CampaignManager.IsLastDay || CampaignManager.IsElectionDay)
		{
			return;
		}

		var dayLabel = LocalizationCenter.GetTranslation("Day");
		// The displayed day counts up as dayCount counts down; for example, with totalDays 30, a
		// count of 30 shows Day 1 and a count of 1 shows Day 30.
		var day = totalDays - currentDay + 1;
		dayText.text = string.Format("{0} {1}", dayLabel, day);
		// Clears any pending restart. DayCountChanged sets the trigger again right after this, so
		// only one restart is queued.
		animator.ResetTrigger(RESTART);
	}
}

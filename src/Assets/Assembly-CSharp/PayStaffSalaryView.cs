/*
 * Pays the current candidate's staff salaries when the salary signal arrives. An AI candidate's
 * staff are paid straight away in list order. For a player, the panel is filled and opened, the
 * player's toggles drive a live total and the execute button, and ProceedPayment starts a small
 * state machine ticked from Update. That machine walks the display slots one at a time, pausing
 * between human payments, and dispatches the done signal when it runs out of slots or staff.
 */
using Common;
using Common.Fsm;
using Common.Fsm.Action;
using Common.Signal;
using UnityEngine;
using UnityEngine.UI;

public class PayStaffSalaryView : PayStaffSalaryViewViewBase {
	[SerializeField]
	private Game.StaffPaySalaryDisplay[] staffPaySalaryDisplay;
	[SerializeField]
	private Text currentLabel;
	[SerializeField]
	private Text totalSalaryLabel;
	[SerializeField]
	private Button executeButton;

	private StaffViewModel[] staffModels;

	private static readonly Color AFFORD_COLOR = ColorUtils.BLACK;
	private static readonly Color CANT_AFFORD_COLOR = ColorUtils.RED;

	private Fsm fsm;

	private const string BEGIN = "Begin";
	private const string FINISHED = "Finished";
	private const string NEXT = "Next";
	private const string NEXT_IMMEDIATELY = "NextImmediately";
	private const string DONE = "Done";

	private const float WAIT_DURATION = 0.2f;

	private int index;
	private int staffCount;

	public override void Awake() {
		base.Awake();
		Assertion.Assert(staffPaySalaryDisplay.Length == 3);
		Assertion.AssertNotNull(currentLabel);
		Assertion.AssertNotNull(totalSalaryLabel);
		Assertion.AssertNotNull(executeButton);
		// Holds the non-Null staff in display order, compacted by UpdateDisplay; slot i pairs with
		// staffPaySalaryDisplay[i].
		staffModels = new StaffViewModel[3];
		PrepareFsm();

		Game.GameSignals.PROCESS_STAFF_SALARY.AddListener(ProcessStaffSalary);
	}

	public override void OnDestroy() {
		base.OnDestroy();
		Game.GameSignals.PROCESS_STAFF_SALARY.RemoveListener(ProcessStaffSalary);
	}

	private void PrepareFsm() {
		fsm = new Fsm("PayStaffSalaryView");
		FsmState beginState = fsm.AddState(BEGIN);
		FsmState payState = fsm.AddState("Pay");
		FsmState waitState = fsm.AddState("Wait");
		FsmState endState = fsm.AddState("End");

		beginState.AddAction(new FsmDelegateAction(beginState, (FsmState owner) => {
			// index is reset on every start, so restarting the machine begins again from the first
			// slot.
			index = 0;
			owner.SendEvent(FINISHED);
		}));

		payState.AddAction(new FsmDelegateAction(payState, DoPay));

		// The wait uses the WorldTime timer and sends FINISHED after WAIT_DURATION, which returns
		// to Pay.
		TimedWaitAction timedWaitAction = new TimedWaitAction(waitState, "WorldTime", FINISHED);
		timedWaitAction.Init(WAIT_DURATION);
		waitState.AddAction(timedWaitAction);

		endState.AddAction(new FsmDelegateAction(endState, (FsmState owner) => {
			Game.GameSignals.PROCESS_STAFF_SALARY_DONE.Dispatch();
		}));

		beginState.AddTransition(FINISHED, payState);

		payState.AddTransition(NEXT, waitState);
		payState.AddTransition(NEXT_IMMEDIATELY, payState);
		payState.AddTransition(DONE, endState);

		waitState.AddTransition(FINISHED, payState);
	}

	private void DoPay(FsmState owner) {

		// Stops at whichever limit comes first: the three display slots or the staff counted by
		// UpdateDisplay.
		if (index >= staffPaySalaryDisplay.Length || index >= staffCount) {
			owner.SendEvent(DONE);
			return;
		}
		StaffViewModel model = staffModels[index];

		if (staffPaySalaryDisplay[index].IsPaying) {
			ExecutePaySalary(model);
		}

		index++;
		// AI payments loop straight back to Pay, while a human payment passes through the 0.2
		// second wait first.
		if (model.ParentCandidate.IsAiControlled()) {
			owner.SendEvent(NEXT_IMMEDIATELY);
		} else {
			owner.SendEvent(NEXT);
		}
	}

	public override void Update() {
		base.Update();
		fsm.Update();
	}



	private void ProcessStaffSalary(ISignalParameters parameters) {
		// All staff are marked unpaid before either path pays anyone.
		ExecuteMarkAllStaffAsUnpaid();
		CandidateViewModel candidate = CandidatesManager.CurrentCandidate;

		if (CandidatesManager.CurrentCandidate.IsAiControlled()) {
            AiPayStaff();
		} else {
			UpdateDisplay();            
			Game.GameSignals.OPEN_STAFF_SALARY_PANEL.Dispatch();            
		}
	}

    private void AiPayStaff() {
        CandidateViewModel candidate = CandidatesManager.CurrentCandidate;
        Assertion.Assert(candidate.IsAiControlled());
        for (int i = 0; i < candidate.StaffList.Count; i++) {
            StaffViewModel staff = candidate.StaffList[i];
			if (staff.Type == StaffType.Null) {
				continue;
			}
            // Stops at the first unaffordable salary, so staff later in the list are skipped even
            // if they are cheaper. Null staff are passed over without stopping the loop.
            if (candidate.Money >= staff.DailySalary) {
                ExecutePaySalary(staff);
            } else {
                break;
            }
        }
        Game.GameSignals.PROCESS_STAFF_SALARY_DONE.Dispatch();
    }

	private void PayAllStaff() {
		UpdateDisplay();
		fsm.Start(BEGIN);
	}

	private static string GenerateSalaryPaidText(int dailySalary) {
		return string.Format("Salary {0} <quad class=\"funds\">", TextUtils.AsCommaSeparated(-dailySalary));
	}

	/// <summary>
	/// Assumes at most three non-Null staff, the size of both arrays; staffCount records how many
	/// slots were filled.
	/// </summary>
	private void UpdateDisplay() {
		int index = 0;
		CandidateViewModel candidate = CandidatesManager.CurrentCandidate;
		for (int i = 0; i < candidate.StaffList.Count; i++) {
			StaffViewModel staff = candidate.StaffList[i];
			if (staff.Type == StaffType.Null) {
				continue;
			}
			staffModels[index] = staff;
			staffPaySalaryDisplay[index].UpdateDisplay(staff);
			index++;
		}
		staffCount = index;
		currentLabel.text = string.Format("<quad class=\"funds\"> {0}", TextUtils.AsCommaSeparated(candidate.Money));
		RecomputeNumbers();
	}

	private void RecomputeNumbers() {
		int total = 0;
		for (int i = 0; i < staffCount; i++) {
			if (staffPaySalaryDisplay[i].IsPaying) {
				total += staffModels[i].DailySalary;
			}
		}
		totalSalaryLabel.text = string.Format("<quad class=\"funds\"> {0}", TextUtils.AsCommaSeparated(total));

		// Example: money 500 with ticked salaries of 200 and 350 gives a total of 550 and
		// remaining -50, which disables execute. Unticking the 350 salary gives 300 and enables
		// it.
		int remaining = CandidatesManager.CurrentCandidate.Money - total;
		executeButton.interactable = (remaining >= 0);
	}

	public void ProceedPayment() {
		Game.GameSignals.CLOSE_STAFF_SALARY_PANEL.Dispatch();
		// PLAYER_PAID_STAFF is sent once if any toggle is on, however many staff end up paid.
		for (int i = 0; i < staffPaySalaryDisplay.Length; i++) {
			if (staffPaySalaryDisplay[i].IsPaying) {
				Game.GameSignals.PLAYER_PAID_STAFF.Dispatch();
				break;
			}
		}
		fsm.Start(BEGIN);
	}

    public void ToggleStaffToPay() {
		// Toggles only change the shown total and the button state; payment waits for
		// ProceedPayment.
		RecomputeNumbers();
    }
}

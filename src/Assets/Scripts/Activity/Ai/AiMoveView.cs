/*
 * Moves AI staff when EXECUTE_MOVE fires by setting the staff and district from the signal and
 * executing the move. Completion is announced through MOVE_EXECUTED, which carries the moved
 * staff.
 */
using Game;
using Common;
using Common.Signal;

public class AiMoveView : AiMoveViewViewBase {
	public AiMoveView () {}
	
	public override void Awake() {
		base.Awake();
		
		GameSignals.EXECUTE_MOVE.AddListener(ExecuteMoveAction);
	}
	
	public override void OnDestroy () {
		base.OnDestroy();
		
		GameSignals.EXECUTE_MOVE.RemoveListener(ExecuteMoveAction);
	}
	
	private void ExecuteMoveAction(ISignalParameters parameters) {
		StaffViewModel staff = (StaffViewModel)parameters.GetParameter("StaffViewModel");
		ExecuteSetStaff(staff);
		DistrictViewModel district = (DistrictViewModel)parameters.GetParameter("District");
		ExecuteSetDistrict(district);
		
		ExecuteDoMove();
	}
	
	public override void DoMoveExecuted () {
		Signal moveExecuted = GameSignals.MOVE_EXECUTED;
		// MOVE_EXECUTED is a shared signal object, so parameters left from an earlier dispatch are
		// cleared before this staff is added.
		moveExecuted.ClearParameters();
		moveExecuted.AddParameter("StaffViewModel", Move.Staff);
		moveExecuted.Dispatch();
	}
}

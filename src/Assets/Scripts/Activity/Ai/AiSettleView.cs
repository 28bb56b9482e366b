/*
 * Settles a scandal for the AI on EXECUTE_SETTLE. The staff and district come from the signal, and
 * the price is computed from the candidate's scandal in that district. Execution runs between
 * "Settle" action signals, and SettleView.DoAfterExecution handles the aftermath.
 */
using Game;
using Common;
using Common.Signal;

public class AiSettleView : AiSettleViewViewBase {
	public AiSettleView () {}
	
	public override void Awake() {
		base.Awake();
		
		GameSignals.EXECUTE_SETTLE.AddListener(Execute);
	}
	
	public override void OnDestroy () {
		base.OnDestroy();
		
		GameSignals.EXECUTE_SETTLE.RemoveListener(Execute);
	}
	
	private void Execute (ISignalParameters parameters) {
		ExecuteClear();
		
		StaffViewModel staff = (StaffViewModel) parameters.GetParameter("StaffViewModel");
		ExecuteSetStaff(staff);
		
		DistrictViewModel district = (DistrictViewModel) parameters.GetParameter("District");
		ExecuteSetDistrict(district);
		
		// The scandal is looked up by the candidate's identifier, and its DisplayCount sets the
		// price, so the district is expected to hold a scandal for this candidate.
		ScandalViewModel scandal = district.FindScandal(staff.ParentCandidate.Identifier);
		ExecuteSetBudget(SettleController.CalculateSettlePrice(scandal.DisplayCount));
		
		ExecuteDoSettle();
	}
	
	public override void ExecuteDoSettle () {
		CoreUtils.DispatchExecutionSignal(GameSignals.BEFORE_ACTION_EXECUTION, "Settle", Settle.Staff.ParentCandidate, Settle.District);
		
		base.ExecuteDoSettle();
		
		CoreUtils.DispatchExecutionSignal(GameSignals.AFTER_ACTION_EXECUTION, "Settle", Settle.Staff.ParentCandidate, Settle.District);
	}
	
	public override void DoSettleExecuted () {
		SettleView.DoAfterExecution(Settle);
	}
}

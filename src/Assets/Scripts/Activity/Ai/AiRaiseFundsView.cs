/*
 * Executes AI fund raising on EXECUTE_RAISE_FUNDS. After the staff and district are set from the
 * signal, execution is bracketed by "RaiseFunds" action signals. Once it is done, the base
 * after-execution step runs. Then the staff's token view is fetched through the
 * ResolveStaffTokenView query and passed with the model to RaiseFundsView.DoAfterRaiseExecution.
 */
using Game;
using Common;
using Common.Signal;
using Common.Query;

public class AiRaiseFundsView : AiRaiseFundsViewViewBase {
	public AiRaiseFundsView () {}
	
	public override void Awake() {
		base.Awake();
		
		GameSignals.EXECUTE_RAISE_FUNDS.AddListener(Execute);
	}
	
	public override void OnDestroy () {
		base.OnDestroy();
		
		GameSignals.EXECUTE_RAISE_FUNDS.RemoveListener(Execute);
	}
	
	private void Execute (ISignalParameters parameters) {
		ExecuteClear();
		
		StaffViewModel staff = (StaffViewModel)parameters.GetParameter("StaffViewModel");
		ExecuteSetStaff(staff);
		
		DistrictViewModel district = (DistrictViewModel)parameters.GetParameter("District");
		ExecuteSetDistrict(district);
		
		ExecuteDoRaiseFunds();
	}
	
	public override void ExecuteDoRaiseFunds() {
		CoreUtils.DispatchExecutionSignal(GameSignals.BEFORE_ACTION_EXECUTION, "RaiseFunds",RaiseFunds.Staff.ParentCandidate, RaiseFunds.District);
		
		base.ExecuteDoRaiseFunds();
		
		CoreUtils.DispatchExecutionSignal(GameSignals.AFTER_ACTION_EXECUTION, "RaiseFunds",RaiseFunds.Staff.ParentCandidate, RaiseFunds.District);
	}
	
	public override void DoRaiseFundsExecuted () {
		base.DoRaiseFundsExecuted();
		
		// The result display needs the on-map token, which this view does not hold, so it is
		// resolved from the staff view model by query.
		IQueryRequest staffViewQuery = QuerySystem.Start("ResolveStaffTokenView");
		staffViewQuery.AddParameter("StaffViewModel", RaiseFunds.Staff);
		StaffTokenView staffView = QuerySystem.Complete<StaffTokenView>(staffViewQuery);
		
		RaiseFundsView.DoAfterRaiseExecution(RaiseFunds, staffView);
	}
}

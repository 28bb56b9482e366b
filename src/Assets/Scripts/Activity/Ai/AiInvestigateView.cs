/*
 * Carries out an AI investigation on EXECUTE_INVESTIGATE. It clears the model and sets the staff
 * and district from the signal parameters. It then executes between action signals tagged
 * "Investigate" and hands the result to InvestigateView.DoAfterExecution.
 */
using Game;
using Common;
using Common.Signal;
using Common.Query;

public class AiInvestigateView : AiInvestigateViewViewBase {
	public AiInvestigateView () {}
	
	public override void Awake() {
		base.Awake();
		
		GameSignals.EXECUTE_INVESTIGATE.AddListener(Execute);
	}
	
	public override void OnDestroy () {
		base.OnDestroy();
		
		GameSignals.EXECUTE_INVESTIGATE.RemoveListener(Execute);
	}
	
	private void Execute (ISignalParameters parameters) {
		ExecuteClear();
		
		StaffViewModel staff = (StaffViewModel)parameters.GetParameter("StaffViewModel");
		ExecuteSetStaff(staff);
		
		DistrictViewModel district = (DistrictViewModel)parameters.GetParameter("District");
		ExecuteSetDistrict(district);
		
		ExecuteDoInvestigate();
	}
	
	/// <summary>
	/// The staff's parent candidate and the district travel with both signals, identifying who
	/// acted and where.
	/// </summary>
	public override void ExecuteDoInvestigate() {
		CoreUtils.DispatchExecutionSignal(GameSignals.BEFORE_ACTION_EXECUTION, "Investigate", Investigate.Staff.ParentCandidate, Investigate.District);
		
		base.ExecuteDoInvestigate();
		
		CoreUtils.DispatchExecutionSignal(GameSignals.AFTER_ACTION_EXECUTION, "Investigate", Investigate.Staff.ParentCandidate, Investigate.District);
	}
	
	public override void DoInvestigateExecuted () {
		InvestigateView.DoAfterExecution(Investigate);
	}
}

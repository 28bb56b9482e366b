/*
 * Carries out an AI report when EXECUTE_REPORT fires. It sets the staff and district on a cleared
 * model and executes between action signals tagged "Report". Display of the outcome is left to
 * ReportView.DoAfterExecution.
 */
using Game;
using Common;
using Common.Signal;

public class AiReportView : AiReportViewViewBase {
	public AiReportView () {}
	
	public override void Awake() {
		base.Awake();
		
		GameSignals.EXECUTE_REPORT.AddListener(Execute);
	}
	
	public override void OnDestroy () {
		base.OnDestroy();
		
		GameSignals.EXECUTE_REPORT.RemoveListener(Execute);
	}
	
	/// <summary>
	/// Each run starts with ExecuteClear so nothing from the previous report carries into this one.
	/// </summary>
	private void Execute (ISignalParameters parameters) {
		ExecuteClear();
		
		StaffViewModel staff = (StaffViewModel)parameters.GetParameter("StaffViewModel");
		ExecuteSetStaff(staff);
		
		DistrictViewModel district = (DistrictViewModel)parameters.GetParameter("District");
		ExecuteSetDistrict(district);
		
		ExecuteDoReport();
	}
	
	public override void ExecuteDoReport() {
		CoreUtils.DispatchExecutionSignal(GameSignals.BEFORE_ACTION_EXECUTION, "Report", Report.Staff.ParentCandidate, Report.District);
		
		base.ExecuteDoReport();
		
		CoreUtils.DispatchExecutionSignal(GameSignals.AFTER_ACTION_EXECUTION, "Report", Report.Staff.ParentCandidate, Report.District);
	}
	
	public override void DoReportExecuted () {
		ReportView.DoAfterExecution(Report);
	}
}

/*
 * Carries out an AI inspire when EXECUTE_INSPIRE fires. The model is cleared and the staff and
 * district are taken from the signal. Execution runs between BEFORE and AFTER action signals
 * tagged "Inspire", and the follow-up is delegated to InspireView.DoAfterExecution.
 */
using Game;
using Common;
using Common.Signal;

public class AiInspireView : AiInspireViewViewBase {
	public AiInspireView () {}
	
	public override void Awake() {
		base.Awake();
		
		GameSignals.EXECUTE_INSPIRE.AddListener(Execute);
	}
	
	public override void OnDestroy () {
		base.OnDestroy();
		
		GameSignals.EXECUTE_INSPIRE.RemoveListener(Execute);
	}
	
	private void Execute (ISignalParameters parameters) {
		ExecuteClear();
		
		StaffViewModel staff = (StaffViewModel)parameters.GetParameter("StaffViewModel");
		ExecuteSetStaff(staff);
		
		DistrictViewModel district = (DistrictViewModel)parameters.GetParameter("District");
		ExecuteSetDistrict(district);
		
		ExecuteDoInspire();
	}
	
	/// <summary>
	/// The before signal goes out ahead of base execution and the after signal once it returns, so
	/// listeners see both sides of the action.
	/// </summary>
	public override void ExecuteDoInspire() {
		CoreUtils.DispatchExecutionSignal(GameSignals.BEFORE_ACTION_EXECUTION, "Inspire", Inspire.Staff.ParentCandidate, Inspire.District);
		
		base.ExecuteDoInspire();
		
		CoreUtils.DispatchExecutionSignal(GameSignals.AFTER_ACTION_EXECUTION, "Inspire", Inspire.Staff.ParentCandidate, Inspire.District);
	}
	
	public override void DoInspireExecuted () {
		InspireView.DoAfterExecution(Inspire);
	}
}

/*
 * Carries out an expel chosen by the AI. When EXECUTE_EXPEL fires, it clears the model and fills
 * in the staff, district and target staff from the signal. It then runs the expel between BEFORE
 * and AFTER action signals tagged "Expel". The follow-up reuses the shared ExpelView handling.
 */
using Game;
using Common;
using Common.Signal;

public class AiExpelView : AiExpelViewViewBase {
	public AiExpelView () {}
	
	public override void Awake() {
		base.Awake();
		
		GameSignals.EXECUTE_EXPEL.AddListener(Execute);
	}
	
	public override void OnDestroy () {
		base.OnDestroy();
		
		GameSignals.EXECUTE_EXPEL.RemoveListener(Execute);
	}
	
	/// <summary>
	/// Parameters are read by name and cast directly, so the dispatcher is expected to supply all
	/// three keys with these types.
	/// </summary>
	private void Execute(ISignalParameters parameters) {
		ExecuteClear();
		
		StaffViewModel staff = (StaffViewModel) parameters.GetParameter("StaffViewModel");
		ExecuteSetStaff(staff);
		
		DistrictViewModel district = (DistrictViewModel) parameters.GetParameter("District");
		ExecuteSetDistrict(district);
		
		StaffViewModel targetStaff = (StaffViewModel) parameters.GetParameter("TargetStaff");
		ExecuteSetTargetStaff(targetStaff);
		
		ExecuteDoExpel();
	}
	
	public override void ExecuteDoExpel () {
		CoreUtils.DispatchExecutionSignal(GameSignals.BEFORE_ACTION_EXECUTION, "Expel", Expel.Staff.ParentCandidate, Expel.District);
		
		base.ExecuteDoExpel();
		
		CoreUtils.DispatchExecutionSignal(GameSignals.AFTER_ACTION_EXECUTION, "Expel", Expel.Staff.ParentCandidate, Expel.District);
	}
	
	public override void DoExpelExecuted () {
		ExpelView.DoAfterExecution(Expel);
		
		UnityEngine.Debug.Log("Executed AI Expel");
	}
}

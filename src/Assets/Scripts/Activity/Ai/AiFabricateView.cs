/*
 * Carries out an AI fabricate when EXECUTE_FABRICATE fires. It resets the model, sets staff and
 * district from the signal, sets the fabricate price as the budget, and executes between action
 * signals tagged "Fabricate". The price is resolved once and cached in a field.
 */
using Game;
using Common;
using Common.Signal;
using Common.Query;

public class AiFabricateView : AiFabricateViewViewBase {
	/// <summary>
	/// int.MinValue marks the price as not yet resolved; any value of 0 or below triggers
	/// resolution.
	/// </summary>
	private int fabricatePrice = int.MinValue;
	
	public AiFabricateView () {}
	
	public override void Awake() {
		base.Awake();
		
		GameSignals.EXECUTE_FABRICATE.AddListener(Execute);
	}
	
	public override void OnDestroy () {
		base.OnDestroy();
		
		GameSignals.EXECUTE_FABRICATE.RemoveListener(Execute);
	}
	
	private void Execute (ISignalParameters parameters) {
		ExecuteClear();
		
		StaffViewModel staff = (StaffViewModel)parameters.GetParameter("StaffViewModel");
		ExecuteSetStaff(staff);
		
		DistrictViewModel district = (DistrictViewModel)parameters.GetParameter("District");
		ExecuteSetDistrict(district);
		
		// The price is resolved on the first call and kept for the life of this component, so
		// every later fabricate reuses it.
		if (fabricatePrice <= 0) {
			fabricatePrice = FabricateController.ResolveFabricatePrice();
			Assertion.Assert(fabricatePrice > 0);
		}
		ExecuteSetBudget(fabricatePrice);
		
		ExecuteDoFabricate();
	}
	
	public override void ExecuteDoFabricate() {
		CoreUtils.DispatchExecutionSignal(GameSignals.BEFORE_ACTION_EXECUTION, "Fabricate", Fabricate.Staff.ParentCandidate, Fabricate.District);
		
		base.ExecuteDoFabricate();
		
		CoreUtils.DispatchExecutionSignal(GameSignals.AFTER_ACTION_EXECUTION, "Fabricate", Fabricate.Staff.ParentCandidate, Fabricate.District);
	}
	
	public override void DoFabricateExecuted () {
		FabricateView.DoAfterExecution(Fabricate);
	}
}

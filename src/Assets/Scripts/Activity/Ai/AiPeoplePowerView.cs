/*
 * Executes the AI's people power action on EXECUTE_PEOPLE_POWER. The staff, district and a
 * logistics amount come from the signal. Execution then runs between BEFORE and AFTER action
 * signals tagged "PeoplePower", and result handling goes to PeoplePowerView.DoAfterExecution.
 */
using Game;
using Common;
using Common.Signal;

public class AiPeoplePowerView : AiPeoplePowerViewViewBase {
	public AiPeoplePowerView () {}
	
	public override void Awake () {
		base.Awake();

		GameSignals.EXECUTE_PEOPLE_POWER.AddListener(Execute);
	}

	public override void OnDestroy () {
		base.OnDestroy();
		
		GameSignals.EXECUTE_PEOPLE_POWER.RemoveListener(Execute);
	}

	private void Execute(ISignalParameters parameters)
	{
		ExecuteClear();

		StaffViewModel staff = (StaffViewModel)parameters.GetParameter("StaffViewModel");
		ExecuteSetStaff(staff);

		DistrictViewModel district = (DistrictViewModel)parameters.GetParameter("District");
		ExecuteSetDistrict(district);

		// Logistics is unboxed as an int, so a null value or a value of another type makes this
		// line throw.
		int logistics = (int)parameters.GetParameter("Logistics");
		ExecuteSetLogistics(logistics);

		ExecuteDoPeoplePower();
	}

	public override void ExecuteDoPeoplePower()
	{
		CoreUtils.DispatchExecutionSignal(GameSignals.BEFORE_ACTION_EXECUTION, "PeoplePower", PeoplePower.Staff.ParentCandidate, PeoplePower.District);

		base.ExecuteDoPeoplePower();

		CoreUtils.DispatchExecutionSignal(GameSignals.AFTER_ACTION_EXECUTION, "PeoplePower", PeoplePower.Staff.ParentCandidate, PeoplePower.District);
	}

	public override void DoPeoplePowerExecuted () {
		PeoplePowerView.DoAfterExecution(PeoplePower);
	}
}

/*
 * Executes the AI's terrorize action, reported under the task id "Threaten". It picks the longest
 * run, from 5 turns down to 1, whose budget the candidate can afford after one day of staff
 * salaries. It then sets the target staff and executes between before and after action signals.
 */
using Game;
using Common;
using Common.Signal;

public class AiTerrorizeView : AiTerrorizeViewViewBase {
	private int price = int.MinValue;
	
	public AiTerrorizeView () {}
	
	public override void Awake() {
		base.Awake();
		
		GameSignals.EXECUTE_TERRORIZE.AddListener(Execute);
	}
	
	public override void OnDestroy () {
		base.OnDestroy();

		GameSignals.EXECUTE_TERRORIZE.RemoveListener(Execute);
	}
	
	private void Execute(ISignalParameters parameters) {
		ExecuteClear();
		
		StaffViewModel staff = (StaffViewModel)parameters.GetParameter("StaffViewModel");
		ExecuteSetStaff(staff);
		
		DistrictViewModel district = (DistrictViewModel)parameters.GetParameter("District");
		ExecuteSetDistrict(district);

		// This keeps back one day of staff salaries: 500 money and a 120 salary leave 380.
		int availableFunds = staff.ParentCandidate.Money - staff.ParentCandidate.TotalStaffDailySalary;

		int budget = 0;
		int numberOfTurns = 1;
		// If the budgets for 5, 4 and 3 turns were 600, 480 and 360 with 380 available, 3 turns at
		// 360 are chosen. If no count is affordable, a budget of 0 and 1 turn are set.
		for (int i = 5; i >= 1; i--) {
			int resourceBudget = TerrorizeController.ResolveBudget(Terrorize, i);
			
			// Just use this biggest budget one that's affordable
			if (resourceBudget > availableFunds) {
				continue;
			}
			
			budget = resourceBudget;
			numberOfTurns = i;
			break;
		}
		ExecuteSetBudget(budget);
		ExecuteSetNumberOfTurns(numberOfTurns);
		
		StaffViewModel targetStaff = (StaffViewModel)parameters.GetParameter("TargetStaff");
		ExecuteSetTargetStaff(targetStaff);
		
		ExecuteDoTerrorize();
	}
	
	public override void ExecuteDoTerrorize() {
		CoreUtils.DispatchExecutionSignal(GameSignals.BEFORE_ACTION_EXECUTION, "Threaten", Terrorize.Staff.ParentCandidate, Terrorize.District);
		
		base.ExecuteDoTerrorize();
		
		CoreUtils.DispatchExecutionSignal(GameSignals.AFTER_ACTION_EXECUTION, "Threaten", Terrorize.Staff.ParentCandidate, Terrorize.District);
	}
	
	public override void DoTerrorizeExecuted ()
	{
		TerrorizeView.DoAfterExecution(Terrorize);
	}
}

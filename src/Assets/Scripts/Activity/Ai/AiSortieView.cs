/*
 * Runs an AI campaign on EXECUTE_CAMPAIGN. The staff, district, concern and budget come from the
 * signal. ResolveBudget lowers the budget when the minimum reputation gain would exceed what the
 * district can still give. Execution is wrapped in "Campaign" action signals, and afterwards the
 * staff token view is resolved by query to show the result.
 */
using UnityEngine;
using Game;
using Common;
using Common.Signal;
using Common.Query;

public class AiSortieView : AiSortieViewViewBase {
	private const int ITERATION_COUNT = 100;
	
	public AiSortieView () {}
	
	public override void Awake() {
		base.Awake();
		
		GameSignals.EXECUTE_CAMPAIGN.AddListener(Execute);
	}
	
	public override void OnDestroy () {
		base.OnDestroy();
		
		GameSignals.EXECUTE_CAMPAIGN.RemoveListener(Execute);
	}
	
	private void Execute (ISignalParameters parameters) {
		ExecuteClear();
		
		StaffViewModel staff = (StaffViewModel)parameters.GetParameter("StaffViewModel");
		ExecuteSetStaff(staff);
		
		DistrictViewModel district = (DistrictViewModel)parameters.GetParameter("District");
		ExecuteSetDistrict(district);
		
		string concern = (string) parameters.GetParameter("ConcernName");
		ExecuteSetConcern(concern);
		
		int budget = (int) parameters.GetParameter("Budget");
		ResolveBudget(staff, district, budget);
		
		ExecuteDoSortie();
	}
	
	private void ResolveBudget (StaffViewModel staff, DistrictViewModel district, int assignedBudget) {
		ReputationViewModel reputation = district.FindReputation(staff.ParentCandidate.Identifier);
		// Headroom is the district's population minus the candidate's current reputation; a
		// population of 1000 with a reputation of 950 gives max 50.
		int max = district.Population - reputation.Value;
		
		ExecuteSetBudget(assignedBudget);
		if (Sortie.MinReputationChange <= max) {
			return;
		}
		
		// Reduce the budget until reputation change is less than the move needed
		int decrement = assignedBudget / ITERATION_COUNT;
		if (decrement <= 0) {
			decrement = 1;
		}
		int newBudget = assignedBudget;
		// MinReputationChange is re-read after each ExecuteSetBudget, so the loop stops at the
		// first budget whose minimum gain fits within max.
		while (Sortie.MinReputationChange > max) {
			newBudget -= decrement;
			
			// Cannot set to negative or 0 so just handle it here
			if (newBudget <= 0) {
				ExecuteSetBudget(1);
				return;
			}
			
			ExecuteSetBudget(newBudget);
		}
	}
	
	public override void ExecuteDoSortie () {
		CoreUtils.DispatchExecutionSignal(GameSignals.BEFORE_ACTION_EXECUTION, "Campaign", Sortie.Staff.ParentCandidate, Sortie.District);
		
		base.ExecuteDoSortie();
		
		CoreUtils.DispatchExecutionSignal(GameSignals.AFTER_ACTION_EXECUTION, "Campaign", Sortie.Staff.ParentCandidate, Sortie.District);
	}
	
	public override void DoSortieExecuted() {
		base.DoSortieExecuted();
		
		IQueryRequest staffViewQuery = QuerySystem.Start("ResolveStaffTokenView");
		staffViewQuery.AddParameter("StaffViewModel", Sortie.Staff);
		StaffTokenView staffView = QuerySystem.Complete<StaffTokenView>(staffViewQuery);
		
		SortieView.ShowResult(Sortie, staffView);
	}
}

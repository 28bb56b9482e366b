/*
 * Executes AI gifts to a district patron on EXECUTE_GIFT. The model gets the staff, district and
 * patron type, then a budget that ResolveBudget may lower so the relationship gain stays within
 * the cap. Execution is bracketed by action signals whose task id comes from the patron type.
 * Afterwards the staff token view is looked up to show the result.
 */
using UnityEngine;
using Game;
using Common;
using Common.Signal;
using Common.Query;


public class AiGiftView : AiGiftViewViewBase {
	private const int ITERATION_COUNT = 100;
	
	public AiGiftView () {}
	
	public override void Awake() {
		base.Awake();
		
		GameSignals.EXECUTE_GIFT.AddListener(Execute);
	}
	
	public override void OnDestroy () {
		base.OnDestroy();
		
		GameSignals.EXECUTE_GIFT.RemoveListener(Execute);
	}
	
	private void Execute (ISignalParameters parameters) {
		ExecuteClear();
		
		StaffViewModel staff = (StaffViewModel)parameters.GetParameter("StaffViewModel");
		ExecuteSetStaff(staff);
		
		DistrictViewModel district = (DistrictViewModel)parameters.GetParameter("District");
		ExecuteSetDistrict(district);
		
		PatronType patronType = (PatronType)parameters.GetParameter("PatronType");
		ExecuteSetPatronType(patronType);
		
		int budget = (int) parameters.GetParameter("Budget");
		ResolveBudget(staff, district, budget, patronType);
		
		ExecuteDoGift();
	}
	
	private void ResolveBudget (StaffViewModel staff, DistrictViewModel district, int assignedBudget, PatronType patronType) {
		PatronViewModel patron = district.FindPatronByType(patronType);
		RelationshipViewModel relationship = patron.FindRelationship(staff.ParentCandidate.Identifier);
		// This is the room left before the relationship reaches 100; a value of 80 gives max 20.
		int max = ITERATION_COUNT - relationship.Value;
		
		ExecuteSetBudget(assignedBudget);
		// The assigned budget is set first so that Gift.RelationshipChange reflects it; if that
		// gain already fits, the budget stays as given.
		if (Gift.RelationshipChange <= max) {
			return;
		}
		
		// Reduce the budget until relationship change is less than the move needed
		int decrement = assignedBudget / ITERATION_COUNT;
		if (decrement <= 0) {
			decrement = 1;
		}
		int newBudget = assignedBudget;
		// RelationshipChange is re-read after each ExecuteSetBudget, so the loop stops at the
		// first lowered budget whose gain fits within max.
		while (Gift.RelationshipChange > max) {
			newBudget -= decrement;
			
			// Cannot set to negative or 0 so just handle it here
			if (newBudget <= 0) {
				ExecuteSetBudget(1);
				return;
			}
			
			ExecuteSetBudget(newBudget);
		}
	}
	
	public override void ExecuteDoGift() {
		string taskId = TaskIds.ResolveGiftTaskId(Gift.PatronType);
		CoreUtils.DispatchExecutionSignal(GameSignals.BEFORE_ACTION_EXECUTION, taskId, Gift.Staff.ParentCandidate, Gift.District);
		
		base.ExecuteDoGift();
		
		CoreUtils.DispatchExecutionSignal(GameSignals.AFTER_ACTION_EXECUTION, taskId, Gift.Staff.ParentCandidate, Gift.District);
	}
	
	public override void DoGiftExecuted () {
		base.DoGiftExecuted();
		
		IQueryRequest staffViewQuery = QuerySystem.Start("ResolveStaffTokenView");
		staffViewQuery.AddParameter("StaffViewModel", Gift.Staff);
		StaffTokenView staffView = QuerySystem.Complete<StaffTokenView>(staffViewQuery);
		
		GiftView.ShowResult(Gift, staffView);
	}
}

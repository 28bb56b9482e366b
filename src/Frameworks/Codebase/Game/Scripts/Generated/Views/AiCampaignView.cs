/*
 * Handles EXECUTE_RALLY by clearing the campaign and filling staff, district, the CampaignPro
 * flag, concern and budget from the signal. It lowers the budget until the campaign's MinEffect
 * fits the concern's remaining room, then executes it between before- and after-execution signals
 * labelled Rally. Subscription happens in Awake and is removed in OnDestroy. When the campaign
 * completes, the result is shown with the staff's token view, found through the
 * ResolveStaffTokenView query.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

using Common.Query;
using Game;




        public class AiCampaignView : AiCampaignViewViewBase
	    {
        private const int ITERATION_COUNT = 100;

		public AiCampaignView() : base()
		{
		}

		public override void Awake()
		{
			base.Awake();
		        Game.GameSignals.EXECUTE_RALLY.AddListener(ExecuteRally);
		}

        public override void OnDestroy()
        {
            base.OnDestroy();
            Game.GameSignals.EXECUTE_RALLY.RemoveListener(ExecuteRally);
        }

        private void ExecuteRally(Common.Signal.ISignalParameters parameters)
        {
            ExecuteClear();
            StaffViewModel staffViewModel = (StaffViewModel)parameters.GetParameter("StaffViewModel");
            ExecuteSetStaff(staffViewModel);
            DistrictViewModel districtViewModel = (DistrictViewModel)parameters.GetParameter("District");
            ExecuteSetDistrict(districtViewModel);
            bool pro = (bool)parameters.GetParameter("CampaignPro");
            ExecuteSetPro(pro);
            string concernName = (string)parameters.GetParameter("ConcernName");
            ExecuteSetConcern(concernName);
            int assignedBudget = (int)parameters.GetParameter("Budget");
            ResolveBudget(staffViewModel, districtViewModel, assignedBudget, concernName);
            ExecuteDoCampaign();
        }

        private void ResolveBudget(StaffViewModel staff, DistrictViewModel district, int assignedBudget, string concernName)
        {
            ConcernViewModel concern = district.FindConcern(concernName);
            // Room left on the concern below 100; for example, a concern value of 70 gives 30, and
            // the budget is kept if MinEffect is 30 or less.
            int concernImpact = ITERATION_COUNT - concern.Value;
            ExecuteSetBudget(assignedBudget);

            if (Campaign.MinEffect <= concernImpact)
            {
                return;
            }
            int iterationStep = assignedBudget / ITERATION_COUNT;
            if (iterationStep <= 0)
            {
                iterationStep = 1;
            }
            int budgetCap = assignedBudget;
            // Each pass subtracts a hundredth of the assigned budget, at least 1, and sets it
            // again. The loop ends either when Campaign.MinEffect, read after each
            // ExecuteSetBudget, fits the room, or when the budget would reach 0 or below, in which
            // case it is set to 1.
            while (Campaign.MinEffect > concernImpact)
            {
                budgetCap = budgetCap - iterationStep;
                if (budgetCap <= 0)
                {
                    ExecuteSetBudget(1);
                    return;
                }
                ExecuteSetBudget(budgetCap);
            }
        }

        public override void ExecuteDoCampaign()
        {
            Game.CoreUtils.DispatchExecutionSignal(Game.GameSignals.BEFORE_ACTION_EXECUTION, "Rally", Campaign.Staff.ParentCandidate, Campaign.District);

            base.ExecuteDoCampaign();
            Game.CoreUtils.DispatchExecutionSignal(Game.GameSignals.AFTER_ACTION_EXECUTION, "Rally", Campaign.Staff.ParentCandidate, Campaign.District);
        }

        public override void DoCampaignExecuted()
        {
            base.DoCampaignExecuted();
            var request = Common.Query.QuerySystem.Start("ResolveStaffTokenView");
            request.AddParameter("StaffViewModel", Campaign.Staff);
            var token = Common.Query.QuerySystem.Complete<StaffTokenView>(request);

            CampaignView.ShowResult(Campaign, token);
        }
    }

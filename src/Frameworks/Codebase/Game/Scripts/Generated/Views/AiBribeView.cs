/*
 * Handles EXECUTE_BRIBE by filling a bribe from the signal's staff, district and budget, and
 * capping the budget at 20000. It then either hands the job to a campaign by dispatching
 * EXECUTE_CAMPAIGN, or trims the budget and executes the bribe. The choice compares the minimum
 * gain that a campaign with the same budget would bring, computed on a reused SortieViewModel,
 * with the bribe's own MinReputationChange. The bribe runs between before- and after-execution
 * signals, and its result is shown with the staff's token view.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

using Common.Query;
using Game;




        public class AiBribeView : AiBribeViewViewBase
	    {
        private const int ITERATION_COUNT = 100;

		public AiBribeView() : base()
		{
		}

		public override void Awake()
		{
			base.Awake();
            Game.GameSignals.EXECUTE_BRIBE.AddListener(Execute);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            Game.GameSignals.EXECUTE_BRIBE.RemoveListener(Execute);
        }

        private void Execute(Common.Signal.ISignalParameters parameters)
        {
            ExecuteClear();
            StaffViewModel staffViewModel = (StaffViewModel)parameters.GetParameter("StaffViewModel");
            ExecuteSetStaff(staffViewModel);
            DistrictViewModel districtViewModel = (DistrictViewModel)parameters.GetParameter("District");
            ExecuteSetDistrict(districtViewModel);
            int assignedBudget = (int)parameters.GetParameter("Budget");
            if(assignedBudget>20000) {
                assignedBudget = 20000;
            }
            ExecuteSetBudget(assignedBudget);
            int minimumCampaignGain = ComputeMinimumCampaignGain(assignedBudget);

            // A campaign wins only when its minimum gain is strictly greater than the bribe's; on
            // a tie the bribe goes ahead.
            if(minimumCampaignGain>Bribe.MinReputationChange) {
                ExecuteCampaign(assignedBudget);
                return;
            }

            ResolveBudget(staffViewModel, districtViewModel, assignedBudget);
            ExecuteDoBribe();
        }

        /// <summary>
        /// Reused for every gain computation; assigning its Staff and District sets ParentSortie on
        /// the bribe's staff and district to this instance.
        /// </summary>
        SortieViewModel dummySortie = new SortieViewModel();
        private void ResolveBudget(StaffViewModel staff, DistrictViewModel district, int assignedBudget)
        {
            ReputationViewModel reputation = district.FindReputation(staff.ParentCandidate.Identifier);
            // Headroom left in the district for this candidate; for example, a population of 500
            // with a reputation of 420 gives 80.
            int reputationImpact = district.Population - reputation.Value;
            ExecuteSetBudget(assignedBudget);

            if(Bribe.MinReputationChange<=reputationImpact) {
                return;
            }
            // Lowers the budget by a hundredth of the assigned amount per pass, at least 1, and
            // re-reads Bribe.MinReputationChange after each ExecuteSetBudget; with 20000 the step
            // is 200, and at most 100 passes run before the budget would reach 0 and is set to 1.
            int iterationStep = assignedBudget / ITERATION_COUNT;
            if(iterationStep<=0) {
                iterationStep = 1;
            }
            int budgetCap = assignedBudget;
            while(Bribe.MinReputationChange>reputationImpact) {
                budgetCap = budgetCap - iterationStep;
                if(budgetCap<=0) {
                    ExecuteSetBudget(1);
                    return;
                }
                ExecuteSetBudget(budgetCap);
            }
        }

        private int ComputeMinimumCampaignGain(int budget)
        {
            dummySortie.District = Bribe.District;
            dummySortie.Staff = Bribe.Staff;
            dummySortie.Budget = budget;
            ConcernViewModel concern = Game.CoreUtils.GetBestConcern(Bribe.District, Bribe.Staff.ParentCandidate);
            // Without a best concern the gain is 0, which selects the campaign only if
            // Bribe.MinReputationChange is negative.
            if(concern==null) {
                return 0;
            }
            dummySortie.Concern = concern.Name;
            SortieController.ComputeReputationGain(dummySortie);
            return dummySortie.MinReputationChange;
        }

        private void ExecuteCampaign(int budget) {
            Common.Signal.Signal signal = Game.GameSignals.EXECUTE_CAMPAIGN;
            // The signal object is shared, so parameters from an earlier dispatch are cleared
            // before these four are added.
            signal.ClearParameters();
            signal.AddParameter("StaffViewModel", Bribe.Staff);
            signal.AddParameter("District", Bribe.District);
            signal.AddParameter("Budget", budget);
            signal.AddParameter("ConcernName", ResolveConcern());
            signal.Dispatch();
        }

        private string ResolveConcern()
        {
            ConcernViewModel concern = Game.CoreUtils.GetBestConcern(Bribe.District, Bribe.Staff.ParentCandidate);
            if(concern==null) {
                concern = Game.CoreUtils.GetConcernWithHigherValue(Bribe.District);
            }
            return concern.Name;
        }

        public override void ExecuteDoBribe()
        {
            Game.CoreUtils.DispatchExecutionSignal(Game.GameSignals.BEFORE_ACTION_EXECUTION, "Bribe", Bribe.Staff.ParentCandidate, Bribe.District);
            base.ExecuteDoBribe();
            Game.CoreUtils.DispatchExecutionSignal(Game.GameSignals.AFTER_ACTION_EXECUTION, "Bribe", Bribe.Staff.ParentCandidate, Bribe.District);
        }

        public override void DoBribeExecuted()
        {
            var request = Common.Query.QuerySystem.Start("ResolveStaffTokenView");
            request.AddParameter("StaffViewModel", Bribe.Staff);
            var token = Common.Query.QuerySystem.Complete<StaffTokenView>(request);

			BribeView.ShowResult(Bribe, token);
        }
    }

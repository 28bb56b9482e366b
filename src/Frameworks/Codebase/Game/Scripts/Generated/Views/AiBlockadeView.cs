/*
 * Runs a blockade when EXECUTE_BLOCKADE fires, subscribing in Awake and unsubscribing in
 * OnDestroy. Execute clears the action and fills the budget, turn count, staff and district from
 * the signal parameters. It then runs the blockade between before- and after-execution signals. On
 * completion, the result is handed to BlockadeView together with the staff's token view.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

using Common.Query;
using Game;




        public class AiBlockadeView : AiBlockadeViewViewBase
	    {
		public AiBlockadeView() : base()
		{
		}

		public override void Awake()
		{
			base.Awake();
		        Game.GameSignals.EXECUTE_BLOCKADE.AddListener(Execute);
		}

        public override void OnDestroy()
        {
            base.OnDestroy();
            Game.GameSignals.EXECUTE_BLOCKADE.RemoveListener(Execute);
        }

        private void Execute(Common.Signal.ISignalParameters parameters)
        {
            ExecuteClear();
            int budget = (int)parameters.GetParameter("Budget");
            ExecuteSetBudget(budget);
            int numOfTurns = 1;
            // Picks the largest turn count from 5 down to 1 whose cost from
            // BlockadeController.ResolveBudget fits the budget; for example, if 5 turns cost more
            // than the budget and 4 do not, numOfTurns is 4, and if none fits it stays 1.
            for (int i = 5; i >= 1; i--)
            {
                int resolvedBudget = BlockadeController.ResolveBudget(i);
                if (resolvedBudget > budget)
                {
                    continue;
                }
                numOfTurns = i;
                break;
            }
            ExecuteSetNumberOfTurns(numOfTurns);
            StaffViewModel staffViewModel = (StaffViewModel)parameters.GetParameter("StaffViewModel");
            ExecuteSetStaff(staffViewModel);
            DistrictViewModel districtViewModel = (DistrictViewModel)parameters.GetParameter("District");
            ExecuteSetDistrict(districtViewModel);
            ExecuteDoBlockade();
        }

        public override void ExecuteDoBlockade()
        {
            // Both signals read Blockade.Staff.ParentCandidate, so the staff must be set before
            // this runs.
            Game.CoreUtils.DispatchExecutionSignal(Game.GameSignals.BEFORE_ACTION_EXECUTION, "Blockade", Blockade.Staff.ParentCandidate, Blockade.District);
            base.ExecuteDoBlockade();
            Game.CoreUtils.DispatchExecutionSignal(Game.GameSignals.AFTER_ACTION_EXECUTION, "Blockade", Blockade.Staff.ParentCandidate, Blockade.District);
        }

        public override void DoBlockadeExecuted()
        {
            base.DoBlockadeExecuted();
            var request = Common.Query.QuerySystem.Start("ResolveStaffTokenView");
            request.AddParameter("StaffViewModel", Blockade.Staff);
            var token = Common.Query.QuerySystem.Complete<StaffTokenView>(request);
            BlockadeView.DoBlockadeExecuted(Blockade, token);
        }
    }

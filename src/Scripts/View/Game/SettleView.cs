/*
 * Drives the settle panel for the scandal stored under the staff's own candidate in a district.
 * Setting a district while a staff is present prices the settlement from the scandal's displayed
 * count, pushes that price as the budget and shows the scandal token. Each budget change rewrites
 * the funds label and enables Execute only for a positive, affordable budget. After execution the
 * panel closes, and the aftermath plays the token's generic action, a scandal status popup and a
 * bills effect.
 */
using UnityEngine.UI;
using UnityEngine;

using Common;
using Common.Query;

using System;

namespace Game {
    /// <summary>
    /// The full view for the settle panel which displays 
    /// the budget and the scandal counter for the candidate
    /// </summary>
    public class SettleView : SettleViewViewBase {
        [SerializeField]
        private ScandalTokenDisplay scandalDisplay;
        [SerializeField]
        private Text budgetLabel;
        [SerializeField]
        private Button executeButton;

        /// <summary>
        /// Number of localized settle flavor lines to pick from.
        /// </summary>
        private static readonly IntGameVariable SETTLE_TEXT_COUNT = new IntGameVariable(
            "SettleTextCount"
        );
        
        override public void Awake() {
            base.Awake();

            Assertion.AssertNotNull(scandalDisplay);
            Assertion.AssertNotNull(budgetLabel);
        }

        /// <summary>
        /// Occurs when the district is changed
        /// </summary>
        override public void SetDistrictExecuted() {
            // Both district and staff are needed, because the scandal is looked up by the staff's
            // candidate.
            if (Settle.District != null && Settle.Staff != null) {
	            CandidateViewModel candidate = Settle.Staff.ParentCandidate;
	            ScandalViewModel scandal = Settle.District.FindScandal(candidate.Identifier);
            
	            // The price is derived from the scandal's displayed count and set as the budget.
	            ExecuteSetBudget(SettleController.CalculateSettlePrice(scandal.DisplayCount));
            
	            scandalDisplay.UpdateDisplay(scandal);
            }
        }

        /// <summary>
        /// Occurs after a settle action after it's declared execution and confirmed
        /// </summary>
        override public void DoSettleExecuted() {
            GameSignals.TOGGLE_OFF_SETTLE.Dispatch();
            GameSignals.OPEN_ACTIONS_PANEL_NO_PARAMETERS.Dispatch();
            
            DoAfterExecution(Settle);
        }

        /// <summary>
        /// Commences the aftermath given a view model (SettleViewModel)
        /// </summary>
        public static void DoAfterExecution(SettleViewModel settle) {
            // Resolves the on-screen staff token view from the settle's staff through the query
            // system.
            IQueryRequest request = QuerySystem.Start("ResolveStaffTokenView");
                
            request.AddParameter("StaffViewModel", settle.Staff);

            StaffTokenView staffTokenView = QuerySystem.Complete<StaffTokenView>(request);

            staffTokenView.DoGenericAction();
                    
            Common.Signal.Signal showSignal = GameSignals.SHOW_SCANDAL_STATUS;

            showSignal.ClearParameters();
			
            showSignal.AddParameter("StaffViewModel", settle.Staff);
            showSignal.AddParameter("WorldPosition", staffTokenView.WorldPosition);
            // The popup is tinted with the theme color of the staff's candidate and shows how many
            // scandals were settled.
            showSignal.AddParameter("Color", GameTheme.ResolveThemeColor(settle.Staff.ParentCandidate));
            showSignal.AddParameter("Count", settle.ScandalsSettled);
            showSignal.AddParameter("StatusText", LocalizationCenter.GetTranslation("SettleStatus"));

            // The index stays below SETTLE_TEXT_COUNT, because the integer Random.Range excludes
            // its maximum.
            int index = UnityEngine.Random.Range(0, SETTLE_TEXT_COUNT.Value);
            string text = LocalizationCenter.GetTranslation($"SettleText/SettleText{index}");

            showSignal.AddParameter("ActionText", text);

            showSignal.Dispatch();

            Common.Signal.Signal effectSignal = GameSignals.PLAY_ONE_SHOT_EFFECT;

            effectSignal.ClearParameters();

            effectSignal.AddParameter("Name", "SettleBills");
            effectSignal.AddParameter("ParentTransform", staffTokenView.WorldTransform);

            effectSignal.Dispatch();
        }

		/// <summary>
		/// Occurs whenever the execution budget is changed
		/// </summary>
		override public void SetBudgetExecuted () {
			// Appends HyperText markup with a funds icon quad after the comma-separated amount.
			budgetLabel.text = TextUtils.AsCommaSeparated(Settle.Budget) + " <a name=\"Funds\"><quad class=\"funds\"></a>";

			CandidateViewModel candidate = Settle.Staff.ParentCandidate;

			// A zero budget disables Execute even though it would be affordable.
			executeButton.interactable = Settle.Budget > 0 && candidate.CanAfford(Settle.Budget);
		}
	}
}

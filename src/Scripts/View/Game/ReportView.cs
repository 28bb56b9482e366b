/*
 * Drives the report panel, which acts on the scandal found under the opposing candidate's
 * identifier in a district. The panel learns which staff token opened it through the
 * OPEN_REPORT_ACTION_PANEL signal, which it subscribes to in Awake and drops in OnDestroy, and
 * keeps that token in staffRequester. Setting a district redraws the icon, reputation bars,
 * scandal row, cost text and reputation change. Go is enabled only when the candidate can afford
 * the budget and the scandal has a displayed count. After the report executes, the panel closes
 * and the aftermath plays the token reaction, a reputation popup, a flash effect and the
 * people-power signal.
 */
using UnityEngine.UI;
using UnityEngine;

using Common.Signal;
using Common.Query;
using Common.Utils;

using System;

namespace Game {
    /// <summary>
    /// The look and feel of the Report panel view
    /// </summary>
    public class ReportView : ReportViewViewBase {
        [SerializeField]
        private DistrictSmallIconDisplay districtIcon;
        [SerializeField]
        private ThreeBarReputationDisplay reputationDisplay;
        [SerializeField]
        private WobbleScale wobbleScandal;
        [SerializeField]
        private Text scandalCount;
        [SerializeField]
        private Image scandalBackground;
        [SerializeField]
        private Image scandalCountBackground;
        [SerializeField]
        private Text costLabel;
        [SerializeField]
        private Text reputationResult; 
        [SerializeField]
        private Button goButton;
        [SerializeField]
        private HoverTextDispatcher goButtonHoverText;
        
        /// <summary>
        /// Token that opened the panel; DoReportExecuted passes it to the aftermath, so it must
        /// first be set through Open or SetStaffRequester.
        /// </summary>
        private StaffTokenView staffRequester;

        /// <summary>
        /// Hover text ids shown on the Go button when it is disabled.
        /// </summary>
        private const string NOT_ENOUGH_FUNDS = "NotEnoughFunds";
        private const string NO_SCANDAL = "NoActiveScandal";

        /// <summary>
        /// GREEN marks the count badge while unchecked scandals remain, and GREY marks a row with
        /// none.
        /// </summary>
        private static Color32 GREEN = new Color32(0x00, 0xAD, 0x00, 255);
        private static Color32 RED = new Color32(0xF1, 0x3B, 0x2F, 0xFF);
        private static Color32 GREY = new Color32(0x69, 0x69, 0x69, 0xFF);

        /// <summary>
        /// Small upward offset for the report flash relative to the staff token.
        /// </summary>
        private static readonly Vector3 EFFECT_OFFSET = new Vector3(
            0, 0.1f, 0
        );
        
        private static readonly IntGameVariable REPORT_TEXT_COUNT = new IntGameVariable(
            "ReportTextCount"
        );

        override public void Awake() {
            base.Awake();

            Assertion.AssertNotNull(districtIcon);
            Assertion.AssertNotNull(reputationDisplay);
            Assertion.AssertNotNull(wobbleScandal);
            Assertion.AssertNotNull(scandalCount);
            Assertion.AssertNotNull(scandalBackground);
            Assertion.AssertNotNull(scandalCountBackground);
            Assertion.AssertNotNull(costLabel);
            Assertion.AssertNotNull(reputationResult);
            Assertion.AssertNotNull(goButton);
            Assertion.AssertNotNull(goButtonHoverText);
            
            GameSignals.OPEN_REPORT_ACTION_PANEL.AddListener(Open);
        }

        override public void OnDestroy() {
            base.OnDestroy();

            GameSignals.OPEN_REPORT_ACTION_PANEL.RemoveListener(Open);
        }

        override public void SetDistrictExecuted() {
            base.SetDistrictExecuted();

            UpdateDisplay();
        }

        private void Open(ISignalParameters parameters) {
            // The signal carries the requesting token under the StaffTokenViewRequester key; a
            // missing value fails the assertion in SetStaffRequester.
            StaffTokenView staffRequester = (StaffTokenView) parameters.GetParameter("StaffTokenViewRequester");

            SetStaffRequester(staffRequester);
        }

        public void SetStaffRequester(StaffTokenView staffRequester) {
            this.staffRequester = staffRequester;

            Assertion.AssertNotNull(this.staffRequester);
        }

        private void UpdateDisplay() {
            if (Report.District == null) {
                return;
            }

            districtIcon.UpdateDisplay(Report.District);

            reputationDisplay.UpdateDisplay(Report.District);

            CandidateViewModel candidate = Report.Staff.ParentCandidate;

            // The scandal shown here and checked by the Go button is the one stored under the
            // opponent's identifier.
            ScandalViewModel scandal = Report.District.FindScandal(candidate.Opponent.Identifier);

            UpdateGoButton(candidate);
            UpdateScandalRow(scandal);

            costLabel.text = ReportController.ResolveCostText();

            int reputationEffect = ReportController.ResolveReputationEffect(Report.Staff, Report.District);
            // The reputation effect is shown negated, so an effect of 3 reads as -3.
            reputationResult.text = (-reputationEffect).ToString();
        }

        /// <summary>
        /// Occurs when the Report button is pressed
        /// which confirms activation of Report panel
        /// </summary>
        public override void DoReportExecuted () {
			base.DoReportExecuted();

			GameSignals.TOGGLE_OFF_REPORT.Dispatch();
			GameSignals.OPEN_ACTIONS_PANEL_NO_PARAMETERS.Dispatch();

			// Uses the stored requester rather than a query, because the panel already knows which
			// token opened it.
			DoAfterExecution(Report, staffRequester);
		}

        private void UpdateScandalRow(ScandalViewModel scandal) {
            // Unchecked scandals decide the highlight and wobble, while the label shows
            // DisplayCount.
            bool hasUncheckedScandals = scandal.UncheckedCount > 0;

            CandidateViewModel candidate = CoreUtils.GetCandidateViewModel(scandal.CandidateId);

            // The row takes the theme color of whichever candidate owns the scandal.
            Color32 candidateColor = candidate.IsFirstCandidate()
                ? GameTheme.GetThemeColor("Candidate1Color")
                : GameTheme.GetThemeColor("Candidate2Color");

            scandalBackground.color = hasUncheckedScandals ? candidateColor : GREY;
            scandalCountBackground.color = hasUncheckedScandals ? GREEN : GREY;

            if (hasUncheckedScandals) {
                wobbleScandal.Play();
            } else {
                wobbleScandal.Stop();
            }

            scandalCount.text = scandal.DisplayCount.ToString();
        }

        private void UpdateGoButton(CandidateViewModel candidate) {
            bool canAfford = candidate.CanAfford(Report.Budget);

            ScandalViewModel scandal = Report.District.FindScandal(
                candidate.Opponent.Identifier
            );

            // Go needs both enough funds for the budget and at least one displayed scandal.
            goButton.interactable = canAfford && scandal.DisplayCount > 0;

            // A missing scandal takes priority over missing funds in the hover text; when both
            // checks pass, the text id is cleared.
            if (scandal.DisplayCount <= 0) {
                goButtonHoverText.TextId = NO_SCANDAL;
            } else if(!canAfford) {
                goButtonHoverText.TextId = NOT_ENOUGH_FUNDS;
            } else {
                goButtonHoverText.TextId = string.Empty;
            }
        }

        /// <summary>
        /// Commences aftermath of a report since view can't retrieve StaffTokenView
        /// </summary>
        public static void DoAfterExecution (ReportViewModel report) {
			// For callers without a requester, this resolves the staff token view from the
			// report's staff through the query system and then runs the shared aftermath.
			IQueryRequest request = QuerySystem.Start("ResolveStaffTokenView");

			request.AddParameter("StaffViewModel", report.Staff);

			StaffTokenView staffView = QuerySystem.Complete<StaffTokenView>(request);

			DoAfterExecution(report, staffView);
		}

        /// <summary>
        /// Commences aftermath of a report after its declared,
        /// confirmed, and executed
        /// </summary>
        private static void DoAfterExecution (ReportViewModel report, StaffTokenView staffRequester) {
			// Plays the token's report reaction before the popup is shown.
			staffRequester.Report();

			Signal showSignal = GameSignals.SHOW_REPUTATION_RESULT;

			// SHOW_REPUTATION_RESULT is shared, so parameters from an earlier dispatch are cleared
			// first.
			showSignal.ClearParameters();

			showSignal.AddParameter("StaffViewModel", staffRequester.Staff);
			showSignal.AddParameter("WorldPosition", staffRequester.WorldPosition);
			showSignal.AddParameter("District", report.District);
			// ReputationChange is negated, just like the panel's result label.
			showSignal.AddParameter("ReputationChange", -report.ReputationChange);
			showSignal.AddParameter("AutoRecycle", true);

            // The index falls between 0 and the count minus one, because Unity's integer
            // Random.Range excludes its maximum.
            int index = UnityEngine.Random.Range(0, REPORT_TEXT_COUNT.Value);
            string text = LocalizationCenter.GetTranslation($"ReportText/ReportText{index}");

            showSignal.AddParameter("Text", text);

			showSignal.Dispatch();

            Signal effectSignal = GameSignals.PLAY_ONE_SHOT_EFFECT;

            effectSignal.ClearParameters();

            effectSignal.AddParameter("Name", "ReportFlash");
            effectSignal.AddParameter("ParentTransform", staffRequester.WorldTransform);
            effectSignal.AddParameter("Offset", EFFECT_OFFSET);

            effectSignal.Dispatch();

			// Sent last, after the popup and effect signals.
			GameSignals.PEOPLE_POWER_EXECUTED.Dispatch();
		}
	}
}

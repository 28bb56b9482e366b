/*
 * Fills the raise-funds panel from the RaiseFunds view model and runs the action and its
 * aftermath. When a district is set, SetDistrictExecuted refreshes the district icon, reputation
 * bars, funds patron tab and effect text, the expected funds label and the funds bar. It enables
 * Go only when funds are available. ExecuteDoRaiseFunds wraps the base execution in before and
 * after signals. DoRaiseFundsExecuted then closes the panel, reopens the actions panel, resolves
 * the staff token view through the query system and plays the result popup and bills effect.
 * Static helpers map a funds value to a level and an overlay effect, and build expected-funds text
 * for callers outside this panel.
 */
using UnityEngine.UI;
using UnityEngine;

using Candlelight.UI;
using Common;
using Common.Query;
using Common.Signal;
using Common.Utils;

using System;

namespace Game {
    /// <summary>
    /// Raise Funds View holds logic and display for RaiseFunds panel
    /// </summary>
    public class RaiseFundsView : RaiseFundsViewViewBase {
        [SerializeField]
        private DistrictSmallIconDisplay districtIcon;
        [SerializeField]
        private ThreeBarReputationDisplay reputationDisplay;
        [SerializeField]
        private PatronTab patronTab;
        [SerializeField]
        private HyperText patronEffectLabel;
        [SerializeField]
        private FundsBarDisplay fundsBarDisplay;
        [SerializeField]
        private Text expectedFundsLabel;
        [SerializeField]
        private Button goButton;

        /// <summary>
        /// Indexed by the level from ResolveFundsLevel: levels 0 to 9 map in order to +2, +2, +1,
        /// +1, 0, 0, -1, -1, -2, -2.
        /// </summary>
        private static readonly int[] FUNDS_OVERLAY_EFFECT_PER_LEVEL = new int[] {
            +2, +2, +1, +1,  0,  0, -1, -1, -2, -2
		};

        private static readonly IntGameVariable RAISE_FUNDS_TEXT_COUNT = new IntGameVariable(
            "RaiseFundsTextCount"
        );

        /// <summary>
        /// Width of one funds level; ResolveFundsLevel rounds a value up to whole multiples of
        /// this.
        /// </summary>
        private const int VALUE_PER_LEVEL = 5000;

        override public void Awake() {
            base.Awake();

            Assertion.AssertNotNull(districtIcon);
            Assertion.AssertNotNull(reputationDisplay);
            Assertion.AssertNotNull(patronTab);
            Assertion.AssertNotNull(fundsBarDisplay);
            Assertion.AssertNotNull(patronEffectLabel);
            Assertion.AssertNotNull(expectedFundsLabel);
            Assertion.AssertNotNull(goButton);
        }

        override public void SetDistrictExecuted() {
            base.SetDistrictExecuted();

            // Nothing is shown until a district is set, because every step below reads from it.
            if (RaiseFunds.District == null) {
                return;
            }

            DistrictViewModel district = RaiseFunds.District;

            districtIcon.UpdateDisplay(district.Identifier);

            PatronViewModel patron = district.FindPatronByType(PatronType.Funds);

            reputationDisplay.UpdateDisplay(district);

            CandidateViewModel candidate = RaiseFunds.Staff.ParentCandidate;

            patronTab.UpdateDisplay(patron, candidate.Identifier);

            patronEffectLabel.text = PatronUtils.ResolveEffectText(
                RaiseFunds.District,
                PatronType.Funds,
                RaiseFunds.Staff.ParentCandidate.Identifier
            );

            expectedFundsLabel.text = TextUtils.AsSignedText(
                RaiseFunds.ExpectedFundsRaised
            );

            // Available funds and the limit come from the controller for this district and
            // candidate, and they feed both the bar and the Go button.
            int fundsAvailable = RaiseFundsController.ResolveFundsAvailable(
                district, RaiseFunds.Staff.ParentCandidate);

            int fundsLimit = RaiseFundsController.ResolveFundsLimit(
                district, RaiseFunds.Staff.ParentCandidate);

            fundsBarDisplay.UpdateDisplay(fundsAvailable, fundsLimit);

            // With no funds available, for example fundsAvailable of 0, the Go button is disabled.
            bool hasFunds = fundsAvailable > 0;

            UpdateGoButton(hasFunds);
        }

        private void UpdateGoButton(bool hasAvailableFunds) {
            goButton.interactable = hasAvailableFunds;
        }

        /// <summary>
        /// Builds the signed expected-funds text for a candidate in a district without needing an
        /// open panel. When a staff is passed, its own raise-funds result bonus rate is added to
        /// the candidate's.
        /// </summary>
        public static string ResolveExpectedFundsText(DistrictViewModel district, CandidateViewModel candidate,
            StaffViewModel staff = null) {

            ReputationViewModel reputation = district.FindReputation(
                candidate.Identifier
            );

            PatronViewModel patron = district.FindPatronByType(PatronType.Funds);

            RelationshipViewModel relationship = patron.FindRelationship(candidate.Identifier);

            // Sums the candidate's bonus rates of type RAISE_FUNDS_RESULT; the staff's rate is
            // added on top only when a staff is given.
            float raiseFundsResult = CandidateBonusController.GetTotalBonusRate(candidate.Bonuses, CandidateBonusType.RAISE_FUNDS_RESULT);

            if (staff != null) {
                raiseFundsResult += CandidateBonusController.GetTotalBonusRate(staff.Bonuses, CandidateBonusType.RAISE_FUNDS_RESULT);
            }

            FundsViewModel fundsViewModel = district.FindFunds(candidate.Identifier);

            // Expected funds combine the candidate's funds in the district, reputation there,
            // relationship with the funds patron and the summed bonus rate.
            int expectedFunds = RaiseFundsController.ComputeExpectedFunds(fundsViewModel, reputation.Value, relationship.Value, raiseFundsResult);

            int fundsAvailable = fundsViewModel.Available;

            return TextUtils.AsSignedText(expectedFunds);
        }

        /// <summary>
        /// Returns the effect of a given value
        /// </summary>
        public static int ResolveFundsEffect(int value) {
            int level = ResolveFundsLevel(value);

            return FUNDS_OVERLAY_EFFECT_PER_LEVEL[level];
        }

        public static int ResolveFundsLevel(int value) {
            // Zero is treated as level 1 rather than level 0, so it maps to an effect of +2.
            if (value == 0) {
                return 1;
            }

            // Rounds up. For example, 10000 gives 2 with no remainder, so level 2 and effect +2.
            // 12000 gives 2 with remainder 2000, so level 3 and effect +1. 4999 gives level 1.
            int natural = value / VALUE_PER_LEVEL;
            int addititve = value % VALUE_PER_LEVEL;

            if (addititve > 0) {
                return natural + 1;
            }

            return natural;
        }

        override public void ExecuteDoRaiseFunds() {
            // The before and after signals bracket the base execution, so listeners get the action
            // tagged RaiseFunds with its candidate and district on both sides.
            CoreUtils.DispatchExecutionSignal(GameSignals.BEFORE_ACTION_EXECUTION, "RaiseFunds",
                RaiseFunds.Staff.ParentCandidate, RaiseFunds.District
            );

            base.ExecuteDoRaiseFunds();

            CoreUtils.DispatchExecutionSignal(GameSignals.AFTER_ACTION_EXECUTION, "RaiseFunds",
                RaiseFunds.Staff.ParentCandidate, RaiseFunds.District
            );
        }

        /// <summary>
        /// Occurs after a RaiseFunds is confirmed and executed
        /// </summary>
        override public void DoRaiseFundsExecuted() {
            GameSignals.TOGGLE_OFF_RAISE_FUNDS.Dispatch();
            GameSignals.OPEN_ACTIONS_PANEL_NO_PARAMETERS.Dispatch();

            // The view model holds only the staff view model, so the query system resolves the
            // matching staff token view.
            IQueryRequest request = QuerySystem.Start("ResolveStaffTokenView");

            request.AddParameter("StaffViewModel", RaiseFunds.Staff);

            StaffTokenView staffView = QuerySystem.Complete<StaffTokenView>(request);

            DoAfterRaiseExecution(RaiseFunds, staffView);
        }

        /// <summary>
        /// Commences the aftermath in a RaiseFunds
        /// </summary>
        public static void DoAfterRaiseExecution(RaiseFundsViewModel raiseFunds, StaffTokenView staffView) {
            // Plays the staff token's raise-funds reaction before the result popup and effect are
            // sent.
            staffView.RaiseFunds();

            Signal signal = GameSignals.SHOW_FUNDS_RESULT;

            // Signals are shared static objects, so parameters left from an earlier dispatch are
            // cleared before new ones are added.
            signal.ClearParameters();

            signal.AddParameter("StaffViewModel", staffView.Staff);
            signal.AddParameter("WorldPosition", staffView.WorldPosition);
            signal.AddParameter("Amount", raiseFunds.ExpectedFundsRaised);

            // Unity's integer Random.Range excludes its upper bound, so the index runs from 0 to
            // the configured count minus one when picking a localized flavor line.
            int index = UnityEngine.Random.Range(0, RAISE_FUNDS_TEXT_COUNT.Value);
            string text = LocalizationCenter.GetTranslation($"RaiseFundsText/RaiseFundsText{index}");

            signal.AddParameter("Text", text);

            signal.Dispatch();

            Signal effectSignal = GameSignals.PLAY_ONE_SHOT_EFFECT;

            effectSignal.ClearParameters();

            // The one-shot bills effect is parented to the staff token's world transform.
            effectSignal.AddParameter("Name", "RaiseFundsBills");
            effectSignal.AddParameter("ParentTransform", staffView.WorldTransform);

            effectSignal.Dispatch();
        }
    }
}

/*
 * Drives a staff action's budget slider. UpdateBudgetSlider sizes the slider from the candidate's
 * money, and every write to Budget forwards the value to the callback installed with
 * SetBudgetSetter, so that callback must be set before either runs. UpdateView pushes a budget
 * back into the label, input field and slider.
 */
using UnityEngine;
using UnityEngine.UI;

using Common;

namespace Game {

    public class StaffActionBudgetHandler : MonoBehaviour {

        [SerializeField]
        private Slider budgetSlider;

        [SerializeField]
        private Text budgetLabel;

        [SerializeField]
        private InputField budgetField;

        public const int DEFAULT_MIN_SLIDER_VALUE = 0;
        public const int DEFAULT_MAX_SLIDER_VALUE = 20000;

        public const int MULTIPLIER = 1;
        
        private BudgetSetter budgetSetter;
        
        public delegate void BudgetSetter(int budget);

        private float valueHolder;

        [SerializeField]
        private bool limitToMaxValue = true;

        private void Awake() {
            Assertion.AssertNotNull(budgetSlider);
            // Either text display may be omitted, but not both.
            Assertion.Assert(budgetLabel != null || budgetField != null);
        }
    
        public void SetBudgetSetter(BudgetSetter budgetSetter) {
            this.budgetSetter = budgetSetter;
        }

        /// <summary>
        /// Setting stores the value times MULTIPLIER and passes it, truncated to int, to the budget
        /// setter. With MULTIPLIER 1, a value of 512.7 is reported as 512.
        /// </summary>
        public float Budget {
            get { return valueHolder; }
            set {
                valueHolder = value * MULTIPLIER;

                Assertion.AssertNotNull(budgetSetter);
                budgetSetter((int)valueHolder);
            }
        }

        /// <summary>
        /// Negative money gives an empty 0–0 range and a zero budget. Otherwise the maximum is the
        /// money, capped at 20000 when limitToMaxValue is set: 35000 gives 0–20000, 800 gives
        /// 0–800, and 0 gives 0–0. The budget is then reset to the slider's minimum.
        /// </summary>
        public void UpdateBudgetSlider(StaffViewModel staff) {
            int availableFunds = staff.ParentCandidate.Money;
            
            if (availableFunds < 0) {
                budgetSlider.SetValueExtents(0f, 0f);
                Budget = 0f;
                return;
            }

            int maxValue = availableFunds;

            if (limitToMaxValue) {
                maxValue = Mathf.Min(maxValue, DEFAULT_MAX_SLIDER_VALUE);
            }

            if (maxValue <= 0) {
                budgetSlider.SetValueExtents(0f, 0f);
            }
            else {
                budgetSlider.SetValueExtents(0f, maxValue);
            }

            Budget = budgetSlider.minValue;
        }

        public void UpdateView(int budget) {
            if (budgetLabel != null) {
                budgetLabel.text = budget.AsCommaSeparated( );
            }
            if (budgetField != null) {
                budgetField.text = budget.ToString();
            }
            
            budgetSlider.value = budget;
        }
    }

}

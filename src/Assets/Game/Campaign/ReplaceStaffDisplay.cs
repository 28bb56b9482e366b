/*
 * Shows a staff member's salary with a pair of buttons that swap between a replace state and a
 * cancel state. UpdateDisplay resets to the replace state, fills the funds label and passes the
 * staff to the highlight trigger. Select and Cancel only swap which button is visible, and only
 * one of the two is active at a time.
 */
using UnityEngine.UI;
using Common;
using UnityEngine;

namespace Game
{
    internal class ReplaceStaffDisplay : MonoBehaviour
    {
        [SerializeField]
        private Button replaceButton;

        [SerializeField]
        private Button cancelButton;

        [SerializeField]
        private Text fundsLabel;

        [SerializeField]
        private HighlightStaffEventTrigger highlightEventTrigger;

        private void Awake ()
        {
            Assertion.AssertNotNull(replaceButton);
            Assertion.AssertNotNull(cancelButton);
            Assertion.AssertNotNull(fundsLabel);
            Assertion.AssertNotNull(highlightEventTrigger);
        }

        public void UpdateDisplay(StaffViewModel staff)
        {
            // Refreshing always returns the display to the replace state, whatever Select or
            // Cancel did before.
            this.replaceButton.gameObject.SetActive(true);
            this.cancelButton.gameObject.SetActive(false);
            this.fundsLabel.text = ResolveFundsText(staff.Salary);
            if(highlightEventTrigger != null)
            {
                // This hands the staff to the trigger, which resolves the token view and applies
                // the current highlight.
                highlightEventTrigger.Staff = staff;
            }
        }

        public void Select ()
        {
            this.replaceButton.gameObject.SetActive(false);
            this.cancelButton.gameObject.SetActive(true);
        }

        public void Cancel ()
        {
            this.replaceButton.gameObject.SetActive(true);
            this.cancelButton.gameObject.SetActive(false);
        }

        /// <summary>
        /// Here the funds quad tag comes before the comma-formatted salary, with one space between
        /// them.
        /// </summary>
        private string ResolveFundsText(int salary)
        {
            return "<quad class=\"funds\"> " + TextUtils.AsCommaSeparated(salary);
        }
    }
}

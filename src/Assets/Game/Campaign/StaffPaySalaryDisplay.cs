using UnityEngine;
using UnityEngine.UI;
using Common;

namespace Game
{
    /// <summary>
    /// Shows a staff member's daily salary and sets a yes/no pair of toggles from whether the
    /// candidate can afford it. IsPaying is a separate flag set only through WillPay, so
    /// UpdateDisplay changing the toggles doesn't change it.
    /// </summary>
    internal class StaffPaySalaryDisplay : MonoBehaviour
    {
        private bool isPaying;

        [SerializeField]
        private Toggle yesToggle;

        [SerializeField]
        private Toggle noToggle;

        [SerializeField]
        private Text fundsLabel;

        public bool IsPaying
        {
            get
            {
                return this.isPaying;
            }
        }

        public void WillPay(bool flag)
        {
            this.isPaying = flag;
        }

        public void UpdateDisplay(StaffViewModel staff)
        {
            this.fundsLabel.text = ResolveFundsText(staff.DailySalary);
            CandidateViewModel candidate = staff.ParentCandidate;
            // The check uses the staff's own parent candidate, so the result depends on that
            // candidate's current funds.
            bool canAfford = candidate.CanAfford(staff.DailySalary);
            UpdateToggleIsOn(canAfford);
            UpdateToggleInteractibility(canAfford);
        }

        private string ResolveFundsText(int salary)
        {
            return "<quad class=\"funds\"> " + TextUtils.AsCommaSeparated(salary);
        }

        private void UpdateToggleIsOn (bool canAfford)
        {
            // The two toggles are set as opposites. When the candidate can't afford the salary,
            // "no" is turned on.
            this.yesToggle.isOn = canAfford;
            this.noToggle.isOn = !canAfford;

        }

        private void UpdateToggleInteractibility (bool canAfford)
        {
            // Only the yes toggle is locked when the salary can't be paid. The no toggle stays
            // interactable in both cases.
            this.yesToggle.interactable = canAfford;
        }
    }
}

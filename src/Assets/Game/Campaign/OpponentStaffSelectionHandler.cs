/*
 * Lets the player pick one opposing staff member in a district from a fixed row of toggles.
 * ChangePerspective passes the candidate and district to a StaffInDistrictInfo, then rebuilds the
 * toggles: one visible toggle with an avatar for each opponent, or a "no targets" label when there
 * are none. The first toggle is turned on and recorded as the selection. Toggle index i matches
 * opponent index i, and SelectedStaff reads the opponent at the recorded index.
 */
using UnityEngine.UI;
using Common;
using UnityEngine;

namespace Game
{
    public class OpponentStaffSelectionHandler : MonoBehaviour
    {
        [SerializeField]
        private Toggle[] targetToggles;

        [SerializeField]
        private Text noTargetsLabel;

        private StaffInDistrictInfo staffInDistrict;

        /// <summary>
        /// Holds int.MinValue until a target has been recorded through SetSelectedTarget.
        /// </summary>
        private int selectedTargetIndex = int.MinValue;

        private void Awake ()
        {
            // The layout has exactly four target toggles.
            Assertion.Assert(this.targetToggles.Length == 4);
            Assertion.AssertNotNull(noTargetsLabel);
            this.staffInDistrict = new StaffInDistrictInfo();
        }

        public void ChangePerspective (CandidateViewModel candidate, string districtId)
        {
            this.staffInDistrict.ChangePerspective(candidate, districtId);
            UpdateTargetsToggle();
        }

        private void UpdateTargetsToggle()
        {
            // Every toggle is hidden first, so toggles left over from a district with more
            // opponents do not stay visible.
            for (int i = 0; i < this.targetToggles.Length; i++) 
            {
                targetToggles [i].gameObject.Deactivate();
            }

            if(this.staffInDistrict.OpponentStaffCount == 0)
            {
                noTargetsLabel.gameObject.Activate();
                return;
            }
            noTargetsLabel.gameObject.Deactivate();

            // Example: with two opponents, toggles 0 and 1 are shown with their avatars and
            // toggles 2 and 3 stay hidden.
            for (int i = 0; i < this.staffInDistrict.OpponentStaffCount; i++) 
            {
                var staff = this.staffInDistrict.GetOpponentStaffAt(i);
                var targetToggle = targetToggles[i];
                // Each shown toggle is reset to off first, so only the toggle chosen below ends up
                // on.
                targetToggle.isOn = false;
                targetToggle.gameObject.Activate();
                IconDisplay iconDisplay = targetToggle.gameObject.GetComponent<IconDisplay>();
                Assertion.AssertNotNull(iconDisplay);
                iconDisplay.UpdateDisplay(staff.CharacterAvatar);
            }

            if(this.staffInDistrict.OpponentStaffCount > 0)
            {
                var targetToggle = targetToggles[0];
                // The toggle is turned on before SetSelectedTarget is called, because that method
                // records the index only for a toggle that is on.
                targetToggle.isOn = true;
                this.SetSelectedTarget(0);
            }
        }

        public int OpponentStaffCount
        {
            get
            {
                return this.staffInDistrict.OpponentStaffCount;
            }
        }

        /// <summary>
        /// Records the index only when that toggle is on. A call for a toggle that is off leaves
        /// the current selection unchanged.
        /// </summary>
        public void SetSelectedTarget (int index)
        {
            if(this.targetToggles[index].isOn == true)
            {
                this.selectedTargetIndex = index;
            }
        }

        public StaffViewModel SelectedStaff
        {
            get
            {
                return this.staffInDistrict.GetOpponentStaffAt(this.selectedTargetIndex);
            }
        }
    }
}

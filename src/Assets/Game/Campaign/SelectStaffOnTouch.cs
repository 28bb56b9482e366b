/*
 * Sends a touch released over a staff token to the staff selector, so the player can select that
 * staff member. RequireComponent makes sure the BoundedTouchRoutines that Awake fetches is on the
 * same object.
 */
using UnityEngine;
using Common;
using UnityEngine.EventSystems;

namespace Game
{
    [RequireComponent(typeof(BoundedTouchRoutines))]
    public class SelectStaffOnTouch : MonoBehaviour
    {
        [SerializeField]
        private StaffTokenView staffToken;

        [SerializeField]
        private StaffSelectorView staffSelector;

        private void Awake()
        {
            Assertion.AssertNotNull(staffToken);
            Assertion.AssertNotNull(staffSelector);


            BoundedTouchRoutines boundedRoutines = GetComponent<BoundedTouchRoutines>();
            boundedRoutines.AddTouchReleasedInsideAction(OnTouchReleasedInside);
        }

        private void OnTouchReleasedInside()
        {
            // Staff of an AI-controlled candidate can't be selected by touch.
            if(staffToken.Staff.ParentCandidate.IsAiControlled() == true)
            {
                return;
            }
            // A disabled token also ignores the release, even when its candidate is human.
            if(staffToken.IsEnabled() == false)
            {
                return;
            }
            staffSelector.ExecuteSelectStaff(staffToken.Staff);
        }
    }
}
